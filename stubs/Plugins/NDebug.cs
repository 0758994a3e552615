// Stand-in for the debug-log helper NDebug: NDebugLog writes the message to the engine's log.
public static class NDebug
{
	public static void NDebugLog(object message) { UnityEngine.Debug.Log(message); }
}
