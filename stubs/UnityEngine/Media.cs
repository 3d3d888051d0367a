// Stand-in for the Unity engine's media components: AudioSource and AudioClip (a clip plays for its
// length, or on and on while looping), Animator, Camera, Sprite, Texture2D and TextAsset. Nothing is
// heard or drawn; the example prints what plays and shows.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool playing, looping;
		float start;

		// Turning the loop off lets the clip end at the end of its current pass.
		public bool loop
		{
			get { return looping; }
			set
			{
				if (looping && !value && isPlaying)
					start += clip.length * (int)((Time.time - start) / clip.length);
				looping = value;
			}
		}

		public bool isPlaying
		{
			get { return playing && (looping || Time.time - start < clip.length); }
		}

		public void Play()
		{
			playing = clip != null;
			start = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public class Animator : Behaviour
	{
		public void SetTrigger(string name)
		{
		}

		public void ResetTrigger(string name)
		{
		}
	}

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Sprite : Object
	{
	}

	public enum TextureFormat { RGB24 }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
		}

		public void Apply()
		{
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
	}
}
