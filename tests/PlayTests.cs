/*
 * xUnit tests for the play scene, run through the same Game harness. Each test starts a Game,
 * calls Play and sends taps, swipes and waits with Do or Watch. It then reads positions, tags and
 * text, or fields of the PlayManagerScript, AudioManagerScript and CloudScript found with
 * Game.Find. The tests cover climbing, scrolling and wrapping the ladder, the health bar, the two
 * ways to die, level changes with their music and cloud speed, and the scenery. Some tests write
 * manager fields such as Score or Level directly to skip ahead.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PlayTests
	{
		/// <summary>
		/// Returns the local y of a named object, used to compare step and player heights.
		/// </summary>
		static float Y(string name)
		{
			return Game.Get(name).transform.localPosition.y;
		}

		[Fact]
		public void TapSendsThePlayerUpAStepForAPointAndItLandsThere()
		{
			using var game = new Game();
			game.Play();
			// The player starts on Step5. One tap scores a point, and after 0.6 seconds the player
			// rests on Step4 at local y 65.
			Assert.Equal("Step5", Game.Get("Player").transform.parent.gameObject.name);
			string printed = game.Do("tap 800 900", "wait 0.6");
			Assert.Equal("1", Game.Shown(printed, "Score"));
			Assert.Equal("Step4", Game.Get("Player").transform.parent.gameObject.name);
			Assert.Equal(65, Y("Player"));
		}

		[Fact]
		public void DownwardSwipeScrollsOnAfterReleaseAndWrapsTheLowestStep()
		{
			using var game = new Game();
			game.Play();
			// After a long swipe and one second for the motion to settle, Step6 sits at -250.
			game.Do("swipe 300 1100 1200", "wait 1");
			Assert.Equal(-250, Y("Step6"));

			// A short swipe keeps the ladder moving after release: Step5 is below -100 at once and
			// lower still half a second later.
			game.Do("swipe 300 1200 1150");
			float released = Y("Step5");
			Assert.True(released < -100);
			game.Do("wait 0.5");
			Assert.True(Y("Step5") < released);
			// The lowest step went past -400 to the top, with its sound, and every tag moved on.
			Assert.Equal("1", Game.Get("Step6").tag);
			Assert.Equal(Y("Step1") + 150, Y("Step6"));
			Assert.Contains("playing Step", game.Look("Step6"));
			Assert.Equal(new[] { "2", "3", "4", "5", "6" }, Enumerable.Range(1, 5).Select(i => Game.Get("Step" + i).tag));
			// The motion stops within another 0.6 seconds, since Step5 then holds still for a full
			// second, and the player survives the scroll.
			game.Do("wait 0.6");
			float stopped = Y("Step5");
			game.Do("wait 1");
			Assert.Equal(stopped, Y("Step5"));
			Assert.NotNull(Game.Get("Player"));
		}

		[Fact]
		public void SwipeSpeedIsClampedAtTheFastest()
		{
			var ladders = new List<float[]>();
			// The two swipes differ only in their last number. Identical step heights afterwards
			// show that the faster swipe's speed was capped.
			foreach (string swipe in new[] { "swipe 300 1500 1000", "swipe 300 1500 500" })
			{
				using var game = new Game();
				game.Play();
				game.Do(swipe);
				ladders.Add(Enumerable.Range(1, 6).Select(i => Y("Step" + i)).ToArray());
			}
			Assert.Equal(ladders[0], ladders[1]);
		}

		[Fact]
		public void HealthDrainsByTheLevelRuleGrowsWithPointsAndKillsAtZero()
		{
			using var game = new Game();
			game.Play();
			PlayManagerScript manager = Game.Find<PlayManagerScript>();
			// The bar's width is the health. One idle second at the first level drains 30*2/4 =
			// 15.
			float before = manager.bar.sizeDelta.x;
			game.Do("wait 1");
			Assert.Equal(before - 30 * 2 / 4f, manager.bar.sizeDelta.x);
			before = manager.bar.sizeDelta.x;
			game.Do("tap 800 900", "wait 0.6");
			// A tap plus a 0.6-second wait changes the width by (30 - 38)/4 = -2.
			Assert.Equal(before + (30 - 19 * 2) / 4f, manager.bar.sizeDelta.x);
			manager.Level = 4;
			before = manager.bar.sizeDelta.x;
			game.Do("wait 0.5");
			// At level 4, half a second drains 15*6/4 = 22.5. At level 8 the same wait drains
			// between 22.5 and 26.25.
			Assert.Equal(before - 15 * 6 / 4f, manager.bar.sizeDelta.x);
			manager.Level = 8;
			before = manager.bar.sizeDelta.x;
			game.Do("wait 0.5");
			Assert.InRange(before - manager.bar.sizeDelta.x, 15 * 6 / 4f, 15 * 7 / 4f);

			// Four more seconds empty the bar, which stops at 0 rather than going negative, and
			// the game ends.
			game.Do("wait 4");
			Assert.Equal(0, manager.bar.sizeDelta.x);
			Assert.True(manager.GameOverStatus);
			Assert.NotNull(Game.Get("GameOver"));
		}

		[Fact]
		public void ReachingTheSkyBoomsFlingsAndDrownsThePlayer()
		{
			using var game = new Game();
			game.Play();
			// Twelve taps reach the sky: a boom panel appears, the manager plays a punch, and the
			// player is flung to negative x.
			string printed = game.Watch("tap 800 900", 12);
			Assert.Contains("\nBoomPanel (", printed);
			Assert.Contains("PlayManager (0, 0) playing Punch", printed);
			Assert.True(Game.Get("Player").transform.localPosition.x < 0);
			// Within another second a splash shows, then the splash and the player are removed and
			// the game-over screen is up.
			printed = game.Watch("wait 0.1", 10);
			Assert.Contains("\nSplash (", printed);
			Assert.Null(Game.Get("Splash"));
			Assert.Null(Game.Get("Player"));
			Assert.NotNull(Game.Get("GameOver"));
		}

		[Fact]
		public void SwipingThePlayersStepUnderTheWaterDrownsThePlayer()
		{
			using var game = new Game();
			game.Play();
			// Swiping the player's step under the water drowns the player at once, with a splash
			// on the water block and no boom panel.
			string printed = game.Do("swipe 300 1500 1000", "look");
			Assert.Contains("\nSplash (", printed);
			Assert.Contains("WaterBlock [Water] (0, 0) size 1080x200 playing Splash", printed);
			Assert.Null(Game.Get("Player"));
			Assert.Null(Game.Get("BoomPanel"));
			game.Do("wait 1");
			Assert.Null(Game.Get("Splash"));
			Assert.NotNull(Game.Get("GameOver"));
		}

		[Fact]
		public void Point21MakesLevel2WithItsTrackTitleFasterCloudsAndTheEagle()
		{
			using var game = new Game();
			game.Play();
			PlayManagerScript manager = Game.Find<PlayManagerScript>();
			// With Score at 20, the next tap makes point 21 and starts level 2. The eagle obstacle
			// becomes active while Track0 plays without looping.
			manager.Score = 20;
			game.Do("tap 800 900", "wait 0.2");
			Assert.Equal(2, manager.Level);
			Assert.True(manager.ObstacleActive);
			Assert.NotNull(Game.Get("Eagle"));
			Assert.Contains("playing Track0", game.Look("AudioManager"));
			Assert.DoesNotContain("(loop)", game.Look("AudioManager"));

			// Within five seconds the eagle cries and the level title shows, then Track1 loops and
			// the clouds run at factor 2. The eagle, the obstacle flag and the title are then
			// cleared.
			string printed = game.Watch("wait 0.25", 20);
			Assert.Contains("playing EagleCry", printed);
			Assert.Contains("Level: Level 2", printed);
			Assert.Contains("AudioManager (0, 0) playing Track1 (loop)", printed);
			Assert.Equal(2f, CloudScript.SpeedFactor);
			Assert.Null(Game.Get("Eagle"));
			Assert.False(manager.ObstacleActive);
			Assert.Null(Game.Get("Level"));
		}

		[Fact]
		public void LevelsComeEveryTwentyPointsAndMoveTheWater()
		{
			using var game = new Game();
			game.Play();
			PlayManagerScript manager = Game.Find<PlayManagerScript>();
			var levelUps = new List<(int, float)>();
			// Calls IncrementDisplayScore 201 times and records each level change with its score
			// and the water's y. Changes come at 21, 41 and so on up to 201. The water stays at
			// -300 for two levels, rises by 60 to -120, then alternates between -180 and -120.
			for (int score = 1; score <= 201; score++)
			{
				int level = manager.Level;
				manager.IncrementDisplayScore();
				if (manager.Level != level)
					levelUps.Add((score, manager.Water.localPosition.y));
			}
			Assert.Equal(Enumerable.Range(1, 10).Select(i => 20 * i + 1), levelUps.Select(l => l.Item1));
			Assert.Equal(new float[] { -300, -300, -240, -180, -120, -180, -120, -180, -120, -180 }, levelUps.Select(l => l.Item2));
		}

		[Fact]
		public void TrackChangingLevelsEndTheTrackThenPlayTheNextAndSpeedTheClouds()
		{
			using var game = new Game();
			AudioManagerScript music = Game.Find<AudioManagerScript>();
			// Each row gives a level, the track expected to loop after it, and the cloud speed
			// factor. The speed stays at 20 from level 25 on.
			var expected = new (int level, int track, float clouds)[]
			{
				(2, 1, 2), (3, 1, 2), (4, 2, 4), (7, 3, 6), (10, 4, 8), (13, 5, 10), (16, 4, 12),
				(19, 3, 15), (22, 4, 18), (25, 5, 20), (28, 6, 20), (29, 6, 20), (31, 7, 20),
			};
			foreach (var (level, track, clouds) in expected)
			{
				// LevelAudioPlayer is called directly with null as its second argument. The
				// 4.1-second wait lets the change finish before the track and speed are checked.
				music.LevelAudioPlayer(level, null);
				game.Do("wait 4.1");
				Assert.Contains("playing Track" + track + " (loop)", game.Look("AudioManager"));
				Assert.Equal(clouds, CloudScript.SpeedFactor);
			}
		}

		[Fact]
		public void SceneryDriftsLoopsAndPicksTheWeather()
		{
			using var game = new Game();
			game.Play();
			string look = game.Do("look");
			var weather = new Dictionary<string, string> { ["Bright"] = "#62E1E8FF", ["Rainy"] = "#3D6567FF", ["Dusky"] = "#AFAFFFFF", ["Sunny"] = "#AFAFFFFF" };
			// Exactly one weather backdrop is present, and the camera background matches its
			// colour, which Dusky and Sunny share. Rain appears only with the rainy backdrop.
			string picked = Assert.Single(weather.Keys, w => look.Contains("\n" + w + "Backdrop"));
			Assert.Contains("Camera (0, 0) background " + weather[picked], look);
			Assert.Equal(picked == "Rainy", look.Contains("\nRain "));

			CloudScript clouds = Game.Find<CloudScript>();
			// Placing the clouds at x 690 makes them turn back: after one second Direction is -1
			// and x has dropped.
			clouds.transform.localPosition = new Vector3(690, 700);
			game.Do("wait 1");
			Assert.Equal(-1, clouds.Direction);
			Assert.True(clouds.transform.localPosition.x < 690);

			// Six seconds bring a shark splash and a wave wrap. Wave4 takes tag 1, the other tags
			// shift up, and Wave4 ends 618*3 = 1854 right of Wave3, within 0.01.
			string printed = game.Watch("wait 0.25", 24);
			Assert.Contains("\nSharkSplash (", printed);
			Assert.Equal("1", Game.Get("Wave4").tag);
			Assert.Equal(new[] { "2", "3", "4", "1" }, Enumerable.Range(1, 4).Select(i => Game.Get("Wave" + i).tag));
			Assert.Equal(Game.Get("Wave3").transform.localPosition.x + 618 * 3, Game.Get("Wave4").transform.localPosition.x, 0.01);
		}
	}
}
