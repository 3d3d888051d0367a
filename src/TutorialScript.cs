/*
 * Exposes PlayJumpAudio and PlayTickAudio, which play AudioSources a and b respectively.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public AudioSource a,b;

	public void PlayJumpAudio()
	{
		a.Play ();
	}

	public void PlayTickAudio()
	{
		b.Play ();
	}
}
