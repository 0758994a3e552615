/*
 * Builds and refreshes the formation edit-setting screen inside the edit panel. A button handler
 * loads the setting panel prefab, choosing a player-change variant when maintenance data lists the
 * current deck tab, and caches the panel's transforms. An init coroutine then places the eleven
 * player markers, rebuilds the ID lists, clears the combo lines and redraws cost, power,
 * perfection and player cards. State is shared through fields of the partial class such as
 * editSetting, currentFormTab, m_formData, formData, firstEditFlg and isPlayerChangeStrategy.
 * Because of this, editSettingPanelCreateInit must run after the prefab exists and before
 * editSettingInit or editSettingInit2. Other handlers open the formation-change window and fill a
 * formation info card with its compatibility mark, and one-time tutorials are gated by PlayerPrefs
 * keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase
{
    /// <summary>
    /// Fills a formation info card with the strategy name, the challenge meter, the formation name
    /// and a compatibility mark that is chosen from the coach's formation ID lists.
    /// </summary>
    virtual public void formationInfoCardReplace(Transform infoCard, String formUniqueID)
    {
        // Every later read of m_formData and formData in this method happens after this call with
        // the given ID.
        getFormationData(formUniqueID);

        // 編成名
        infoCard.transform.Find("tacticsNameLabel").GetComponent<UILabel>().text = (String)m_formData["strategy"];
        
        // 挑戦ポイント
        infoCard.transform.Find("challengePointMeter").GetComponent<UISlider>().sliderValue = ((Single)UnityBuiltins.parseFloat(formData["inteli_point"].ToString())) / 100;

        // 相性
        infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().MakePixelPerfect();

        // 選択中の編成名
        infoCard.transform.Find("formationNameLabel").GetComponent<UILabel>().text = (String)m_formData["form_name"];

        // 監督・コンボ情報の相性判定
        bool flag = false;
        // Compatibility is checked in three tiers: very good first, then good, then bad as the
        // fallback; flag stops the lower tiers once a mark is set.
        if (dataControlScript.coach.ContainsKey("very_good_form_ids"))
        {
            // The coach value is a comma-separated list of IDs; each entry is compared as text
            // with the formation's form_id, so "3" matches only an entry that is exactly "3".
            string[] coachVeryGoodFormIDsArray = (dataControlScript.coach["very_good_form_ids"].ToString().Split(char.Parse(",")));
            for (int i = 0, len = coachVeryGoodFormIDsArray.Length; i < len; i++)
            {
                if(coachVeryGoodFormIDsArray[i].ToString() == formData["form_id"].ToString())
                {
                    // MakePixelPerfect is called after each sprite change so the sprite is resized
                    // to the new image's native size.
                    infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().spriteName = "manager_formation_mark_verygood";
                    infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().MakePixelPerfect();
                    flag = true;
                    break;
                }
            }
        }

        // This step is reached only when no very-good entry matched or the coach has no
        // very_good_form_ids key; unlike that key, good_form_ids is read without a ContainsKey
        // check.
        if (!flag)
        {
            string[] coachGoodFormIDsArray = (dataControlScript.coach["good_form_ids"].ToString().Split(char.Parse(",")));
            for (int i = 0, len = coachGoodFormIDsArray.Length; i < len; i++)
            {
                if(coachGoodFormIDsArray[i].ToString() == formData["form_id"].ToString())
                {
                    infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().spriteName = "manager_formation_mark_good";
                    infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().MakePixelPerfect();
                    flag = true;
                    break;
                }
            }
        }

        // If neither list contains the form_id, the bad mark is shown.
        if (!flag)
        {
            infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().spriteName = "edit_compatibility_bad";
            infoCard.transform.Find("edit_compatibility").GetComponent<UISprite>().MakePixelPerfect();
        }
    }
    
    /// <summary>
    /// Coroutine for the edit-setting button: it picks the prefab, optionally checks friend-league
    /// state on tab 5, and then loads the panel and starts its initialisation.
    /// </summary>
    virtual public IEnumerator onEditSettingButton(GameObject button)
    {
        //-------------------------------------------------------------
        // Destroyチェック
        //-------------------------------------------------------------
        gameObject.GetComponent<loadControlScript>().destroyCheck("EDITSETTINGPANEL");

        // 選手交代用の編成設定画面を用いるかどうか
        String editSettingPanelPrefabName = "newEditSettingPanel";
        // Stays false unless the maintenance data enables player change for the current tab; it is
        // passed on to editSettingPanelCreateInit.
        bool editSettingStrategyFlg = false;
        // Player change applies only when player_change_maintenance equals "0" and
        // player_change_target_decks is present and non-empty; any other state keeps the default
        // prefab.
        if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance")
            && dataControlScript.maintenance_detail["player_change_maintenance"] != null && object.Equals(dataControlScript.maintenance_detail["player_change_maintenance"], "0")
            && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks")
            && dataControlScript.maintenance_detail["player_change_target_decks"] != null && !object.Equals(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
        {
            // The target list is wrapped in commas, e.g. "1,3" becomes ",1,3,".
            string player_change_target_decks = ",";
            player_change_target_decks += dataControlScript.maintenance_detail["player_change_target_decks"].ToString();
            player_change_target_decks += ",";
            
            // This is a substring search for the tab number's text within that string; when it is
            // found, the alternate prefab and the player-change flag are used.
            if (player_change_target_decks.IndexOf(currentFormTab.ToString()) != -1)
            {
                editSettingPanelPrefabName = "new2EditSettingPanel";
                editSettingStrategyFlg = true;
            }
        }

        // Tab 5 asks the server for friend-league state first, because two of the league states
        // block opening the panel and show only a popup.
        if (currentFormTab == 5)
        {
            yield return StartCoroutine( gameObject.GetComponent<dataControlScript>().sendGetUserFriendLeague());
            // If the request does not return result 1, the panel opens as usual (see the else
            // branch below).
            if (dataControlScript.result == 1)
            {
                var userFriendLeague = dataControlScript.userFriendLeague;
                // Popup 1274 is shown when host_league is set but now_league is not; popup 1275 is
                // shown for the reverse case. When both are set or both are null, the panel opens.
                if (userFriendLeague["host_league"] != null && userFriendLeague["now_league"] == null)
                {
                    //オーナー申請すみの場合
                    yield return StartCoroutine( gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("1274")));
                }
                else if (userFriendLeague["host_league"] == null && userFriendLeague["now_league"] != null)
                {
                    //オーナー申請していない場合
                    yield return StartCoroutine( gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("1275")));
                }
                else
                {
                    // The load is awaited because editSettingPanelCreateInit looks up child paths
                    // of the created editSettingPanel object.
                    yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
                    StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                    // This must run before editSettingInit, which reads editSetting and
                    // isPlayerChangeStrategy and depends on firstEditFlg being reset.
                    editSettingPanelCreateInit(editSettingStrategyFlg);
                    StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
                    // editSettingInit is started but not awaited, so the league flags below are
                    // cleared while it may still be waiting on tutorial loads.
                    StartCoroutine(editSettingInit());
                    isFromLeaguerParticipate = false;
                    isFromLeaguerHold = false;
                }

            }
            else
            {
                // Same open sequence as the inner branch, used when the league request did not
                // report success.
                yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
                StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
                editSettingPanelCreateInit(editSettingStrategyFlg);
                StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
                StartCoroutine(editSettingInit());
                isFromLeaguerParticipate = false;
                isFromLeaguerHold = false;
            }
        }
        else
        {
            // Same open sequence for every tab other than 5.
            yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
            StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
            editSettingPanelCreateInit(editSettingStrategyFlg);
            StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
            StartCoroutine(editSettingInit());
            isFromLeaguerParticipate = false;
            isFromLeaguerHold = false;
        }
    }
    
    /// <summary>
    /// Caches the created panel's transforms in fields, sets or clears the player-change
    /// references, and resets firstEditFlg so the next init treats this as a fresh open.
    /// </summary>
    virtual public void editSettingPanelCreateInit(bool isPlayerChange)
    {

        editSetting = UIControl.editPanel.transform.Find("editFormationPanel/editSettingPanel").transform;
        // Both detail-card slots are filled from fixed child paths; a missing child would throw
        // here.
        playerDetailCard[0] = editSetting.transform.Find("editSettingTopSubPanel/editSettingPlayerDetailCardPrefab1").gameObject;
        playerDetailCard[1] = editSetting.transform.Find("editSettingTopSubPanel/editSettingPlayerDetailCardPrefab2").gameObject;
        areaPanel = editSetting.transform.Find("editSettingCenterPanel/BGPanel/areaPanel").gameObject;

        // The player-change button and effect paths exist only in the alternate prefab, so they
        // are looked up only when that prefab was chosen.
        if (isPlayerChange)
        {
            //new2EditSettingPanelをロードしている時だけ、初期化
            isPlayerChangeStrategy = true;
            playerChangeStrategyButton = UIControl.editPanel.transform.Find("editFormationPanel/editSettingPanel/editSettingCenterPanel/infoPanel/playerChangetPanel").transform;
            playerChangeStrategyEffect = UIControl.editPanel.transform.Find("editFormationPanel/editSettingPanel/editSettingCenterPanel/BGPanel/playerChangeEffectPanel").transform;
        }
        else
        {
            // The references are nulled so stale transforms from an earlier alternate panel are
            // not used.
            isPlayerChangeStrategy = false;
            playerChangeStrategyButton = null;
            playerChangeStrategyEffect = null;
        }
        firstEditFlg = false;
    }

    /// <summary>
    /// Coroutine that configures the newly opened panel, refreshes every part of the display, and
    /// then shows one-time tutorials.
    /// </summary>
    virtual public IEnumerator  editSettingInit()
    {
        Transform changeTarget;

        // The back button's message target depends on editPanelType: 0 and 1 choose different
        // handlers, and any other value leaves the prefab's setting unchanged.
        changeTarget = editSetting.transform.Find("editSettingTopPanel/editSettingTopBackButton").transform;
        if (editPanelType == 0)
        {
            changeTarget.gameObject.GetComponent<UIButtonMessage>().functionName = "onEditSettingBackButton";
        }
        else if (editPanelType == 1)
        {
            changeTarget.gameObject.GetComponent<UIButtonMessage>().functionName = "onEditSettingBackButton2";
        }

        // When the admin data has no comboMaintenance key, comboMainte keeps its previous value; a
        // value of 1 hides the combo count panel.
        if (dataControlScript.admin.ContainsKey("comboMaintenance"))
        {
            comboMainte = UnityBuiltins.parseInt(dataControlScript.admin["comboMaintenance"].ToString());
        }
        if (comboMainte == 1)
        {
            editSetting.Find("editSettingCenterPanel/infoPanel/comboCountPanel").gameObject.SetActive(false);
        }
        else
        {
            editSetting.Find("editSettingCenterPanel/infoPanel/comboCountPanel").gameObject.SetActive(true);
        }

        // firstEditFlg is false after editSettingPanelCreateInit; this step also reruns when the
        // player count has changed since the last init, and it records the new count.
        if (!firstEditFlg || oldPlayerCnt != dataControlScript.playerCnt)
        {
            firstEditFlg = true;

            oldPlayerCnt = dataControlScript.playerCnt;
        }
        
        // Resets the bottom player list position to neutral, neither left nor right.
        newBottomPlayersCurrentIndex = 0;   //左も右も見て無い。

        // Player positions are placed before the player-change setup and the ID lists are rebuilt.
        makeFormationPos();

        //選手変更アラートへの対応
        if (isPlayerChangeStrategy)
        {
            // Runs only when the alternate player-change prefab is loaded, because only that panel
            // has the cached button and effect.
            editSettingPlayerChangeInit();
        }

        // Both ID lists are rebuilt before the display refresh in editSettingReplace below.
        createSubPlayerUniqueIDs();
        
        createMargePlayerUniqueIDs();

        //コンボライン初期化
        StartCoroutine(deleteComboLine());

        // nameLabelInit runs only in this full init; editSettingInit2 skips it.
        nameLabelInit();
        editSettingReplace();

        //編成初回表記
        if (!PlayerPrefs.HasKey("ttrEdit"))
        {
            // エディットチュートリアル表示
            if ((UnityEngine.Object)UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditTopPanel").gameObject)
            {
                // The edit-top tutorial is closed before the edit-setting tutorial is created in
                // the same tutorial panel.
                yield return StartCoroutine(UIControl.tutorialWindowOff(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditTopPanel").gameObject));
            }

            // ttrEdit is checked here but not set, so this tutorial is shown again on each open
            // until the key is stored elsewhere.
            yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("dev_tutorialEditSettingPanel", "dev_tutorialEditSettingPanel", UIControl.commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 44), new Vector3(1, 1, 1), "TUTORIAL"));
            StartCoroutine(UIControl.tutorialWindowOn(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSettingPanel").gameObject, 1, 0.88f, 0));//チュートリアル1
        }

        // player_changeを見るかどうか。
        bool editSettingStrategyFlg = false;
        // The same player-change condition as in onEditSettingButton, evaluated again here to
        // decide on the player-change tutorial.
        if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance")
        && dataControlScript.maintenance_detail["player_change_maintenance"] != null && object.Equals(dataControlScript.maintenance_detail["player_change_maintenance"], "0")
        && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks")
        && dataControlScript.maintenance_detail["player_change_target_decks"] != null && !object.Equals(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
        {
            string player_change_target_decks = ",";   // 前後にカンマをつけることでListみたいに扱い、多重チェックを回避
            player_change_target_decks += dataControlScript.maintenance_detail["player_change_target_decks"].ToString();
            player_change_target_decks += ",";
            
            if (player_change_target_decks.IndexOf(currentFormTab.ToString()) != -1)
            {
                // エディットチュートリアル表示
                if ((PlayerPrefs.HasKey("ttrEdit")) && (!PlayerPrefs.HasKey("ttrEdit_PlayerChange")))
                {
                    // This tutorial is shown only after the basic edit tutorial key exists, and
                    // storing ttrEdit_PlayerChange limits it to one showing.
                    yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("dev_tutorialEditPlayerChange", "dev_tutorialEditPlayerChange", UIControl.commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, -100), new Vector3(1, 1, 1), "TUTORIALEDITPLAYERCHANGE"));
                    StartCoroutine(UIControl.tutorialWindowOn(UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange").gameObject, 1.5f, 0.88f, 1));
                    PlayerPrefs.SetInt("ttrEdit_PlayerChange", 1);
                }
            }
        }
    }
    

    /// <summary>
    /// Synchronous refresh that repeats the combo, player-count, placement, ID-list and display
    /// steps of editSettingInit without the back-button setup, player-change setup, name-label init
    /// or tutorials.
    /// </summary>
    virtual public void  editSettingInit2()
    {
        if (dataControlScript.admin.ContainsKey("comboMaintenance"))
        {
            comboMainte = UnityBuiltins.parseInt(dataControlScript.admin["comboMaintenance"].ToString());
        }
        if (comboMainte == 1)
        {
            editSetting.Find("editSettingCenterPanel/infoPanel/comboCountPanel").gameObject.SetActive(false);
        }
        else
        {
            editSetting.Find("editSettingCenterPanel/infoPanel/comboCountPanel").gameObject.SetActive(true);
        }

        if (!firstEditFlg || oldPlayerCnt != dataControlScript.playerCnt)
        {
            firstEditFlg = true;

            oldPlayerCnt = dataControlScript.playerCnt;
        }

        makeFormationPos();
        createSubPlayerUniqueIDs();

        createMargePlayerUniqueIDs();

        //コンボライン初期化
        StartCoroutine(deleteComboLine());

        editSettingReplace();
    }

    /// <summary>
    /// Closes the formation-window tutorial by hiding its fixed child under the common tutorial
    /// panel.
    /// </summary>
    virtual public void  closeTutrialFormationWindow()
    {
        StartCoroutine(UIControl.tutorialWindowOff(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialEditFormationPanel").gameObject));
    }

    virtual public void closeTutrialSubChangeWindow()
    {
        StartCoroutine(UIControl.tutorialWindowOff(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialSubChangePanel").gameObject));
    }

    /// <summary>
    /// Coroutine that opens the formation-change panel, hands its window panel to
    /// windowGeneratorScript, shows a first-time tutorial, and fills the window after the button
    /// transition finishes.
    /// </summary>
    virtual public IEnumerator onFormationSelectButton(GameObject button)
    {
        yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editFormationChangePanel", "editFormationChangePanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITFOMATION"));
        
        StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

        // The window panel transform has to be registered before makeFormationChangeWindow runs
        // below.
        gameObject.GetComponent<windowGeneratorScript>().setFormationChangeWindowPanel(UIControl.editPanel.transform.Find("editFormationPanel/editFormationChangePanel/formationChangeWindowPanel").transform);
        
        //編成ウィンドウチュートリアル表示
        if (!PlayerPrefs.HasKey("ttrFormation"))
        {
            yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("tutorialEditFormationPanel", "tutorialEditFormationPanel", UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL"));
            // The key is stored before the tutorial is shown, so the tutorial appears only on the
            // first open.
            PlayerPrefs.SetInt("ttrFormation", 1);
            StartCoroutine(UIControl.tutrialWindowOn(UIControl.commonPanel.transform.Find("tutorialPanel/tutorialEditFormationPanel").gameObject));
        }
        // The transition is awaited here so the window is built only after the transition
        // completes.
        yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
        gameObject.GetComponent<windowGeneratorScript>().makeFormationChangeWindow(button);
        StartCoroutine(deleteComboLine());
        comboInfoReplace();
        
    }
    
    /// <summary>Player各人の配置座標を完成させます。</summary>
    virtual public void  makeFormationPos()
    {
        // currentFormUniqueIDs is indexed with currentFormTab - 1, so tabs are numbered from 1
        // (tab 1 reads element 0).
        getFormationData(((String)currentFormUniqueIDs[currentFormTab - 1]));

        String[] targetPosX;
        String[] targetPosY;

        targetPosX = m_formData["pos_x_players"].ToString().Split(char.Parse(","));
        targetPosY = m_formData["pos_y_players"].ToString().Split(char.Parse(","));

        // The raw comma-separated strings are passed, and placePlayerToFormationPos splits them
        // again itself.
        placePlayerToFormationPos(Camera.main, m_formData["pos_x_players"].ToString(), m_formData["pos_y_players"].ToString(), editSetting.Find("editSettingCenterPanel/playersPanel").gameObject);
    }

    /// <summary>
    /// 与えられた座標を元に配置座標を計算し、配置をする。
    /// </summary>
    /// <param name="formationCamera">Formation camera.</param>
    /// <param name="posX">Position x. カンマ区切りで入力すること</param>
    /// <param name="posY">Position y. カンマ区切りで入力すること</param>
    virtual public void  placePlayerToFormationPos(Camera formationCamera, String posX, String posY, GameObject playersPanel)
    {
        // Each array needs at least 11 entries, one per player, because the loop indexes 0 to 10.
        String[] targetPosXArray = posX.Split(char.Parse(","));
        String[] targetPosYArray = posY.Split(char.Parse(","));

        // Each player is placed by moving the helper transform target on the field plane,
        // projecting it to screen space, and converting the result into panel coordinates.
        for (int i = 0; i < 11; i++)
        {
            Vector3 targetPos;

            // Maps formation values to field units: x/10 - 5 and -(y/10) + 5. For example, x=50,
            // y=100 gives local (0, y, -5), and the range 0 to 100 maps to -5 to 5.
            target.localPosition = new Vector3(UnityBuiltins.parseFloat(targetPosXArray[i]) / 10 - 5, target.localPosition.y, -1 * UnityBuiltins.parseFloat(targetPosYArray[i]) / 10 + 5);
            
            //WorldToScreenPointだと、一回で求まるので速い！
            targetPos = formationCamera.WorldToScreenPoint(target.position);
            
            // The screen point is shifted by half the camera's pixel size so that the origin is at
            // the screen centre, and then it is scaled by factors taken from the camera's pixel
            // size.
            targetPos.x = (targetPos.x - (formationCamera.pixelWidth / 2)) * (640 / formationCamera.pixelWidth);
            targetPos.y = (targetPos.y - (formationCamera.pixelHeight / 2)) * (formationCamera.pixelHeight / (formationCamera.pixelHeight * (formationCamera.pixelWidth / 640)));
            // Depth is -(i+1), so player 1 gets -1 and player 11 gets -11, giving each marker its
            // own integer layer.
            targetPos.z = (-1 * i) - 1;    //整数
 
            //ここで、targetPos(中心が(0,0))が、PlayerFieldPanel左下隅を起点の座標に変換されている。
            targetPos.x = Mathf.RoundToInt(targetPos.x);    //四捨五入
            // Both coordinates are rounded to whole pixels before the marker is moved.
            targetPos.y = Mathf.RoundToInt(targetPos.y);    //四捨五入
              
            // Markers are found by 1-based child names, editSettingCharacterPrefab1 to
            // editSettingCharacterPrefab11.
            playersPanel.transform.Find("editSettingCharacterPrefab" + (i + 1)).transform.localPosition = targetPos;
        }
    }

    /// <summary>編成中のパーフェクトを計算します。</summary>
    virtual public void  getParfection()
    {
        // Counts key-position requirements that the placed players meet, draws a perfection ring
        // on each player who meets at least one, and shows the total as "met / required".
        List<object> keyPosRules = formData["keypos_rule"] as List<object>;

        int perfectionTotalCount = 0;
        int perfectionCount = 0;

        Transform playersPanel = editSetting.transform.Find("editSettingCenterPanel/playersPanel").transform;

        foreach (Dictionary<string, object> keyPosRule in keyPosRules)
        {
            // pos_number is 1-based and is converted here to an index into playerUniqueIDs; the
            // child lookups below use the 1-based number.
            int posNumber = UnityBuiltins.parseInt(keyPosRule["pos_number"].ToString()) - 1;
            
            String uniqueId = ((String)playerUniqueIDs[posNumber]);
            // The as cast yields null when the entry is not a dictionary; in that case the rule's
            // requirements still count toward the total, but none are matched.
            Dictionary<string, object> playerData = DataControlBase.player[uniqueId] as Dictionary<string, object>;

            int targetAreaId = getAreaID(posNumber);

            int keyPosRuleCount = 0;
            
            // A requirement is counted only when its rule value is non-zero.
            foreach (String keyPos in keyPosRuleArray)
            {
                if (UnityBuiltins.parseInt(keyPosRule[keyPos].ToString()) != 0)
                {
                    keyPosRuleCount += 1;
                    perfectionTotalCount += 1;
                }
            }

            int matchCount = 0;
            
            if (playerData != null)
            {
                String playerPerfectionAreaString = playerData["fit_area_id"].ToString();
                // fit_area_id is left-padded with zeros to 13 digits, one digit per area. For
                // example, "12" becomes "0000000000012", so area 13 reads 2 and area 12 reads 1.
                while (playerPerfectionAreaString.Length < 13)
                {
                    playerPerfectionAreaString = "0" + playerPerfectionAreaString;
                }

                // targetAreaId is 1-based, so it is shifted by one to pick the area's digit, which
                // is the player's level 0 to 9 for that area.
                int playerPerfectionArea = UnityBuiltins.parseInt(playerPerfectionAreaString.Substring(targetAreaId - 1, 1));
                
                foreach (string keyPos in keyPosRuleArray)
                {
                    //(パーフェクト計算) 項目が０でなくて、(以下のいずれかを満たす場合、加算する
                    if (UnityBuiltins.parseInt(keyPosRule[keyPos].ToString()) != 0)
                    {
                        //(基本値 * (5 + 5 * エリアレベル / 9) / 10)切り捨て　ではない場合 ※これは、要求値の低減のため。フォーメーションの内適正ポジション不足より
                        if (!((UnityBuiltins.parseInt(playerData[keyPos].ToString()) * (0.5f + 0.5f * playerPerfectionArea / 9) < Mathf.RoundToInt((Single)UnityBuiltins.parseInt(keyPosRule[keyPos].ToString())))))
                        {
                            perfectionCount += 1;
                            matchCount += 1;
                        }
                    }
                }
            }

            // Any earlier ring on this player is destroyed so repeated refreshes do not stack
            // effects.
            if (playersPanel.transform.Find("editSettingCharacterPrefab" + keyPosRule["pos_number"].ToString() + "/characterPanel/parfectionEffect") != null)
            {
                Destroy(playersPanel.transform.Find("editSettingCharacterPrefab" + keyPosRule["pos_number"].ToString() + "/characterPanel/parfectionEffect").gameObject);
            }

            //パーフェクトリング
            if (matchCount >= 1)
            {
                // A ring appears when at least one requirement is met; it is parented to the
                // player's character panel at the origin and drawn at 0.9 scale.
                Transform effect = Instantiate(playerParfectionEffectPrefab) as Transform;
                effect.gameObject.name = "parfectionEffect";
                effect.transform.parent = playersPanel.transform.Find("editSettingCharacterPrefab" + (posNumber + 1) + "/characterPanel").transform;
                effect.transform.localPosition = new Vector3(0, 0, 0);
                effect.transform.localScale = new Vector3(0.9f, 0.9f, 1);

                // When every requirement of this position is met, the ring is tinted orange and
                // its floor light is scaled up slightly.
                if (matchCount >= keyPosRuleCount)
                {
                    effect.transform.Find("floorLight/floorLight").gameObject.GetComponent<UISprite>().color = new Color(1, 0.65f, 0, 1);
                    effect.transform.Find("floorLight/floorLight2").gameObject.GetComponent<UISprite>().color = new Color(1, 0.65f, 0, 1);
                    effect.transform.Find("floorLight/floorLight").transform.localScale = new Vector3(1.04f, 1.04f, 1);
                }
            }
        }
        // カウント
        editSetting.transform.Find("editSettingCenterPanel/infoPanel/perfectionPanel/countLabel").gameObject.GetComponent<UILabel>().text = perfectionCount + " / " + perfectionTotalCount;

        // Reaching the full count, including 0 / 0 when no rule has a non-zero value, switches the
        // label colour and shows the MAX icon.
        if (perfectionCount >= perfectionTotalCount)
        {
            editSetting.transform.Find("editSettingCenterPanel/infoPanel/perfectionPanel/countLabel").gameObject.GetComponent<UILabel>().color = new Color(1, 0.73f, 0, 1);
            editSetting.transform.Find("editSettingCenterPanel/infoPanel/perfectionPanel/fitIcon").gameObject.GetComponent<UISprite>().spriteName = "edit_fitMAX_icon";
        }
        else
        {
            editSetting.transform.Find("editSettingCenterPanel/infoPanel/perfectionPanel/countLabel").gameObject.GetComponent<UILabel>().color = new Color(1, 1, 1, 1);
            editSetting.transform.Find("editSettingCenterPanel/infoPanel/perfectionPanel/fitIcon").gameObject.GetComponent<UISprite>().spriteName = "edit_fit_icon";
        }
        editSetting.transform.Find("editSettingCenterPanel/infoPanel/perfectionPanel/fitIcon").gameObject.GetComponent<UISprite>().MakePixelPerfect();
    }
    
    /// <summary>
    /// Redraws the whole edit-setting display: the cost label, power, perfection, player cards,
    /// bottom player list, player info and name labels.
    /// </summary>
    virtual public void  editSettingReplace()
    {
        // コスト制限
        editSetting.transform.Find("editSettingCenterPanel/infoPanel/costPanel/costNumLabel").gameObject.GetComponent<UILabel>().text = ("[a4e800]" + totalCost + "[ffffff] / " + dataControlScript.coach["cost_limit"]);

        // getTotalPower runs before setTotalPower, and both run before the perfection and card
        // updates.
        getTotalPower();
        setTotalPower();
        getParfection();
        playerCardInit();
        newCreateBottomPlayers();
        playerInfoReplace();

        nameLabelOnOff();
    }
}
