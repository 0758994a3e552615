using UnityEngine;

public partial class gameControlScript : MonoBehaviour
{
	/// <summary>
	/// Whether a height (a list's content height so far) still fits in the screen height, the top
	/// included when inclusive is set. obj is the object asking.
	/// </summary>
	public static bool timeRangeCheck(float height, GameObject obj, bool inclusive)
	{
		if (inclusive) return height <= Screen.height;
		return height < Screen.height;
	}
}
