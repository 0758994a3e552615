// Stand-in for the engine (UnityEngine.Debug): the log, written to the console as the engine's log
// lines, and kept for the host (Stubs.Engine.Log).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Stubs.Engine.Write(LogType.Log, message); }
		public static void LogWarning(object message) { Stubs.Engine.Write(LogType.Warning, message); }
		public static void LogError(object message) { Stubs.Engine.Write(LogType.Error, message); }
		public static void LogException(Exception exception) { Stubs.Engine.Write(LogType.Exception, exception); }
	}

	internal enum LogType { Error, Warning, Log, Exception }
}
