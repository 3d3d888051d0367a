// Stand-in for the Unity engine's player loop: frames of 1/30 s, message methods called by name,
// coroutines, Destroy at the end of the frame and scene loading (UnityEngine.SceneManagement), with
// Time, Input, Touch, Screen, WaitForSeconds and WaitForEndOfFrame. The example registers the scenes
// and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public object wait;
			public int frame;
			public float until;
		}

		// Scenes in build order; each builds its objects in code.
		public static (string name, Action build)[] scenes;
		public static readonly List<GameObject> objects = new List<GameObject>();
		// The device's network connection.
		public static bool network = true;
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static int frame, sceneIndex = -1, nextScene = -1;
		static bool building;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToList())
				Kill(go);
			routines.Clear();
			toDestroy.Clear();
			Physics2D.contacts.Clear();
			frame = 0;
			sceneIndex = nextScene = -1;
		}

		// One frame: FixedUpdate, a physics step, Update, coroutines, then the end of the frame.
		public static void Frame()
		{
			frame++;
			Tick("FixedUpdate");
			Physics2D.Step();
			Tick("Update");
			Resume(false);
			Resume(true);
			foreach (Object o in toDestroy.ToList())
			{
				if (o is GameObject go)
					Kill(go);
				else if (o is Component c)
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			}
			toDestroy.Clear();
			if (nextScene >= 0)
				Switch();
		}

		public static void Broadcast(string message, object value = null)
		{
			foreach (Behaviour b in Behaviours())
			{
				if (b.isActiveAndEnabled)
					Send(b, message, value);
			}
		}

		static List<Behaviour> Behaviours()
		{
			return objects.SelectMany(o => o.components).OfType<Behaviour>().ToList();
		}

		static void Tick(string message)
		{
			foreach (Behaviour b in Behaviours())
			{
				if (b.isActiveAndEnabled && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
				if (b.isActiveAndEnabled)
					Send(b, message);
			}
		}

		// Calls a message method by name, with the value when the method takes an argument. An
		// exception is logged and the frame goes on, as in the engine.
		internal static void Send(Behaviour b, string message, object value = null)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || b.destroyed)
				return;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// Awake the first time, then OnEnable, for the object and its active children.
		internal static void Wake(GameObject go)
		{
			if (building)
				return;
			foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
			{
				if (!go.activeInHierarchy)
					return;
				if (!b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				if (b.enabled && go.activeInHierarchy)
					Send(b, "OnEnable");
			}
			foreach (Transform child in go.transform.children.ToList())
				Wake(child.gameObject);
		}

		internal static void Advance(Routine r)
		{
			routines.Remove(r);
			try
			{
				if (!r.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			r.wait = r.body.Current;
			r.frame = frame;
			r.until = r.wait is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add(r);
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
			{
				bool atEnd = r.wait is WaitForEndOfFrame;
				if (routines.Contains(r) && (endOfFrame ? atEnd : !atEnd && r.frame < frame && Time.time >= r.until))
					Advance(r);
			}
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToList())
				Kill(child.gameObject);
			objects.Remove(go);
			routines.RemoveAll(r => r.owner.destroyed);
		}

		// Objects not kept are destroyed, the new scene is built and woken, then every active
		// behaviour hears OnLevelWasLoaded.
		static void Switch()
		{
			sceneIndex = nextScene;
			nextScene = -1;
			foreach (GameObject go in objects.ToList())
			{
				if (go.transform.parent == null && !go.kept)
					Kill(go);
			}
			int first = objects.Count;
			building = true;
			scenes[sceneIndex].build();
			building = false;
			foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parent == null).ToList())
				Wake(go);
			Broadcast("OnLevelWasLoaded", sceneIndex);
		}
	}

	public static class Time
	{
		public static readonly float deltaTime = 1f / 30;

		public static float time
		{
			get { return Engine.frame * deltaTime; }
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The touches of the current frame, set by the example.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}
	}

	public static class Screen
	{
		public static int width = 1080;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	// Loading switches scenes at the end of the frame.
	public static class SceneManager
	{
		public static void LoadScene(int index)
		{
			Engine.nextScene = index;
		}

		public static void LoadScene(string name)
		{
			LoadScene(Array.FindIndex(Engine.scenes, s => s.name == name));
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.sceneIndex, name = Engine.scenes[Engine.sceneIndex].name };
		}
	}
}
