// Stand-in for Unity's UnityEngine.UI components: only the members the scripts use, plus the
// button's onClick that the host's scene wires as Unity's Inspector did. Not Unity itself.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;
	}
}
