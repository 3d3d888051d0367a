// The four scenes in build order, built in code as the engine would load them from scene files, with
// the buttons wired as the scenes wire them. Sizes and positions are in screen units around the centre.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	static class Scenes
	{
		static readonly string[] characters = { "Piggy", "Poopy", "Nyan", "Saru", "Pissed", "Kalu", "Hu", "Zo", "Pandu" };
		static bool clearAllData;

		public static void Register(bool clearData)
		{
			clearAllData = clearData;
			Physics2D.gravity = new Vector2(0, -10000);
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
			manager.AddComponent<AudioManagerScript>().audios = Enumerable.Range(0, 8).Select(i => Sound(manager, "Track" + i, 4f)).ToArray();
		}

		static void MenuScene()
		{
			FadeIn();
			Make("AdManager").AddComponent<AdManagerScript>();
			GameObject home = Make("Home");
			HomeManager homeManager = home.AddComponent<HomeManager>();
			Sound(home, "Coin", 0.6f);
			homeManager.DisplayBestScore = Label("BestScore", home, 0, 800);
			homeManager.DisplayTotalScore = Label("TotalScore", home, 0, 720);
			homeManager.NoInternet = Label("NoInternet", home, 0, 640, "No internet connection").gameObject;
			homeManager.NoInternet.SetActive(false);

			GameObject showroom = Make("Showroom", null, 0, 200, 400, 400);
			showroom.AddComponent<Image>();
			CharShowroomScript room = showroom.AddComponent<CharShowroomScript>();
			room.AllCharacters = characters.Select(n => new Sprite { name = n }).ToArray();
			room.CharacterName = Label("CharName", showroom, 0, 260);
			room.CharacterCost = Label("CharCost", showroom, 0, -260);

			FadeOutScript fade = null;
			Button("Play", null, 0, -400, () => { fade.PlayButtonPushed(); fade.sfx.Play(); }).gameObject.AddComponent<ButtonBreathingScript>();
			Button("Tutorial", null, 0, -550, () => { fade.TutorialButtonPushed(); fade.sfx.Play(); });
			Button("WatchAd", null, 300, 720, homeManager.WatchAdFor1kPressed);
			Button hand = Button("Hand", null, 0, -700, null);
			hand.gameObject.AddComponent<Text>();
			hand.onClick = hand.gameObject.AddComponent<LeftRightHandedScript>().ToggleControls;
			room.LeftButton = Button("Left", null, -350, 200, room.LeftButtonPushed);
			room.RightButton = Button("Right", null, 350, 200, room.RightButtonPushed);
			room.SelectButton = Button("Select", null, 0, -150, room.SelectClikced);
			Label("SelectLabel", room.SelectButton.gameObject, 0, 0);
			room.FBLikeButton = Button("Like", null, 0, -150, () => room.OpenFacebookHyperlink(1));
			fade = FadeOut(Sound(Make("Click"), "Click", 0.3f));
		}

		static void TutorialScene()
		{
			FadeIn();
			GameObject tutorial = Make("Tutorial");
			TutorialScript script = tutorial.AddComponent<TutorialScript>();
			script.a = Sound(tutorial, "Jump", 0.3f);
			script.b = Sound(tutorial, "Tick", 0.2f);
			Events(tutorial, "PlayJumpAudio", 1f, true);
			Events(tutorial, "PlayTickAudio", 2f, true);
			Label("Hand", null, 0, -400).gameObject.AddComponent<LeftRightHandedScript>();
			FadeOutScript fade = null;
			Button("Play", null, 0, -600, () => fade.PlayButtonPushed());
			Button("Menu", null, 0, -750, () => fade.MenuButtonPushed());
			fade = FadeOut(null);
		}

		static void PlayScene()
		{
		}

		static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float width = 0, float height = 0)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.SetParent(parent.transform);
			go.transform.localPosition = new Vector3(x, y);
			((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
			return go;
		}

		static Text Label(string name, GameObject parent, float x, float y, string text = "")
		{
			Text label = Make(name, parent, x, y, 400, 60).AddComponent<Text>();
			label.text = text;
			return label;
		}

		static Button Button(string name, GameObject parent, float x, float y, Action onClick)
		{
			GameObject go = Make(name, parent, x, y, 200, 100);
			go.AddComponent<Image>();
			Button button = go.AddComponent<Button>();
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
			AnimationEvents events = go.AddComponent<AnimationEvents>();
			events.method = method;
			events.time = time;
			events.loop = loop;
		}

		static void FadeIn()
		{
			GameObject go = Make("FadeIn", null, 0, 0, 1080, 1920);
			go.AddComponent<Image>().color = new Color(0, 0, 0);
			go.AddComponent<FadeInScript>();
		}

		static FadeOutScript FadeOut(AudioSource sfx)
		{
			GameObject go = Make("FadeOut", null, 0, 0, 1080, 1920);
			go.AddComponent<Image>().color = new Color(0, 0, 0, 0);
			FadeOutScript fade = go.AddComponent<FadeOutScript>();
			fade.sfx = sfx;
			go.SetActive(false);
			return fade;
		}
	}
}
