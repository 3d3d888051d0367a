/*
 * Checks what a launch brings up: sign-in, analytics, the banner and interstitial, Unity Ads and
 * the menu with its scores and music. It also checks that saved scores survive a relaunch but not
 * --clear-data, and that SecurePlayerPrefs values stay out of plain PlayerPrefs keys yet come back
 * through DataManager.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LaunchTests
	{
		[Fact]
		public void LaunchSignsInAndReachesTheMenu()
		{
			using var game = new Game();
			string printed = game.Launched;
			Assert.Contains("[play games] signed in", printed);
			// A fresh data folder has only the first character unlocked, so the count is 1.
			Assert.Contains("[analytics] NewGameStart {NoOfCharsUnlocked: 1}", printed);
			Assert.Contains("[admob] banner 320x50 at Bottom", printed);
			Assert.Contains("[admob] interstitial loaded", printed);
			Assert.Contains("[ads] Unity Ads initialised", printed);
			Assert.Contains("--- 01_MenuScene", printed);
			Assert.Equal("Best: 0", Game.Shown(printed, "BestScore"));
			Assert.Equal("Total: 0", Game.Shown(printed, "TotalScore"));
			Assert.Contains("AudioManager (0, 0) playing Track0 (loop)", game.Do("look"));
			// The ad manager kept from the first menu serves the later ones: no second banner.
			game.Do("press Tutorial", "wait 1");
			Assert.DoesNotContain("[admob]", game.Do("press Menu", "wait 1"));
		}

		[Fact]
		public void SavedScoresComeBackOnRelaunchAndGoWithClearData()
		{
			using var game = new Game();
			DataManager.HighScore = 42;
			DataManager.TotalScore = 300;
			string printed = game.Relaunch();
			Assert.Equal("Best: 42", Game.Shown(printed, "BestScore"));
			Assert.Equal("Total: 300", Game.Shown(printed, "TotalScore"));
			printed = game.Relaunch("--clear-data");
			Assert.Equal("Best: 0", Game.Shown(printed, "BestScore"));
			Assert.Equal("Total: 0", Game.Shown(printed, "TotalScore"));
		}

		[Fact]
		public void SecureValuesReadBackWithTheirPasswordAndAbsentKeysGiveTheDefault()
		{
			using var game = new Game();
			SecurePlayerPrefs.SetString("HIGH_SCORE", "77", "PREFS_PASSWORD");
			Assert.False(PlayerPrefs.HasKey("HIGH_SCORE"));
			Assert.Equal("77", SecurePlayerPrefs.GetString("HIGH_SCORE", "0", "PREFS_PASSWORD"));
			// DataManager reads the secure value. Setting 10 under a best of 77 leaves 77, so the
			// best is expected to change only upward.
			Assert.Equal(77, DataManager.HighScore);
			Assert.Equal("none", SecurePlayerPrefs.GetString("ABSENT", "none", "PREFS_PASSWORD"));
			Assert.Equal(0, DataManager.TotalScore);
			DataManager.HighScore = 10;
			Assert.Equal(77, DataManager.HighScore);
		}
	}
}
