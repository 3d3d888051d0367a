/*
 * Runs one play session's health, scoring, levels and game-over flow. Update drains a 0–1000
 * health value each frame and refills it when PlayerScript sets IncreaseHealth after a point. When
 * health reaches zero it kills the player and sets GameOverStatus, which PlayerScript also sets.
 * Every 20 points level up the game, and GameOver persists scores, counters and unlocks through
 * DataManager before showing the results panel and sometimes a rating panel, a sharing panel or an
 * ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayManagerScript : MonoBehaviour {

	public GameObject GameOverPanel, ContinuePanel, RatingPanel, SharingPanel;
	public EagleScript EagleParent;
	public FadeOutScript FOPanel;
	public Animator NewCharAnim;

	private PlayerScript player;
	private StepManagerScript stepManager;

	public AudioSource sfxMgr, splashSound;
	private AudioManagerScript audioMgr;

	public Transform Water;
	public GameObject ladder;
	public Text displayScore, displayLevel, gameOverDisplayScore, gameOverHighScore;
	public int Score;
	/// <summary>
	/// Static, so it survives scene reloads within one run of the app. It holds the previous game's
	/// score and is 0 after each launch.
	/// </summary>
	private static int LastGameScore = 0;
	public int Level = 1;
	/// <summary>
	/// Ranges from 0 to 1000. The bar shows it at quarter scale, so 500 gives a bar 125 wide.
	/// </summary>
	private int Health = 500;
	public bool IncreaseHealth, GameOverStatus, ObstacleActive;

	public RectTransform bar;
	private Image barImage;
	private Color deepRed;

	// Use this for initialization
	void Awake()
	{
		if (DataManager.NewCharNotif)
		{
			NewCharAnim.enabled = true;
		}

		displayScore.text = Score.ToString();
		// barImage is still null at this point, so only the bar width is set. deepRed is then
		// taken from the image's initial colour.
		SetDisplayBar(Health);
		barImage = bar.GetComponent<Image> ();
		deepRed = barImage.color;
		player = FindObjectOfType<PlayerScript>();
		audioMgr = FindObjectOfType<AudioManagerScript>();

		CloudScript.SpeedFactor = 1;
		AudioManagerScript.AudioShouldPlay = true;
		stepManager = FindObjectOfType<StepManagerScript> ();
	}

	void Update()
	{
		if (GameOverStatus == false)
		{
			if (IncreaseHealth == false)
			{
				// Health drains per frame. Levels 1–3 lose 2, so 500 empties in 250 frames, and
				// levels 4–7 lose 6.
				if (Level <= 3)
				{
					Health -= 2;
					Health = Mathf.Clamp(Health, 0, 1000);
					SetDisplayBar(Health);
				}
				else if (Level <= 7)
				{
					Health -= 6;
					Health = Mathf.Clamp(Health, 0, 1000);
					SetDisplayBar(Health);
				}
				else
				{
					// The integer Range excludes its upper bound, so this subtracts 6 or 7.
					Health -= UnityEngine.Random.Range(6, 8);
					Health = Mathf.Clamp(Health, 0, 1000);
					SetDisplayBar(Health);
				}
			}
			else
			{
				// IncreaseHealth is a one-shot request that is consumed here. The white colour
				// lasts until the next frame's SetDisplayBar resets it to deepRed.
				Health += 30;
				Health = Mathf.Clamp(Health, 0, 1000);
				barImage.color = Color.white;
				IncreaseHealth = false;
			}

			// Setting GameOverStatus makes this block run only once per game over.
			if (Health == 0)
			{
				if (player != null && GameOverStatus == false)
				{
					player.transform.SetParent(ladder.transform);
					player.transform.SetAsLastSibling();
					player.KillChar();
				}
				GameOverStatus = true;
				barImage.color = deepRed;
			}
		}
		else
		{
			if (barImage.color != deepRed)
			{
				barImage.color = deepRed;
			}
		}
	}

	public void PlayPunchSound()
	{
		GetComponent<AudioSource>().Play();
	}

	public void IncrementDisplayScore()
	{
		Score++;
		displayScore.text = Score.ToString();
		LevelUpdater(Score);
	}

	void LevelUpdater(int sco)
	{
		// Score rises one point at a time, so each threshold is hit exactly once: level 1 ends at
		// 21, level 2 at 41 and level 3 at 61.
		if (sco == (20 * Level) + 1)
		{
			Level++;
			SetWaterHeight();
			audioMgr.LevelAudioPlayer(Level, () => { ShowLevel(); });
			if (ObstacleActive == false)
			{
				// An eagle is sent only while none is active, and SendEagle's result becomes the
				// new flag.
				ObstacleActive = EagleParent.SendEagle();
			}
		}
	}

	public void GameOver()
	{
		StartCoroutine(WaitForSplashAndEnd());
	}

	IEnumerator WaitForSplashAndEnd()
	{
		AudioManagerScript.AudioShouldPlay = false;
		audioMgr.StopAllMusic();
		yield return new WaitForSeconds(0.35f);

		if (DataManager.GetCharacterUnlockedState(4) == false)
		{
			// Counts 150+ games that follow another 150+ game while character 4 is locked, and any
			// lower game resets the count. Since LastGameScore is 0 at launch, three 150+ games in
			// a row give a count of 2, which unlocks character 4.
			if (Score >= 150 && LastGameScore >= 150)
			{
				DataManager.Games150Counter = DataManager.Games150Counter + 1;
			}
			else
			{
				DataManager.Games150Counter = 0;
			}
		}
		// Updated after the check, so the check compares against the previous game.
		LastGameScore = Score;

		// SetScores runs first so that UnlockCharacters sees the updated high and total scores.
		SetScores();
		UnlockCharacters();
		sfxMgr.Play();
		ContinuePanel.SetActive(false);
		GameOverPanel.SetActive(true);

		// Reading the property adds one to the stored count, and the threshold is a random 3–6. A
		// score of 40 or less resets nothing, so the count keeps climbing.
		if (DataManager.GamesOverSinceInterstitial > UnityEngine.Random.Range(3,7))
		{
			// Rating is offered while RateShareCounter is 0 and sharing while it is 1. Both need a
			// score above 100 and Splash.NewGameOpened. Otherwise a score above 40 plays a video
			// ad one time in three and an interstitial the rest of the time.
			if (Score > 100 && DataManager.RateShareCounter == 0 && Splash.NewGameOpened)
			{
				ShowRatingPanel();
				Splash.NewGameOpened = false;
				DataManager.GamesOverSinceInterstitial = 0;
			}
			else if(Score > 100 && DataManager.RateShareCounter == 1 && Splash.NewGameOpened)
			{
				ShowSharingPanel();
				Splash.NewGameOpened = false;
				DataManager.GamesOverSinceInterstitial = 0;
			}
			else if (Score > 40)
			{
				int randomNum = UnityEngine.Random.Range(0, 3);
				if (randomNum == 0)
				{
					AdManagerScript.PlayUnityVideoAd();
				}
				else
				{
					AdManagerScript.ShowInterstitial();
				}
				DataManager.GamesOverSinceInterstitial = 0;
			}
		}
	}

	private void SetScores()
	{
		// A stored marker limits this achievement report to the first game that scores above 20.
		if(SecurePlayerPrefs.GetString ("20POINTS","notcrossed","PREFS_PASSWORD")=="notcrossed" && Score > 20)
		{
			SecurePlayerPrefs.SetString ("20POINTS", "crossed", "PREFS_PASSWORD");
			Social.ReportProgress ("ACHIEVEMENT_20_POINTS_ID", 100.0f, 
				(bool success) => {
				});
		}

		DataManager.TotalScore += Score;
		if (Score > DataManager.HighScore)
		{
			DataManager.HighScore = Score;
			Social.ReportScore(Score, "LEADERBOARD_ID", (bool success) => {
				// do nothing
			});
		}
		gameOverDisplayScore.text = "Score: " + Score.ToString();
		gameOverHighScore.text = "Best: " + DataManager.HighScore.ToString();
	}

	private void UnlockCharacters()
	{
		int hs = DataManager.HighScore;
		int ts = DataManager.TotalScore;

		// Unlock states for ids 0–8 are captured before unlocking, so a notification fires only
		// for characters this call newly unlocks. Column 0 of CharCostArray is a high-score
		// threshold and column 1 a total-score threshold.
		bool[] copyAchievementStatus = new bool[9];
		for (int i = 0; i < 9; i++)
		{
			copyAchievementStatus[i] = DataManager.GetCharacterUnlockedState(i);
		}

		if (hs >= CharShowroomScript.CharCostArray[1, 0])
		{
			DataManager.UnlockCharacter(1);
			if (DataManager.GetCharacterUnlockedState(1)!=copyAchievementStatus[1]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_1_ID", 100.0f, (bool success) => {
		});

		}
		if (hs >= CharShowroomScript.CharCostArray[2, 0] || ts >= CharShowroomScript.CharCostArray[2, 1])
		{
			DataManager.UnlockCharacter(2);
			if (DataManager.GetCharacterUnlockedState(2) != copyAchievementStatus[2]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_2_ID", 100.0f, (bool success) => {
		});

	}
		if (hs >= CharShowroomScript.CharCostArray[3, 0] || ts >= CharShowroomScript.CharCostArray[3, 1])
		{
			DataManager.UnlockCharacter(3);
			if (DataManager.GetCharacterUnlockedState(3) != copyAchievementStatus[3]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_3_ID", 100.0f, (bool success) => {
		});
}
		// Character 4 depends on consecutive 150+ games rather than on score thresholds. Ids 0 and
		// 6 are not unlocked here.
		if (DataManager.Games150Counter >= 2)
		{
			DataManager.UnlockCharacter(4);
			if (DataManager.GetCharacterUnlockedState(4) != copyAchievementStatus[4]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_4_ID", 100.0f, (bool success) => {
		});
}
		if (hs >= CharShowroomScript.CharCostArray[5, 0] || ts >= CharShowroomScript.CharCostArray[5, 1])
		{
			DataManager.UnlockCharacter(5);
			if (DataManager.GetCharacterUnlockedState(5) != copyAchievementStatus[5]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_5_ID", 100.0f, (bool success) => {
		});
}
		if (hs >= CharShowroomScript.CharCostArray[7, 0] || ts >= CharShowroomScript.CharCostArray[7, 1])
		{
			DataManager.UnlockCharacter(7);
			if (DataManager.GetCharacterUnlockedState(7) != copyAchievementStatus[7]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_7_ID", 100.0f, (bool success) => {
		});
}
		if (hs >= CharShowroomScript.CharCostArray[8, 0] || ts >= CharShowroomScript.CharCostArray[8, 1])
		{
			DataManager.UnlockCharacter(8);
			if (DataManager.GetCharacterUnlockedState(8) != copyAchievementStatus[8]) { SendNewCharNotification(); }

			Social.ReportProgress("ACHIEVEMENT_CHARACTER_8_ID", 100.0f, (bool success) => {
		});
}
	}

    public void ShowLeaderboard()
    {
        // Show leaderboard 
        if (Social.localUser.authenticated)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
        }
        else
        {
            //Asking Player to login first
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().RequireGooglePlus().Build();
            PlayGamesPlatform.InitializeInstance(config);

            PlayGamesPlatform.DebugLogEnabled = true;
            PlayGamesPlatform.Activate();

            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID");
                }
            });
        }
    }
    private void SendNewCharNotification()
	{
		DataManager.NewCharNotif = true;
		NewCharAnim.enabled = true;
	}

	public void ShowContinueBar()
	{
		ContinuePanel.SetActive(true);
	}

	public void ShowRatingPanel()
	{
		RatingPanel.SetActive(true);
	}

	public void ShowSharingPanel()
	{
		SharingPanel.SetActive(true);
	}

	public void RestartPlay()
	{
		audioMgr.GameRestarted = true;
		FOPanel.PlayButtonPushed();
	}

	public void ContinueGame()
	{
		// Restores full health, double the starting 500. GameOverStatus is cleared before
		// SetActive, which runs PlayerScript's OnEnable reset.
		Health = 1000;
		player.gameObject.transform.SetParent(stepManager.ResetSteps ());
		GameOverStatus = false;
		player.gameObject.SetActive (true);
	}

	private void ShowLevel()
	{
		if (displayLevel != null)
		{
			displayLevel.text = "Level " + Level;
			displayLevel.gameObject.SetActive(true);
		}
	}

	private void SetDisplayBar(int health)
	{
		// Width is health / 4, capped at 250: 1000 gives 250 and 200 gives 50. Resetting the
		// colour also ends the white refill flash.
		float calcTime = Mathf.Clamp (health / 4f, 0f, 250f);

		bar.sizeDelta = new Vector2 (calcTime, 0f);
		if (barImage != null)
		{
			barImage.color = deepRed;
		}
	}

	private void SetWaterHeight ()
	{
		// Called after Level rises. Levels 4–6 each raise the water by 60, level 7 lowers it and
		// level 8 raises it. From level 9, odd levels lower it and even levels raise it, so the
		// offset alternates between +120 and +180.
		if(Level<=6 && Level>3)
		{
			Water.localPosition = Water.localPosition + new Vector3(0f, 60f, 0f);
		}
		else if(Level == 7)
		{
			Water.localPosition = Water.localPosition - new Vector3(0f, 60f, 0f);
		}
		else if(Level == 8)
		{
			Water.localPosition = Water.localPosition + new Vector3(0f, 60f, 0f);
		}
		else if(Level>8)
		{
			if(Level%2 != 0)
			{
				Water.localPosition = Water.localPosition - new Vector3(0f, 60f, 0f);
			}
			else
			{
				Water.localPosition = Water.localPosition + new Vector3(0f, 60f, 0f);
			}
		}
	}
}
