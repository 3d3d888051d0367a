/*
 * Unity component exposing SendTide and FinishTide as public methods for other scripts or UI
 * events to call.
 */
using UnityEngine;

public class TideScript : MonoBehaviour {

	public void SendTide()
	{
	}

	public void FinishTide()
	{
	}
}
