/*
 * Fills a player-book card from one player record: it resets the skill meter to zero, then sets
 * the star display and awakening count, the cost label and the character sprite. setAll runs these
 * steps in that order, and each reads its fields straight from the dictionary, so the record must
 * hold player_id, max_awake_cnt and cost.
 */
using dr;
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class playerBookPlayerDetailCardReplace : MonoBehaviour
{

    public virtual void setAll(Dictionary<string, object> m_player)
    {

        setPlayerSkillMeter();

        setStarNum(m_player);
        setCostNum(m_player);
        characterReplaceWithStand(m_player);
    }
    public virtual void setPlayerSkillMeter()
    {
        // Logs localized word 1295 through NDebug before the slider is cleared.
        NDebug.NDebugLog(languageControlScript.getWord("1295"));
        this.transform.Find("skillMeter")
            .gameObject.GetComponent(typeof(UISlider)).SafeCast<UISlider>()
                .sliderValue = (0);
    }
    public virtual void setStarNum(Dictionary<string, object> m_player)
    {
        // The awakened count is fixed at "0", so a record with max_awake_cnt 5 shows "0/5".
        var num = "0";
        (this.transform.Find("star").gameObject.GetComponent(typeof(starReplaceScript)) as starReplaceScript).id = m_player["player_id"].ToString();
        (this.transform.Find("star").gameObject.GetComponent(typeof(starReplaceScript)) as starReplaceScript).awakeStarReplace();
        (this.transform.Find("starNumLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = (num + "/") + m_player["max_awake_cnt"].ToString();

    }
    public virtual void setCostNum(Dictionary<string, object> m_player)
    {
        (this.transform.Find("costNumLabel")
            .gameObject.GetComponent(typeof(UILabel)).SafeCast<UILabel>()).text = m_player["cost"].ToString();
    }
    public virtual void characterReplaceWithStand(Dictionary<string, object> m_player)
    {
        // Sprite work is handed to the widgetControlScript on the object named gameController,
        // with this card as the target. characterReplace differs only in passing 0 instead of 1.
        var gameController = GameObject.Find("gameController");
        (gameController.gameObject.GetComponent(typeof(widgetControlScript)).SafeCast<widgetControlScript>()).playerSpriteReplaceBook(m_player["player_id"].ToString(), this.gameObject, 1);
    }
    public virtual void characterReplace(Dictionary<string, object> m_player)
    {
        var gameController = GameObject.Find("gameController");
        (gameController.gameObject.GetComponent(typeof(widgetControlScript)).SafeCast<widgetControlScript>()).playerSpriteReplaceBook(m_player["player_id"].ToString(), this.gameObject, 0);
    }

    public virtual void Main()
    {
    }
}
