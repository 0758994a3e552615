/// <summary>
/// Fills one challenge row's labels from the challenge data table. setLabelTextAll looks up the
/// challenge entry by id and stores it in mp1, and stores that entry's nested "master" dictionary
/// in mp2. It then writes labels using the set* helpers, each of which reads one field from mp1 or
/// mp2 and returns display text. The helpers read whatever mp1 and mp2 currently hold, so they give
/// this id's values only after setLabelTextAll has assigned both.
/// </summary>
[System.Serializable]
public class setLabelTextScript : UnityEngine.MonoBehaviour
{
    private string id;
    /// <summary>
    /// Challenge entry for the current id, holding per-entry values such as win_cnt and
    /// challenge_id; assigned by setLabelTextAll.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, object> mp1;
    /// <summary>
    /// The entry's "master" dictionary, read for play_cost, need_win_count and team_name.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, object> mp2;
    public setLabelTextScript()
    {
        this.id = string.Empty;
    }
    /// <summary>
    /// Labels land on two different transforms: point, ato and genzai labels are found under
    /// challengeButton, while the enemy name and match labels are found under this object's own
    /// animPanel/matchLabelPanel.
    /// </summary>
    public virtual void setLabelTextAll(string id_tmp, UnityEngine.Transform challengeButton)
    {
        this.id = id_tmp;
        setLabelTextScript challengeTarget = this;
        // Values that are not already a dictionary are coerced through the Boo runtime; mp1 has to
        // be assigned before mp2 because the "master" lookup reads from mp1.
        object challengeData = dataControlScript.challenge[(object)this.id];
        if (!(challengeData is System.Collections.Generic.Dictionary<string, object>))
            challengeData = Boo.Lang.Runtime.RuntimeServices.Coerce(challengeData, typeof(System.Collections.Generic.Dictionary<string, object>));
        challengeTarget.mp1 = (System.Collections.Generic.Dictionary<string, object>)challengeData;
        setLabelTextScript masterTarget = this;
        object masterData = this.mp1["master"];
        if (!(masterData is System.Collections.Generic.Dictionary<string, object>))
            masterData = Boo.Lang.Runtime.RuntimeServices.Coerce(masterData, typeof(System.Collections.Generic.Dictionary<string, object>));
        masterTarget.mp2 = (System.Collections.Generic.Dictionary<string, object>)masterData;
        ((UILabel)(object)((UnityEngine.Component)challengeButton.Find("pointLabel")).gameObject.GetComponent(typeof(UILabel))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("[5ed0ff]", this.setPointLabel()), languageControlScript.getWord("1307"));
        ((UILabel)(object)((UnityEngine.Component)challengeButton.Find("atoLabel")).gameObject.GetComponent(typeof(UILabel))).text = this.setAtoLabel();
        ((UILabel)(object)((UnityEngine.Component)challengeButton.Find("genzaiLabel")).gameObject.GetComponent(typeof(UILabel))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(languageControlScript.getWord("443"), this.setGenzaiLabel()), languageControlScript.getWord("251"));
        ((UILabel)(object)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/matchLabelPanel/enemyNameLabel")).gameObject.GetComponent(typeof(UILabel))).text = this.setEnemyNameLabel();
        ((UILabel)(object)((UnityEngine.Component)((UnityEngine.Component)this).transform.Find("animPanel/matchLabelPanel/matchLabel")).gameObject.GetComponent(typeof(UILabel))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(languageControlScript.getWord("118"), this.setMatchLabel()), languageControlScript.getWord("119"));
    }
    public virtual string setPointLabel()
    {
        string res = this.mp2["play_cost"].ToString();
        // Returns the play_cost text, or an empty string if ToString yields null; setLabelTextAll
        // wraps it between a markup prefix and word 1307.
        return !(res != ((string)((object)(null)))) ? string.Empty : res;
    }

    public virtual string setAtoLabel()
    {
        string res = string.Empty;
        // Remaining wins: need_win_count minus win_cnt, for example 5 and 3 give 2, which becomes
        // word 1126 + "2" + word 1127.
        int tmpCnt = UnityScript.Lang.UnityBuiltins.parseInt(this.mp2["need_win_count"].ToString()) - UnityScript.Lang.UnityBuiltins.parseInt(this.mp1["win_cnt"].ToString());
        // When win_cnt meets or exceeds need_win_count, the nested check picks either a
        // total-victory text built from win_cnt or the fixed word 1125; the second else belongs to
        // this outer test and handles a positive remaining count.
        if (tmpCnt <= 0)
            if (PKSC.EventChallengeFlag.IsShowTotalVictoryNum(this.mp2))
                res = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(languageControlScript.getWord("1123"), this.mp1["win_cnt"].ToString()), languageControlScript.getWord("1124"));
            else
                res = languageControlScript.getWord("1125");
        else
            res = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(languageControlScript.getWord("1126"), tmpCnt.ToString()), languageControlScript.getWord("1127"));

        return res;
    }

    public virtual string setGenzaiLabel()
    {
        // Current win_cnt, shown between words 443 and 251.
        string res = this.mp1["win_cnt"].ToString();
        return !(res != ((string)((object)(null)))) ? string.Empty : res;
    }

    public virtual string setEnemyNameLabel()
    {
        string res = this.mp2["team_name"].ToString();
        return !(res != ((string)((object)(null)))) ? string.Empty : res;
    }

    public virtual string setMatchLabel()
    {
        // challenge_id from the entry, shown between words 118 and 119.
        string res = this.mp1["challenge_id"].ToString();
        return !(res != ((string)((object)(null)))) ? string.Empty : res;
    }

    public virtual void Main()
    {
    }
}
