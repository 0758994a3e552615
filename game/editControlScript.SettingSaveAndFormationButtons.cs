/*
 * Drives the formation edit screen's buttons: the player detail panel, formation tabs, leaving or
 * saving the formation settings, copying, creating, deleting, changing and promoting decks, and
 * the substitute replace list. Most handlers are coroutines that start a dataControlScript
 * request, wait for it, and then branch on the static dataControlScript.result: 1 refreshes the
 * edit state and runs the button's transition, and -3 shows a popup and reloads the game. Shared
 * state includes currentFormTab (a 1-based tab number used as a deck key and, minus one, as an
 * index into currentFormUniqueIDs), editFlag, subEditFlag, playerUniqueIDs and the four-slot
 * playerDetailCard array. The PlayerPrefs key "ttrEdit" marks the edit tutorial as done, and while
 * it is absent several handlers load and show tutorial panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase
{
    /// <summary>
    /// Fills a player detail panel from the cached player entry: the rarity picks which skill panel
    /// is visible, then text, card sprite and area are set from the player's identifiers.
    /// </summary>
    public virtual void editPlayerDetailInit2(Transform panel, string playerUniqueID)
    {
        // The "as" casts give null when an entry is not a string-keyed dictionary, and the next
        // indexing then throws a NullReferenceException.
        Dictionary<string, object> playerData = DataControlBase.player[playerUniqueID] as Dictionary<string, object>;
        Dictionary<string, object> masterPlayer = playerData["m_player"] as Dictionary<string, object>;
        // Rarity is turned into text and parsed, so a stored number and a stored string both work.
        int rare = UnityBuiltins.parseInt(masterPlayer["rare"].ToString());
        // Exactly one skill panel ends up active. For example, rare 6 shows spSkillPanel and hides
        // skillPanel, while rare 5 does the reverse.
        if (rare >= 6)
        {
            ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel")).gameObject.SetActive(false);
            ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/spSkillPanel")).gameObject.SetActive(true);
        }
        else
        {
            ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/skillPanel")).gameObject.SetActive(true);
            ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/spSkillPanel")).gameObject.SetActive(false);
        }
        widgetControl.setTextInChildren(playerUniqueID, ((Component)panel).gameObject);
        // The lookup returns an object, which is coerced to string through the Boo runtime when it
        // is not already one.
        object obj4 = dataControlScript.playerUniqueIDToID(playerUniqueID);
        string playerId = (string)((!(obj4 is string)) ? RuntimeServices.Coerce(obj4, typeof(string)) : obj4);
        // The card sprite is keyed by the player ID, while the text and area calls use the unique
        // ID.
        widgetControl.spriteReplace(playerId, ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/playerDataPanel/playerListCard")).gameObject, 1);
        widgetControl.fitAreaReplace(playerUniqueID, ((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab/playerDataPanel/playerDetailAreaPanel")).gameObject);
    }

    /// <summary>
    /// Alternative setup that hands the whole panel to PlayerDetailControl.setAll, using the same
    /// rarity threshold as editPlayerDetailInit2 to decide on special skills.
    /// </summary>
    public virtual void editPlayerDetailInit3(Transform panel, string playerUniqueID)
    {
        Debug.Log(languageControlScript.getWord("1273"));
        Dictionary<string, object> playerData = DataControlBase.player[playerUniqueID] as Dictionary<string, object>;
        Dictionary<string, object> masterPlayer = playerData["m_player"] as Dictionary<string, object>;
        int rare = UnityBuiltins.parseInt(masterPlayer["rare"].ToString());
        // spSkill is true exactly when rare is 6 or more; for example, rare 4 gives false.
        bool spSkill;
        if (rare >= 6)
        {
            spSkill = true;
        }
        else
        {
            spSkill = false;
        }
        ((PlayerDetailControl)((Component)((Component)panel).transform.Find("adjustCenterPanel/playerDetailPrefab")).gameObject.GetComponent(typeof(PlayerDetailControl))).setAll(playerUniqueID, true, spSkill);
    }

    /// <summary>
    /// The tab number is whatever follows the first 15 characters of the button name. A name of 15
    /// characters or fewer makes Substring throw.
    /// </summary>
    public virtual void onEditTabButton(GameObject button)
    {
        currentFormTab = UnityBuiltins.parseInt(((UnityEngine.Object)button).name.Substring(15));
        editFormationTabReplace();
    }

    /// <summary>
    /// With unsaved edits (editFlag true), the button's confirmation popup is opened, and its OK
    /// button is rewired to return to editTopPanel and call editFormationTabReplace. Without edits,
    /// the back transition is built on the "back" child and run directly. In both cases the
    /// tutorial step follows while "ttrEdit" is unset.
    /// </summary>
    public virtual IEnumerator onEditSettingBackButton(GameObject button)
    {
        Debug.Log((string)RuntimeServices.op_Addition("editFlag = ", editFlag.ToString()));
        if (editFlag)
        {
            // openPopUp of this button is the confirmation popup; its OK child is the button being
            // rewired.
            GameObject change1Tag = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp;
            Transform change2Tag = ((Component)change1Tag.transform.Find("editPopUpEditSettingBackOKButton")).transform;
            ((transitionButtonScript)((Component)change2Tag).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)UIControl.editTopPanel).gameObject;
            ((UIButtonMessage)((Component)change2Tag).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "editFormationTabReplace";
            if (!PlayerPrefs.HasKey("ttrEdit"))
            {
                ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditBackPanel")).gameObject.SetActive(false);
            }
            // Waits for the popup transition to finish, so the tutorial step below runs only
            // afterwards.
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            ((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[3];
            ((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/editPanel/editTopPanel";
            ((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/statusPanel";
            ((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).openUI[2] = "mainPanel/menuBottomPanel";
            // SetTransitionAll is awaited before doTransition, so the transition runs with the
            // openUI paths set above.
            yield return StartCoroutine(((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
            yield return StartCoroutine(((transitionButtonScript)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            editFormationTabReplace();
        }
        // Runs after either branch, so the tutorial intro appears whether or not there were
        // unsaved edits.
        if (!PlayerPrefs.HasKey("ttrEdit"))
        {
            // Null check because the back-hint panel may not exist at this point.
            if ((UnityEngine.Object)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditBackPanel") != (UnityEngine.Object)null)
            {
                ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditBackPanel")).gameObject.SetActive(false);
            }
            yield return StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialChallengeIntroPanel", "dev_tutorialChallengeIntroPanel", ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel")).transform, "TUTORIAL"));
            // Waits frame by frame until the created intro panel can be found. The next call
            // starts the window on that object, and Find would otherwise return null.
            while ((UnityEngine.Object)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel") == (UnityEngine.Object)null)
            {
                yield return null;
            }
            StartCoroutine(UIControl.tutrialWindowOn(((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialChallengeIntroPanel")).gameObject));
            // The key is written only after the window has started, so the intro is shown once.
            PlayerPrefs.SetInt("ttrEdit", 1);
            Debug.Log("cache the ttrEdit");
        }
    }

    /// <summary>
    /// While the tutorial is unfinished, the tutorial save hint is hidden and the save runs
    /// directly. Once it is done, saving the main deck with editPanelType 0 during a game opens
    /// editPopUpSaveCheck instead of saving.
    /// </summary>
    public virtual IEnumerator onEditSettingSaveButton(GameObject button)
    {
        Debug.Log("pushed saveButton!!!");
        if (!PlayerPrefs.HasKey("ttrEdit") && (UnityEngine.Object)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditSavePanel") != (UnityEngine.Object)null)
        {
            ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditSavePanel")).gameObject.SetActive(false);
        }
        // All four conditions are needed for the confirmation. Any other tab, panel type or
        // out-of-game state saves at once.
        if (PlayerPrefs.HasKey("ttrEdit") && ((leagueControlScript)((Component)this).gameObject.GetComponent(typeof(leagueControlScript))).checkDuringTheGame() && currentFormTab == dataControlScript.mainDeck && editPanelType == 0)
        {
            editPopUpSaveCheck.gameObject.SetActive(true);
            yield return StartCoroutine(((transitionButtonScript)editPopUpSaveCheck.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            Debug.Log("editSettingSave");
            // editSettingSave is started, not awaited, so this coroutine ends immediately.
            StartCoroutine(editSettingSave(button));
        }
    }

    /// <summary>
    /// Confirm handler from the save check. It does not save anything itself; it only loads and
    /// opens the tutorial back panel while "ttrEdit" is unset.
    /// </summary>
    public virtual IEnumerator onEditSettingSaveConfirmButton(GameObject button)
    {
        Debug.Log("onEditSettingSaveConfirmButton");
        if (!PlayerPrefs.HasKey("ttrEdit"))
        {
            yield return StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialEditBackPanel", "dev_tutorialEditBackPanel", ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel")).transform, "TUTORIAL"));
            // The tutorial window is started without waiting for it.
            StartCoroutine(UIControl.tutrialWindowOn(((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_tutorialEditBackPanel")).gameObject));
        }
    }

    /// <summary>
    /// Sends the current 16 player slots to the server, using the substitution request when a
    /// maintenance rule targets this tab. It then refreshes the screen, or shows an error and
    /// reloads the game, depending on dataControlScript.result.
    /// </summary>
    public virtual IEnumerator editSettingSave(GameObject button)
    {
        // Exactly 16 slots are sent, so playerUniqueIDs must hold at least 16 entries.
        string[] uniqueIDs = new string[16];
        int i;
        for (i = 0; i < 16; ++i)
        {
            object obj = playerUniqueIDs[i];
            uniqueIDs[i] = (string)((!(obj is string)) ? RuntimeServices.Coerce(obj, typeof(string)) : obj);
        }
        bool editSettingStrategyFlg = false;
        // The substitution path needs "player_change_maintenance" equal to "0" and a non-empty
        // "player_change_target_decks". Each key is checked for presence and null before use, so
        // missing keys just leave the flag false.
        if (dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], null) && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], null) && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
        {
            // Wrapping the list in commas gives an exact tab match. For example, "1,3" becomes
            // ",1,3,", so tab 3 finds ",3,", while tab 13 looks for ",13," and does not match.
            string player_change_target_decks = RuntimeServices.op_Addition(RuntimeServices.op_Addition(",", dataControlScript.maintenance_detail["player_change_target_decks"].ToString()), ",");
            if (player_change_target_decks.IndexOf("," + currentFormTab.ToString() + ",") != -1)
            {
                editSettingStrategyFlg = true;
            }
        }
        // Even for a targeted tab, an empty playerChangeStrategy falls back to the plain sendDeck
        // request.
        if (editSettingStrategyFlg && playerChangeStrategy != string.Empty)
        {
            Debug.Log("stratetyChange!!!!");
            // currentFormTab is 1-based, so tab 2 reads currentFormUniqueIDs[1].
            yield return base.StartCoroutine(((dataControlScript)((Component)this).GetComponent(typeof(dataControlScript))).sendDeckuseSubstitution(currentFormTab, currentFormUniqueIDs[currentFormTab - 1], uniqueIDs, SubstitutionStrToType(playerChangeStrategy)));
        }
        else
        {
            Debug.Log("no_stratetyChange!!!!");
            yield return base.StartCoroutine(((dataControlScript)((Component)this).GetComponent(typeof(dataControlScript))).sendDeck(currentFormTab, currentFormUniqueIDs[currentFormTab - 1], uniqueIDs));
        }
        // result is read only after the request coroutine has finished and set it.
        if (dataControlScript.result == 1)
        {
            // Clearing editFlag makes onEditSettingBackButton take its direct path without the
            // confirmation popup.
            editFlag = false;
            // editDataInit is started, not awaited, while editSettingInit2 runs immediately after
            // it.
            StartCoroutine(editDataInit());
            editSettingInit2();
            if (!PlayerPrefs.HasKey("ttrEdit"))
            {
                // On the first save, the tutorial save popup is loaded and made this button's
                // openPopUp, so the doTransition below opens it.
                yield return StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_editPopUpEditSettingSave", "dev_editPopUpEditSettingSave", ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel")).transform, "TUTORIAL"));
                ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_editPopUpEditSettingSave")).gameObject;
                // The popup OK button's transitions are prepared without waiting.
                StartCoroutine(((transitionInfos)((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/dev_editPopUpEditSettingSave/EditSettingSaveOKButton")).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
            else
            {
                yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
        }
        else if (dataControlScript.result == -3)
        {
            // On -3 the info popup is awaited before the reload. Any result other than 1 or -3
            // leaves the screen unchanged.
            yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("742")));
            StartCoroutine(((gameControlScript)((Component)this).gameObject.GetComponent(typeof(gameControlScript))).gameReload(1));
        }
    }

    /// <summary>
    /// Copies a deck into the current tab. The text after the first 6 characters of the button name
    /// is the source deck key, and the same text is parsed as the last request argument.
    /// </summary>
    public virtual IEnumerator onFormationCopyButton(GameObject button)
    {
        // deckData keeps the source deck afterwards. onFormationNewButton reads
        // deckData["set_player_ids"], so a later new formation reuses these players.
        deckData = DataControlBase.deck[((UnityEngine.Object)button).name.Substring(6)] as Dictionary<string, object>;
        yield return base.StartCoroutine(((dataControlScript)((Component)this).GetComponent(typeof(dataControlScript))).sendCreateDeck(currentFormTab, deckData["form_unique_id"].ToString(), deckData["set_player_ids"].ToString(), true, UnityBuiltins.parseInt(((UnityEngine.Object)button).name.Substring(6))));
        if (dataControlScript.result == 1)
        {
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            // Both league origin flags are cleared before the edit data is rebuilt.
            isFromLeaguerParticipate = false;
            isFromLeaguerHold = false;
            StartCoroutine(editDataInit());
            StartCoroutine(editSettingInit());
        }
        else if (dataControlScript.result == -3)
        {
            yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
            StartCoroutine(gameControl.gameReload(1));
        }
    }

    /// <summary>
    /// Deletes the deck of the current tab and redraws the tabs on success.
    /// </summary>
    public virtual IEnumerator onFormationDeleteButton(GameObject button)
    {
        // The last remaining deck is never deleted.
        if (DataControlBase.deck.Count > 1)
        {
            yield return base.StartCoroutine(((dataControlScript)((Component)this).GetComponent(typeof(dataControlScript))).sendDeleteDeck(currentFormTab));
            if (dataControlScript.result == 1)
            {
                editFormationTabReplace();
            }
            else if (dataControlScript.result == -3)
            {
                yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
                StartCoroutine(gameControl.gameReload(1));
            }
        }
    }

    /// <summary>
    /// Only the local formation ID for the tab changes; nothing is sent to the server. editFlag
    /// marks the change as unsaved, so the save and back handlers treat it as an edit.
    /// </summary>
    public virtual IEnumerator onFormationChangeButton(GameObject button)
    {
        currentFormUniqueIDs[currentFormTab - 1] = ((UnityEngine.Object)button).name.Substring(6);
        yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        editFlag = true;
        StartCoroutine(editSettingInit());
        StartCoroutine(deleteComboLine());
    }

    /// <summary>
    /// Creates a formation from the ID after 6 name characters, with the players currently held in
    /// deckData. It passes -1 where the copy handler passes the source deck number.
    /// </summary>
    public virtual IEnumerator onFormationNewButton(GameObject button)
    {
        yield return base.StartCoroutine(((dataControlScript)((Component)this).GetComponent(typeof(dataControlScript))).sendCreateDeck(currentFormTab, ((UnityEngine.Object)button).name.Substring(6), deckData["set_player_ids"].ToString(), true, -1));
        if (dataControlScript.result == 1)
        {
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            StartCoroutine(editDataInit());
            StartCoroutine(editSettingInit());
        }
        else if (dataControlScript.result == -3)
        {
            yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
            StartCoroutine(gameControl.gameReload(1));
        }
    }

    /// <summary>
    /// During a game a confirmation popup opens first. Otherwise changeMainFormation starts without
    /// being awaited.
    /// </summary>
    public virtual IEnumerator onFormationToMainButton(GameObject button)
    {
        if (((leagueControlScript)((Component)this).gameObject.GetComponent(typeof(leagueControlScript))).checkDuringTheGame())
        {
            editPopUpMainChangeCheck.gameObject.SetActive(true);
            yield return StartCoroutine(((transitionButtonScript)editPopUpMainChangeCheck.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            StartCoroutine(changeMainFormation(button));
        }
    }

    /// <summary>
    /// Makes the current tab the main deck. The button's transition runs only if it has a
    /// transitionButtonScript.
    /// </summary>
    public virtual IEnumerator changeMainFormation(GameObject button)
    {
        yield return base.StartCoroutine(((dataControlScript)((Component)this).GetComponent(typeof(dataControlScript))).sendUpdateDeckMainFlg(currentFormTab));
        if (dataControlScript.result == 1)
        {
            editFormationTabReplace();
            // Unity's object-to-bool conversion is false when the component is missing, so buttons
            // without one skip the transition.
            if ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript)))
            {
                yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
        }
        else if (dataControlScript.result == -3)
        {
            yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("682")));
            StartCoroutine(gameControl.gameReload(1));
        }
    }

    /// <summary>
    /// In sub-edit mode only the button's own transition runs. Otherwise the "back" child's
    /// transition runs and the setting screen is restored.
    /// </summary>
    public virtual IEnumerator onPlayerReplaceListBackButton(GameObject button)
    {
        if (subEditFlag)
        {
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            yield return StartCoroutine(((transitionButtonScript)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            backToEditSetting();
        }
    }

    /// <summary>
    /// If this tab is the main deck during a game, the button opens the confirmation popup.
    /// Otherwise its openPopUp is set to the save popup and sendDeckData starts without being
    /// awaited.
    /// </summary>
    public virtual IEnumerator onPlayerReplaceListSaveButton(GameObject button)
    {
        if (((leagueControlScript)((Component)this).gameObject.GetComponent(typeof(leagueControlScript))).checkDuringTheGame() && currentFormTab == dataControlScript.mainDeck)
        {
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpReplaceListSaveCheck")).gameObject;
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        }
        else
        {
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp = ((Component)((Component)UIControl.editPanel).transform.Find("editPopUpPanel/editPopUpEditReplaceListSave")).gameObject;
            StartCoroutine(sendDeckData(button));
        }
    }

    /// <summary>
    /// After the confirmation OK, the back transitions are awaited in order and then the setting
    /// screen is restored.
    /// </summary>
    public virtual IEnumerator onPlayerReplaceListSaveOKButton(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        yield return StartCoroutine(((transitionButtonScript)((Component)button.transform.Find("back")).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        backToEditSetting();
    }

    /// <summary>
    /// When subEditFlag is set, local slot changes are discarded by reloading playerUniqueIDs from
    /// the stored deck for the tab. For example, "a,b,c" splits into three entries. The method then
    /// leaves sub-edit mode and rebuilds the setting view.
    /// </summary>
    public virtual void backToEditSetting()
    {
        if (subEditFlag)
        {
            object obj = DataControlBase.deck[currentFormTab.ToString()];
            deckData = (Dictionary<string, object>)((!(obj is Dictionary<string, object>)) ? RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>)) : obj);
            playerUniqueIDs = (UnityScript.Lang.Array)deckData["set_player_ids"].ToString().Split(',');
        }
        subEditFlag = false;
        // subChangeInit moved the replace-list cards into slots 0 and 1, so swapping again
        // restores the setting screen's pair there.
        subPanelSwap();
        editSettingInit2();
    }

    /// <summary>
    /// Same state restore as backToEditSetting, but first SetTransitionAll, activeWindow and
    /// doTransition run on the button, each awaited in turn.
    /// </summary>
    public virtual IEnumerator backToEditSetting2(GameObject button)
    {
        yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
        yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
        if (subEditFlag)
        {
            object obj = DataControlBase.deck[currentFormTab.ToString()];
            deckData = (Dictionary<string, object>)((!(obj is Dictionary<string, object>)) ? RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>)) : obj);
            playerUniqueIDs = (UnityScript.Lang.Array)deckData["set_player_ids"].ToString().Split(',');
        }
        subEditFlag = false;
        subPanelSwap();
        editSettingInit2();
    }

    /// <summary>
    /// Loads the replace list panel, points windowGeneratorScript at its two lists and cameras, and
    /// parks its two detail cards in slots 2 and 3. The screen opens only when there are more
    /// players than the 16 slots; otherwise an info popup is shown.
    /// </summary>
    public virtual IEnumerator subChangeInit(GameObject button)
    {
        yield return StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerReplaceListPanel", "editPlayerReplaceListPanel", ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel")).transform, "EDIT"));
        // The button's transitions are prepared without waiting.
        StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setLeftListPanel(((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListLeftPanel/leftListPanel")).transform);
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setRightListPanel(((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListRightPanel/rightListPanel")).transform);
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setEditPlayerReplaceListLeftCamera((UIDraggableCamera)((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListLeftPanel/leftListPanel/Camera")).gameObject.GetComponent(typeof(UIDraggableCamera)));
        ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).setEditPlayerReplaceListRightCamera((UIDraggableCamera)((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListRightPanel/rightListPanel/Camera")).gameObject.GetComponent(typeof(UIDraggableCamera)));
        // subPanelSwap below moves these two cards into slots 0 and 1 and parks the previous pair
        // in 2 and 3.
        playerDetailCard[2] = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editSettingTopSubPanel/editSettingPlayerDetailCardPrefab1")).gameObject;
        playerDetailCard[3] = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editSettingTopSubPanel/editSettingPlayerDetailCardPrefab2")).gameObject;
        // For example, 16 players shows the popup, while 17 opens the list.
        if (dataControlScript.playerCnt > 16)
        {
            yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            // The key is written before the window starts, so the sub-change tutorial loads once.
            if (!PlayerPrefs.HasKey("ttrEditSubChange"))
            {
                yield return StartCoroutine(((loadControlScript)((Component)this).gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("tutorialSubChangePanel", "tutorialSubChangePanel", ((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel")).transform, "TUTORIAL"));
                PlayerPrefs.SetInt("ttrEditSubChange", 1);
                StartCoroutine(UIControl.tutrialWindowOn(((Component)((Component)UIControl.commonPanel).transform.Find("tutorialPanel/tutorialSubChangePanel")).gameObject));
            }
            subEditFlag = false;
            subPanelSwap();
            subChangeInfoReplace();
            GameObject sortLabel = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel/editPlayerReplaceListRightPanel/sortLabel")).gameObject;
            // The sort label and the list window both use sortTypeSub, so the displayed sort
            // matches the list order.
            playerListSortTypeReplace(sortLabel.gameObject, sortTypeSub);
            playerCardInit();
            ((windowGeneratorScript)((Component)this).gameObject.GetComponent(typeof(windowGeneratorScript))).makeReplaceListWindow(sortTypeSub);
        }
        else
        {
            StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("743")));
        }
        // deleteComboLine starts whichever branch ran.
        StartCoroutine(deleteComboLine());
    }

    /// <summary>
    /// Writes "total/limit" into the cost label, for example "120/150" when totalCost is 120 and
    /// cost_limit is 150. getTotalCost is called before totalCost is read.
    /// </summary>
    public virtual void subChangeInfoReplace()
    {
        Transform center = ((Component)((Component)UIControl.editPanel).transform.Find("editFormationPanel/editPlayerReplaceListPanel/editPlayerReplaceListCenterPanel")).transform;
        getTotalCost();
        ((UILabel)((Component)((Component)center).transform.Find("infoPanel/costPanel/costNumLabel")).GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(totalCost, "/"), dataControlScript.coach["cost_limit"]);
    }

    public virtual void editComboReplace()
    {
    }

    /// <summary>
    /// Swaps slot 0 with 2 and slot 1 with 3. Two calls restore the original order.
    /// </summary>
    public virtual void subPanelSwap()
    {
        GameObject obj = playerDetailCard[0];
        playerDetailCard[0] = playerDetailCard[2];
        playerDetailCard[2] = obj;
        obj = playerDetailCard[1];
        playerDetailCard[1] = playerDetailCard[3];
        playerDetailCard[3] = obj;
    }

    /// <summary>
    /// A card whose name starts with "L" belongs to the left list (selectedCard 0); any other card
    /// belongs to the right list (1). An empty name makes Substring throw.
    /// </summary>
    public virtual void onPlayerReplaceList(GameObject obj)
    {
        if (((UnityEngine.Object)obj).name.Substring(0, 1) == "L")
        {
            selectedCard = 0;
        }
        else
        {
            selectedCard = 1;
        }
        // Tapping the selected card again clears that side's selection, and tapping another card
        // replaces it. playerCardReplaceSub then refreshes the cards.
        if ((UnityEngine.Object)selectedPlayer[selectedCard] == (UnityEngine.Object)obj)
        {
            selectedPlayer[selectedCard] = null;
        }
        else
        {
            selectedPlayer[selectedCard] = obj;
        }
        playerCardReplaceSub();
    }
}
