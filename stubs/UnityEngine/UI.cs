// Stand-in for the Unity engine's UI module (UnityEngine.UI): Image, Text and Button. Nothing is
// drawn; the example prints the texts and what the images show, and presses the buttons.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		// What the scene wires the button to.
		public Action onClick;
	}
}
