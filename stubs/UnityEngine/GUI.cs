// Stand-in for the engine (UnityEngine.GUI): the immediate-mode GUI. Nothing is drawn.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}
}
