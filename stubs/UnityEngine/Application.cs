// Stand-in for the engine (UnityEngine.Application): the level loading that
// hands a scene to the host (Stubs.Engine.SceneLoader), the platform (an Android device) and the
// paths, from Stubs.Settings.
namespace UnityEngine
{
	public static class Application
	{
		// Set by the host when a scene has loaded.
		public static string loadedLevelName { get; internal set; } = "";

		public static void LoadLevel(string name) { Stubs.Engine.LoadLevel(name); }
		public static void LoadLevelAsync(string name) { LoadLevel(name); }
		public static void LoadLevelAsync(int index) { LoadLevelAsync(LevelName(index)); }
		// The scene of that build index (Stubs.Settings.Levels), or its number where none is named.
		static string LevelName(int index)
		{
			return index >= 0 && index < Stubs.Settings.Levels.Length ? Stubs.Settings.Levels[index] : index.ToString();
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static string persistentDataPath { get { return Stubs.Settings.DataPath; } }
		public static string dataPath { get { return System.IO.Path.Combine(Stubs.Settings.DataPath, "data"); } }

		// Opens nothing: the address is logged.
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		// The player would close: the scripts hear OnApplicationQuit, and the call is logged; the
		// host's loop goes on.
		public static void Quit()
		{
			foreach (GameObject go in Stubs.Engine.Objects) Stubs.Engine.Deliver(go, "OnApplicationQuit", null);
			Debug.Log("Application.Quit");
		}
	}
}
