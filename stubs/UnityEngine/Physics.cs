// Stand-in for the Unity engine's 2D physics, kept plain: gravity and velocity move the bodies that
// are not kinematic, colliders are boxes of their RectTransform's size at their world position, and
// overlaps send the trigger and collision messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezeRotation = 4 }

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float angularVelocity;
		public RigidbodyConstraints2D constraints;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public readonly Collider2D collider;

		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity;
		// The overlapping pairs of the last step, each with whether it was a trigger contact.
		internal static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		internal static void Step()
		{
			List<Rigidbody2D> bodies = Live<Rigidbody2D>();
			List<Collider2D> colliders = Live<Collider2D>().Where(c => c.enabled).ToList();
			foreach (Rigidbody2D body in bodies.Where(b => !b.isKinematic))
			{
				body.velocity += gravity * Time.deltaTime;
				Vector2 move = body.velocity * Time.deltaTime;
				if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
					move.x = 0;
				body.transform.position += (Vector3)move;
			}

			var now = new Dictionary<(Collider2D, Collider2D), bool>();
			foreach (Collider2D a in colliders.Where(c => bodies.Any(b => b.gameObject == c.gameObject)))
			{
				foreach (Collider2D b in colliders.Where(c => c.gameObject != a.gameObject && Overlap(a, c)))
					now[a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a)] = a.isTrigger || b.isTrigger;
			}
			foreach (var pair in now)
			{
				// A new overlap, or a trigger turned solid while overlapping.
				if (!contacts.TryGetValue(pair.Key, out bool wasTrigger) || wasTrigger != pair.Value)
					Tell(pair.Key, pair.Value ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
			}
			foreach (var pair in contacts.ToList())
			{
				if (pair.Value && !now.ContainsKey(pair.Key))
					Tell(pair.Key, "OnTriggerExit2D");
			}
			contacts.Clear();
			foreach (var pair in now)
				contacts[pair.Key] = pair.Value;
		}

		static List<T> Live<T>()
		{
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 sa = ((RectTransform)a.transform).sizeDelta, sb = ((RectTransform)b.transform).sizeDelta;
			Vector3 d = a.transform.position - b.transform.position;
			// Boxes that only touch do not overlap.
			return Math.Abs(d.x) < (sa.x + sb.x) / 2 - 0.01f && Math.Abs(d.y) < (sa.y + sb.y) / 2 - 0.01f;
		}

		static void Tell((Collider2D a, Collider2D b) pair, string message)
		{
			bool collision = message == "OnCollisionEnter2D";
			pair.a.gameObject.SendMessage(message, collision ? new Collision2D(pair.b) : pair.b);
			pair.b.gameObject.SendMessage(message, collision ? new Collision2D(pair.a) : pair.a);
		}
	}
}
