// The host's settings for the engine stand-in (not a Unity API): where the engine keeps its data
// (Application.persistentDataPath, PlayerPrefs), the device id (SystemInfo.deviceUniqueIdentifier),
// the Resources folder, the screen size and the scene names by build index. Each defaults from an
// environment variable and may be set by the host or a test.
using System;
using System.IO;
using System.Linq;

namespace Stubs
{
	public static class Settings
	{
		static string Env(string name, string fallback)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? fallback : v;
		}
		static int EnvInt(string name, int fallback) { return int.TryParse(Env(name, ""), out int v) ? v : fallback; }

		// Application.persistentDataPath: env GAME_DATA_PATH, else a fresh folder under the temp dir
		// for this process (so that no run sees what an earlier one saved).
		public static string DataPath { get; set; } = Env("GAME_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-data-" + Environment.ProcessId));
		// SystemInfo.deviceUniqueIdentifier: env GAME_DEVICE_ID, else "".
		public static string DeviceId { get; set; } = Env("GAME_DEVICE_ID", "");
		// The Resources folder that Resources.Load reads: env GAME_RESOURCES_PATH, else none.
		public static string ResourcesPath { get; set; } = Env("GAME_RESOURCES_PATH", null);
		// Screen.width/height: env GAME_SCREEN_WIDTH/GAME_SCREEN_HEIGHT, else 640x1136.
		public static int ScreenWidth { get; set; } = EnvInt("GAME_SCREEN_WIDTH", 640);
		public static int ScreenHeight { get; set; } = EnvInt("GAME_SCREEN_HEIGHT", 1136);
		// The scene names by build index (Application.LoadLevelAsync(int)): env GAME_LEVELS,
		// comma-separated; an index with no name loads the scene named by its number.
		public static string[] Levels { get; set; } = Env("GAME_LEVELS", "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToArray();
	}
}
