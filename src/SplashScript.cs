using UnityEngine;
using UnityEngine.Advertisements;

public class SplashScript : MonoBehaviour {
	//to be used when running for life...not relevant otherwise.
	public void DeactivateAfterSplash()
	{
		// Hides only this object; nothing else is changed.
		gameObject.SetActive (false);
	}
}
