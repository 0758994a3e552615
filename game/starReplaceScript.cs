/*
 * Sets this object's UISprite to a gold star when the player entry for id has reached its maximum
 * awake count. In every other case, including a missing id or a non-dictionary entry, it shows a
 * silver star. Nothing here runs it automatically, so set id and then call awakeStarReplace.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable()]
public class starReplaceScript : MonoBehaviour
{
    public string id = string.Empty;
    public virtual void awakeStarReplace()
    {
        if (DataControlBase.player.ContainsKey(id.ToString()))
        {
            Dictionary<string, System.Object> playerSO = DataControlBase.player[id.ToString()] as Dictionary<string, System.Object>;
            if (!RuntimeServices.EqualityOperator(playerSO, null))
            {
                Dictionary<string, System.Object> mplayer = playerSO["m_player"] as Dictionary<string, System.Object>;
                // Both counts are compared as integers parsed from strings: awake_cnt 3 against
                // max_awake_cnt 3 gives gold, and 2 against 3 gives silver.
                if (UnityBuiltins.parseInt(playerSO["awake_cnt"].ToString()) >= UnityBuiltins.parseInt(mplayer["max_awake_cnt"].ToString()))
                {
                    GetComponent<UISprite>().spriteName = "gold_star";
                }
                else
                {
                    GetComponent<UISprite>().spriteName = "silver_star";
                }
            }
            else
            {
                GetComponent<UISprite>().spriteName = "silver_star";
            }
        }
        else
        {
            GetComponent<UISprite>().spriteName = "silver_star";
        }
    }
    
    public virtual void Main()
    {
    }
}
