using UnityEngine;
using System.Collections;

public class AudioManagerScript : MonoBehaviour
{
	static AudioManagerScript amInstance;

	public bool GameRestarted;
	public static bool AudioShouldPlay = true;

	public AudioSource[] audios;

	int CurrentlyPlaying;
	int ToPlayNext = 1;

	void Awake()
	{
		if (amInstance == null)
		{
			amInstance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		else
			Destroy(gameObject);
	}

	/// <summary>
	/// Every scene load resets the queue to track 1. Scene 1 always restarts track 0. Scene 2
	/// restarts it only after a restart, and the flag is then cleared.
	/// </summary>
	void OnLevelWasLoaded(int l)   //called when a new scene has loaded, two cases for different scene loading instances
	{
		if (amInstance != this)
		{
			Destroy(this.gameObject);
		}

		ToPlayNext = 1;
		CurrentlyPlaying = 0;

		if (l == 1)
		{
			StopAllMusic();												
			audios[0].loop = true;
			audios[0].Play();                                          
		}
		
		else if (l == 2 && GameRestarted)
		{
			StopAllMusic();
			audios[0].loop = true;
			audios[0].Play();
			GameRestarted = false;
		}
	}

	public void LevelAudioPlayer(int lvl, System.Action callback)					//called from PlayManager
	{
		// These are the levels that start a new track: 2, then every third level from 4 where
		// (lvl-1)%3 == 0, e.g. 31, 34.
		if(lvl == 2 || lvl == 4 || lvl == 7 || lvl == 10 || lvl == 13 || 			//If a new Track is about to play, turn off and loop on the loop of current track
			lvl == 16 || lvl == 19 || lvl == 22 || lvl == 25 || lvl == 28 ||
			(lvl > 29 && (lvl-1)%3 == 0))
		{
			// Turning off the loop lets the current clip end on its own, so the switch lands on a
			// clip boundary.
			audios[CurrentlyPlaying].loop = false;									
			StartCoroutine(WaitAndPlayNextClip(lvl, callback));						
		}
	}

	public void StopAllMusic()																		//Stops all the audios currently playing
	{
		for (int i = 0; i < audios.Length; i++)
		{
			audios[i].Stop();
		}
	}


	IEnumerator WaitAndPlayNextClip(int lvl, System.Action cb)										//Once local loop clip is completely played, play new track
	{
		// Leaves early if audio is turned off. The queue below still advances then, but no new
		// clip starts.
		while (audios[CurrentlyPlaying].isPlaying && AudioShouldPlay)
		{
			yield return 0;
		}

		if (AudioShouldPlay) {
			// The callback runs just before the swap, so the background changes with the music.
			if (cb != null)
				cb ();														//This is the callback used to color the background		
			audios [CurrentlyPlaying].Stop ();
			audios [ToPlayNext].loop = true;
			audios [ToPlayNext].Play ();
		}

		// Each level picks the next track index and the cloud speed. ToPlayNext reaches 7, so
		// audios needs at least 8 entries.
		if (lvl == 2) 																				//set up what tracks should be queued up for the next track to play
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 2;
			CloudScript.SpeedFactor = 2f;
		} 
		else if (lvl == 4) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 3;
			CloudScript.SpeedFactor = 4f;
		} 
		else if (lvl == 7) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 4;
			CloudScript.SpeedFactor = 6f;
		} 
		else if (lvl == 10) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 5;
			CloudScript.SpeedFactor = 8f;
		} 
		else if (lvl == 13) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 4;
			CloudScript.SpeedFactor = 10f;
		} 
		else if (lvl == 16) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 3;
			CloudScript.SpeedFactor = 12f;
		} 
		else if (lvl == 19) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 4;
			CloudScript.SpeedFactor = 15f;
		} 
		else if (lvl == 22) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 5;
			CloudScript.SpeedFactor = 18f;
		} 
		else if (lvl == 25) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 6;
			CloudScript.SpeedFactor = 20f;
		} 
		else if (lvl == 28) 
		{
			CurrentlyPlaying = ToPlayNext;
			ToPlayNext = 7;
		} 
		else if (lvl > 28 && (lvl-1)%3 == 0) 
		{
			CurrentlyPlaying = ToPlayNext;
			while (ToPlayNext == CurrentlyPlaying)
			{
				// The integer Random.Range excludes 6, so this yields 3 to 5. The loop keeps it
				// different from the current track.
				ToPlayNext = Random.Range (3, 6);
			}
		}
	}
}
