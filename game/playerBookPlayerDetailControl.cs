/*
 * Sends one player record to the sub-panels of the player-book detail view and then colours the
 * fit-area grid. setAll passes the same dictionary to the name, card and info panel components and
 * starts the hex graph's setAll as a coroutine, so that part runs across frames. It finally calls
 * fitAreaReplace on playerDetailAreaPanel, which maps each digit of fit_area_id onto one of
 * thirteen area sprites.
 */
using dr;
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class playerBookPlayerDetailControl : MonoBehaviour
{

    public virtual void setAll(Dictionary<string, object> playerData)
    {
        (this.transform.Find("playerNamePanel").gameObject
            .GetComponent(typeof(playerBookPlayerDetailNameReplace)).SafeCast<playerBookPlayerDetailNameReplace>()).setAll(playerData);
        (this.transform.Find("playerListCard").gameObject
            .GetComponent(typeof(playerBookPlayerDetailCardReplace)).SafeCast<playerBookPlayerDetailCardReplace>()).setAll(playerData);
        (this.transform.Find("infomationPanel").gameObject
            .GetComponent(typeof(playerBookPlayerDetailInfoPanelReplace)).SafeCast<playerBookPlayerDetailInfoPanelReplace>()).setAll(playerData);
        // The hex panel's setAll returns an enumerator, so it is started as a coroutine, and
        // setAll does not wait for it before drawing the area grid.
        StartCoroutine((this.transform.Find("hexGraphPanel").gameObject
                .GetComponent(typeof(playerBookPlayerDetailHexControl)).SafeCast<playerBookPlayerDetailHexControl>()).setAll(playerData));

        fitAreaReplace(playerData, this.transform.Find("playerDetailAreaPanel").gameObject);
    }
    public virtual void fitAreaReplace(object m_player, GameObject areaPanel)
    {
        var player = (Dictionary<string, object>)RuntimeServices.Coerce(m_player, typeof(Dictionary<string, object>));
        if (!RuntimeServices.EqualityOperator(player, null))
        {
            var fitArea = player["fit_area_id"].ToString();
            areaPanel.SetActive(true);
            // Base alpha for every shown area; panels named playerDetailAreaPanel, as passed by
            // setAll, get 0.63 instead of 0.48.
            var add = 0.48f;
            if (areaPanel.gameObject.name == "playerDetailAreaPanel")
            {
                add += 0.15f;
            }
            // Digits are right-aligned onto areas 13 down to 1, with area i reading character len
            // + i - 14, so the last digit always lands on area13. For "105", areas 11, 12 and 13
            // read 1, 0 and 5, and areas 1 to 10 are hidden. Only the last 13 digits of a longer
            // string are read.
            for (int i = 13; (i > 0); --i)
            {
                if ((i > (13 - fitArea.Length)))
                {
                    // Each character must be a digit, or int.Parse throws.
                    var num = int.Parse(fitArea.ToString().Substring(((fitArea.Length - (i * -1)) - 13) - 1, 1));
                    // Zero hides the area. Digits 1–2, 3–4, 5–6 and 7–8 step from yellow through
                    // orange toward red, and 9 is pure red with alpha raised by 0.02. In the "105"
                    // example, area11 gets (0.84, 0.77, 0) and area13 gets (1, 0.56, 0).
                    if ((num != 0))
                    {
                        areaPanel.transform.Find(("area" + i)).gameObject.SetActive(true);
                        if (((num >= 1) && (num <= 2)))
                        {
                            (areaPanel.transform.Find(("area" + i)).gameObject.GetComponent(typeof(UISprite)) as UISprite).color = (new UnityEngine.Color(0.84f, 0.77f, 0, (add)));
                        }
                        else if (((num >= 3) && (num <= 4)))
                        {
                            (areaPanel.transform.Find(("area" + i)).gameObject.GetComponent(typeof(UISprite)) as UISprite).color = (new UnityEngine.Color(1f, 0.72f, 0, (add)));
                        }
                        else if (((num >= 5) && (num <= 6)))
                        {
                            (areaPanel.transform.Find(("area" + i)).gameObject.GetComponent(typeof(UISprite)) as UISprite).color = (new UnityEngine.Color(1f, 0.56f, 0, (add)));
                        }
                        else if (((num >= 7) && (num <= 8)))
                        {
                            (areaPanel.transform.Find(("area" + i)).gameObject.GetComponent(typeof(UISprite)) as UISprite).color = (new UnityEngine.Color(1f, 0.25f, 0, (add)));
                        }
                        else
                        {
                            (areaPanel.transform.Find(("area" + i)).gameObject.GetComponent(typeof(UISprite)) as UISprite).color = (new UnityEngine.Color(1f, 0, 0, (add + 0.02f)));
                        }
                    }
                    else
                    {
                        areaPanel.transform.Find(("area" + i)).gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Areas before the first digit are hidden explicitly, so a shorter code leaves
                    // no area from an earlier call visible.
                    areaPanel.transform.Find(("area" + i)).gameObject.SetActive(false);
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
