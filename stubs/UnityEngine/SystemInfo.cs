// Stand-in for the engine (UnityEngine.SystemInfo, RuntimePlatform): the device the game runs on, an
// Android phone whose id the host gives (Stubs.Settings.DeviceId).
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Stubs.Settings.DeviceId; } }
		public static string operatingSystem { get { return "Android"; } }
		public static int systemMemorySize { get { return 2048; } }
	}

	public enum RuntimePlatform { IPhonePlayer, Android }
}
