/*
 * Exposes the game's persistent values as static properties backed by PlayerPrefs. Counters and
 * the new-character flag are stored as plain ints. Scores, the chosen character, the games counter
 * and character unlocks go through SecurePlayerPrefs as encrypted strings, which are parsed with
 * int.Parse. Every setter saves immediately, and the two games-over counters increment themselves
 * whenever they are read.
 */
using UnityEngine;

public class DataManager : MonoBehaviour
{
	public static int ChosenCharacter
	{
		get { return GetChosenCharacterID();  }
		set { SetChosenCharacterID(value); }
	}

	public static int TotalScore
	{
		get { return GetTotalScore(); }
		set { SetTotalScore(value); }
	}

	public static int HighScore
	{
		get { return GetHighScore(); }
		// Only raises the stored value. With 120 stored, assigning 90 is ignored and assigning 130
		// stores 130.
		set { if (value > GetHighScore()){ SetHighScore((value)); } }
	}

	public static int GamesOverSinceInterstitial
	{
		// Each read counts one game over. With 3 stored, a read stores and returns 4, so reading
		// twice advances the counter by two.
		get { SetGamesOverSinceInterstitial(GetGamesOverSinceInterstitial() + 1); return GetGamesOverSinceInterstitial(); }
		set { SetGamesOverSinceInterstitial(value); }
	}

	public static int GamesOverSinceContinue
	{
		// Uses the same self-incrementing read as GamesOverSinceInterstitial, on its own key.
		get { SetGamesOverSinceCont(GetGamesOverSinceCont() + 1); return GetGamesOverSinceCont(); }
		set { SetGamesOverSinceCont(value); }
	}

	public static int Games150Counter
	{
		get { return GetGamesCounter(); }
		set { SetGamesCounter(value); }
	}

	public static int RateShareCounter
	{
		get { return GetRateShareCounter(); }
		set { SetRateShareCounter(value); }
	}

	public static bool NewCharNotif
	{
		get { return GetNewCharNotification(); }
		set { SetNewCharNotification(value); }
	}

	private static int GetRateShareCounter()
	{
		return PlayerPrefs.GetInt("RATE_SHARE_COUNTER", 0);
	}

	private static void SetRateShareCounter(int n)
	{
		PlayerPrefs.SetInt("RATE_SHARE_COUNTER", n);
		PlayerPrefs.Save();
	}

	private static int GetGamesOverSinceInterstitial()
	{
		return PlayerPrefs.GetInt("GAMES_SINCE_INTER", 0);
	}

	private static void SetGamesOverSinceInterstitial(int n)
	{
		PlayerPrefs.SetInt("GAMES_SINCE_INTER", n);
		PlayerPrefs.Save();
	}

	private static int GetGamesOverSinceCont()
	{
		return PlayerPrefs.GetInt("GAMES_SINCE_CONT", 0);
	}

	private static void SetGamesOverSinceCont(int n)
	{
		PlayerPrefs.SetInt("GAMES_SINCE_CONT", n);
		PlayerPrefs.Save();
	}

	private static bool GetNewCharNotification()
	{
		// Any stored value other than 1 reads as false.
		if (PlayerPrefs.GetInt("NEW_CHAR", 0) == 1) { return true; }
		return false;
	}

	private static void SetNewCharNotification(bool b)
	{
		int y = 0;
		if (b) { y = 1; }
		PlayerPrefs.SetInt("NEW_CHAR", y);
		PlayerPrefs.Save();
	}

	public static void UnlockCharacter(int CharID)
	{
		// The character id's text is the key, and an unlocked character holds the encrypted text
		// "true".
		SecurePlayerPrefs.SetString(CharID.ToString(), "true", "PREFS_PASSWORD");
		PlayerPrefs.Save();
	}

	public static bool GetCharacterUnlockedState(int CharID)
	{
		string unlocked = SecurePlayerPrefs.GetString(CharID.ToString(), "false", "PREFS_PASSWORD");
		// Character 0 always reports unlocked, whatever is stored.
		if(CharID == 0) { unlocked = "true"; }
		return (unlocked == "true");
	}

	private static void SetTotalScore(int s)
	{
		SecurePlayerPrefs.SetString("TOTAL_SCORE", (s).ToString(), "PREFS_PASSWORD");
		PlayerPrefs.Save();
	}

	private static int GetTotalScore()
	{
		// A missing key falls back to "0". Any stored text that is not an integer makes int.Parse
		// throw.
		return int.Parse(SecurePlayerPrefs.GetString("TOTAL_SCORE", "0", "PREFS_PASSWORD"));
	}

	private static void SetHighScore(int s)
	{
		SecurePlayerPrefs.SetString("HIGH_SCORE", (s).ToString(), "PREFS_PASSWORD");
		PlayerPrefs.Save();
	}

	private static int GetHighScore()
	{
		return int.Parse(SecurePlayerPrefs.GetString("HIGH_SCORE", "0", "PREFS_PASSWORD"));
	}

	private static void SetChosenCharacterID(int id)
	{
		SecurePlayerPrefs.SetString("CHOSEN_CHARACTER", id.ToString(), "PREFS_PASSWORD");
		PlayerPrefs.Save();
	}

	private static int GetChosenCharacterID()
	{
		return int.Parse(SecurePlayerPrefs.GetString("CHOSEN_CHARACTER", "0", "PREFS_PASSWORD"));
	}

	private static void SetGamesCounter(int s)
	{
		SecurePlayerPrefs.SetString("GAMES_COUNTER", (s).ToString(), "PREFS_PASSWORD");
		PlayerPrefs.Save();
	}

	private static int GetGamesCounter()
	{
		return int.Parse(SecurePlayerPrefs.GetString("GAMES_COUNTER", "0", "PREFS_PASSWORD"));
	}
}
