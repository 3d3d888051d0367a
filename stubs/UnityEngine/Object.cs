// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform, with only what the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		static bool Dead(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static void Destroy(Object o)
		{
			Engine.toDestroy.Add(o);
		}

		/// <summary>
		/// This stub accepts only a GameObject, and a component makes the cast throw, while Unity
		/// keeps a component's whole game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object o)
		{
			((GameObject)o).kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			// Deactivating sends no OnDisable in this stub, unlike Unity. It only drops the
			// coroutines whose owners are no longer active in the hierarchy, and Unity stops those
			// too.
			if (value)
				Engine.Wake(this);
			else
				Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T GetComponentInChildren<T>()
		{
			T c = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (c == null && child.gameObject.activeInHierarchy)
					c = child.gameObject.GetComponentInChildren<T>();
			}
			return c;
		}

		public bool CompareTag(string t)
		{
			return tag == t;
		}

		// Calls the method on every behaviour of this object that has it, with the value when the
		// method takes one.
		public void SendMessage(string method, object value = null)
		{
			if (activeInHierarchy)
			{
				foreach (Behaviour b in components.OfType<Behaviour>().ToList())
					Engine.Send(b, method, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		public bool CompareTag(string t)
		{
			return gameObject.tag == t;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				// Only enabling sends a message in this stub. Unity also sends OnDisable when a
				// behaviour is disabled, and this setter never does.
				if (value && awoken && gameObject.activeInHierarchy)
					Engine.Send(this, "OnEnable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return on && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}

		// Runs the routine at once up to its first yield; the engine resumes it in later frames.
		public void StartCoroutine(IEnumerator routine)
		{
			if (gameObject.activeInHierarchy)
				Engine.Advance(new Engine.Routine { owner = this, body = routine });
		}

		public void StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Rotation and scale do not enter positions here.
		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		// Keeps the world position, as the engine does by default.
		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null)
				p.children.Add(this);
			position = world;
		}

		public void SetAsLastSibling()
		{
			SetParent(parentTransform);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
