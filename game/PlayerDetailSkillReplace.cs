/*
 * Fills a player detail view with skill names, choosing between a normal two-skill panel and a
 * special-skill panel that shows a name and a description. The setAll overloads store the target
 * player ID and the two flags. setAll() then switches which panel is active and calls setSkill.
 * setSkill looks up the player record, splits its comma-separated skill IDs and writes the results
 * into NGUI labels found by child path. The plain setters only change state, and nothing is
 * redrawn until setAll runs again.
 */
using dr;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections.Generic;

[System.Serializable]
public class PlayerDetailSkillReplace : MonoBehaviour
{
    /// <summary>
    /// Chooses which of the two child panels is shown and which branch of setSkill fills the
    /// labels.
    /// </summary>
    [SerializeField]
    private bool isSpecialSkill;
    /// <summary>
    /// When false, setSkill does nothing and the labels keep their old text, although setAll still
    /// switches the panels.
    /// </summary>
    [SerializeField]
    private bool isPlayerUniqueID;
    /// <summary>
    /// Key into DataControlBase.player, and also copied into the labelReplaceScript id of both
    /// normal-panel skill buttons.
    /// </summary>
    [SerializeField]
    private string playerID = string.Empty;

    public virtual void setAll()
    {
        // Exactly one panel is active: spSkillPanel when isSpecialSkill is true, skillPanel
        // otherwise.
        this.transform.Find("spSkillPanel").gameObject.SetActive(isSpecialSkill);
        this.transform.Find("skillPanel").gameObject.SetActive(!isSpecialSkill);

        setSkill();
    }
    public virtual void setSkill()
    {
        if (isPlayerUniqueID)
        {

            var now = string.Empty;
            var pre = string.Empty;

            // The record is looked up by playerID, and a null or non-dictionary result leads to
            // the fallback below.
            var m_player = (Dictionary<string, object>)RuntimeServices.Coerce(DataControlBase.player[playerID], typeof(Dictionary<string, object>));
            if (RuntimeServices.EqualityOperator(m_player, null))
            {
                // The fallback source is the "detail" entry of dataControlScript.highlight, used
                // only when that table exists and has the key.
                if (!RuntimeServices.EqualityOperator(dataControlScript.highlight, null)
                    && dataControlScript.highlight.ContainsKey("detail"))
                {
                    m_player = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.highlight["detail"], typeof(Dictionary<string, object>));
                }
                if (RuntimeServices.EqualityOperator(m_player, null))
                {
                    // With no record from either source, both labels show the literal text
                    // "faild", because neither branch below overwrites now or pre when m_player is
                    // null.
                    now = "faild";
                    pre = "faild";
                }
            }

            if (!isSpecialSkill)
            {
                if (m_player != null && m_player.ContainsKey("m_skill"))
                {
                    // skill_ids is a comma-separated list: the first ID is the skill shown on
                    // skill1Button and the second the one shown on skill2Button. For "12,34", now
                    // is m_skill["12"]["skill_name"] and pre is read from m_skill["34"].
                    var skillIds = m_player["skill_ids"].ToString().Split(new[] { char.Parse(",") });
                    var skill = (m_player["m_skill"] as Dictionary<string, object>);

                    now = string.Empty;
                    pre = string.Empty;

                    // An empty skill_ids string splits to one empty element, so now stays empty
                    // instead of indexing m_skill.
                    if (skillIds[0] != string.Empty && skillIds[0] != null)
                    {
                        var tmp_skill = (Dictionary<string, object>)RuntimeServices.Coerce(skill[skillIds[0]], typeof(Dictionary<string, object>));
                        now = (string)RuntimeServices.Coerce(tmp_skill["skill_name"], typeof(string));
                    }

                    // Fallback texts for the second slot are word 736 when there is no second ID
                    // or its entry is null or an empty string, and word 1069 when m_skill has no
                    // key for that ID. For "12" alone, pre is word 736.
                    if (skillIds.Length >= 2)
                    {

                        if (skill.ContainsKey(skillIds[1]))
                        {
                            if (!RuntimeServices.EqualityOperator(
                                skill[skillIds[1]], null) &&
                                    !RuntimeServices.EqualityOperator(
                                        skill[skillIds[1]], string.Empty))
                            {
                                var tmp_skill = (Dictionary<string, object>)RuntimeServices.Coerce(skill[skillIds[1]], typeof(Dictionary<string, object>));
                                pre = (string)RuntimeServices.Coerce(tmp_skill["skill_name"], typeof(string));
                            }
                            else
                            {
                                pre = languageControlScript.getWord("736");
                            }
                        }
                        else
                        {
                            pre = languageControlScript.getWord("1069");
                        }
                    }
                    else
                    {
                        pre = languageControlScript.getWord("736");
                    }
                }
                else if (m_player != null)
                {
                    now = languageControlScript.getWord("736");
                    pre = languageControlScript.getWord("736");
                }
                //now skill	
                (this.transform.Find("skillPanel/skill1Button/skillNameLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = now;
                (this.transform.Find("skillPanel/skill1Button/playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)) as labelReplaceScript).id = playerID;
                (this.transform.Find("skillPanel/skill2Button/skillNameLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = pre;
                (this.transform.Find("skillPanel/skill2Button/playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript)) as labelReplaceScript).id = playerID;
            }
            else
            {
                // Special branch: the first skill's name goes to skillLabel and its description to
                // skillNameLabel. Only skillIds[0] is read, and any further IDs are ignored.
                var des = string.Empty;
                if (m_player != null && m_player.ContainsKey("m_skill"))
                {

                    var skillIds = m_player["skill_ids"].ToString().Split(new[] { char.Parse(",") });
                    var skill = m_player["m_skill"] as Dictionary<string, object>;
                    now = string.Empty;

                    if (skillIds[0] != string.Empty && skillIds[0] != null)
                    {
                        var tmp_skill = (Dictionary<string, object>)RuntimeServices.Coerce(skill[skillIds[0]], typeof(Dictionary<string, object>));
                        // Both lookups read the same m_skill entry, one for skill_name and one for
                        // description.
                        var tmp_description = (Dictionary<string, object>)RuntimeServices.Coerce(skill[skillIds[0]], typeof(Dictionary<string, object>));
                        now = (string)RuntimeServices.Coerce(tmp_skill["skill_name"], typeof(string));
                        des = (string)RuntimeServices.Coerce(tmp_description["description"], typeof(string));

                    }
                }
                else if (m_player != null)
                {
                    // Without m_skill the name shows word 736 and the description is blank. With
                    // no record at all, des stays empty and now keeps "faild".
                    now = languageControlScript.getWord("736");
                    des = string.Empty;
                }
                (this.transform.Find("spSkillPanel/skill1Button/skillLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = now;
                (this.transform.Find("spSkillPanel/skill1Button/skillNameLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = des;
            }
        }
    }
    public virtual void setAll(string player_id)
    {
        playerID = player_id;
        setAll();
    }
    /// <summary>
    /// isSpecial is unboxed through the Boo runtime, so it must hold a value convertible to bool.
    /// Both flags are stored before the refresh so that the panel switch and the setSkill branch
    /// use the new values.
    /// </summary>
    public virtual void setAll(string player_id, bool isUnique, object isSpecial)
    {
        isSpecialSkill = (RuntimeServices.UnboxBoolean(isSpecial));
        isPlayerUniqueID = isUnique;

        setAll(player_id);
    }
    /// <summary>
    /// Stores the ID only; a later setAll is needed to redraw.
    /// </summary>
    public virtual void setPlayerID(string player_id)
    {
        playerID = player_id;
    }
    public virtual string getPlayerID()
    {
        return playerID;
    }
    /// <summary>
    /// Also turns unique-ID mode on, so a later setAll runs setSkill; no redraw happens here.
    /// </summary>
    public virtual void setPlayerUniqueID(string player_id)
    {
        isPlayerUniqueID = (true);
        playerID = player_id;
    }
    public virtual void setIsUnique(bool isUnique)
    {
        isPlayerUniqueID = isUnique;
    }
    public virtual bool getIsUnique()
    {
        return isPlayerUniqueID;
    }
    public virtual void setIsSpecial(bool isSpecial)
    {
        isSpecialSkill = isSpecial;
    }
    public virtual bool getIsSpecial()
    {
        return isSpecialSkill;
    }
    public virtual void Main()
    {
    }
}
