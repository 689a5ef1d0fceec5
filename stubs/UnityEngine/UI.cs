// Stand-in for the Unity engine's UI, which can't be had here: only what the scripts in src/ use.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
