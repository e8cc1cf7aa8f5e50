// Stand-in for Unity's UI components (no renderer here): plain data that the scripts set and the
// host reads back.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Behaviour
	{
		float fill = 1f;
		public Sprite sprite, overrideSprite;
		public Color color = Color.white;
		/// <summary>Kept between 0 and 1, as Unity does.</summary>
		public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
	}

	public class Button : Behaviour { }
	public class ScrollRect : Behaviour { }
	public class Scrollbar : Behaviour
	{
		public float value;
	}
}
