// The four scenes in build order, built in code as the engine would load them from scene files, with
// the buttons wired as the scenes wire them. Sizes and positions are in screen units around the centre.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>
	/// Each build method runs inside Engine.Switch while Wake is held off, so every field set after
	/// AddComponent here is in place before any Awake or OnEnable; objects are ticked and listed in
	/// the order they are made.
	/// </summary>
	static class Scenes
	{
		/// <summary>
		/// The showroom sprites, the avatars named "&lt;name&gt;Avatar" and the clips named
		/// "&lt;name&gt;Jump" line up by index, and index 0 gives the player's starting look.
		/// </summary>
		static readonly string[] characters = { "Piggy", "Poopy", "Nyan", "Saru", "Pissed", "Kalu", "Hu", "Zo", "Pandu" };
		/// <summary>
		/// Kept in a static field because the splash scene is only built later, when Engine.Switch
		/// calls SplashScene.
		/// </summary>
		static bool clearAllData;

		public static void Register(bool clearData)
		{
			clearAllData = clearData;
			// Set once here, so it holds for every scene.
			Physics2D.gravity = new Vector2(0, -10000);
			// Array order is the build index: Launch loads index 0, and LoadScene by name searches
			// these names.
			Engine.scenes = new (string, Action)[]
			{
				("00_SplashScene", SplashScene),
				("01_MenuScene", MenuScene),
				("02_PlayScene", PlayScene),
				("03_TutorialScene", TutorialScene),
			};
		}

		static void SplashScene()
		{
			Make("Splash").AddComponent<Splash>().ClearAllData = clearAllData;
			GameObject manager = Make("AudioManager");
			// All eight sources, Track0 to Track7 of 4 s each, sit in that order on the manager
			// object itself.
			manager.AddComponent<AudioManagerScript>().audios = Enumerable.Range(0, 8).Select(i => Sound(manager, "Track" + i, 4f)).ToArray();
		}

		static void MenuScene()
		{
			// Made first, so its behaviour runs before the rest of this scene in each frame.
			FadeIn();
			Make("AdManager").AddComponent<AdManagerScript>();
			GameObject home = Make("Home");
			HomeManager homeManager = home.AddComponent<HomeManager>();
			Sound(home, "Coin", 0.6f);
			homeManager.DisplayBestScore = Label("BestScore", home, 0, 800);
			homeManager.DisplayTotalScore = Label("TotalScore", home, 0, 720);
			// Created with its text and then hidden, so it stays inactive until something
			// activates it.
			homeManager.NoInternet = Label("NoInternet", home, 0, 640, "No internet connection").gameObject;
			homeManager.NoInternet.SetActive(false);

			GameObject showroom = Make("Showroom", null, 0, 200, 400, 400);
			showroom.AddComponent<Image>();
			CharShowroomScript room = showroom.AddComponent<CharShowroomScript>();
			room.AllCharacters = characters.Select(n => new Sprite { name = n }).ToArray();
			room.CharacterName = Label("CharName", showroom, 0, 260);
			room.CharacterCost = Label("CharCost", showroom, 0, -260);

			// Null until FadeOut at the end of this method; the lambdas read it when clicked, by
			// which time it is set.
			FadeOutScript fade = null;
			Button("Play", null, 0, -400, () => { fade.PlayButtonPushed(); fade.sfx.Play(); }).gameObject.AddComponent<ButtonBreathingScript>();
			Button("Tutorial", null, 0, -550, () => { fade.TutorialButtonPushed(); fade.sfx.Play(); });
			Button("WatchAd", null, 300, 720, homeManager.WatchAdFor1kPressed);
			// Made with no handler because ToggleControls belongs to a script that can only be
			// added once the button's object exists.
			Button hand = Button("Hand", null, 0, -700, null);
			hand.gameObject.AddComponent<Text>();
			hand.onClick = hand.gameObject.AddComponent<LeftRightHandedScript>().ToggleControls;
			room.LeftButton = Button("Left", null, -350, 200, room.LeftButtonPushed);
			room.RightButton = Button("Right", null, 350, 200, room.RightButtonPushed);
			room.SelectButton = Button("Select", null, 0, -150, room.SelectClikced);
			// A child at the Select button's centre.
			Label("SelectLabel", room.SelectButton.gameObject, 0, 0);
			// Shares the Select button's position, (0, -150).
			room.FBLikeButton = Button("Like", null, 0, -150, () => room.OpenFacebookHyperlink(1));
			// Passing true gives this fade a Click sound, which the Play and Tutorial handlers
			// play.
			fade = FadeOut(true);
		}

		static void TutorialScene()
		{
			FadeIn();
			GameObject tutorial = Make("Tutorial");
			TutorialScript script = tutorial.AddComponent<TutorialScript>();
			script.a = Sound(tutorial, "Jump", 0.3f);
			script.b = Sound(tutorial, "Tick", 0.2f);
			// PlayJumpAudio every 1 s and PlayTickAudio every 2 s, looping, sent by SendMessage to
			// the tutorial object.
			Events(tutorial, "PlayJumpAudio", 1f, true);
			Events(tutorial, "PlayTickAudio", 2f, true);
			// A label with the script but no Button, so the press command cannot reach it.
			Label("Hand", null, 0, -400).gameObject.AddComponent<LeftRightHandedScript>();
			FadeOutScript fade = null;
			Button("Play", null, 0, -600, () => fade.PlayButtonPushed());
			Button("Menu", null, 0, -750, () => fade.MenuButtonPushed());
			// This fade has no sound, so these two handlers play none.
			fade = FadeOut(false);
		}

		static void PlayScene()
		{
			GameObject camera = Make("Camera");
			SilhouetteScript weather = camera.AddComponent<SilhouetteScript>();
			camera.AddComponent<Camera>();
			// Four full-screen backdrops named BrightBackdrop and so on, each with the sprite of
			// its bare name.
			weather.Backgrounds = new[] { "Bright", "Dusky", "Rainy", "Sunny" }.Select(n => Picture(n + "Backdrop", null, 0, 0, 1080, 1920, n)).ToArray();
			GameObject clouds = Picture("Clouds", null, 0, 700, 300, 120, "Clouds");
			CloudScript cloud = clouds.AddComponent<CloudScript>();
			cloud.Direction = 1;
			cloud.InitSpeed = 40;
			weather.clouds = new[] { clouds.GetComponent<Image>() };
			weather.rain = Picture("Rain", null, 0, 0, 1080, 1920, "Rain");

			// The water line is the WaterBlock's centre; the waves loop leftwards, wave "4" leading.
			GameObject water = Make("Water", null, 0, -300);
			// x = 927 - 618 * (i - 1) puts Wave1 to Wave4 at 927, 309, -309 and -927; each wave is
			// 618 wide, so neighbours meet edge to edge.
			GameObject[] waves = Enumerable.Range(1, 4).Select(i => Picture("Wave" + i, water, 927 - 618 * (i - 1), 40, 618, 80, "Wave")).ToArray();
			foreach (GameObject wave in waves)
			{
				// The tag is the digit after "Wave", "1" to "4", and each WaveScript gets all four
				// waves.
				wave.tag = wave.name.Substring(4);
				wave.AddComponent<WaveScript>().waterBlocks = waves;
			}
			// A 1080 by 200 trigger at the Water origin, tagged Water and carrying the Splash
			// sound.
			GameObject waterBlock = Make("WaterBlock", water, 0, 0, 1080, 200);
			waterBlock.tag = "Water";
			waterBlock.AddComponent<BoxCollider2D>().isTrigger = true;
			Sound(waterBlock, "Splash", 0.6f);

			// The touch handler moves the steps before the player checks the water in each frame.
			TouchHandlerScript touch = Make("TouchHandler").AddComponent<TouchHandlerScript>();
			GameObject ladder = Make("Ladder");
			// y = 500 - 150 * (i - 1) places Step1 to Step6 at 500, 350, 200, 50, -100 and -250
			// within the ladder.
			GameObject[] steps = Enumerable.Range(1, 6).Select(i => Picture("Step" + i, ladder, 0, 500 - 150 * (i - 1), 300, 30, "Step")).ToArray();
			foreach (GameObject step in steps)
			{
				// Tags run "1" to "6", and these colliders are solid, not triggers.
				step.tag = step.name.Substring(4);
				step.AddComponent<BoxCollider2D>();
				Sound(step, "Step", 0.2f);
				step.AddComponent<StepScript>().steps = steps;
			}
			// A child of Step5, at y -100, sitting 65 above it so it moves with that step.
			GameObject player = Picture("Player", steps[4], 0, 65, 100, 100, characters[0] + "Avatar");
			Rigidbody2D body = player.AddComponent<Rigidbody2D>();
			body.isKinematic = true;
			player.AddComponent<BoxCollider2D>();
			player.AddComponent<Animator>();
			Sound(player, characters[0] + "Jump", 0.3f);
			PlayerScript playerScript = player.AddComponent<PlayerScript>();
			// The step colliders, avatars and jump clips are arrays in step and character order.
			playerScript.StepColliders = steps.Select(s => s.GetComponent<Collider2D>()).ToArray();
			playerScript.AllCharAvatars = characters.Select(n => new Sprite { name = n + "Avatar" }).ToArray();
			playerScript.AllCharAudios = characters.Select(n => new AudioClip { name = n + "Jump", length = 0.3f }).ToArray();
			playerScript.WaterBlock = waterBlock.transform;
			touch.childList = steps.Select(s => s.transform).ToArray();
			touch.player = body;
			touch.ladder = ladder.transform;
			// The step manager gets the same array object as the touch handler, not a copy.
			Make("StepManager").AddComponent<StepManagerScript>().steps = touch.childList;
			// A trigger at y 1100, above the top edge of the 1920-high screen at 960.
			GameObject sky = Make("Sky", null, 0, 1100, 1080, 100);
			sky.tag = "Sky";
			sky.AddComponent<BoxCollider2D>().isTrigger = true;

			GameObject manager = Make("PlayManager");
			PlayManagerScript play = manager.AddComponent<PlayManagerScript>();
			Sound(manager, "Punch", 0.3f);
			play.sfxMgr = Sound(manager, "GameOver", 1f);
			play.displayScore = Label("Score", manager, 0, 850);
			play.displayLevel = Label("Level", manager, 0, 300);
			play.displayLevel.gameObject.AddComponent<LevelDisplayScript>();
			play.displayLevel.gameObject.SetActive(false);
			// Made with zero size, so Look shows no size until something sets the bar's sizeDelta.
			GameObject bar = Make("HealthBar", manager, -400, 900);
			bar.AddComponent<Image>().color = new Color(0.6f, 0, 0);
			play.bar = (RectTransform)bar.transform;
			play.EagleParent = Make("EagleParent", manager).AddComponent<EagleScript>();
			// A child of EagleParent, hidden at first; each time it is enabled its timers restart,
			// sending PlayEagleSound after 0.5 s and EagleDeactivation after 3 s, once each.
			GameObject eagle = Picture("Eagle", play.EagleParent.gameObject, 0, 0, 150, 100, "Eagle");
			Sound(eagle, "EagleCry", 1f);
			eagle.AddComponent<EagleAudio>();
			Events(eagle, "PlayEagleSound", 0.5f, false);
			Events(eagle, "EagleDeactivation", 3f, false);
			eagle.SetActive(false);
			play.EagleParent.Eagle = eagle;
			play.NewCharAnim = Picture("NewChar", manager, 300, 850, 100, 100, "NewChar").AddComponent<Animator>();
			// Disabled, so Look does not list it as animating until it is enabled.
			play.NewCharAnim.enabled = false;
			play.Water = water.transform;
			play.ladder = ladder;

			// Sits at the water height, -300; JumpShark is sent every 5 s, counted from when the
			// shark is enabled.
			GameObject shark = Picture("Shark", null, 400, -300, 120, 60, "Shark");
			shark.AddComponent<Rigidbody2D>().isKinematic = true;
			shark.AddComponent<BoxCollider2D>().isTrigger = true;
			Events(shark, "JumpShark", 5f, true);
			shark.AddComponent<SharkScript>().splash = SplashPicture("SharkSplash");
			// The shark and the player each get their own splash object.
			playerScript.Splash = SplashPicture("Splash");
			playerScript.BoomPanel = Picture("BoomPanel", null, 0, 0, 1080, 1920, null);
			// Full-screen with no sprite; its script is handed the panel's own Image.
			playerScript.BoomPanel.AddComponent<BoomPanelScript>().boom = playerScript.BoomPanel.GetComponent<Image>();
			playerScript.BoomPanel.SetActive(false);

			// Both stay null until the end of this method; the lambdas below read them only when
			// clicked.
			FadeOutScript fade = null;
			ShareAndRateManagerScript share = null;
			play.GameOverPanel = Make("GameOver");
			play.gameOverDisplayScore = Label("GameOverScore", play.GameOverPanel, 0, 300);
			play.gameOverHighScore = Label("GameOverBest", play.GameOverPanel, 0, 200);
			Button("Restart", play.GameOverPanel, 0, 0, play.RestartPlay);
			Button("Menu", play.GameOverPanel, 0, -150, () => fade.MenuButtonPushed(1));
			// The bottom row sits at y -300, with x at -300, 0 and 300.
			Button("Leaderboard", play.GameOverPanel, -300, -300, play.ShowLeaderboard);
			Button("Rate", play.GameOverPanel, 0, -300, () => share.RatePressed());
			Button("Share", play.GameOverPanel, 300, -300, () => share.shareImage());
			play.GameOverPanel.SetActive(false);

			play.ContinuePanel = Make("Continue");
			ContinueScript continuing = play.ContinuePanel.AddComponent<ContinueScript>();
			// A 400 by 40 bar with no sprite, above the NoNet label.
			continuing.ContBar = (RectTransform)Picture("ContinueBar", play.ContinuePanel, 0, 100, 400, 40, null).transform;
			continuing.NoNet = Label("NoNet", play.ContinuePanel, 0, -100, "No internet connection");
			Button("ContinueAd", play.ContinuePanel, 0, -250, continuing.ShowAdForContinue);
			play.ContinuePanel.SetActive(false);

			play.RatingPanel = Make("Rating");
			RatingManager rating = play.RatingPanel.AddComponent<RatingManager>();
			rating.tField = Label("RatingText", play.RatingPanel, 0, 300, "Do you like the game?");
			Action[] stars = { rating.OneStar, rating.TwoStar, rating.ThreeStar, rating.FourStar, rating.FiveStar };
			// x = 150 * i - 300 places Star1 to Star5 at -300, -150, 0, 150 and 300; buttons holds
			// the five stars and then the close button, six in all.
			rating.buttons = stars.Select((star, i) => Button("Star" + (i + 1), play.RatingPanel, 150 * i - 300, 0, star).gameObject)
				.Append(Button("RatingClose", play.RatingPanel, 0, -300, () => play.RatingPanel.SetActive(false)).gameObject).ToArray();
			play.RatingPanel.SetActive(false);

			play.SharingPanel = Make("Sharing");
			SharingManager sharing = play.SharingPanel.AddComponent<SharingManager>();
			// Calls the SharingManager first, then the share script.
			Button("ShareScore", play.SharingPanel, 0, 0, () => { sharing.SharePressed(); share.shareImage(); });
			Button("SharingClose", play.SharingPanel, 0, -300, () => play.SharingPanel.SetActive(false));
			play.SharingPanel.SetActive(false);

			// Made after the panels whose handlers call it; this works because those handlers read
			// it only when pressed.
			share = Make("ShareAndRate").AddComponent<ShareAndRateManagerScript>();
			// Made after this scene's content, so it ticks and lists after that content.
			FadeIn();
			// The play manager's FOPanel and the Menu handler's fade are the same script.
			play.FOPanel = fade = FadeOut(false);
		}

		// A splash that hides itself when its animation ends.
		static GameObject SplashPicture(string name)
		{
			GameObject splash = Picture(name, null, 0, -250, 200, 100, "Splash");
			splash.AddComponent<SplashScript>();
			// DeactivateAfterSplash is sent 0.5 s after each enabling, because the timer resets in
			// OnEnable.
			Events(splash, "DeactivateAfterSplash", 0.5f, false);
			splash.SetActive(false);
			return splash;
		}

		static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float width = 0, float height = 0)
		{
			GameObject go = new GameObject(name);
			// Parenting comes before the position, so x and y are relative to the parent.
			if (parent != null)
				go.transform.SetParent(parent.transform);
			go.transform.localPosition = new Vector3(x, y);
			((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
			return go;
		}

		static GameObject Picture(string name, GameObject parent, float x, float y, float width, float height, string sprite)
		{
			GameObject go = Make(name, parent, x, y, width, height);
			// A null sprite name leaves a plain image, as with BoomPanel and ContinueBar.
			go.AddComponent<Image>().sprite = sprite == null ? null : new Sprite { name = sprite };
			return go;
		}

		static Text Label(string name, GameObject parent, float x, float y, string text = "")
		{
			// Labels are always 400 by 60 and stay empty unless a text is given.
			Text label = Make(name, parent, x, y, 400, 60).AddComponent<Text>();
			label.text = text;
			return label;
		}

		static Button Button(string name, GameObject parent, float x, float y, Action onClick)
		{
			GameObject go = Make(name, parent, x, y, 200, 100);
			go.AddComponent<Image>();
			Button button = go.AddComponent<Button>();
			// The handler is assigned directly; null leaves it to be set later, as the Hand button
			// does.
			button.onClick = onClick;
			return button;
		}

		static AudioSource Sound(GameObject go, string clip, float length)
		{
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = new AudioClip { name = clip, length = length };
			return source;
		}

		static void Events(GameObject go, string method, float time, bool loop)
		{
			// Each call adds another AnimationEvents, so one object can have several, as the eagle
			// and the tutorial do.
			AnimationEvents events = go.AddComponent<AnimationEvents>();
			events.method = method;
			events.time = time;
			events.loop = loop;
		}

		static void FadeIn()
		{
			GameObject go = Make("FadeIn", null, 0, 0, 1080, 1920);
			// A full-screen black image.
			go.AddComponent<Image>().color = new Color(0, 0, 0);
			go.AddComponent<FadeInScript>();
		}

		static FadeOutScript FadeOut(bool click)
		{
			GameObject go = Make("FadeOut", null, 0, 0, 1080, 1920);
			// Transparent black and inactive, so it is skipped each frame and by the screen
			// listing until something activates it.
			go.AddComponent<Image>().color = new Color(0, 0, 0, 0);
			FadeOutScript fade = go.AddComponent<FadeOutScript>();
			if (click)
				fade.sfx = Sound(go, "Click", 0.3f);
			go.SetActive(false);
			return fade;
		}
	}
}
