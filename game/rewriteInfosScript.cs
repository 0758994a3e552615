using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fills one news panel: names it kind + index and points its labels at the news entry.
/// </summary>
[Serializable]
public class rewriteInfosScript : MonoBehaviour
{
	/// <summary>
	/// The labels under infoPanel read news entry index. With fold the panel then gets the same
	/// muted click as the rows of the news list, one frame later, so its handler opens it.
	/// </summary>
	public virtual IEnumerator rewrite(Transform infoPanel, int index, Dictionary<string, object> newsObj, string kind, bool flg, bool fold)
	{
		infoPanel.gameObject.name = kind + index.ToString();
		((widgetControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(index.ToString(), infoPanel.gameObject);
		yield return null;
		if (fold)
		{
			UIButtonSound sound = (UIButtonSound)infoPanel.gameObject.GetComponent(typeof(UIButtonSound));
			if (sound != null) sound.volume = 0;
			infoPanel.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			if (sound != null) sound.volume = 1;
		}
	}
}
