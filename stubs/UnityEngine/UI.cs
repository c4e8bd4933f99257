// Stand-in of the Unity engine's UI (UnityEngine.UI): the three widgets the game sets and reads.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Behaviour
	{
		public string text;
	}

	// As in Unity, the value stays within minValue and maxValue.
	public class Slider : Behaviour
	{
		float slider_value;
		public float minValue;
		public float maxValue = 1f;

		public float value
		{
			get { return slider_value; }
			set { slider_value = Mathf.Clamp(value, minValue, maxValue); }
		}
	}
}
