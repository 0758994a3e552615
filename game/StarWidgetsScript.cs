using System;
using UnityEngine;

/// <summary>
/// A row of star sprites under this object, showing a star count.
/// </summary>
[Serializable]
public class StarWidgetsScript : MonoBehaviour
{
	/// <summary>
	/// Shows the first starNum child stars and hides the rest, in child order. For example, 3
	/// with five children shows the first three.
	/// </summary>
	public virtual void setStarSprite(int starNum)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActive(i < starNum);
		}
	}
}
