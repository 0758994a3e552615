/*
 * Drives the formation-edit screen: it opens the formation change panel, lets the user pick up to
 * two player cards, swaps them between slots and fills the formation info popups. Selections live
 * in three shared two-entry arrays, selectedPlayer, selectedPlayerID and selectedPlayerNum, all
 * indexed by selectedCard. setSelectPlayerState fills or clears one entry, and
 * formationEditButtonTouchAction reads both entries to rewrite playerUniqueIDs. Combo lines are
 * torn down before a selection changes and redrawn through playerActiveCombo for cards whose name
 * suffix is 11 or lower. The two popup routines read a formation record from
 * dataControlScript.form and wait for the button transition before writing labels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class editControlScript : EditControlBase
{
    /// <summary>
    /// Loads the change panel under editFormationPanel and registers it with windowGeneratorScript.
    /// It then shows the formation tutorial on the first visit and plays the button transition, and
    /// only after that builds the window, so makeFormationChangeWindow works on a panel that
    /// already exists.
    /// </summary>
    IEnumerator loadAndCreateFormationChangePanel(GameObject button) 
    {
        yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("editFormationChangePanel","editFormationChangePanel",UIControl.editPanel.Find("editFormationPanel").transform,"EDITFOMATION"));
        
        StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

        gameObject.GetComponent<windowGeneratorScript>().setFormationChangeWindowPanel(UIControl.editPanel.Find("editFormationPanel/editFormationChangePanel/formationChangeWindowPanel"));

        // The ttrFormation key is set right after the tutorial loads, so later openings skip this
        // branch and the tutorial appears only on the first visit.
        if (!PlayerPrefs.HasKey("ttrFormation")) {
            yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("tutorialEditFormationPanel","tutorialEditFormationPanel", UIControl.commonPanel.Find("tutorialPanel"),"TUTORIAL"));

            PlayerPrefs.SetInt("ttrFormation",1);
            StartCoroutine(UIControl.tutrialWindowOn(UIControl.commonPanel.Find("tutorialPanel/tutorialEditFormationPanel").gameObject));
        }

        yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

        gameObject.GetComponent<windowGeneratorScript>().makeFormationChangeWindow(button);
        // Once the change window is built, the edit screen's combo lines are removed and the combo
        // info is refreshed.
        StartCoroutine(deleteComboLine());
        comboInfoReplace();
    }

    /// <summary>
    /// Swaps the slots of the two selected players in playerUniqueIDs. It runs when both card
    /// objects are set or both IDs are non-empty; otherwise it only plays sound effect 1.
    /// </summary>
    IEnumerator formationEditButtonTouchAction(GameObject button) 
    {
        // && binds tighter than ||, so either the object pair or the ID pair alone is enough to
        // proceed.
        if (selectedPlayer[0] != null && selectedPlayer[1] != null || selectedPlayerID[0] != string.Empty && selectedPlayerID[1] != string.Empty) {
            bool sameBasePlayer = false;

            // te holds a copy of slot IDs 0 to 15, and the matches below are counted against those
            // slots only.
            UnityScript.Lang.Array te = new UnityScript.Lang.Array(16);
            for(int i = 0;i<16;i++) te[i] = playerUniqueIDs[i];          

            // t encodes which selections sit in those 16 slots, since each match adds i+1: 0 means
            // neither, 1 only the first, 2 only the second and 3 both.
            int t = 0;
            foreach (string playerUniqueID in te) {
                for (int i=0;i<=1;i++) {
                    if (selectedPlayer[i] != null) {
                        if (playerUniqueID == ((labelReplaceScript)selectedPlayer[i].transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString()) {
                            t = t+(i+1);
                        }
                    } else {
                        if(playerUniqueID == selectedPlayerID[i]) {
                            t = t+(i+1);
                        }

                    }
                    
                }
            }
            
            // The duplicate check applies only when exactly one selection is among the 16 slots,
            // meaning one player comes in from outside. a indexes the inside player and b the
            // incoming one; for example, t=2 gives a=1 and b=0.
            if ( t!=0 && t!=3 ) {
                int a = (t-1);
                int b = 0;
                if(a == 0) b = 1;
                else if(a == 1) b = 0;

                Dictionary<string,object> dict = (Dictionary<string,object>)DataControlBase.player[selectedPlayerID[a].ToString()];

                Dictionary<string,object> basePlayer1 = (Dictionary<string,object>)dict["m_player"];

                dict = (Dictionary<string,object>)DataControlBase.player[selectedPlayerID[b].ToString()];

                Dictionary<string,object> basePlayer2 = (Dictionary<string,object>)dict["m_player"];

                // The swap is blocked when a slot already holds a player with the incoming
                // player's player_base_id, unless the outgoing player has that same base ID. The
                // break leaves only this foreach.
                foreach (string te2 in te) {
                    dict = (Dictionary<string,object>)DataControlBase.player[te2];

                    Dictionary<string,object> basePlayer = (Dictionary<string,object>)dict["m_player"];
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(basePlayer["player_base_id"], basePlayer2["player_base_id"])) {
                        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(basePlayer1["player_base_id"], basePlayer2["player_base_id"])) {
                            sameBasePlayer = true;
                            
                            break;

                        }
                    }
                }
            }
            
            if(!sameBasePlayer) {
                // Each selection takes the other's slot. Example: selection 0 is "A" in slot 3 and
                // selection 1 is "B" in slot 14, so namberS becomes {14, 3}, playerUniqueIDs[14] =
                // "A" and playerUniqueIDs[3] = "B".
                int[] namberS = new int[2] ;

                for(int i=0,n=1;i<=1;i++,n--) {
                    namberS[i] = selectedPlayerNum[n];
                    playerUniqueIDs[namberS[i]] = selectedPlayerID[i].ToString();
                }

                // n steps down with i, so each shown card reads the slot entry that now holds its
                // swapped-in player. Cards also get their new slot number and lose their highlight.
                for (int i=0,n=1;i<=1;i++,n--) {          
                    // Only selections backed by an on-screen card are redrawn; a selection held as
                    // an ID alone changes playerUniqueIDs and nothing visible here.
                    if (selectedPlayer[i] != null) {
                        widgetControl.spriteReplace((string)dataControlScript.playerUniqueIDToID((string)playerUniqueIDs[namberS[n]]),selectedPlayer[i].transform.Find("characterPanel").gameObject,1);
                        widgetControl.setTextInChildren((string)playerUniqueIDs[namberS[n]],selectedPlayer[i]);
                        ((labelReplaceScript)selectedPlayer[i].transform.Find("number").gameObject.GetComponent(typeof(labelReplaceScript))).id = namberS[n].ToString();
                        UnityEngine.Object.Destroy(selectedPlayer[i].transform.Find("characterPanel/selectLight").gameObject);
                    }   
                }
                // Total cost and the edit setting display are recomputed from the new
                // playerUniqueIDs, and editFlag is set to true.
                getTotalCost();
                editSettingReplace();
                editFlag = true;
                ((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).PlaySE(1);
            } else {
                // When the swap is blocked, playerUniqueIDs stays unchanged and only the button's
                // transition runs.
                yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
            }
            // Combo lines are removed whether the swap happened or was blocked.
            StartCoroutine(deleteComboLine());
        } else {
            ((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).PlaySE(1);
        }
    }

    /// <summary>
    /// Puts the tapped card into the selection slot chosen by selectedCard, or takes it out again.
    /// Taps are ignored while a long-tap popup is open.
    /// </summary>
    IEnumerator setSelectPlayerState (GameObject obj) 
    {
        if (!longTapPopUpOpening) {
            // Existing combo lines are cleared and destroyed first. Destroy takes effect at the
            // end of the frame, so the yield lets the old group disappear before new lines are
            // drawn.
            if (editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent")) {
                ((comboLineControlScript)editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject.GetComponent(typeof(comboLineControlScript))).allListClear();
                UnityEngine.Object.Destroy(editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject);
                yield return null;
            }

            // A card counts as already selected when either slot holds the same object or the same
            // unique ID. Only a card found in neither slot becomes the new selection.
            if ( (selectedPlayer[0] != obj) && (selectedPlayer[1] != obj) && (selectedPlayerID[0] != ((labelReplaceScript)obj.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString() ) && (selectedPlayerID[1] != ((labelReplaceScript)obj.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString() ) ) {
                // The card previously held in this slot loses its highlight, while the other
                // slot's selection is kept.
                if (selectedPlayer[selectedCard] != null) {
                    UnityEngine.Object.Destroy(selectedPlayer[selectedCard].transform.Find("characterPanel/selectLight").gameObject);
                }

                // The card's index is the number after the prefab name; for example,
                // "editSettingCharacterPrefab12" gives 12.
                string idTemp = ((UnityEngine.Object)obj).name.Replace("editSettingCharacterPrefab",string.Empty);
                int id = UnityScript.Lang.UnityBuiltins.parseInt(idTemp);

                Transform  selectLight = (UnityEngine.Object.Instantiate(selectLightPrefab) as Transform);
                ((UnityEngine.Object)selectLight.gameObject).name = "selectLight";

                // For indexes above 11, the highlight and all its children move to layer 13. Index
                // 12 gets that layer and draws no combo, while index 5 keeps the prefab's layer
                // and draws combos.
                if ( 11 < id) {
                    Component[] children = selectLight.gameObject.GetComponentsInChildren(typeof(Transform));
                    for (int i = 0; i < children.Length; i++) {
                        ((Transform)children[i]).gameObject.layer = 13;
                    }
                }

                // Scale and position are set after parenting, so they are local to characterPanel
                // and centre the highlight on the card at unit scale.
                selectLight.transform.parent = obj.transform.Find("characterPanel").transform;
                selectLight.transform.localScale = new Vector3((float)1, (float)1, (float)1);
                selectLight.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
                       
                // Object, unique ID and slot number are stored together because
                // formationEditButtonTouchAction later reads all three.
                selectedPlayer[selectedCard] = obj;
                selectedPlayerID[selectedCard] = (string)((labelReplaceScript)obj.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id;
                selectedPlayerNum[selectedCard] = UnityScript.Lang.UnityBuiltins.parseInt (((labelReplaceScript)obj.transform.Find("number").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString());
                if ( id <= 11) {
                    playerActiveCombo(obj);
                }
                
            } else if (selectedPlayer[selectedCard] == obj) {
                // Tapping the card already held in the current slot deselects it, and -1 in
                // selectedPlayerNum marks the slot empty. Tapping the card held by the other slot
                // changes no selection.
                selectedPlayer[selectedCard] = null;
                selectedPlayerID[selectedCard] = string.Empty;
                selectedPlayerNum[selectedCard] = -1;
                UnityEngine.Object.Destroy(obj.transform.Find("characterPanel/selectLight").gameObject);
            }
       
            // Card and area displays are refreshed after every handled tap, including taps that
            // change no selection.
            playerCardReplace();
            areaPanelReplace();
        }
    }

    /// <summary>
    /// Redraws combo lines for the card in the current selection slot, using that card's name
    /// suffix rather than the pressed row. selectedPlayer[selectedCard] must be set when this runs.
    /// </summary>
    IEnumerator onPressSearchPlayerListRow (GameObject obj) 
    {
        if (editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent")) {
            ((comboLineControlScript)editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject.GetComponent(typeof(comboLineControlScript))).allListClear();
            UnityEngine.Object.Destroy(editSetting.Find("editSettingCenterPanel/playersPanel/comboLineGroupParent").gameObject);
            yield return null;
        }

        string idTemp = ((UnityEngine.Object)selectedPlayer[selectedCard].gameObject).name.Replace("editSettingCharacterPrefab",string.Empty);
        int id = UnityScript.Lang.UnityBuiltins.parseInt(idTemp);

        if ( id <= 11) {
            playerActiveCombo(selectedPlayer[selectedCard]);
        }
    }

    /// <summary>
    /// Fills the editPopUpFormationInfo popup for formation id. The comma-separated lists from the
    /// form record are split first, and the button transition finishes before any label is written.
    /// </summary>
    IEnumerator formationSettingButtonTouchActionE(GameObject button,string id) 
    {
        GameObject editPopUpFormationInfoObj = UIControl.editPanel.Find("editPopUpPanel/editPopUpFormationInfo").gameObject;

            Dictionary<string,object> formInfo = (Dictionary<string,object>)dataControlScript.form[id];
            Dictionary<string,object> formation = (Dictionary<string,object>)formInfo["form"];

            // Entries line up by position across the lists, and kypos holds 1-based player numbers
            // that index posxp and posyp below.
            string[] posxp = formation["pos_x_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] posyp = formation["pos_y_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] kydes = formation["key_position_descs"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] kypos = formation["key_position_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] star = formation["key_position_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());

            yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

            widgetControl.setTextInChildren(id,editPopUpFormationInfoObj);
             formationDotReplace(editPopUpFormationInfoObj.transform.Find("formationImagePrefab").gameObject,id);

            ((UILabel)editPopUpFormationInfoObj.transform.Find("pos2Label").gameObject.GetComponent(typeof(UILabel))).text = "PK" + formation["pos_penalty_kick"] + "   FK" + formation["pos_free_kick"] + "   CK" + formation["pos_corner_kick"];
                                                                             
            // The first three key positions are shown, so each list needs at least three entries.
            // Example: a kypos entry of "9" colours its star image from posxp[8] and posyp[8].
            for (int i=0; i<3; i++) {
                int keyPos = UnityScript.Lang.UnityBuiltins.parseInt(kypos[i]);
                ((UILabel)editPopUpFormationInfoObj.transform.Find("description" + (i+1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = kydes[i];
                ((UILabel)editPopUpFormationInfoObj.transform.Find("star" + (i+1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = kypos[i];
                changeKeyPosColor((UISprite)editPopUpFormationInfoObj.transform.Find("star" + (i+1) + "Image").gameObject.GetComponent(typeof(UISprite)),UnityScript.Lang.UnityBuiltins.parseInt(posxp[(keyPos - 1)]),UnityScript.Lang.UnityBuiltins.parseInt(posyp[(keyPos - 1)]));
            }
    }

    /// <summary>
    /// Fills the second popup, editPopUpFormationInfo2, in the same steps as
    /// formationSettingButtonTouchActionE; unlike that method, this one is public.
    /// </summary>
    public IEnumerator formationSettingButtonTouchActionE2(GameObject button,string id) 
    {        
        GameObject editPopUpFormationInfoObj = UIControl.editPanel.Find("editPopUpPanel/editPopUpFormationInfo2").gameObject;

            Dictionary<string,object> formInfo = (Dictionary<string,object>)dataControlScript.form[id];
            Dictionary<string,object> formation = (Dictionary<string,object>)formInfo["form"];

            string[] posxp = formation["pos_x_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] posyp = formation["pos_y_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] kydes = formation["key_position_descs"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] kypos = formation["key_position_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());
            string[] star = formation["key_position_players"].ToString().Split(char.Parse(",").ToString().ToCharArray());

            yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

            widgetControl.setTextInChildren(id,editPopUpFormationInfoObj);
            formationDotReplace(editPopUpFormationInfoObj.transform.Find("formationImagePrefab").gameObject,id);
            ((UILabel)editPopUpFormationInfoObj.transform.Find("pos2Label").gameObject.GetComponent(typeof(UILabel))).text = "PK" + formation["pos_penalty_kick"] + "   FK" + formation["pos_free_kick"] + "   CK" + formation["pos_corner_kick"];
                                                                             
            // The same 1-based lookup applies here: key position n reads posxp[n-1] and
            // posyp[n-1].
            for (int i=0; i<3; i++) {
                int keyPos = UnityScript.Lang.UnityBuiltins.parseInt(kypos[i]);
                ((UILabel)editPopUpFormationInfoObj.transform.Find("description" + (i+1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = kydes[i];
                ((UILabel)editPopUpFormationInfoObj.transform.Find("star" + (i+1) + "Label").gameObject.GetComponent(typeof(UILabel))).text = kypos[i];
                changeKeyPosColor((UISprite)editPopUpFormationInfoObj.transform.Find("star" + (i+1) + "Image").gameObject.GetComponent(typeof(UISprite)),UnityScript.Lang.UnityBuiltins.parseInt(posxp[(keyPos - 1)]),UnityScript.Lang.UnityBuiltins.parseInt(posyp[(keyPos - 1)]));
            }
    }
}
