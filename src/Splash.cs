using UnityEngine;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.Analytics;
using System.Collections.Generic;


public class Splash : MonoBehaviour {
	//First scene to be loaded in. Not really a splash, but it consumes the time spent loading in other stuff.
    public static bool NewGameOpened = true;
    //to be set true whenever returning to main menu.
	public bool ClearAllData;
	int NoOfCharsUnlocked;

	void Start () {

		//Getting no of chars unlocked...for analytics..
		for (int i = 0; i < 9; i++)
		{
			if (DataManager.GetCharacterUnlockedState(i))
			NoOfCharsUnlocked++;
		}


        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequireGooglePlus().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Enable this line to see console log messages
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();


        // The next scene loads from the callback whether sign-in works or fails, so the splash
        // waits only for an answer.
        Social.localUser.Authenticate((bool success) =>
        {
			LoadNextScene();
        });
		// Sent straight after sign-in starts, without waiting for its result.
		Analytics.CustomEvent ("NewGameStart", new Dictionary<string, object> {{ "NoOfCharsUnlocked", NoOfCharsUnlocked }});

		useGUILayout = false;
	}

	void LoadNextScene()
    {
		// Wipes every PlayerPrefs key before moving on.
		if (ClearAllData)
			PlayerPrefs.DeleteAll ();
		
		int whichScene = SceneManager.GetActiveScene ().buildIndex;
		// Loads whatever scene follows this one in the build order.
		SceneManager.LoadScene (whichScene + 1);

	}
}
