// Stand-in for the engine (UnityEngine.Time): simulated time. The host loop (Stubs.Engine) adds a
// fixed step each frame, so waits take no real time and runs repeat exactly.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static float deltaTime { get; internal set; } = Stubs.Engine.Step;
		public static float unscaledDeltaTime { get { return Stubs.Engine.Step; } }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; internal set; }
		// Wall-clock seconds since the host started, as the engine's real-time clock.
		public static float realtimeSinceStartup { get { return (float)Stubs.Engine.clock.Elapsed.TotalSeconds; } }
	}
}
