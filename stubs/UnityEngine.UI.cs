// A plain stand-in for the Unity engine's UI components (a host, not rebuilt here): the members the
// scripts call.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}
}
