// Stand-in for the engine (UnityEngine.Debug): the log, written to the console as the engine's log
// lines, and kept for the host (Stubs.Engine.Log).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return true; } }

		public static void Log(object message) { Stubs.Engine.Write(LogType.Log, message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Stubs.Engine.Write(LogType.Warning, message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Stubs.Engine.Write(LogType.Error, message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Stubs.Engine.Write(LogType.Exception, exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void Break() { }
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }
}
