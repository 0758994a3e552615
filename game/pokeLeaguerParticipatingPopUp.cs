/*
 * Fills a Unity popup with one league's settings from a key-value dictionary and sends the request
 * to join that league. Init keeps the dictionary and passes each value to a setter that turns
 * GameObjects on or off under fixed child paths: a participant-count toggle, an invite toggle, and
 * three regulation rows (player power, rarity, cost). Each regulation row has a "Notting" child
 * that is shown in place of the row when the value is 0 or missing. The onParticipating coroutine
 * later reads friend_league_id from the stored dictionary, so Init must run before it.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class pokeLeaguerParticipatingPopUp : MonoBehaviour
{
    public GameObject holdName;
    public GameObject participatingNum;
    public GameObject inviteSetting;
    public GameObject playerPowerPanel;
    public GameObject playerPowerNathingPanel;
    public GameObject rarePanel;
    public GameObject rareNathingPanel;
    public GameObject costPanel;
    public GameObject costNathingPanel;
    /// <summary>
    /// Init replaces this with the caller's dictionary reference. onParticipating later reads its
    /// friend_league_id entry.
    /// </summary>
    public Dictionary<string, object> participatingData = new Dictionary<string, object>();

    /// <summary>
    /// Reads the keys league_name, max_num, password, player_power, rare and cost with the indexer,
    /// so each key must be present or a KeyNotFoundException is thrown. league_name and max_num
    /// must also be non-null because ToString is called on them.
    /// </summary>
    public virtual void Init(Dictionary<string, object> cardData)
    {
        NDebug.NDebugLog(cardData["league_name"].ToString());
        participatingData = cardData;
        ((UILabel)holdName.gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(cardData["league_name"].ToString(), languageControlScript.getWord("1298"));
        // Only a max_num of 4 selects the "4" option. Any other parsed value, not just 6, selects
        // "6".
        participatingNumReplace(UnityBuiltins.parseInt(cardData["max_num"].ToString()));

        // The null check comes first, so ToString is never called on a null password. Any
        // non-empty password turns the invite option on.
        if ((!RuntimeServices.EqualityOperator(cardData["password"], null) && (cardData["password"].ToString() != string.Empty)))
        {
            inviteSettingReplace(true);
        }
        else
        {
            inviteSettingReplace(false);
        }

        if (!RuntimeServices.EqualityOperator(cardData["player_power"], null))
        {
            object playerPower = cardData["player_power"];
            // A non-string player_power, such as a boxed number, is coerced to a string so it can
            // match the string cases in playerPowerPanelReplace.
            if (!(playerPower is string))
            {
                playerPower = RuntimeServices.Coerce(playerPower, typeof(string));
            }
            playerPowerPanelReplace((string)playerPower);
        }
        else
        {
            // A null power is passed as "0", which shows the Notting variant of the row.
            playerPowerPanelReplace("0");
        }

        // A null or empty rare becomes 0, which hides the rarity row. Any other text must parse as
        // an integer.
        if ((!RuntimeServices.EqualityOperator(cardData["rare"], null) && !(cardData["rare"].ToString() == string.Empty)))
        {
            playerRarePanelReplace(UnityBuiltins.parseInt(cardData["rare"].ToString()));
        }
        else
        {
            playerRarePanelReplace(0);
        }

        // The same rule applies to cost: null or empty means 0 and the Notting variant.
        if ((!RuntimeServices.EqualityOperator(cardData["cost"], null) && !(cardData["cost"].ToString() == string.Empty)))
        {
            playerCostPanelReplace(UnityBuiltins.parseInt(cardData["cost"].ToString()));
        }
        else
        {
            playerCostPanelReplace(0);
        }
    }

    /// <summary>
    /// Each option has an active and an inactive child. Exactly one option shows its active child.
    /// </summary>
    public virtual void participatingNumReplace(int num)
    {
        if ((num == 4))
        {
            participatingNum.transform.Find("animPanel/selectPanel/4/inActive").gameObject.SetActive(false);
            participatingNum.transform.Find("animPanel/selectPanel/4/active").gameObject.SetActive(true);
            participatingNum.transform.Find("animPanel/selectPanel/6/inActive").gameObject.SetActive(true);
            participatingNum.transform.Find("animPanel/selectPanel/6/active").gameObject.SetActive(false);
        }
        else
        {
            participatingNum.transform.Find("animPanel/selectPanel/4/inActive").gameObject.SetActive(true);
            participatingNum.transform.Find("animPanel/selectPanel/4/active").gameObject.SetActive(false);
            participatingNum.transform.Find("animPanel/selectPanel/6/inActive").gameObject.SetActive(false);
            participatingNum.transform.Find("animPanel/selectPanel/6/active").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Invite on activates the "on" option's active child and the "off" option's inactive child;
    /// off does the reverse.
    /// </summary>
    public virtual void inviteSettingReplace(bool invite)
    {
        if (invite)
        {
            inviteSetting.transform.Find("animPanel/selectPanel/on/inActive").gameObject.SetActive(false);
            inviteSetting.transform.Find("animPanel/selectPanel/on/active").gameObject.SetActive(true);
            inviteSetting.transform.Find("animPanel/selectPanel/off/inActive").gameObject.SetActive(true);
            inviteSetting.transform.Find("animPanel/selectPanel/off/active").gameObject.SetActive(false);
        }
        else
        {
            inviteSetting.transform.Find("animPanel/selectPanel/on/inActive").gameObject.SetActive(true);
            inviteSetting.transform.Find("animPanel/selectPanel/on/active").gameObject.SetActive(false);
            inviteSetting.transform.Find("animPanel/selectPanel/off/inActive").gameObject.SetActive(false);
            inviteSetting.transform.Find("animPanel/selectPanel/off/active").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Maps the strings "0" to "7" to a rank and a plus flag. The flag is set only for ranks 3, 5
    /// and 7. Any other string, including the empty string, leaves rank 0 and shows the Notting
    /// row.
    /// </summary>
    public virtual void playerPowerPanelReplace(string playerPower)
    {
        Debug.Log(playerPower);
        bool plus = false;
        int rank = 0;
        // Example: "5" gives rank 5 with plus, which draws sprite edit_B with the overlay
        // edit_Bplus under label word 1448.
        string switch_value = playerPower;

        if (switch_value == string.Empty)
        {
            plus = false;
            rank = 0;
        }
        else if (switch_value == "0")
        {
            plus = false;
            rank = 0;
        }
        else if (switch_value == "1")
        {
            plus = false;
            rank = 1;
        }
        else if (switch_value == "2")
        {
            plus = false;
            rank = 2;
        }
        else if (switch_value == "3")
        {
            plus = true;
            rank = 3;
        }
        else if (switch_value == "4")
        {
            plus = false;
            rank = 4;
        }
        else if (switch_value == "5")
        {
            plus = true;
            rank = 5;
        }
        else if (switch_value == "6")
        {
            plus = false;
            rank = 6;
        }
        else if (switch_value == "7")
        {
            plus = true;
            rank = 7;
        }

        // Only rank 7 sets this flag. It picks label word 1148; every other rank uses word 1448.
        bool plus_flg = false;

        if ((rank == 0))
        {
            // The child paths are spelled "ragulation" and "Notting", and those exact names must
            // match the scene hierarchy.
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPowerNotting").gameObject.SetActive(true);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower").gameObject.SetActive(false);
        }
        else
        {
            // Ranks share letters in pairs: 1 is D, 2 and 3 are C, 4 and 5 are B, 6 and 7 are A.
            // Within each pair, the plus overlay marks the upper rank.
            if ((rank == 1))
            {
                playerPowerReplace("D", plus);
                plus_flg = false;
            }
            else if ((rank == 2))
            {
                playerPowerReplace("C", plus);
                plus_flg = false;
            }
            else if ((rank == 3))
            {
                playerPowerReplace("C", plus);
                plus_flg = false;
            }
            else if ((rank == 4))
            {
                playerPowerReplace("B", plus);
                plus_flg = false;
            }
            else if ((rank == 5))
            {
                playerPowerReplace("B", plus);
                plus_flg = false;
            }
            else if ((rank == 6))
            {
                playerPowerReplace("A", plus);
                plus_flg = false;
            }
            else if ((rank == 7))
            {
                playerPowerReplace("A", plus);
                plus_flg = true;
            }

            if (plus_flg)
            {
                ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1148");
            }
            else
            {
                ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1448");
            }

            // The Notting child is hidden and the power row shown only after the sprites and label
            // are set.
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPowerNotting").gameObject.SetActive(false);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Builds the sprite name as "edit_" plus the letter, for example "edit_C". MakePixelPerfect
    /// then resizes the widget to that sprite's native size.
    /// </summary>
    public virtual void playerPowerReplace(string rank, bool plus)
    {
        ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("edit_", rank);
        ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
        // The plus overlay is always switched to match plus, so a rank without plus hides an
        // overlay left by an earlier call.
        transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.SetActive(plus);

        // The overlay sprite name appends "plus" to the base name, for example "edit_Cplus".
        if (plus)
        {
            ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition(RuntimeServices.op_Addition("edit_", rank), "plus");
            ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
        }
    }

    /// <summary>
    /// Passes the value straight to setRare.
    /// </summary>
    public virtual void playerRarePanelReplace(int rare)
    {
        setRare(rare);
    }

    public virtual void setRare(int rare)
    {
        // A value of 0 shows the rarity Notting child instead of the row.
        if ((rare == 0))
        {
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRareNotting").gameObject.SetActive(true);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare").gameObject.SetActive(false);
        }
        else
        {
            // The sprite and label are filled in before the row is made visible.
            playerRareReplace(rare);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRareNotting").gameObject.SetActive(false);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Rarities 8 and 7 use stand_05 and stand_04 with label word 1148. Any other value builds
    /// "stand_0" plus the number with word 1448, so 3 gives stand_03.
    /// </summary>
    public virtual void playerRareReplace(int rare)
    {
        if ((rare == 8))
        {
            ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_05";
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1148");
        }
        else if ((rare == 7))
        {
            ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_04";
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1148");
        }
        else
        {
            ((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("stand_0", rare.ToString());
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1448");
        }
    }

    /// <summary>
    /// Passes the value straight to setCost.
    /// </summary>
    public virtual void playerCostPanelReplace(int cost)
    {
        setCost(cost);
    }

    public virtual void setCost(int cost)
    {
        // A cost of 0 shows the Notting child instead of the cost row.
        if ((cost == 0))
        {
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCostNotting").gameObject.SetActive(true);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost").gameObject.SetActive(false);
        }
        else
        {
            // The label is written before the row is made visible.
            playerCostReplace(cost);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCostNotting").gameObject.SetActive(false);
            transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Only the five listed limits (330, 350, 370, 390, 410) write the label. Any other non-zero
    /// value leaves the label's earlier text while setCost still shows the row.
    /// </summary>
    public virtual void playerCostReplace(int costlimit)
    {
        if ((costlimit == 330))
        {
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "330";
        }
        else if ((costlimit == 350))
        {
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "350";
        }
        else if ((costlimit == 370))
        {
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "370";
        }
        else if ((costlimit == 390))
        {
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "390";
        }
        else if ((costlimit == 410))
        {
            ((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "410";
        }
    }

    /// <summary>
    /// Runs as a coroutine so each step waits for the one before it: the button's transition setup,
    /// then the participation request, then the result check.
    /// </summary>
    public virtual IEnumerator onParticipating(GameObject button)
    {
        // The button must carry a transitionInfos component, and SetTransitionAll finishes before
        // any network work starts.
        yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());

        // The controller is found by its scene name "gameController", so an object with that name
        // must exist when this runs.
        GameObject gameController = (GameObject)GameObject.Find("gameController").gameObject;
        // The friend_league_id comes from the dictionary stored by Init.
        yield return StartCoroutine(((dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript))).sendFriendLeagueParticipating(participatingData["friend_league_id"].ToString()));

        // dataControlScript.result is a static field, read only after the request coroutine has
        // finished. Only the value 1 continues to the next screen; any other value leaves the
        // popup open.
        if ((dataControlScript.result == 1))
        {
            // doTransition comes from a transitionButtonScript on the same button, so that button
            // needs both components.
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
    }

    public virtual void Main()
    {
    }
}
