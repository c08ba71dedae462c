// Stand-in for the Unity engine's scene loading (not Unity itself): it records the scene a script
// asks for; whoever plays the engine's part builds it and opens it with Engine.Load.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;

		// The scene last asked for, a name or a build index, until it is loaded.
		public static object requested { get; private set; }

		public static void LoadScene (string sceneName)
		{
			requested=sceneName;
		}

		public static void LoadScene (int sceneBuildIndex)
		{
			requested=sceneBuildIndex;
		}

		public static Scene GetActiveScene ()
		{
			return active;
		}

		internal static void Open (string sceneName)
		{
			active.name=sceneName;
			requested=null;
		}
	}
}
