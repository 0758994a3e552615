// Stand-in for the UnityScript runtime (UnityScript.Lang.UnityBuiltins): the global functions
// parseInt (also called on a string) and parseFloat. Text is read as the invariant culture writes
// numbers; a floating value becomes an integer truncated toward zero.
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(this string value) { return int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture); }
		public static int parseInt(float value) { return (int)value; }
		public static int parseInt(int value) { return value; }

		public static float parseFloat(string value) { return float.Parse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture); }
		public static float parseFloat(int value) { return value; }
	}
}
