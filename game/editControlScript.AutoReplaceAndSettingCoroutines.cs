/*
 * Coroutine bodies for editControlScript, written as Boo generator classes that each hold the
 * owning script and run their steps when enumerated. AutoReplaceDeckGenerator rebuilds the static
 * playerUniqueIDs array. It keeps positions 11 to 15, ranks every other player into 17 sorted
 * candidate lists, greedily fills the 11 formation slots, and fills any gaps left from the
 * all-player list. OnEditSettingButtonGenerator opens the edit-setting panel, picking its prefab
 * from maintenance data and checking friend-league state on tab 5, then starts
 * EditSettingInitGenerator to configure that panel and show first-time tutorials.
 * OnFormationSelectButtonGenerator steps through a state machine that loads the formation change
 * panel, an optional tutorial and the change window.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Casts a loosely typed value to T, calling RuntimeServices.Coerce only when the plain type test
/// fails, so a value that is already a T passes through unchanged.
/// </summary>
internal static class BooCoerce
{
    public static T To<T>(object value)
    {
        if (!(value is T))
        {
            value = RuntimeServices.Coerce(value, typeof(T));
        }
        return (T) value;
    }
}

public partial class editControlScript : EditControlBase
{
    /// <summary>
    /// Coroutine body for automatic deck replacement. All of its work runs on the first MoveNext,
    /// before its single yield, so the caller sees the rebuilt array as soon as the coroutine first
    /// advances.
    /// </summary>
    [Serializable]
    internal sealed class AutoReplaceDeckGenerator : Boo.Lang.GenericGenerator<object>
    {
        /// <summary>
        /// Script instance supplying keepPlayerIDs, the helper methods and the coroutine runner;
        /// playerUniqueIDs is static and is read through the class.
        /// </summary>
        internal editControlScript owner;

        public AutoReplaceDeckGenerator(editControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<object> GetEnumerator()
        {
            // Holds 17 lists indexed by area. Areas 0 to 10 are formation slots scored per slot,
            // 11 to 15 are filtered by position_id, and 16 holds every player not kept.
            List<object> candidateLists = new List<object>();
            List<object> candidates = null;
            // Positions 11 to 15 survive the rebuild. Their IDs go into keepPlayerIDs, which keeps
            // them out of every candidate list, and into keptIDs, from which they are written back
            // after the array is reset.
            owner.keepPlayerIDs.Clear();
            string[] keptIDs = new string[5];
            int keptIndex = 0;
            for (int position = 11; position < 16; position++)
            {
                NDebug.NDebugLog(BooCoerce.To<string>(editControlScript.playerUniqueIDs[position]));
                owner.keepPlayerIDs[editControlScript.playerUniqueIDs[position].ToString()] = editControlScript.playerUniqueIDs[position].ToString();
                keptIDs[keptIndex] = BooCoerce.To<string>(editControlScript.playerUniqueIDs[position]);
                keptIndex++;
            }

            for (int area = 0; area <= 16; area++)
            {
                candidates = new List<object>();
                IEnumerator players = UnityRuntimeServices.GetEnumerator(DataControlBase.player.Values);
                while (players.MoveNext())
                {
                    Dictionary<string, object> playerData = BooCoerce.To<Dictionary<string, object>>(players.Current);
                    Dictionary<string, object> candidate = new Dictionary<string, object>();
                    Dictionary<string, object> masterData = BooCoerce.To<Dictionary<string, object>>(playerData["m_player"]);
                    // Starts from the record's total_param. The slot areas overwrite it with
                    // getTotalParamInFormation for that slot, so one player can rank differently
                    // in each of areas 0 to 10.
                    int totalParam = RuntimeServices.UnboxInt32(playerData["total_param"]);
                    if (!owner.keepPlayerIDs.ContainsKey(playerData["player_unique_id"]))
                    {
                        candidate.Add("player_unique_id", playerData["player_unique_id"]);
                        candidate.Add("cost", masterData["cost"]);
                        candidate.Add("player_base_id", masterData["player_base_id"]);
                        candidate.Add("fit_area_id", playerData["fit_area_id"]);
                        if (area <= 10)
                        {
                            totalParam = owner.getTotalParamInFormation(playerData, area);
                            candidate.Add("total_param", totalParam);
                            candidates.Add(candidate);
                        }
                        else
                        {
                            candidate.Add("total_param", totalParam);
                            // Each of areas 11 to 15 takes one position_id, except area 14, which
                            // takes both 4 and 5. A player whose position_id is outside 1 to 6
                            // reaches only area 16.
                            if (area == 11 && masterData["position_id"].ToString() == "1")
                            {
                                candidates.Add(candidate);
                            }
                            else if (area == 12 && masterData["position_id"].ToString() == "2")
                            {
                                candidates.Add(candidate);
                            }
                            else if (area == 13 && masterData["position_id"].ToString() == "3")
                            {
                                candidates.Add(candidate);
                            }
                            else if (area == 14 && masterData["position_id"].ToString() == "4" || area == 14 && masterData["position_id"].ToString() == "5")
                            {
                                candidates.Add(candidate);
                            }
                            else if (area == 15 && masterData["position_id"].ToString() == "6")
                            {
                                candidates.Add(candidate);
                            }

                            // This is a separate if rather than another else-if, so area 16
                            // collects every candidate whatever its position.
                            if (area == 16)
                            {
                                candidates.Add(candidate);
                            }
                        }
                    }
                }

                // Orders each list with totalParamDescendingOrder; the selection below treats
                // index 0 of each list as that list's head.
                candidates.Sort((a, b) => owner.totalParamDescendingOrder((Dictionary<string, object>)a, (Dictionary<string, object>)b));
                candidateLists.Add(candidates);
            }

            // Resets the array to 16 empty entries so slots 0 to 10 start empty for the fill pass,
            // then writes the kept IDs back into 11 to 15.
            editControlScript.playerUniqueIDs = new UnityScript.Lang.Array(16);
            keptIndex = 0;
            for (int position = 11; position < 16; keptIndex++, position++)
            {
                editControlScript.playerUniqueIDs[position] = keptIDs[keptIndex];
            }

            int filled = 0;
            // Each pass either fills one formation slot or drops one head candidate. If the lists
            // run dry before 11 slots are filled, best stays null on a pass and the loop ends.
            while (filled < 11)
            {
                // best is the head picked so far on this pass and bestArea is the slot it came
                // from; only areas 0 to 10 take part.
                Dictionary<string, object> best = null;
                int bestArea = 0;
                for (int area = 0; area < 11; area++)
                {
                    candidates = BooCoerce.To<List<object>>(candidateLists[area]);
                    // An empty list is skipped, so a slot with no candidates left can never be
                    // chosen.
                    if (candidates.Count > 0)
                    {
                        Dictionary<string, object> candidate = BooCoerce.To<Dictionary<string, object>>(candidates[0]);
                        // Same player heads both bestArea and this area. The code compares how
                        // much each list loses if the player goes to the other slot, and gives the
                        // player to the list that would lose more.
                        if (best != null && best["player_unique_id"].ToString() == candidate["player_unique_id"].ToString())
                        {
                            candidates = BooCoerce.To<List<object>>(candidateLists[bestArea]);
                            Dictionary<string, object> bestNext = null;
                            // Looks for the first entry after the head that
                            // checkAlreadyExistInList does not report and whose player_base_id
                            // differs from best's. If none qualifies, bestNext ends as the last
                            // entry examined; it stays null only when the list holds just its
                            // head.
                            for (int index = 1; index < candidates.Count; index++)
                            {
                                bestNext = BooCoerce.To<Dictionary<string, object>>(candidates[index]);
                                bool taken = owner.checkAlreadyExistInList(bestNext);
                                if (RuntimeServices.EqualityOperator(best["player_base_id"], bestNext["player_base_id"]))
                                {
                                    taken = true;
                                }

                                if (!taken)
                                {
                                    break;
                                }
                            }

                            if (bestNext != null)
                            {
                                candidates = BooCoerce.To<List<object>>(candidateLists[area]);
                                Dictionary<string, object> candidateNext = null;
                                for (int index = 1; index < candidates.Count; index++)
                                {
                                    candidateNext = BooCoerce.To<Dictionary<string, object>>(candidates[index]);
                                    bool taken = owner.checkAlreadyExistInList(candidateNext);
                                    if (RuntimeServices.EqualityOperator(candidate["player_base_id"], candidateNext["player_base_id"]))
                                    {
                                        taken = true;
                                    }

                                    if (!taken)
                                    {
                                        break;
                                    }
                                }

                                // Example: best scores 90 with bestNext 85, a drop of 5, and
                                // candidate scores 88 with candidateNext 70, a drop of 18. Since 5
                                // < 18, the player moves to this area. If candidateNext is null,
                                // best is kept.
                                if (candidateNext != null && UnityBuiltins.parseInt(best["total_param"].ToString()) - UnityBuiltins.parseInt(bestNext["total_param"].ToString()) < UnityBuiltins.parseInt(candidate["total_param"].ToString()) - UnityBuiltins.parseInt(candidateNext["total_param"].ToString()))
                                {
                                    best = candidate;
                                    bestArea = area;
                                }
                            }
                        }
                        else if (best == null || UnityBuiltins.parseInt(best["total_param"].ToString()) < UnityBuiltins.parseInt(candidate["total_param"].ToString()))
                        {
                            best = candidate;
                            bestArea = area;
                        }
                    }
                }

                if (best == null)
                {
                    break;
                }

                // The pick is rejected if checkAlreadyExistInList reports it or its slot already
                // holds an ID. A rejection drops that list's head, so the next pass sees a new
                // head there.
                bool used = owner.checkAlreadyExistInList(best);
                if (editControlScript.playerUniqueIDs[bestArea] != null)
                {
                    used = true;
                }

                if (!used)
                {
                    editControlScript.playerUniqueIDs[bestArea] = best["player_unique_id"];
                    // Removes the chosen player from all 17 lists, matching on either unique ID or
                    // player_base_id. Each list loses only its first match before the loop breaks
                    // to the next list.
                    for (int area = 0; area <= 16; area++)
                    {
                        candidates = BooCoerce.To<List<object>>(candidateLists[area]);
                        for (int index = 0; index < candidates.Count; index++)
                        {
                            Dictionary<string, object> candidate = BooCoerce.To<Dictionary<string, object>>(candidates[index]);
                            if (best["player_unique_id"].ToString() == candidate["player_unique_id"].ToString() || best["player_base_id"].ToString() == candidate["player_base_id"].ToString())
                            {
                                candidates.RemoveAt(index);
                                candidateLists[area] = candidates;
                                break;
                            }
                        }
                    }

                    // Only a successful assignment counts toward the 11 slots; rejections just
                    // shorten a list.
                    filled++;
                }
                else
                {
                    candidates = BooCoerce.To<List<object>>(candidateLists[bestArea]);
                    candidates.RemoveAt(0);
                    candidateLists[bestArea] = candidates;
                }
            }

            // Writes positions 11 to 15 from keptIDs after the fill pass, which assigns only slots
            // 0 to 10.
            keptIndex = 0;
            for (int position = 11; position < 16; keptIndex++, position++)
            {
                editControlScript.playerUniqueIDs[position] = keptIDs[keptIndex];
            }

            // Any position still null or empty takes the first area 16 entry that
            // checkAlreadyExistInList does not report. If every entry is reported, the position
            // stays empty.
            for (int position = 0; position < 16; position++)
            {
                string uniqueID = BooCoerce.To<string>(editControlScript.playerUniqueIDs[position]);
                if (uniqueID == null || uniqueID == string.Empty)
                {
                    candidates = BooCoerce.To<List<object>>(candidateLists[16]);
                    for (int index = 0; index < candidates.Count; index++)
                    {
                        Dictionary<string, object> candidate = BooCoerce.To<Dictionary<string, object>>(candidates[index]);
                        if (!owner.checkAlreadyExistInList(candidate))
                        {
                            editControlScript.playerUniqueIDs[position] = candidate["player_unique_id"];
                            break;
                        }
                    }
                }
            }

            // These calls run only once playerUniqueIDs is final. They clear combo lines, rebuild
            // the sub and marge ID lists from the new array, and refresh the combo info.
            owner.StartCoroutine_Auto(owner.deleteComboLine());
            owner.createSubPlayerUniqueIDs();
            owner.createMargePlayerUniqueIDs();
            owner.comboInfoReplace();
            // Single yield. The whole rebuild has already happened by the time the caller receives
            // this null.
            yield return null;
        }
    }

    /// <summary>
    /// Coroutine for the edit-setting button. button is the pressed object, whose transitionInfos
    /// and transitionButtonScript components animate the panel change.
    /// </summary>
    [Serializable]
    internal sealed class OnEditSettingButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal GameObject button;
        internal editControlScript owner;

        public OnEditSettingButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            ((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDITSETTINGPANEL");
            string panelName = "newEditSettingPanel";
            bool playerChangeEnabled = false;
            // The player-change variant needs maintenance_detail to mark player_change_maintenance
            // as "0" and to list target decks. Any missing key, null value or empty list keeps the
            // default panel with playerChangeEnabled false.
            if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && dataControlScript.maintenance_detail["player_change_maintenance"] != null && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && dataControlScript.maintenance_detail["player_change_target_decks"] != null && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
            {
                // Example: target decks "2,5" become ",2,5,", and with currentFormTab 5 IndexOf
                // finds "5", selecting new2EditSettingPanel.
                string targetDecks = "," + dataControlScript.maintenance_detail["player_change_target_decks"].ToString() + ",";
                if (targetDecks.IndexOf(editControlScript.currentFormTab.ToString()) != -1)
                {
                    panelName = "new2EditSettingPanel";
                    playerChangeEnabled = true;
                }
            }

            // Tab 5 first refreshes the friend league. When the result is 1 and exactly one of
            // host_league and now_league is set, a popup is shown and the coroutine ends without
            // opening the panel. Any other result falls through to the panel.
            if (editControlScript.currentFormTab == 5)
            {
                yield return owner.StartCoroutine_Auto(((dataControlScript) owner.gameObject.GetComponent(typeof(dataControlScript))).sendGetUserFriendLeague());
                if (dataControlScript.result == 1)
                {
                    Dictionary<string, object> league = dataControlScript.userFriendLeague;
                    if (league["host_league"] != null && league["now_league"] == null)
                    {
                        yield return owner.StartCoroutine_Auto(((UIControlScript) owner.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1274")));
                        yield break;
                    }

                    if (league["host_league"] == null && league["now_league"] != null)
                    {
                        yield return owner.StartCoroutine_Auto(((UIControlScript) owner.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1275")));
                        yield break;
                    }
                }
            }

            // Waits for the panel to finish loading under editFormationPanel before
            // editSettingPanelCreateInit receives the player-change flag.
            yield return owner.StartCoroutine_Auto(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault(panelName, "editSettingPanel", owner.UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
            owner.StartCoroutine_Auto(((transitionInfos) button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
            owner.editSettingPanelCreateInit(playerChangeEnabled);
            owner.StartCoroutine_Auto(((transitionButtonScript) button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            // Starts EditSettingInitGenerator without waiting for it, then clears both
            // isFromLeaguer flags.
            owner.StartCoroutine_Auto(owner.editSettingInit());
            owner.isFromLeaguerParticipate = false;
            owner.isFromLeaguerHold = false;
        }
    }

    /// <summary>
    /// Configures the open edit-setting panel: back-button target, combo count visibility,
    /// formation positions, ID lists, labels and one-time tutorials.
    /// </summary>
    [Serializable]
    internal sealed class EditSettingInitGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal editControlScript owner;

        public EditSettingInitGenerator(editControlScript self_)
        {
            owner = self_;
        }

        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            Transform backButton = owner.editSetting.transform.Find("editSettingTopPanel/editSettingTopBackButton").transform;
            // editPanelType 0 sends the back button to onEditSettingBackButton and 1 to
            // onEditSettingBackButton2. Any other value leaves its target unchanged.
            if (editControlScript.editPanelType == 0)
            {
                ((UIButtonMessage) backButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onEditSettingBackButton";
            }
            else if (editControlScript.editPanelType == 1)
            {
                ((UIButtonMessage) backButton.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onEditSettingBackButton2";
            }

            if (dataControlScript.admin.ContainsKey("comboMaintenance"))
            {
                // comboMainte is updated only when admin has the key. Otherwise it keeps its
                // previous value, and a value of 1 hides the combo count panel.
                owner.comboMainte = UnityBuiltins.parseInt(dataControlScript.admin["comboMaintenance"].ToString());
            }

            if (owner.comboMainte == 1)
            {
                owner.editSetting.Find("editSettingCenterPanel/infoPanel/comboCountPanel").gameObject.SetActive(false);
            }
            else
            {
                owner.editSetting.Find("editSettingCenterPanel/infoPanel/comboCountPanel").gameObject.SetActive(true);
            }

            // Sets firstEditFlg and records the current playerCnt on the first visit or when the
            // player count has changed since the last one.
            if (!owner.firstEditFlg || owner.oldPlayerCnt != dataControlScript.playerCnt)
            {
                owner.firstEditFlg = true;
                owner.oldPlayerCnt = dataControlScript.playerCnt;
            }

            // Resets the bottom list index, then lays out formation positions before the ID lists,
            // labels and panel contents below are rebuilt from them.
            owner.newBottomPlayersCurrentIndex = 0;
            owner.makeFormationPos();
            if (owner.isPlayerChangeStrategy)
            {
                owner.editSettingPlayerChangeInit();
            }

            owner.createSubPlayerUniqueIDs();
            owner.createMargePlayerUniqueIDs();
            owner.StartCoroutine_Auto(owner.deleteComboLine());
            owner.nameLabelInit();
            owner.editSettingReplace();
            // The edit-setting tutorial appears while the ttrEdit key is absent; this coroutine
            // does not set that key itself. It closes the edit-top tutorial first and waits for
            // the new one to load before showing it.
            if (!PlayerPrefs.HasKey("ttrEdit"))
            {
                // Unity's implicit bool test on a GameObject is true only for a live object, so
                // the close runs only when that tutorial is present.
                if (owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditTopPanel").gameObject)
                {
                    yield return owner.StartCoroutine_Auto(owner.UIControl.tutorialWindowOff(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditTopPanel").gameObject));
                }

                yield return owner.StartCoroutine_Auto(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialEditSettingPanel", "dev_tutorialEditSettingPanel", owner.UIControl.commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, 44), new Vector3(1, 1, 1), "TUTORIAL"));
                owner.StartCoroutine_Auto(owner.UIControl.tutorialWindowOn(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSettingPanel").gameObject, 1f, 0.88f, 0f));
            }

            // Same maintenance test as the button handler. The player-change tutorial appears only
            // after ttrEdit exists, and then sets ttrEdit_PlayerChange so it is shown once.
            if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && dataControlScript.maintenance_detail["player_change_maintenance"] != null && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && dataControlScript.maintenance_detail["player_change_target_decks"] != null && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
            {
                string targetDecks = "," + dataControlScript.maintenance_detail["player_change_target_decks"].ToString() + ",";
                if (targetDecks.IndexOf(editControlScript.currentFormTab.ToString()) != -1 && PlayerPrefs.HasKey("ttrEdit") && !PlayerPrefs.HasKey("ttrEdit_PlayerChange"))
                {
                    yield return owner.StartCoroutine_Auto(((loadControlScript) owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorialEditPlayerChange", "dev_tutorialEditPlayerChange", owner.UIControl.commonPanel.transform.Find("tutorialPanel").transform, new Vector3(0, 0, -100), new Vector3(1, 1, 1), "TUTORIALEDITPLAYERCHANGE"));
                    owner.StartCoroutine_Auto(owner.UIControl.tutorialWindowOn(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditPlayerChange").gameObject, 1.5f, 0.88f, 1f));
                    PlayerPrefs.SetInt("ttrEdit_PlayerChange", 1);
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class OnFormationSelectButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// Pressed button whose transition components drive the panel change; it is passed on to
        /// each enumerator.
        /// </summary>
        internal GameObject button;
        internal editControlScript owner;

        public OnFormationSelectButtonGenerator(GameObject button, editControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        /// <summary>
        /// Each enumeration returns a fresh OnFormationSelectButtonEnumerator enumerator holding the same button and owner.
        /// </summary>
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnFormationSelectButtonEnumerator(button, owner);
        }

        [Serializable]
        internal sealed partial class OnFormationSelectButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            internal GameObject button;
            internal editControlScript owner;

            public OnFormationSelectButtonEnumerator(GameObject button, editControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// States: default loads the formation change panel, 2 points the window generator at
            /// it and loads the first-time tutorial, 3 shows that tutorial, 4 builds the window
            /// after the transition, and 1 is done.
            /// </summary>
            public override bool MoveNext()
            {
                // Yield(n, value) stores n as the next state and hands the started coroutine out
                // as Current, so each case runs only after the caller has waited on the previous
                // step.
                switch (_state)
                {
                    // Finished state: further MoveNext calls do nothing and report the end.
                    case 1:
                        return false;

                    case 2:
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        ((windowGeneratorScript)owner.gameObject.GetComponent(typeof(windowGeneratorScript))).setFormationChangeWindowPanel(owner.UIControl.editPanel.transform.Find("editFormationPanel/editFormationChangePanel/formationChangeWindowPanel").transform);
                        // The tutorial branch runs only while ttrFormation is absent; otherwise
                        // state 3 is skipped and the transition starts directly.
                        if (!PlayerPrefs.HasKey("ttrFormation"))
                        {
                            return Yield(3, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("tutorialEditFormationPanel", "tutorialEditFormationPanel", owner.UIControl.commonPanel.transform.Find("tutorialPanel").transform, "TUTORIAL")));
                        }
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));

                    case 3:
                        // The key is set when the tutorial is shown, so later presses go straight
                        // from state 2 to state 4.
                        PlayerPrefs.SetInt("ttrFormation", 1);
                        owner.StartCoroutine_Auto(owner.UIControl.tutrialWindowOn(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialEditFormationPanel").gameObject));
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));

                    case 4:
                        ((windowGeneratorScript)owner.gameObject.GetComponent(typeof(windowGeneratorScript))).makeFormationChangeWindow(button);
                        owner.StartCoroutine_Auto(owner.deleteComboLine());
                        owner.comboInfoReplace();
                        // YieldDefault(1) moves to the finished state, and returning false ends
                        // the coroutine without handing out another value.
                        YieldDefault(1);
                        return false;

                    default:
                        // Any state other than 1 to 4 loads the change panel under the
                        // EDITFOMATION tag and waits for it before state 2.
                        return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editFormationChangePanel", "editFormationChangePanel", owner.UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITFOMATION")));
                }
            }
        }
    }
}
