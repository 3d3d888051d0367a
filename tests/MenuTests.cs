/*
 * xUnit tests that drive the menu through a Game harness. Each test creates a Game, feeds it text
 * commands through Do, and reads the printed result with Game.Shown or one object's current state
 * with Look. The tests check persisted values on DataManager and cover the character showroom, the
 * hand setting, rewarded ads, the like-to-unlock flow, the scene fades and the tutorial. Each Game
 * is disposed by its using declaration when the test ends.
 */
using System.Linq;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		/// <summary>
		/// Builds the given number of copies of a "press &lt;name&gt;" command, so one Do call can
		/// step several times through the showroom.
		/// </summary>
		static string[] Presses(string name, int times)
		{
			return Enumerable.Repeat("press " + name, times).ToArray();
		}

		[Fact]
		public void ShowroomShowsCostsLocksAndTheSelectedCharacterInPlay()
		{
			using var game = new Game();
			// A new game starts on the first showroom entry, so Left is refused there rather than
			// wrapping around.
			Assert.Contains("press Left: the button is not interactable", game.Do("press Left"));
			string printed = game.Do("press Right");
			Assert.Equal("Poopy", Game.Shown(printed, "CharName"));
			Assert.Equal("Score 50 / to unlock", Game.Shown(printed, "CharCost"));
			// A locked entry shows its unlock cost, has no select label at all, and is drawn with
			// a dark translucent tint.
			Assert.Null(Game.Shown(printed, "SelectLabel"));
			Assert.Contains("image Poopy #00000080", game.Look("Showroom"));
			Assert.Equal("Score 120  or  Total 1111 / to unlock", Game.Shown(game.Do("press Right"), "CharCost"));

			// After the unlock, stepping away and back redraws the entry, which then shows an
			// empty cost, a Select label and a full white tint.
			DataManager.UnlockCharacter(2);
			printed = game.Do("press Left", "press Right");
			Assert.Equal("", Game.Shown(printed, "CharCost"));
			Assert.Equal("Select", Game.Shown(printed, "SelectLabel"));
			Assert.Contains("image Nyan #FFFFFFFF", game.Look("Showroom"));
			// Selecting stores the choice in DataManager and disables the button, so a second
			// press is refused.
			Assert.Equal("Selected", Game.Shown(game.Do("press Select"), "SelectLabel"));
			Assert.Contains("not interactable", game.Do("press Select"));
			Assert.Equal(2, DataManager.ChosenCharacter);

			// Six more presses reach Pandu, where Right is refused, so the list does not wrap at
			// the end either.
			Assert.Equal("Pandu", Game.Shown(game.Do(Presses("Right", 6)), "CharName"));
			Assert.Contains("press Right: the button is not interactable", game.Do("press Right"));

			// The run uses the selected character's avatar and, on a tap, its jump animation.
			game.Play();
			Assert.Contains("image NyanAvatar", game.Look("Player"));
			game.Do("tap 800 900");
			Assert.Contains("playing NyanJump", game.Look("Player"));
		}

		[Fact]
		public void HandSettingIsKeptAndMovesTheTapSide()
		{
			using var game = new Game();
			// A Relaunch still shows the left-hand choice, so the setting survives a relaunch.
			Assert.Equal("LEFT HAND TAP", Game.Shown(game.Do("press Hand"), "Hand"));
			Assert.Equal("LEFT HAND TAP", Game.Shown(game.Relaunch(), "Hand"));
			game.Play();
			// With the left-hand setting, a tap at x 800 scores nothing while one at x 300 scores
			// a point.
			Assert.Equal("0", Game.Shown(game.Do("tap 800 900", "wait 1"), "Score"));
			Assert.Equal("1", Game.Shown(game.Do("tap 300 900", "wait 1"), "Score"));
		}

		[Fact]
		public void FinishedAdCountsTheTotalUpByAThousandAndOfflineWarns()
		{
			using var game = new Game();
			// Offline, WatchAd only shows the warning, and the total stays at 0.
			string printed = game.Do("network off", "press WatchAd");
			Assert.Equal("No internet connection", Game.Shown(printed, "NoInternet"));
			Assert.Equal("Total: 0", Game.Shown(printed, "TotalScore"));

			// Online, 0.2 seconds after the ad the total is partway through its count, neither 0
			// nor 1000, with a coin sound on Home. Another 0.5 seconds brings it to 1000 in
			// DataManager.
			printed = game.Do("network on", "press WatchAd", "wait 0.2");
			Assert.Contains("[ads] rewardedVideo shown", printed);
			Assert.Null(Game.Shown(printed, "NoInternet"));
			Assert.DoesNotContain(Game.Shown(printed, "TotalScore"), new[] { "Total: 0", "Total: 1000" });
			Assert.Contains("playing Coin", game.Look("Home"));
			Assert.Equal("Total: 1000", Game.Shown(game.Do("wait 0.5"), "TotalScore"));
			Assert.Equal(1000, DataManager.TotalScore);
		}

		[Fact]
		public void LikeThenLeavingTheAppUnlocksCharacterSix()
		{
			using var game = new Game();
			// Six Right presses from the start reach the entry whose Like button is tested.
			game.Do(Presses("Right", 6));
			Assert.Contains("[url] fb://page/", game.Do("press Like"));
			string printed = game.Do("pause", "resume", "wait 1.1");
			Assert.DoesNotContain("[url] https://", printed);
			Assert.Equal("Select", Game.Shown(printed, "SelectLabel"));
			Assert.Null(game.Look("Like"));
			Assert.True(DataManager.GetCharacterUnlockedState(6));
		}

		[Fact]
		public void LikeWithoutLeavingOpensThePageAndPausingAloneUnlocksNothing()
		{
			using var game = new Game();
			game.Do(Presses("Right", 6));
			// A pause and resume before any Like unlocks nothing. A Like without leaving opens the
			// https page after the wait and leaves the entry locked with its button in place.
			game.Do("pause", "resume");
			Assert.False(DataManager.GetCharacterUnlockedState(6));
			Assert.Contains("[url] https://www.facebook.com/", game.Do("press Like", "wait 1.1"));
			Assert.False(DataManager.GetCharacterUnlockedState(6));
			Assert.NotNull(game.Look("Like"));
		}

		[Fact]
		public void FirstPlayFadesToTheTutorialAndLaterOnesToThePlayScene()
		{
			using var game = new Game();
			game.Do("press Play", "wait 0.2");
			// Darkened to 0.85 and held while the click plays.
			Assert.Contains("image #000000D9 playing Click", game.Look("FadeOut"));
			// About 0.4 seconds after Play, the tutorial scene has loaded behind a fade-in, which
			// is gone 0.3 seconds later.
			Assert.Contains("--- 03_TutorialScene", game.Do("wait 0.2"));
			Assert.NotNull(game.Look("FadeIn"));
			game.Do("wait 0.3");
			Assert.Null(game.Look("FadeIn"));

			// After the first run, Play goes straight to the play scene, even after a Relaunch.
			// The Tutorial button still opens the tutorial.
			Assert.Contains("--- 01_MenuScene", game.Do("press Menu", "wait 1"));
			Assert.Contains("--- 02_PlayScene", game.Do("press Play", "wait 1"));
			game.Relaunch();
			Assert.Contains("--- 03_TutorialScene", game.Do("press Tutorial", "wait 1"));
			Assert.Contains("--- 02_PlayScene", game.Do("press Play", "wait 1"));
		}

		[Fact]
		public void TutorialPlaysItsSoundsAndShowsTheHandSetting()
		{
			using var game = new Game();
			// The hand setting chosen in the menu appears in the tutorial. Twenty steps of 0.1
			// seconds are enough to catch both its jump and tick sounds.
			string printed = game.Do("press Hand", "press Tutorial", "wait 1");
			Assert.Equal("LEFT HAND TAP", Game.Shown(printed, "Hand"));
			printed = game.Watch("wait 0.1", 20);
			Assert.Contains("playing Jump", printed);
			Assert.Contains("playing Tick", printed);
		}
	}
}
