// The start of the game: it does the engine player's part. It registers the scenes, runs frames,
// passes on touches, button presses and the app's pauses, and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
	public static class Program
	{
		/// <summary>
		/// Reads one command per line until standard input ends; only then does Quit save
		/// PlayerPrefs.
		/// </summary>
		public static void Main(string[] args)
		{
			Launch(args);
			string line;
			while ((line = Console.ReadLine()) != null)
				Command(line);
			Quit();
		}

		// Loads the first scene, runs one second of frames and prints the screen.
		public static void Launch(params string[] args)
		{
			// Destroys any objects left from an earlier launch and zeroes the frame count, so
			// Time.time starts again at 0.
			Engine.Reset();
			// Loaded before any scene runs, so the splash scene reads the saved values.
			PlayerPrefs.Load();
			Scenes.Register(args.Contains("--clear-data"));
			// This only queues scene 0; it is built at the end of the first of the 30 frames that
			// Run(1f) gives.
			SceneManager.LoadScene(0);
			Run(1f);
			PrintScreen();
		}

		// Saves PlayerPrefs, as the engine does on quitting.
		public static void Quit()
		{
			PlayerPrefs.Save();
		}

		public static void Command(string line)
		{
			// Runs of spaces count as one, and a blank line returns before anything is printed.
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0)
				return;
			switch (w[0])
			{
			case "press":
				Press(w[1]);
				break;
			case "tap":
				Frame(Number(w[1]), Number(w[2]), TouchPhase.Began);
				Frame(Number(w[1]), Number(w[2]), TouchPhase.Ended);
				break;
			case "swipe":
				// A swipe takes seven frames: for swipe 0 100 600 the moved touches are at y 200,
				// 300, 400, 500 and 600, then the touch ends at 600.
				float x = Number(w[1]), from = Number(w[2]), to = Number(w[3]);
				Frame(x, from, TouchPhase.Began);
				for (int i = 1; i <= 5; i++)
					Frame(x, from + (to - from) * i / 5, TouchPhase.Moved);
				Frame(x, to, TouchPhase.Ended);
				break;
			case "wait":
				Run(Number(w[1]));
				break;
			case "pause":
			case "resume":
				// No frame runs here; only active, enabled behaviours hear true for pause and
				// false for resume.
				Engine.Broadcast("OnApplicationPause", w[0] == "pause");
				break;
			case "network":
				// Any word but "on" turns the network off.
				Engine.network = w[1] == "on";
				break;
			case "look":
				Look();
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
			}
			PrintScreen();
		}

		static float Number(string s)
		{
			// The invariant culture makes "0.5" parse the same under any locale.
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		static void Run(float seconds)
		{
			// The count is rounded because seconds / deltaTime is a float: wait 1 gives 30 frames,
			// wait 0.5 gives 15, and wait 0.01 gives none.
			for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
				Engine.Frame();
		}

		static void Frame(float x, float y, TouchPhase phase)
		{
			// The touch lasts one frame, so later frames see touchCount 0.
			Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
			Engine.Frame();
			Input.touches = new Touch[0];
		}

		static void Press(string name)
		{
			// If several active buttons share a name, the one earliest in Engine.objects is
			// pressed.
			GameObject go = Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.GetComponent<Button>() != null);
			if (go == null)
				Console.WriteLine("press " + name + ": no active button of that name");
			else if (!go.GetComponent<Button>().interactable)
				Console.WriteLine("press " + name + ": the button is not interactable");
			else
			{
				go.GetComponent<Button>().onClick();
				// The frame after the click lets queued scene loads, destroys and coroutines take
				// effect.
				Engine.Frame();
			}
		}

		// The active objects in hierarchy order, with their depth.
		static IEnumerable<(GameObject, int)> Walk(IEnumerable<GameObject> objects, int depth)
		{
			// The walk is depth-first with parents before children, and an inactive object hides
			// its whole subtree.
			foreach (GameObject go in objects.Where(o => o.activeInHierarchy))
			{
				yield return (go, depth);
				foreach (var child in Walk(go.transform.children.Select(t => t.gameObject), depth + 1))
					yield return child;
			}
		}

		static IEnumerable<(GameObject, int)> Walk()
		{
			return Walk(Engine.objects.Where(o => o.transform.parent == null).ToList(), 0);
		}

		static void PrintScreen()
		{
			// GetActiveScene indexes the scene list, so a scene must already have been switched
			// in, as Launch ensures by running frames before it prints.
			Console.WriteLine("--- " + SceneManager.GetActiveScene().name);
			foreach ((GameObject go, int _) in Walk())
			{
				Text t = go.GetComponent<Text>();
				if (t != null && t.enabled)
					Console.WriteLine(go.name + ": " + t.text.Replace("\n", " / "));
			}
		}

		static void Look()
		{
			foreach ((GameObject go, int depth) in Walk())
			{
				// Two spaces per level of depth.
				var s = new StringBuilder(new string(' ', 2 * depth) + go.name);
				if (go.tag != "Untagged")
					s.Append(" [" + go.tag + "]");
				Transform t = go.transform;
				s.Append(FormattableString.Invariant($" ({t.localPosition.x:0.#}, {t.localPosition.y:0.#})"));
				// Assumes each transform is a RectTransform, as Scenes.Make does; zero sizes are
				// left out.
				Vector2 size = ((RectTransform)t).sizeDelta;
				if (size.x != 0 || size.y != 0)
					s.Append(FormattableString.Invariant($" size {size.x:0.#}x{size.y:0.#}"));
				if (t.localScale.x != 1 || t.localScale.y != 1)
					s.Append(FormattableString.Invariant($" scale {t.localScale.x:0.##},{t.localScale.y:0.##}"));
				if (go.GetComponent<Text>() is Text text)
					s.Append(" text \"" + text.text.Replace("\n", " / ") + "\" " + Hex(text.color));
				if (go.GetComponent<Image>() is Image image)
					s.Append(" image " + (image.sprite == null ? "" : image.sprite.name + " ") + Hex(image.color));
				if (go.GetComponent<Camera>() is Camera cam)
					s.Append(" background " + Hex(cam.backgroundColor));
				foreach (AudioSource a in go.components.OfType<AudioSource>().Where(a => a.isPlaying))
					s.Append(" playing " + a.clip.name + (a.loop ? " (loop)" : ""));
				if (go.GetComponent<Animator>() is Animator anim && anim.enabled)
					s.Append(" animating");
				Console.WriteLine(s);
			}
		}

		static string Hex(Color c)
		{
			// Each of R, G, B and A becomes two hex digits of round(f * 255): 0.6 gives 153,
			// written "99".
			return "#" + string.Concat(new[] { c.r, c.g, c.b, c.a }.Select(f => ((int)Math.Round(f * 255)).ToString("X2")));
		}
	}
}
