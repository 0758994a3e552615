/*
 * Fills a regulations panel from one card-data dictionary: participant counts, a player-power
 * grade, a rarity badge and a cost limit. Init reads the dictionary and passes each value as a
 * string to one replace method per UI group. Each replace method finds named children under its
 * own root object and either shows the value widgets or swaps them for a "nothing" icon and label
 * pair. A null dictionary value becomes an empty string or "0", and the replace methods treat both
 * as "not set".
 */
using UnityEngine;
using System; // これを追加することでExceptionが使えるようになる
using System.Collections.Generic;

public class PokeLeaguerRegulations : MonoBehaviour
{
    /// <summary>
    /// Roots of the four UI groups; each replace method looks up fixed child names under them, so a
    /// missing child makes Transform.Find return null and the following .gameObject throw.
    /// </summary>
    public GameObject numberOfParticipants;
    public GameObject playerPower;
    public GameObject rare;
    public GameObject cost;

    /// <summary>
    /// Reads the keys "num", "max_num", "player_power", "rare" and "cost" with the indexer, so each
    /// key must be present or a KeyNotFoundException is thrown.
    /// </summary>
    public virtual void Init(Dictionary<string, object> cardData)
    {
        // "num" and "max_num" are converted without a null check, so both must be non-null; "num"
        // goes to the denominator label and "max_num" to the numerator label.
        numberOfParticipantsReplace(cardData["num"].ToString(), cardData["max_num"].ToString());
        // Null player_power becomes an empty string while null rare and cost become "0"; both fall
        // into the "not set" branch of their replace method.
        if (cardData["player_power"] != null)
            playerPowerReplace(cardData["player_power"].ToString());
        else
            playerPowerReplace(string.Empty);
            
        if (cardData["rare"] != null)
            rareReplace(cardData["rare"].ToString());
        else
            rareReplace("0");
            
        if (cardData["cost"] != null)
            costReplace(cardData["cost"].ToString());
        else
            costReplace("0");
    }

    /// <summary>
    /// Writes the two strings straight into the labels with no parsing, so any text is shown as
    /// given.
    /// </summary>
    public virtual void numberOfParticipantsReplace(string denominator, string numerator)
    {
        ((UILabel)numberOfParticipants.transform.Find("participantsDenominator").gameObject.GetComponent(typeof(UILabel)))
            .text = denominator;
            
        ((UILabel)numberOfParticipants.transform.Find("participantsNumerator").gameObject.GetComponent(typeof(UILabel)))
            .text = numerator;
    }

