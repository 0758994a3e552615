// Stand-in for the engine (UnityEngine.Screen, SleepTimeout): the phone's screen,
// of the size the host sets (Stubs.Settings.ScreenWidth/ScreenHeight, 640x1136 by default).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return Stubs.Settings.ScreenWidth; } }
		public static int height { get { return Stubs.Settings.ScreenHeight; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = 0;
		public const int SystemSetting = 1;
	}
}
