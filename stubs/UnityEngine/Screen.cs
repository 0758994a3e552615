// Stand-in for the engine (UnityEngine.Screen, SleepTimeout, ScreenOrientation): the phone's screen,
// of the size the host sets (Stubs.Settings.ScreenWidth/ScreenHeight, 640x1136 by default).
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return Stubs.Settings.ScreenWidth; } }
		public static int height { get { return Stubs.Settings.ScreenHeight; } }
		public static float dpi { get { return 326f; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }
}
