/*
 * Plays the eagle's sound when asked. On deactivation it clears PlayManager's ObstacleActive flag
 * and then hides the eagle.
 */
using UnityEngine;

public class EagleAudio : MonoBehaviour 
{
	AudioSource a;

	PlayManagerScript pms;

	void Start()
	{
		a = GetComponent<AudioSource> ();
		pms = FindObjectOfType<PlayManagerScript> ();
	}

	public void PlayEagleSound()
	{
		a.Play();
	}

	public void EagleDeactivation()
	{
		pms.ObstacleActive = false;
		this.gameObject.SetActive(false);
	}
}
