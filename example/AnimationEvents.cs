// Stands in for an Animator's animation events, as the game's animation clips (not written) would send
// them: calls a named method on its object a set time after the object is enabled, once or in a loop.
using UnityEngine;

namespace Example
{
	public class AnimationEvents : MonoBehaviour
	{
		public string method;
		public float time;
		public bool loop;

		float timer;
		bool done;

		void OnEnable()
		{
			timer = 0;
			done = false;
		}

		void Update()
		{
			if (done)
				return;
			timer += Time.deltaTime;
			if (timer >= time)
			{
				timer = 0;
				done = !loop;
				gameObject.SendMessage(method);
			}
		}
	}
}
