/*
 * Manages the edit screen's two-slot player selection. selectPlayerIcon fills the parallel arrays
 * selectedPlayer, selectedPlayerID and selectedPlayerNum at index selectedCard, and
 * editSettingSelectPlayer sets that index from the tapped detail card. onPlayerSwap reads both
 * slots and checks the lineup in playerUniqueIDs for a duplicate base player; if there is none, it
 * writes each selected ID into the other slot's lineup index and refreshes the cards.
 * playerCardReplace, areaPanelReplace and playerCardLightChange redraw the two detail cards, the
 * area panel and the highlight from that shared state, and playerCardInit resets it.
 * nameLabelOnOff toggles name labels on the cards, and formationDotReplace lays out the 11
 * formation dots from a form record.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase
{
    /// <summary>
    /// Shows or hides the name background and name label together, following the nameLabel flag. It
    /// does this on the 11 center cards and on the five cards of each of the current, next and back
    /// rows in the bottom scroll panel. Each lookup assumes the child exists, and a missing one
    /// throws.
    /// </summary>
    public virtual void nameLabelOnOff()
    {
        Transform target = null;
        // Center cards are named with a 1-based suffix, so i = 0 finds editSettingCharacterPrefab1
        // and i = 10 finds editSettingCharacterPrefab11.
        for (int i = 0; i < 11; i++)
        {
            target = this.editSetting.Find("editSettingCenterPanel/playersPanel/editSettingCharacterPrefab" + (i + 1).ToString() + "/caharacterInfoPanel");
            if (this.nameLabel)
            {
                target.Find("edit_setting_playername_bg").gameObject.SetActive(true);
                target.Find("nameLabel").gameObject.SetActive(true);
            }
            else
            {
                target.Find("edit_setting_playername_bg").gameObject.SetActive(false);
                target.Find("nameLabel").gameObject.SetActive(false);
            }
        }
        Transform deckObject = this.bottomScrollPanel.Find("grid/current");
        // Row children are named with two digits, so i = 1 to 5 finds "01" through "05"; the next
        // and back rows below use the same naming.
        for (int i = 1; i < 6; i++)
        {
            Transform childObj = deckObject.transform.Find(i.ToString("00")).transform;
            if (this.nameLabel)
            {
                childObj.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(true);
                childObj.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(true);
            }
            else
            {
                childObj.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(false);
                childObj.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(false);
            }
        }
        deckObject = this.bottomScrollPanel.Find("grid/next");
        for (int i = 1; i < 6; i++)
        {
            Transform childObj = deckObject.transform.Find(i.ToString("00")).transform;
            if (this.nameLabel)
            {
                childObj.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(true);
                childObj.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(true);
            }
            else
            {
                childObj.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(false);
                childObj.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(false);
            }
        }
        deckObject = this.bottomScrollPanel.Find("grid/back");
        for (int i = 1; i < 6; i++)
        {
            Transform childObj = deckObject.transform.Find(i.ToString("00")).transform;
            if (this.nameLabel)
            {
                childObj.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(true);
                childObj.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(true);
            }
            else
            {
                childObj.transform.Find("caharacterInfoPanel/edit_setting_playername_bg").gameObject.SetActive(false);
                childObj.transform.Find("caharacterInfoPanel/nameLabel").gameObject.SetActive(false);
            }
        }
        // Only when labels are turned on are the player texts refilled through playerInfoReplace;
        // hiding them needs no refresh.
        if (this.nameLabel)
        {
            this.playerInfoReplace();
        }
    }
    /// <summary>
    /// Swaps the players held in the two selection slots inside the lineup array playerUniqueIDs.
    /// If the move would put a second copy of a base player into the lineup, it plays the button's
    /// transition instead. On both paths the combo lines are then cleared.
    /// </summary>
    public virtual IEnumerator onPlayerSwap(GameObject button)
    {
        // && binds tighter than ||, so this needs either both card objects set or both IDs
        // non-empty; with only one slot filled, only the sound plays.
        if (this.selectedPlayer[0] != null && this.selectedPlayer[1] != null || (this.selectedPlayerID[0] != string.Empty && this.selectedPlayerID[1] != string.Empty))
        {
            bool alreadyExistID = false;
            // Only the first 16 lineup entries are checked; this copy is what gets enumerated,
            // while the later writes go to playerUniqueIDs itself.
            Array local_playerUniqueIDs = new Array(16);
            int i = 0;
            while (i < 16)
            {
                local_playerUniqueIDs[i] = playerUniqueIDs[i];
                i++;
            }
            // checkCnt adds 1 for each lineup match of slot 0 and 2 for slot 1. With each ID
            // listed once, 0 means neither selected player is among those 16 entries, 3 means both
            // are, and 1 or 2 means exactly one is. Example: slot 0 is in the lineup and slot 1
            // comes from outside, giving checkCnt 1.
            int checkCnt = 0;
            string check;
            IEnumerator checkEnumerator = local_playerUniqueIDs.GetEnumerator();
            while (checkEnumerator.MoveNext())
            {
                check = (string)checkEnumerator.Current;
                i = 0;
                while (i <= 1)
                {
                    // A slot with a card object is matched by the ID on that card's playerUniqueID
                    // label; a slot without one is matched by its stored ID.
                    if (this.selectedPlayer[i] != null)
                    {
                        if (check == this.selectedPlayer[i].transform.Find("playerUniqueID").gameObject.GetComponent<labelReplaceScript>().id.ToString())
                        {
                            checkCnt += i + 1;
                        }
                    }
                    else
                    {
                        if (check == this.selectedPlayerID[i])
                        {
                            checkCnt += i + 1;
                        }
                    }
                    i++;
                }
            }
            if ((checkCnt != 0) && (checkCnt != 3))
            {
                // target1 is the slot already in the lineup and target2 the other; both branches
                // of the inner conditional give 0. So checkCnt 1 gives target1 0 and target2 1,
                // and checkCnt 2 gives target1 1 and target2 0.
                int target1 = checkCnt - 1;
                int target2 = (target1 != 0) ? ((target1 != 1) ? 0 : 0) : 1;
                // L is the master record of the player leaving the lineup, and R is the record of
                // the player coming in.
                Dictionary<string, object> playerObj = ((Dictionary<string, object>)DataControlBase.player[this.selectedPlayerID[target1].ToString()]);
                Dictionary<string, object> m_playerObjL = ((Dictionary<string, object>)playerObj["m_player"]);
                playerObj = ((Dictionary<string, object>)DataControlBase.player[this.selectedPlayerID[target2].ToString()]);
                Dictionary<string, object> m_playerObjR = ((Dictionary<string, object>)playerObj["m_player"]);
                IEnumerator playerEnumerator = local_playerUniqueIDs.GetEnumerator();
                while (playerEnumerator.MoveNext())
                {
                    check = (string)playerEnumerator.Current;
                    string l_playerUniqueID = ((string)check);
                    playerObj = ((Dictionary<string, object>)DataControlBase.player[l_playerUniqueID]);
                    Dictionary<string, object> m_playerObj = ((Dictionary<string, object>)playerObj["m_player"]);
                    // Blocks the swap when a lineup player shares the incoming player's base ID,
                    // unless the outgoing player has that same base ID, since then the count of
                    // that base player stays unchanged. The break ends the search at the first
                    // hit.
                    if (object.Equals(m_playerObj["player_base_id"], m_playerObjR["player_base_id"]) && !object.Equals(m_playerObjL["player_base_id"], m_playerObjR["player_base_id"]))
                    {
                        alreadyExistID = true;
                        break;
                    }
                }
            }
            if (!alreadyExistID)
            {
                // Each slot's ID is written at the other slot's lineup index. With slot 0 holding
                // "A" at number 3 and slot 1 holding "B" at number 12, id becomes {12, 3}, so
                // entry 12 gets "A" and entry 3 gets "B".
                int[] id = new int[2];
                int j = 1;
                i = 0;
                while (i <= 1)
                {
                    id[i] = this.selectedPlayerNum[j];
                    string playerIdTmp = this.selectedPlayerID[i].ToString();
                    playerUniqueIDs[id[i]] = ((string)playerIdTmp);
                    j--;
                    i++;
                }
                j = 1;
                i = 0;
                while (i <= 1)
                {
                    // Only slots backed by a shown card object get a refreshed icon, texts and
                    // number; a slot held only by ID has no card to update, but j still moves on, so
                    // each card reads its own lineup index.
                    if (this.selectedPlayer[i] != null)
                    {
                        this.widgetControl.spriteReplace(((string)dataControlScript.playerUniqueIDToID((string)playerUniqueIDs[id[j]])), this.selectedPlayer[i].transform.Find("characterPanel").gameObject, 1);
                        this.widgetControl.setTextInChildren((string)playerUniqueIDs[id[j]], this.selectedPlayer[i]);
                        this.selectedPlayer[i].transform.Find("number").gameObject.GetComponent<labelReplaceScript>().id = id[j].ToString();
                        UnityEngine.Object.Destroy(this.selectedPlayer[i].transform.Find("characterPanel/selectLight").gameObject);
                    }
                    j--;
                    i++;
                }
                // After the lineup changes, the total cost and the center panel are recomputed,
                // and editFlag marks the lineup as edited.
                this.getTotalCost();
                this.editSettingReplace();
                this.editFlag = true;
                GameObject.Find("audioController").gameObject.GetComponent<audioControlScript>().PlaySE(1);
            }
            else
            {
                // The swap is refused here, and the coroutine waits for the button's transition to
                // finish before the combo lines are cleared.
                yield return this.StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
            }
            // Runs on both the accepted and the refused path, but not when fewer than two slots
            // are filled.
            base.StartCoroutine(this.deleteComboLine());
        }
        else
        {
            GameObject.Find("audioController").gameObject.GetComponent<audioControlScript>().PlaySE(1);
        }
        yield break;
    }
    /// <summary>
    /// Handles a tap on a player card while no long-tap popup is open. Tapping the current slot's
    /// own card deselects it, and tapping a card held by the other slot leaves the selection
    /// unchanged. Any other card replaces the current slot's selection, gets a fresh selectLight
    /// child and, if it is a center card, has its combos drawn. The detail cards and area panel are
    /// redrawn in every case.
    /// </summary>
    public virtual IEnumerator selectPlayerIcon(GameObject obj)
    {
        if (!this.longTapPopUpOpening)
        {
            // Existing combo lines are cleared and their parent destroyed. Destroy takes effect at
            // the end of the frame, so the one-frame wait lets the old group disappear before new
            // lines are built.
            if ((bool)this.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent"))
            {
                this.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject.GetComponent<comboLineControlScript>().allListClear();
                UnityEngine.Object.Destroy(this.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject);
                yield return null;
            }
            // A card counts as already selected when it is either slot's object or when its unique
            // ID matches either slot's stored ID.
            if (((this.selectedPlayer[0] == obj || this.selectedPlayer[1] == obj) || this.selectedPlayerID[0] == obj.transform.Find("playerUniqueID").gameObject.GetComponent<labelReplaceScript>().id.ToString()) || this.selectedPlayerID[1] == obj.transform.Find("playerUniqueID").gameObject.GetComponent<labelReplaceScript>().id.ToString())
            {
                // Only the current slot is cleared, and all three arrays are reset together so
                // playerCardReplace sees an empty slot.
                if (this.selectedPlayer[this.selectedCard] == obj)
                {
                    this.selectedPlayer[this.selectedCard] = null;
                    this.selectedPlayerID[this.selectedCard] = string.Empty;
                    this.selectedPlayerNum[this.selectedCard] = -1;
                    UnityEngine.Object.Destroy(obj.transform.Find("characterPanel/selectLight").gameObject);
                }
            }
            else
            {
                // The slot's previous card loses its light before the new card is marked, so each
                // slot shows at most one light.
                if (this.selectedPlayer[this.selectedCard] != null)
                {
                    UnityEngine.Object.Destroy(this.selectedPlayer[this.selectedCard].transform.Find("characterPanel/selectLight").gameObject);
                }
                // The number suffix of the card's name tells center cards (1 to 11) apart from the
                // others.
                string objNameNum = obj.name.Replace("editSettingCharacterPrefab", string.Empty);
                int objNum = UnityBuiltins.parseInt(objNameNum);
                Transform selectLightTransform = this.selectLightPrefab;
                Transform instancedLight;
                instancedLight = UnityEngine.Object.Instantiate(selectLightTransform) as Transform;
                instancedLight.gameObject.name = "selectLight";
                // For cards numbered above 11, every transform of the light, including its root,
                // is moved to layer 13.
                if (objNum > 11)
                {
                    int i = 0;
                    Component[] compArray = instancedLight.gameObject.GetComponentsInChildren(typeof(Transform));
                    int compCount = compArray.Length;
                    while (i < compCount)
                    {
                        compArray[i].gameObject.layer = 13;
                        i++;
                    }
                }
                // The light is reparented first and then given unit scale and zero local position,
                // so it sits centered on characterPanel at that panel's scale.
                instancedLight.transform.parent = obj.transform.Find("characterPanel").transform;
                instancedLight.transform.localScale = new Vector3(1f, 1f, 1f);
                instancedLight.transform.localPosition = new Vector3(0f, 0f, 0f);
                this.selectedPlayer[this.selectedCard] = obj;
                this.selectedPlayerID[this.selectedCard] = obj.transform.Find("playerUniqueID").gameObject.GetComponent<labelReplaceScript>().id;
                // The slot's lineup index comes from the card's number label, and onPlayerSwap
                // later uses it as the write position.
                this.selectedPlayerNum[this.selectedCard] = UnityBuiltins.parseInt(obj.transform.Find("number").gameObject.GetComponent<labelReplaceScript>().id.ToString());
                // Combo lines are drawn only for center cards.
                if (objNum <= 11)
                {
                    this.playerActiveCombo(obj);
                }
            }
            this.playerCardReplace();
            this.areaPanelReplace();
        }
    }
    /// <summary>
    /// Redraws the combo lines for the current slot's card. It clears any existing group, waits a
    /// frame for the destroy to take effect, then draws combos if the card is one of the 11 center
    /// cards. The current slot must hold a card object, which editSettingSelectPlayer checks before
    /// starting this coroutine.
    /// </summary>
    public virtual IEnumerator cardPlayerCombo()
    {
        if ((bool)this.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent"))
        {
            this.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject.GetComponent<comboLineControlScript>().allListClear();
            UnityEngine.Object.Destroy(this.editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject);
            yield return null;
        }
        string objNameNum = this.selectedPlayer[this.selectedCard].gameObject.name.Replace("editSettingCharacterPrefab", string.Empty);
        int objNum = UnityBuiltins.parseInt(objNameNum);
        if (objNum <= 11)
        {
            this.playerActiveCombo(this.selectedPlayer[this.selectedCard]);
        }
        yield break;
    }
    /// <summary>
    /// Makes the tapped detail card the current slot: the card named
    /// editSettingPlayerDetailCardPrefab1 is slot 0, and any other is slot 1. Combo lines are then
    /// redrawn for that slot's card, or cleared when it has none, and the area panel and highlight
    /// are updated to match.
    /// </summary>
    public virtual void editSettingSelectPlayer(GameObject obj)
    {
        if (obj.name == "editSettingPlayerDetailCardPrefab1")
        {
            this.selectedCard = 0;
        }
        else
        {
            this.selectedCard = 1;
        }
        if (this.selectedPlayer[this.selectedCard] != null)
        {
            this.StartCoroutine(this.cardPlayerCombo());
        }
        else
        {
            this.StartCoroutine(this.deleteComboLine());
        }
        this.areaPanelReplace();
        this.playerCardLightChange();
    }
    /// <summary>
    /// Turns on the light of the current slot's detail card and turns off the other's, so exactly
    /// one card is lit.
    /// </summary>
    public virtual void playerCardLightChange()
    {
        if (this.selectedCard == 0)
        {
            this.playerDetailCard[0].transform.Find("light").gameObject.SetActive(true);
            this.playerDetailCard[1].transform.Find("light").gameObject.SetActive(false);
        }
        else
        {
            this.playerDetailCard[0].transform.Find("light").gameObject.SetActive(false);
            this.playerDetailCard[1].transform.Find("light").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Resets the selection. It removes selectLight from any selected card, null-checked because a
    /// slot may be empty or its light already gone. It then empties both slots, returns to slot 0,
    /// redraws the detail cards and hides the area panel.
    /// </summary>
    public virtual void playerCardInit()
    {
        GameObject[] selectedPlayerGroup = this.selectedPlayer;
        int i = 0;
        int groupCount = selectedPlayerGroup.Length;
        while (i < groupCount)
        {
            if (selectedPlayerGroup[i] != null && selectedPlayerGroup[i].transform.Find("characterPanel/selectLight") != null)
            {
                UnityEngine.Object.Destroy(selectedPlayerGroup[i].transform.Find("characterPanel/selectLight").gameObject);
            }
            i++;
        }
        this.selectedCard = 0;
        this.selectedPlayer[0] = null;
        this.selectedPlayer[1] = null;
        this.selectedPlayerID[0] = string.Empty;
        this.selectedPlayerID[1] = string.Empty;
        this.selectedPlayerNum[0] = -1;
        this.selectedPlayerNum[1] = -1;
        this.playerCardReplace();
        this.playerCardLightChange();
        NGUITools.SetActive(this.areaPanel, false);
    }
    /// <summary>
    /// Redraws the detail cards from the stored IDs. An empty current slot shows its off panel, and
    /// when both slots are empty, both cards show off panels with the tap labels hidden. A slot
    /// with an ID shows its on panel, filled with that player's texts and sprite.
    /// </summary>
    public virtual void playerCardReplace()
    {
        if ((this.selectedPlayer[this.selectedCard] == null) && (this.selectedPlayerID[this.selectedCard] == string.Empty))
        {
            if (((this.selectedPlayer[0] == null) && (this.selectedPlayer[1] == null)) && ((this.selectedPlayerID[0] == string.Empty) && (this.selectedPlayerID[1] == string.Empty)))
            {
                NGUITools.SetActive(this.playerDetailCard[0].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[1].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[0].transform.Find("offCharacterPanel").gameObject, true);
                NGUITools.SetActive(this.playerDetailCard[1].transform.Find("offCharacterPanel").gameObject, true);
                this.playerDetailCard[0].transform.Find("offCharacterPanel/tapPanelLabel").gameObject.SetActive(false);
                this.playerDetailCard[1].transform.Find("offCharacterPanel/tapPlayerLabel").gameObject.SetActive(false);
            }
            else
            {
                NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("offCharacterPanel").gameObject, true);
            }
        }
        else if (this.selectedPlayerID[this.selectedCard] == string.Empty)
        {
            // Here the slot has a card object but an empty ID, so only the tap labels or the off
            // panel are touched and no player data is shown.
            if ((this.selectedPlayerID[0] == string.Empty) && (this.selectedPlayerID[1] == string.Empty))
            {
                this.playerDetailCard[0].transform.Find("offCharacterPanel/tapPanelLabel").gameObject.SetActive(false);
                this.playerDetailCard[1].transform.Find("offCharacterPanel/tapPlayerLabel").gameObject.SetActive(false);
            }
            else
            {
                NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("offCharacterPanel").gameObject, true);
            }
        }
        else
        {
            // The sprite is looked up by the player ID that playerUniqueIDToID derives from the
            // unique ID.
            NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, true);
            NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("offCharacterPanel").gameObject, false);
            this.widgetControl.setTextInChildren(this.selectedPlayerID[this.selectedCard], this.playerDetailCard[this.selectedCard]);
            string id = ((string)dataControlScript.playerUniqueIDToID(this.selectedPlayerID[this.selectedCard]));
            this.widgetControl.spriteReplace(id, this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, 1);
        }
    }
    /// <summary>
    /// Performs the same redraw as playerCardReplace but decides only by the card objects. It reads
    /// each player's unique ID from the card's playerUniqueID label instead of from the stored ID
    /// array.
    /// </summary>
    public virtual void playerCardReplaceSub()
    {
        if (this.selectedPlayer[this.selectedCard] == null)
        {
            if ((this.selectedPlayer[0] == null) && (this.selectedPlayer[1] == null))
            {
                NGUITools.SetActive(this.playerDetailCard[0].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[1].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[0].transform.Find("offCharacterPanel").gameObject, true);
                NGUITools.SetActive(this.playerDetailCard[1].transform.Find("offCharacterPanel").gameObject, true);
                this.playerDetailCard[0].transform.Find("offCharacterPanel/tapPanelLabel").gameObject.SetActive(false);
                this.playerDetailCard[1].transform.Find("offCharacterPanel/tapPlayerLabel").gameObject.SetActive(false);
            }
            else
            {
                NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, false);
                NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("offCharacterPanel").gameObject, true);
            }
        }
        else
        {
            NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, true);
            NGUITools.SetActive(this.playerDetailCard[this.selectedCard].transform.Find("offCharacterPanel").gameObject, false);
            this.widgetControl.setTextInChildren(this.selectedPlayer[this.selectedCard].transform.Find("playerUniqueID").GetComponent<labelReplaceScript>().id, this.playerDetailCard[this.selectedCard]);
            string id = ((string)dataControlScript.playerUniqueIDToID(this.selectedPlayer[this.selectedCard].transform.Find("playerUniqueID").GetComponent<labelReplaceScript>().id));
            this.widgetControl.spriteReplace(id, this.playerDetailCard[this.selectedCard].transform.Find("onCharacterPanel").gameObject, 1);
        }
    }
    /// <summary>
    /// Fills the area panel from the starLabel value on the current slot's card. When the slot has
    /// no card object, the panel is hidden, even if an ID is stored.
    /// </summary>
    public virtual void areaPanelReplace()
    {
        if (this.selectedPlayer[this.selectedCard] != null)
        {
            string val = this.selectedPlayer[this.selectedCard].transform.Find("caharacterInfoPanel/starLabel").GetComponent<labelReplaceScript>().id;
            this.widgetControl.fitAreaReplace(val, this.areaPanel);
        }
        else
        {
            NGUITools.SetActive(this.areaPanel, false);
        }
    }
    /// <summary>
    /// Positions and styles the 11 dots of a formation view from the form record keyed by
    /// form_unique_id. Each dot is reset to the plain sprite, placed from its x and y percentages
    /// and colored by changeKeyPosColor. The dots listed as key positions then get the star sprite.
    /// Each comma list needs at least 11 entries.
    /// </summary>
    public virtual void formationDotReplace(GameObject formation, string form_unique_id)
    {
        Transform FormDotPanel = formation.transform.Find("formationDotPanel");
        GameObject FormDotP = FormDotPanel.gameObject;
        // The record's "form" entry holds the comma-separated position lists.
        Dictionary<string, object> baseObj = ((Dictionary<string, object>)dataControlScript.form[form_unique_id]);
        Dictionary<string, object> pureObj = ((Dictionary<string, object>)baseObj["form"]);
        string[] pos_x_players = pureObj["pos_x_players"].ToString().Split(char.Parse(","));
        string[] pos_y_players = pureObj["pos_y_players"].ToString().Split(char.Parse(","));
        string[] key_position_players = pureObj["key_position_players"].ToString().Split(char.Parse(","));
        // FormDotPanel was found directly under formation, so this checks formation for a
        // formationImage child; only then is the ID written into formUniqueID.
        if (FormDotPanel.parent.Find("formationImage") != null)
        {
            formation.transform.Find("formUniqueID").gameObject.GetComponent<UILabel>().text = form_unique_id;
        }
        for (int i = 0; i < 11; i++)
        {
            // Every dot is reset to the plain sprite first, so stars from a previously shown
            // formation don't remain.
            FormDotP.transform.Find("dot" + (i + 1) + "/dot").gameObject.GetComponent<UISprite>().spriteName = "formation_dot";
            FormDotP.transform.Find("dot" + (i + 1) + "/dot").gameObject.GetComponent<UISprite>().MakePixelPerfect();
            // Percent values are centered on 50 and scaled: x values 0, 50 and 100 give -60, 0 and
            // 60. y uses -1.8, so y 0 maps to 90 and y 100 to -90, which puts lower values higher
            // on screen.
            float x = ((UnityBuiltins.parseFloat(pos_x_players[i]) - 50f) * 1.2f);
            // localPosition returns a copy of the Vector3, so each axis is changed on the copy and
            // the whole vector is written back.
            Vector3 target = FormDotP.transform.Find("dot" + (i + 1)).localPosition;
            target.x = x;
            FormDotP.transform.Find("dot" + (i + 1)).localPosition = target;
            float y = ((UnityBuiltins.parseFloat(pos_y_players[i]) - 50f) * -1.8f);
            target = FormDotP.transform.Find("dot" + (i + 1)).localPosition;
            target.y = y;
            FormDotP.transform.Find("dot" + (i + 1)).localPosition = target;
            UISprite keyDot = FormDotP.transform.Find("dot" + (i + 1) + "/dot").gameObject.GetComponent<UISprite>();
            // The color is chosen from the same coordinates, parsed as integers.
            changeKeyPosColor(keyDot, UnityBuiltins.parseInt(pos_x_players[i]), UnityBuiltins.parseInt(pos_y_players[i]));
        }
        // Key positions are 1-based dot numbers, so "1" finds dot1, and the star replaces the
        // plain sprite set above.
        string[] keyPositions = key_position_players;
        int num;
        for (num = 0; num < keyPositions.Length; num++)
        {
            string j = keyPositions[num];
            FormDotP.transform.Find("dot" + UnityBuiltins.parseInt(j) + "/dot").gameObject.GetComponent<UISprite>().spriteName = "star20px";
            FormDotP.transform.Find("dot" + UnityBuiltins.parseInt(j) + "/dot").gameObject.GetComponent<UISprite>().MakePixelPerfect();
        }
    }
}
