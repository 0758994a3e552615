/*
 * Maps a tab key to a badge key and tells the game controller's data script to refresh that key's
 * cache. It then shows or hides each of the three badges according to that script's check.
 */
using System;
using UnityEngine;

[Serializable]
public class lisTabButtonBadgeReplace : MonoBehaviour
{
	public GameObject[] badges;

	public GameObject centerBadge;

	public GameObject sideBadge;

	public GameObject counterBadge;

	public virtual void badgesReplace(string target_key)
	{
		// Any other key leaves the badge key empty, and it is still passed on.
		string badgeKey = string.Empty;
		if ("Counter" == target_key)
		{
			badgeKey = "counter";
		}
		else if ("Sideattack" == target_key)
		{
			badgeKey = "side";
		}
		else if ("Themiddle" == target_key)
		{
			badgeKey = "center";
		}
		dataControlScript dataControl = (dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript));
		dataControl.latestCache(badgeKey);
		counterBadge.gameObject.SetActive(dataControl.checkBadge("counter"));
		sideBadge.gameObject.SetActive(dataControl.checkBadge("side"));
		centerBadge.gameObject.SetActive(dataControl.checkBadge("center"));
	}

	public void Main()
	{
	}
}
