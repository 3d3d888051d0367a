using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GameOverTests
	{
		static PlayManagerScript Manager
		{
			get { return Game.Find<PlayManagerScript>(); }
		}

		/// <summary>
		/// Lists, in rising order, which of the character indexes 0 to 8 DataManager reports as
		/// unlocked. For example, the tests expect [0, 1] after a first game of 50.
		/// </summary>
		static int[] Unlocked()
		{
			return Enumerable.Range(0, 9).Where(DataManager.GetCharacterUnlockedState).ToArray();
		}

		// Ends a game with that score and restarts.
		static void PlayGame(Game game, int score)
		{
			// The score is set on the manager just before the drown, so the game over works with
			// that score. The restart and one second of waiting then lead into the next game.
			Manager.Score = score;
			game.Drown();
			game.Do("press Restart", "wait 1");
		}

		[Fact]
		public void GameOverShowsTheScoresAddsToTheTotalAndReportsANewBest()
		{
			// The total starts at 100 so the addition can be checked: 100 + 21 = 121 after this
			// game, and 121 + 21 = 142 after the second.
			using var game = new Game();
			DataManager.TotalScore = 100;
			game.Play();
			Manager.Score = 21;
			string printed = game.Drown();
			Assert.Equal("Score: 21", Game.Shown(printed, "GameOverScore"));
			Assert.Equal("Best: 21", Game.Shown(printed, "GameOverBest"));
			Assert.Contains("[play games] score 21 on LEADERBOARD_ID", printed);
			// A score of 21 is expected to complete the 20-point achievement.
			Assert.Contains("[play games] achievement ACHIEVEMENT_20_POINTS_ID at 100%", printed);
			Assert.Contains("playing GameOver", game.Look("PlayManager"));
			Assert.Equal(121, DataManager.TotalScore);
			Assert.Equal(21, DataManager.HighScore);

			game.Do("press Restart", "wait 1");
			Manager.Score = 21;
			printed = game.Drown();
			Assert.DoesNotContain("[play games]", printed);
			Assert.Equal(142, DataManager.TotalScore);
		}

		[Fact]
		public void UnlockRaisesTheNewCharacterNoticeUntilMenu()
		{
			using var game = new Game();
			game.Play();
			Manager.Score = 50;
			string printed = game.Drown();
			Assert.Contains("[play games] achievement ACHIEVEMENT_CHARACTER_1_ID at 100%", printed);
			Assert.Equal(new[] { 0, 1 }, Unlocked());
			Assert.Contains("animating", game.Look("NewChar"));
			// The unlock is saved, so after a relaunch the notice still animates in play. It
			// clears only once the menu is opened and the selector moved right, where the new
			// character shows Select.
			game.Relaunch();
			game.Play();
			Assert.Contains("animating", game.Look("NewChar"));
			game.Drown();
			printed = game.Do("press Menu", "wait 1", "press Right");
			Assert.False(DataManager.NewCharNotif);
			Assert.Equal("Select", Game.Shown(printed, "SelectLabel"));
		}

		[Fact]
		public void CharactersUnlockByBestOrTotalAsTheCostTableSays()
		{
			using var game = new Game();
			game.Play();
			// A best of 199 unlocks up to character 2. The total is then set to 24998, and a game
			// of 1 brings it to 24999, which is expected to add characters 3 and 5 but not 4.
			PlayGame(game, 199);
			Assert.Equal(new[] { 0, 1, 2 }, Unlocked());
			DataManager.TotalScore = 24998;
			PlayGame(game, 1);
			Assert.Equal(new[] { 0, 1, 2, 3, 5 }, Unlocked());
		}

		[Fact]
		public void ThreeGamesOf150InARowUnlockCharacterFourAndALowerGameResetsTheStreak()
		{
			using var game = new Game();
			game.Play();
			// The 20 in the middle breaks the streak, so the two games of 150 after it still leave
			// character 4 locked, and the third one in a row unlocks it.
			foreach (int score in new[] { 20, 150, 150, 20, 150, 150 })
				PlayGame(game, score);
			Assert.Equal(1, DataManager.Games150Counter);
			Assert.DoesNotContain(4, Unlocked());
			Manager.Score = 150;
			Assert.Contains("ACHIEVEMENT_CHARACTER_4_ID", game.Drown());
			Assert.Contains(4, Unlocked());
		}

		/// <summary>
		/// Sets up a game over that offers a continue: a best of 100, three games since the last
		/// continue, level 7, and a drown with no score set, which leaves it under the best. The
		/// caller owns and disposes the returned game.
		/// </summary>
		static Game OfferContinue()
		{
			var game = new Game();
			DataManager.HighScore = 100;
			PlayerPrefs.SetInt("GAMES_SINCE_CONT", 3);
			game.Play();
			Manager.Level = 7;
			game.Drown();
			return game;
		}

		[Fact]
		public void ContinueAdOfflineWarnsAndFinishedPutsThePlayerBackOnStepFive()
		{
			using var game = OfferContinue();
			Assert.NotNull(Game.Get("Continue"));
			Assert.Null(Game.Get("GameOver"));
			Assert.Equal("No internet connection", Game.Shown(game.Do("network off", "press ContinueAd"), "NoNet"));
			game.Do("network on", "press ContinueAd");
			Assert.Null(Game.Get("Continue"));
			Assert.Equal("Step5", Game.Get("Player").transform.parent.gameObject.name);
			// After continuing, the player stands on Step5, and the six steps are expected 150
			// apart, from 500 down to -250.
			Assert.Equal(new float[] { 500, 350, 200, 50, -100, -250 }, Enumerable.Range(1, 6).Select(i => Game.Get("Step" + i).transform.localPosition.y));
			Assert.Equal((1000 - 6) / 4f, Manager.bar.sizeDelta.x);
			Assert.Equal("1", Game.Shown(game.Do("tap 800 900", "wait 1"), "Score"));
		}

		[Fact]
		public void ContinueBarEmptiesInFiveSecondsThenTheGameEnds()
		{
			using var game = OfferContinue();
			game.Do("wait 3");
			// After 3 of the 5 seconds, the bar must be at most 400 - 80 * 3 = 160 wide but not
			// yet gone. The further 2.5 seconds pass the five, and the game over follows.
			Assert.InRange(((RectTransform)Game.Get("ContinueBar").transform).sizeDelta.x, 1, 400 - 80 * 3);
			game.Do("wait 2.5");
			Assert.Null(Game.Get("Continue"));
			Assert.NotNull(Game.Get("GameOver"));
		}

		[Fact]
		public void ContinueIsOfferedOnlyAboveLevelSixUnderTheBestAfterThreeGames()
		{
			using var game = new Game();
			DataManager.HighScore = 100;
			PlayerPrefs.SetInt("GAMES_SINCE_CONT", 3);
			game.Play();
			// Level 4 is too low, and a score of 100 only equals the best, so neither drown offers
			// a continue. Afterwards, with the count set to 2, a drown at level 7 also ends the
			// game and raises the count to 3.
			foreach (var (level, score) in new[] { (4, 0), (7, 100) })
			{
				Manager.Level = level;
				Manager.Score = score;
				game.Drown();
				Assert.NotNull(Game.Get("GameOver"));
				game.Do("press Restart", "wait 1");
			}
			PlayerPrefs.SetInt("GAMES_SINCE_CONT", 2);
			Manager.Level = 7;
			game.Drown();
			Assert.NotNull(Game.Get("GameOver"));
			Assert.Equal(3, PlayerPrefs.GetInt("GAMES_SINCE_CONT"));
		}

		[Fact]
		public void RestartReplaysOnTrackZeroAndMenuShowsTheNewScores()
		{
			using var game = new Game();
			game.Play();
			Manager.Score = 7;
			game.Drown();
			Assert.DoesNotContain("playing", game.Look("AudioManager"));
			string printed = game.Do("press Restart", "wait 1");
			Assert.Equal("0", Game.Shown(printed, "Score"));
			Assert.Contains("playing Track0 (loop)", game.Look("AudioManager"));
			Manager.Score = 9;
			game.Drown();
			printed = game.Do("press Menu", "wait 1");
			Assert.Equal("Best: 9", Game.Shown(printed, "BestScore"));
			Assert.Equal("Total: 16", Game.Shown(printed, "TotalScore"));
		}

		[Fact]
		public void PromptsGoRatingThenSharingOnALaterLaunchElseAnAd()
		{
			using var game = new Game();
			// The flag is set by hand as if this launch opened a new game. A score of 40 shows no
			// prompt and only raises the interstitial count from 10 to 11.
			Splash.NewGameOpened = true;
			game.Play();
			PlayerPrefs.SetInt("GAMES_SINCE_INTER", 10);
			Manager.Score = 40;
			string printed = game.Drown();
			Assert.DoesNotContain("shown", printed);
			Assert.Equal(11, PlayerPrefs.GetInt("GAMES_SINCE_INTER"));

			game.Do("press Restart", "wait 1");
			// A score of 101 is expected to bring up the rating panel and to reset the
			// interstitial count to 0.
			Manager.Score = 101;
			game.Drown();
			Assert.NotNull(Game.Get("Rating"));
			Assert.Equal(0, PlayerPrefs.GetInt("GAMES_SINCE_INTER"));
			game.Do("press Star3", "press Restart", "wait 1");

			// Once rating is done, the same score in the same launch gives an ad instead of the
			// sharing panel.
			PlayerPrefs.SetInt("GAMES_SINCE_INTER", 10);
			Manager.Score = 101;
			printed = game.Drown();
			Assert.Null(Game.Get("Sharing"));
			System.Predicate<string> anAd = l => l == "[ads] video shown" || l == "[admob] interstitial shown";
			Assert.Contains(printed.Split('\n'), anAd);
			// Later ones show an ad each time too: a shown interstitial is loaded again.
			for (int i = 0; i < 8; i++)
			{
				game.Do("press Restart", "wait 1");
				PlayerPrefs.SetInt("GAMES_SINCE_INTER", 10);
				Manager.Score = 41;
				Assert.Contains(game.Drown().Split('\n'), anAd);
			}

			// After a relaunch, with the flag set again, a score of 101 offers sharing.
			game.Relaunch();
			Splash.NewGameOpened = true;
			game.Play();
			PlayerPrefs.SetInt("GAMES_SINCE_INTER", 10);
			Manager.Score = 101;
			game.Drown();
			Assert.NotNull(Game.Get("Sharing"));
		}

		[Fact]
		public void LowStarsShowTheirMessageAndHighStarsOpenTheStore()
		{
			using var game = new Game();
			game.Play();
			// The rating panel is opened directly, without ending a game. The counter is reset to
			// 0 before the second panel, so each star press is expected to leave it at 1.
			Manager.ShowRatingPanel();
			string printed = game.Do("press Star5");
			Assert.Equal("Thank you! Please rate us on the play store", Game.Shown(printed, "RatingText"));
			Assert.Equal(1, DataManager.RateShareCounter);
			printed = game.Do("wait 2.1");
			Assert.Contains("[url] market://details?id=", printed);
			Assert.Null(Game.Get("Rating"));

			DataManager.RateShareCounter = 0;
			Manager.ShowRatingPanel();
			printed = game.Do("press Star2");
			Assert.Equal("Pls write to us at contact@studio.example", Game.Shown(printed, "RatingText"));
			Assert.Equal(1, DataManager.RateShareCounter);
			// After a low rating, only the close button stays active among the five stars and the
			// close button.
			Assert.Equal(new[] { "RatingClose" }, Enumerable.Range(1, 5).Select(i => "Star" + i).Append("RatingClose").Where(n => Game.Get(n) != null));
		}

		[Fact]
		public void ShareSendsThePictureWithTheBestScoreOnceAtATime()
		{
			using var game = new Game();
			DataManager.HighScore = 42;
			game.Play();
			ShareAndRateManagerScript share = Game.Find<ShareAndRateManagerScript>();
			// Two calls in a row must leave a single picture file and a single share line after
			// 0.1 seconds. That picture must match Resources/SharePic.bytes byte for byte.
			share.shareImage();
			share.shareImage();
			string printed = game.Do("wait 0.1");
			string file = Assert.Single(Directory.GetFiles(game.Data, "*.png"));
			Assert.Equal(File.ReadAllBytes(Path.Combine("Resources", "SharePic.bytes")), File.ReadAllBytes(file));
			string sent = Assert.Single(printed.Split('\n'), l => l.StartsWith("[share] "));
			Assert.StartsWith("[share] ACTION_SEND image/png EXTRA_STREAM=file://" + game.Data, sent);
			Assert.Contains("record of 42", sent);

			// Sharing again from the panel brings the counter to 2, and Rate on the next game over
			// opens the store.
			Manager.ShowSharingPanel();
			Assert.Contains("[share] ", game.Do("press ShareScore"));
			Assert.Equal(2, DataManager.RateShareCounter);
			game.Drown();
			Assert.Contains("[url] market://details?id=", game.Do("press Rate"));
		}

		[Fact]
		public void LeaderboardShowsTheBestSigningInFirstAndNothingOffline()
		{
			using var game = new Game();
			game.Play();
			Manager.Score = 12;
			game.Drown();
			Assert.Contains("[play games] leaderboard LEADERBOARD_ID: best 12", game.Do("press Leaderboard"));
			// Offline, a press prints nothing from play games. A relaunch while still offline
			// fails to sign in, so the next press once online signs in first and then shows the
			// best of 12 saved earlier.
			Assert.DoesNotContain("[play games]", game.Do("network off", "press Leaderboard"));

			Assert.Contains("[play games] sign-in failed", game.Relaunch());
			game.Do("network on");
			game.Play();
			game.Drown();
			string printed = game.Do("press Leaderboard");
			Assert.Contains("[play games] signed in", printed);
			Assert.Contains("[play games] leaderboard LEADERBOARD_ID: best 12", printed);
		}
	}
}
