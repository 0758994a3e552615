using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The victory counter of the event challenges: the total of the wins of the event challenges that
/// count their victories, shown in ChallengeVictoryCounterPrefab above the event list.
/// </summary>
public class ChallengeVictoryCounter
{
    private static ChallengeVictoryCounter _instance;

    public static ChallengeVictoryCounter instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChallengeVictoryCounter();
            }
            return _instance;
        }
    }

    private int totalVictoryNum;

    /// <summary>
    /// True when the challenge data holds an event challenge that counts its victories; the total of
    /// their wins is kept for CreateUI.
    /// </summary>
    public bool CheckChallengeData(Hashtable challenge)
    {
        bool found = false;
        totalVictoryNum = 0;
        foreach (object value in challenge.Values)
        {
            Dictionary<string, object> challengeObj = value as Dictionary<string, object>;
            if (challengeObj == null || !challengeObj.ContainsKey("master"))
            {
                continue;
            }
            Dictionary<string, object> challengeMaster = challengeObj["master"] as Dictionary<string, object>;
            if (PKSC.EventChallengeFlag.IsEvent(challengeMaster) && PKSC.EventChallengeFlag.IsShowTotalVictoryNum(challengeMaster))
            {
                found = true;
                if (challengeObj.ContainsKey("win_cnt") && challengeObj["win_cnt"] != null)
                {
                    totalVictoryNum += int.Parse(challengeObj["win_cnt"].ToString());
                }
            }
        }
        return found;
    }

    /// <summary>
    /// Shows the total wins on the counter under parent, making the counter there if it is not yet.
    /// </summary>
    public void CreateUI(GameObject parent)
    {
        Transform counter = parent.transform.Find("ChallengeVictoryCounterPrefab");
        if (counter == null)
        {
            counter = (Transform)Object.Instantiate(Resources.Load("ChallengeVictoryCounterPrefab", typeof(Transform)));
            counter.name = "ChallengeVictoryCounterPrefab";
            counter.parent = parent.transform;
            counter.localPosition = new Vector3(0, 90, 0);
            counter.localScale = new Vector3(1, 1, 1);
        }
        Component[] labels = counter.GetComponentsInChildren(typeof(UILabel), true);
        if (labels.Length > 0)
        {
            ((UILabel)labels[0]).text = totalVictoryNum.ToString();
        }
    }
}
