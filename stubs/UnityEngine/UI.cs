// Stand-in for the Unity engine's UI (not Unity itself): the parts of the screen that the game's
// scripts set, keeping their values and drawing nothing.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text="";
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Image : Component
	{
		// The bar's own transform, whose localScale sizes it.
		public Transform rectTransform { get { return transform; } }
	}
}
