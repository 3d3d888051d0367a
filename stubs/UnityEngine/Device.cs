// Stand-in for the Unity engine's device calls: Application (the data folder, OpenURL), PlayerPrefs
// (kept in memory, saved to a file in the data folder), Resources (files beside the program) and the
// Android bridge (AndroidJavaObject and AndroidJavaClass keep the calls made on them; starting an
// activity prints the intent).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isEditor
		{
			get { return false; }
		}

		// The folder named by PERSISTENT_DATA_PATH, else one under the user's local application data.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LadderGame");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[url] " + url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
		}

		// Reads back what Save wrote, as the engine does at start.
		public static void Load()
		{
			prefs = new Dictionary<string, object>();
			if (File.Exists(FilePath))
			{
				foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)))
					prefs[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : p.Value.GetString();
			}
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static bool HasKey(string key)
		{
			return prefs.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}

	public static class Resources
	{
		// A TextAsset with the bytes of Resources/<path>.bytes beside the program, else null.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".bytes");
			return File.Exists(file) ? new TextAsset { name = path, bytes = File.ReadAllBytes(file) } : null;
		}
	}

	public class AndroidJavaObject
	{
		readonly string className;
		readonly object[] args;
		readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
			this.args = args;
		}

		public void Call(string method, params object[] args)
		{
			calls.Add((method, args));
			if (method == "startActivity" && args[0] is AndroidJavaObject intent)
			{
				string Arg(string m) => string.Join(" ", intent.calls.Where(c => c.method == m).Select(c => string.Join("=", c.args)));
				Console.WriteLine(("[share] " + Arg("setAction") + " " + Arg("setType") + " " + Arg("putExtra")).Replace("\n", "\\n"));
			}
		}

		// Calls that build an object, such as the intent's setters, give back the object.
		public T Call<T>(string method, params object[] args)
		{
			Call(method, args);
			return (T)(object)this;
		}

		// A static call gives an object of the class holding its arguments, as a Uri parsed from a
		// string holds it.
		public T CallStatic<T>(string method, params object[] args)
		{
			return (T)(object)new AndroidJavaObject(className, args);
		}

		// A constant reads as its own name; an object field, such as the current activity, gives
		// an object of that name.
		public T GetStatic<T>(string field)
		{
			return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(field);
		}

		public override string ToString()
		{
			return args.Length > 0 ? string.Join(",", args) : className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
