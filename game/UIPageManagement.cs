using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the pages of a paged panel (the event detail pages) and shows one of them: the page
/// shown has its "eventPanel" faded in, every other page has it faded out.
/// </summary>
[Serializable]
public class UIPageManagement : MonoBehaviour
{
	public List<GameObject> pageList = new List<GameObject>();

	/// <summary>
	/// Fades the "eventPanel" of page index in and those of the other pages out over 0.1 seconds,
	/// as onBannerTipsTypeEvent does for page 0. An index outside the list changes nothing.
	/// </summary>
	public virtual void moveToPage(int index)
	{
		if (index < 0 || index >= pageList.Count) return;
		for (int i = 0; i < pageList.Count; i++)
		{
			TweenAlpha.Begin(pageList[i].transform.Find("eventPanel").gameObject, 0.1f, i == index ? 1f : 0f);
		}
	}
}
