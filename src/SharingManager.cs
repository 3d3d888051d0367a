/*
 * SharePressed only sets DataManager.RateShareCounter to 2 when invoked.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SharingManager : MonoBehaviour
{

	public void SharePressed()
	{
		DataManager.RateShareCounter = 2;
	}

}
