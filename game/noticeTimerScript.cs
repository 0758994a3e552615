using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Writes the time left until targetTimeString on the "timerLabel" child, refreshed every two
/// seconds while the object is active, in the words getChallengeEventRemainTime uses.
/// </summary>
[Serializable]
public class noticeTimerScript : MonoBehaviour
{
	public string targetTimeString = String.Empty;

	/// <summary>
	/// Starts the refresh loop for the target time set just before.
	/// </summary>
	public virtual void init()
	{
		if (targetTimeString != String.Empty)
			StartCoroutine(checkLoop());
	}

	public virtual IEnumerator checkLoop()
	{
		gameControlScript gameControl = (gameControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(gameControlScript));
		DateTime targetTime = gameControl.getDateTime(targetTimeString);
		float nextTime = 0f;
		while (gameObject.activeInHierarchy)
		{
			if (Time.time >= nextTime)
			{
				nextTime = Time.time + 2f;
				TimeSpan ts = targetTime - DateTime.Now.AddSeconds(gameControlScript.timeShift);
				string remainTimeText;
				// Only the largest non-zero unit is shown, truncated.
				if (ts.Days > 0) remainTimeText = languageControlScript.getWord("1036") + ts.Days + languageControlScript.getWord("229");
				else if (ts.Hours > 0) remainTimeText = languageControlScript.getWord("1036") + ts.Hours + languageControlScript.getWord("429");
				else if (ts.Minutes > 0) remainTimeText = languageControlScript.getWord("1036") + ts.Minutes + languageControlScript.getWord("1337");
				else if (ts.Seconds > 0) remainTimeText = languageControlScript.getWord("1037");
				else remainTimeText = languageControlScript.getWord("1035");
				((UILabel)transform.Find("timerLabel").gameObject.GetComponent(typeof(UILabel))).text = remainTimeText;
				// Once the time is up the text no longer changes.
				if (ts.TotalSeconds <= 0) break;
			}
			yield return null;
		}
	}
}
