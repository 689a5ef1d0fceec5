// Stand-in for the Unity engine's UI and scene management, which can't be had here: only what the
// scripts in src/ use. SceneManagement is imported by them, and nothing of it is used.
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

namespace UnityEngine.SceneManagement
{
}
