using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The game keeps shared static state, as a player's process does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	// Launches the game through the example, with an empty data folder of its own, and gives it
	// the commands a player gives; each call returns what the game printed.
	public sealed class Game : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console = Console.Out;
		readonly string data = Directory.CreateTempSubdirectory().FullName;

		public Game(params string[] args)
		{
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", data);
			Console.SetOut(output);
			Engine.network = true;
			Launched = Launch(args);
		}

		public string Launched { get; private set; }

		public string Data
		{
			get { return data; }
		}

		public string Launch(params string[] args)
		{
			return Capture(() => Program.Launch(args));
		}

		public string Relaunch(params string[] args)
		{
			Program.Quit();
			return Launched = Launch(args);
		}

		public string Do(params string[] commands)
		{
			return Capture(() => Array.ForEach(commands, Program.Command));
		}

		// The text shown under a name on the last screen printed.
		public static string Shown(string printed, string name)
		{
			string screen = printed.Substring(printed.LastIndexOf("--- "));
			return screen.Split('\n').Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).FirstOrDefault();
		}

		// Goes from the menu to the play scene, the tutorial having been seen once.
		public string Play()
		{
			PlayerPrefs.SetInt("FIRST_GAME", 1);
			return Do("press Play", "wait 1");
		}

		// A hard swipe that takes the player's step under the water, and the game over after it.
		public string Drown()
		{
			return Do("swipe 300 1500 1000", "wait 1");
		}

		// The command, each time followed by look, so that what shows only for a while is caught.
		public string Watch(string command, int times)
		{
			return Do(Enumerable.Repeat(new[] { command, "look" }, times).SelectMany(c => c).ToArray());
		}

		// What look prints for the first active object of that name.
		public string Look(string name)
		{
			return Do("look").Split('\n').FirstOrDefault(l => l.TrimStart().StartsWith(name + " "));
		}

		// The first active object of that name.
		public static GameObject Get(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static T Find<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Object.FindObjectOfType<T>();
		}

		string Capture(Action action)
		{
			output.GetStringBuilder().Clear();
			action();
			return output.ToString();
		}

		public void Dispose()
		{
			Console.SetOut(console);
			Directory.Delete(data, true);
		}
	}
}