    /// <summary>
    /// Turns a power string into a grade sprite, an optional plus sprite and a label, or shows the
    /// nothing icon and label when no power is set.
    /// </summary>
    public virtual void playerPowerReplace(string power)
    {
        // Null, empty and "0" all count as no power; any other string, even one outside "1" to
        // "7", takes the display branch.
        if (power != null && power != string.Empty && power != "0")
        {
            ((GameObject)playerPower.transform.Find("playerPower").gameObject).SetActive(true);
            ((GameObject)playerPower.transform.Find("playerPowerLabel").gameObject).SetActive(true);
            
            ((GameObject)playerPower.transform.Find("nottingIcon").gameObject).SetActive(false);
            ((GameObject)playerPower.transform.Find("nottngLabel").gameObject).SetActive(false);
            
            // These defaults stay in force for any string not matched below, so "8" or "abc" show
            // as grade D with no plus.
            string standPrefix = "D";
            bool plusFlg = false;
            bool essenceFlg = false;
            
            // Mapping: "1" D, "2" C, "3" C plus, "4" B, "5" B plus, "6" A, "7" A plus with
            // essenceFlg. For example "5" gives sprite "edit_B", plus sprite "edit_Bplus" shown,
            // and the label word "1448".
            if (power == "1")
            {
                standPrefix = "D";
                plusFlg = false;
                essenceFlg = false;
            }
            else if (power == "2")
            {
                standPrefix = "C";
                plusFlg = false;
                essenceFlg = false;
            }
            else if (power == "3")
            {
                standPrefix = "C";
                plusFlg = true;
                essenceFlg = false;
            }
            else if (power == "4")
            {
                standPrefix = "B";
                plusFlg = false;
                essenceFlg = false;
            }
            else if (power == "5")
            {
                standPrefix = "B";
                plusFlg = true;
                essenceFlg = false;
            }
            else if (power == "6")
            {
                standPrefix = "A";
                plusFlg = false;
                essenceFlg = false;
            }
            else if (power == "7")
            {
                standPrefix = "A";
                plusFlg = true;
                essenceFlg = true;
            }
            
            // Both branches set the same sprites and differ only in the label word: "1148" when
            // essenceFlg is set (power "7" only), "1448" otherwise. The plus sprite name is always
            // set but the object is active only when plusFlg is true. MakePixelPerfect follows
            // each sprite change so the widget takes the new sprite's size.
            if (essenceFlg)
            {
                ((UISprite)playerPower.transform.Find("playerPowerPlus").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "edit_" + standPrefix + "plus";
                    
                ((UISprite)playerPower.transform.Find("playerPowerPlus").gameObject.GetComponent(typeof(UISprite)))
                    .MakePixelPerfect();
                    
                ((GameObject)playerPower.transform.Find("playerPowerPlus").gameObject).SetActive(plusFlg);

                ((UISprite)playerPower.transform.Find("playerPower").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "edit_" + standPrefix;
                    
                ((UISprite)playerPower.transform.Find("playerPower").gameObject.GetComponent(typeof(UISprite)))
                    .MakePixelPerfect();

                ((UILabel)playerPower.transform.Find("playerPowerLabel").gameObject.GetComponent(typeof(UILabel)))
                    .text = languageControlScript.getWord("1148");
            }
            else
            {
                ((UISprite)playerPower.transform.Find("playerPowerPlus").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "edit_" + standPrefix + "plus";
                    
                ((UISprite)playerPower.transform.Find("playerPowerPlus").gameObject.GetComponent(typeof(UISprite)))
                    .MakePixelPerfect();
                    
                ((GameObject)playerPower.transform.Find("playerPowerPlus").gameObject).SetActive(plusFlg);

                ((UISprite)playerPower.transform.Find("playerPower").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "edit_" + standPrefix;
                    
                ((UISprite)playerPower.transform.Find("playerPower").gameObject.GetComponent(typeof(UISprite)))
                    .MakePixelPerfect();

                ((UILabel)playerPower.transform.Find("playerPowerLabel").gameObject.GetComponent(typeof(UILabel)))
                    .text = languageControlScript.getWord("1448");
            }
        }
        else
        {
            ((GameObject)playerPower.transform.Find("playerPowerPlus").gameObject).SetActive(false);
            ((GameObject)playerPower.transform.Find("playerPower").gameObject).SetActive(false);
            ((GameObject)playerPower.transform.Find("playerPowerLabel").gameObject).SetActive(false);

            ((GameObject)playerPower.transform.Find("nottingIcon").gameObject).SetActive(true);
            ((GameObject)playerPower.transform.Find("nottngLabel").gameObject).SetActive(true);
        }
    }

    public virtual void playerPowerIDtoKey(int powerID)
    {
    }

    /// <summary>
    /// Shows a stand sprite and label for the rarity string, or the nothing icon and label when no
    /// rarity is set.
    /// </summary>
    public virtual void rareReplace(string standRare)
    {
        // Null, empty and "0" count as no rarity.
        if (standRare != null && standRare != string.Empty && standRare != "0")
        {
            // "7" and "8" map to "stand_04" and "stand_05" with word "1148". Every other value is
            // appended to "stand_0", so "3" gives "stand_03" and "10" would give "stand_010", with
            // word "1448".
            if (standRare == "7")
            {
                ((GameObject)rare.transform.Find("stand").gameObject).SetActive(true);
                ((GameObject)rare.transform.Find("rareLabel").gameObject).SetActive(true);
                
                ((GameObject)rare.transform.Find("nottingIcon").gameObject).SetActive(false);
                ((GameObject)rare.transform.Find("nottngLabel").gameObject).SetActive(false);

                ((UISprite)rare.transform.Find("stand").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "stand_04";

                ((UILabel)rare.transform.Find("rareLabel").gameObject.GetComponent(typeof(UILabel)))
                    .text = languageControlScript.getWord("1148");
            }
            else if (standRare == "8")
            {
                ((GameObject)rare.transform.Find("stand").gameObject).SetActive(true);
                ((GameObject)rare.transform.Find("rareLabel").gameObject).SetActive(true);
                
                ((GameObject)rare.transform.Find("nottingIcon").gameObject).SetActive(false);
                ((GameObject)rare.transform.Find("nottngLabel").gameObject).SetActive(false);

                ((UISprite)rare.transform.Find("stand").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "stand_05";

                ((UILabel)rare.transform.Find("rareLabel").gameObject.GetComponent(typeof(UILabel)))
                    .text = languageControlScript.getWord("1148");
            }
            else
            {
                ((GameObject)rare.transform.Find("stand").gameObject).SetActive(true);
                ((GameObject)rare.transform.Find("rareLabel").gameObject).SetActive(true);
                
                ((GameObject)rare.transform.Find("nottingIcon").gameObject).SetActive(false);
                ((GameObject)rare.transform.Find("nottngLabel").gameObject).SetActive(false);

                ((UISprite)rare.transform.Find("stand").gameObject.GetComponent(typeof(UISprite)))
                    .spriteName = "stand_0" + standRare;

                ((UILabel)rare.transform.Find("rareLabel").gameObject.GetComponent(typeof(UILabel)))
                    .text = languageControlScript.getWord("1448");
            }
        }
        else
        {
            ((GameObject)rare.transform.Find("stand").gameObject).SetActive(false);
            ((GameObject)rare.transform.Find("rareLabel").gameObject).SetActive(false);

            ((GameObject)rare.transform.Find("nottingIcon").gameObject).SetActive(true);
            ((GameObject)rare.transform.Find("nottngLabel").gameObject).SetActive(true);
        }
    }

    /// <summary>
    /// Shows the cost string as text in the costLimit label, or the nothing icon and label when no
    /// cost is set.
    /// </summary>
    public virtual void costReplace(string costLimit)
    {
        // Null, empty and "0" count as no limit; the string is not parsed, so "05" is shown as
        // "05".
        if (costLimit != null && costLimit != string.Empty && costLimit != "0")
        {
            ((GameObject)cost.transform.Find("costLimit").gameObject).SetActive(true);
            ((GameObject)cost.transform.Find("costLabel").gameObject).SetActive(true);
            
            ((GameObject)cost.transform.Find("nottingIcon").gameObject).SetActive(false);
            ((GameObject)cost.transform.Find("nottngLabel").gameObject).SetActive(false);

            ((UILabel)cost.transform.Find("costLimit").gameObject.GetComponent(typeof(UILabel)))
                .text = costLimit;
        }
        else
        {
            ((GameObject)cost.transform.Find("costLimit").gameObject).SetActive(false);
            ((GameObject)cost.transform.Find("costLabel").gameObject).SetActive(false);

            ((GameObject)cost.transform.Find("nottingIcon").gameObject).SetActive(true);
            ((GameObject)cost.transform.Find("nottngLabel").gameObject).SetActive(true);
        }
    }

    public virtual void Main()
    {
    }
}
