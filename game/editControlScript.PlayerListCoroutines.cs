/*
 * Coroutine state machines for the edit player screens: opening the player list, opening a
 * player's detail card, changing the leader, and checking and carrying out a player delete. Each
 * generator only stores the tapped button and the editControlScript, and each GetEnumerator call
 * hands both to a new enumerator, so separate runs do not share their step fields. Each MoveNext
 * starts the next step as a Unity coroutine and yields it together with the state to resume in, so
 * the following case runs only after that step finishes; state 1 ends the sequence. The list
 * enumerators load the edit panel, refresh the header and tab button, run the button transition
 * and then build the list window, while the card enumerators run the transition first and then
 * fill the detail panel. They share data through the script's fields sortType, tabName,
 * currentPlayerListPos, playerListPageCurrentIndex and deleteButton, the last set by
 * OnPlayerDeleteButtonEnumerator and read by PlayerDeleteEnumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class editControlScript : EditControlBase {
    internal sealed partial class OnPlayerListButtonGenerator : GenericGenerator<Coroutine> {
        /// <summary>
        /// The tapped button and the script are kept only so GetEnumerator can pass them on; the
        /// generator itself does no work.
        /// </summary>
        internal GameObject button;
        internal editControlScript self_;

        /// <summary>
        /// Only captures the arguments; nothing is loaded or found until the generator is
        /// enumerated and MoveNext runs.
        /// </summary>
        public OnPlayerListButtonGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        /// <summary>
        /// A new enumerator per call means listPanel and listTabButton from one run never leak into
        /// another run.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnPlayerListButtonEnumerator(button, self_);
        }

        internal sealed partial class OnPlayerListButtonEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            /// <summary>
            /// listPanel is assigned in state 2 and read again in state 3, so it must be a field to
            /// survive the yield between them.
            /// </summary>
            internal Transform listPanel;
            internal Transform listTabButton;
            internal GameObject button;
            /// <summary>
            /// All shared list state (sortType, tabName, currentPlayerListPos,
            /// playerListPageCurrentIndex) is read and written through owner.
            /// </summary>
            internal editControlScript owner;

            /// <summary>
            /// Stores the references only; listPanel and listTabButton stay null until state 2
            /// assigns them.
            /// </summary>
            public OnPlayerListButtonEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// The default branch handles the first call, since no case is listed for the starting
            /// state; it yields the panel load with next state 2, state 2 yields the transition
            /// with next state 3, and state 3 builds the list and sets state 1, after which
            /// MoveNext only returns false.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                // State 1 is terminal, so calling MoveNext again after completion yields nothing
                // more.
                case 1:
                    return false;
                case 2:
                    // The transition info setup is started but not waited on; only the
                    // doTransition coroutine at the end of this branch is yielded.
                    owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                    // Writes the current sortType into the header's white label so the header
                    // matches the order the list window is built with in state 3.
                    owner.playerListSortTypeReplace(owner.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, owner.sortType);
                    owner.UIControl.menuButtonSpriteChange("edit");
                    // These Find paths reach into the editPlayerPanel hierarchy loaded by the
                    // default branch; if a path is missing, Find returns null and reading
                    // .transform throws.
                    listPanel = owner.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
                    // The tab button is located by appending tabName to the listButtonPanel path,
                    // so a tabName of tabA resolves to listButtonPanel/tabA under
                    // playerListCenterPrefab.
                    listTabButton = owner.UIControl.editPanel.transform.Find(RuntimeServices.op_Addition("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", owner.tabName)).transform;
                    // playerListButtonReplace receives the current position and its return value
                    // is stored back, so state 3 builds the window at the position it returned
                    // rather than the one passed in.
                    owner.currentPlayerListPos = owner.playerListButtonReplace(listTabButton.gameObject, listPanel, owner.currentPlayerListPos);
                    // Yielding the transition with next state 3 delays building the list until the
                    // transition coroutine has finished.
                    return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                case 3:
                    // Opening this screen always starts at page 1. The OnPlayerListButtonFromDetailEnumerator and OnPlayerListButtonFromDeleteEnumerator generators
                    // leave playerListPageCurrentIndex unchanged and rebuild the page the user was
                    // already on.
                    owner.playerListPageCurrentIndex = 1;
                    ((windowGeneratorScript)owner.gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(listPanel, owner.currentPlayerListPos, 0, owner.sortType, owner.playerListPageCurrentIndex);
                    // The pager is refreshed after the window is built, so it reflects the page
                    // index of 1 set just before.
                    owner.playerListPagerReplace();
                    // YieldDefault(1) marks the sequence finished; returning false ends the
                    // coroutine without handing Unity another value.
                    YieldDefault(1);
                    return false;
                default:
                    // Entry step: loads editPlayerPanel under the edit panel and waits on it with
                    // next state 2, so every Find in state 2 runs against the loaded hierarchy.
                    return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", owner.UIControl.editPanel, "EDIT")));
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the edit player list after the screen is loaded and the button transition has run.
    /// Unlike OnPlayerListButtonEnumerator, it keeps the current page index.
    /// </summary>
    [Serializable]
    internal sealed class OnPlayerListButtonFromDetailGenerator : GenericGenerator<Coroutine> {
        /// <summary>
        /// Captured for GetEnumerator; each enumeration gets its own copy of both references.
        /// </summary>
        internal GameObject button;
        internal editControlScript self_;

        public OnPlayerListButtonFromDetailGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        /// <summary>
        /// Each call yields a fresh enumerator whose panel fields start unset.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnPlayerListButtonFromDetailEnumerator(button, self_);
        }

        /// <summary>
        /// editPlayerListPanel and currentPanel carry the list panel and the tab button found in
        /// state 2 across the transition yield into state 3.
        /// </summary>
        [Serializable]
        internal sealed class OnPlayerListButtonFromDetailEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal Transform editPlayerListPanel;
            internal Transform currentPanel;
            internal GameObject button;
            internal editControlScript self_;

            public OnPlayerListButtonFromDetailEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Same state order as OnPlayerListButtonEnumerator.MoveNext: load, then header, tab
            /// and transition, then build; state 3 passes playerListPageCurrentIndex unchanged
            /// instead of resetting it to 1.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // The button must carry both transitionInfos and transitionButtonScript, since
                    // this state reads one and yields the other's doTransition.
                    self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                    self_.playerListSortTypeReplace(self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, self_.sortType);
                    self_.UIControl.menuButtonSpriteChange("edit");
                    editPlayerListPanel = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
                    currentPanel = self_.UIControl.editPanel.transform.Find(RuntimeServices.op_Addition("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", self_.tabName)).transform;
                    // The position returned by playerListButtonReplace is stored on the script and
                    // reused by makePlayerNewListWindow in state 3.
                    self_.currentPlayerListPos = self_.playerListButtonReplace(currentPanel.gameObject, editPlayerListPanel, self_.currentPlayerListPos);
                    return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                case 3:
                    ((windowGeneratorScript)self_.gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(editPlayerListPanel, self_.currentPlayerListPos, 0, self_.sortType, self_.playerListPageCurrentIndex);
                    // The pager is redrawn for the unchanged page index after the window is
                    // rebuilt.
                    self_.playerListPagerReplace();
                    YieldDefault(1);
                    return false;
                default:
                    // Entry step: waits for the editPlayerPanel load before any Find into it in
                    // state 2.
                    return Yield(2, self_.StartCoroutine_Auto(((loadControlScript)self_.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", self_.UIControl.editPanel, "EDIT")));
                }
            }
        }
    }

    /// <summary>
    /// Same sequence as OnPlayerListButtonFromDetailGenerator, run from a different button. The rebuilt list keeps the current page
    /// and sort.
    /// </summary>
    [Serializable]
    internal sealed class OnPlayerListButtonFromDeleteGenerator : GenericGenerator<Coroutine> {
        /// <summary>
        /// Captured for GetEnumerator and passed to each new enumerator.
        /// </summary>
        internal GameObject button;
        internal editControlScript self_;

        public OnPlayerListButtonFromDeleteGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnPlayerListButtonFromDeleteEnumerator(button, self_);
        }

        [Serializable]
        internal sealed class OnPlayerListButtonFromDeleteEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            /// <summary>
            /// Both Transform fields keep Find results from state 2 for use in state 3 after the
            /// transition yield.
            /// </summary>
            internal Transform editPlayerListPanel;
            internal Transform currentPanel;
            internal GameObject button;
            internal editControlScript self_;

            public OnPlayerListButtonFromDeleteEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// PlayerDeleteEnumerator's state 4 calls owner.onPlayerListButtonFromDelete with the
            /// editPlayerNewDetailPanel GameObject as the button, so that object's transition
            /// components drive the states below.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // Only started, not awaited; state 3 waits on the doTransition coroutine
                    // yielded at the end of this branch.
                    self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                    self_.playerListSortTypeReplace(self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListTopPanel/playerListTopWhiteButton/whiteLabel").gameObject, self_.sortType);
                    self_.UIControl.menuButtonSpriteChange("edit");
                    editPlayerListPanel = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listPanel").transform;
                    currentPanel = self_.UIControl.editPanel.transform.Find(RuntimeServices.op_Addition("editPlayerPanel/editPlayerNewListPanel/playerListCenterPrefab/listButtonPanel/", self_.tabName)).transform;
                    // Stores the position returned by playerListButtonReplace so state 3 builds
                    // the window there.
                    self_.currentPlayerListPos = self_.playerListButtonReplace(currentPanel.gameObject, editPlayerListPanel, self_.currentPlayerListPos);
                    return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                case 3:
                    ((windowGeneratorScript)self_.gameObject.GetComponent(typeof(windowGeneratorScript))).makePlayerNewListWindow(editPlayerListPanel, self_.currentPlayerListPos, 0, self_.sortType, self_.playerListPageCurrentIndex);
                    // Pager refresh follows the window build and keeps the current page index.
                    self_.playerListPagerReplace();
                    YieldDefault(1);
                    return false;
                default:
                    // Entry step: loads editPlayerPanel and resumes in state 2 only after the load
                    // coroutine completes.
                    return Yield(2, self_.StartCoroutine_Auto(((loadControlScript)self_.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("editPlayerPanel", "editPlayerPanel", self_.UIControl.editPanel, "EDIT")));
                }
            }
        }
    }

    /// <summary>
    /// Opens the editPlayerDetailPanel for a tapped list card: the default branch waits on the
    /// transition of the transitionButtonScript three parents above the card, then state 2 sets the
    /// leader widgets, the delete button and the fired stamp, and fills the panel for the card's
    /// player.
    /// </summary>
    [Serializable]
    internal sealed class OnPlayerListCardOldGenerator : GenericGenerator<Coroutine> {
        internal GameObject button;
        internal editControlScript self_;

        public OnPlayerListCardOldGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnPlayerListCardOldEnumerator(button, self_);
        }

        /// <summary>
        /// playerUniqueID and the Transform fields are assigned in state 2 and used only within
        /// that state.
        /// </summary>
        [Serializable]
        internal sealed class OnPlayerListCardOldEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal Transform editPlayerDetailPanel;
            internal string playerUniqueID;
            internal Transform teamViewPlayerEditButton;
            internal Transform firedStamp;
            internal GameObject button;
            internal editControlScript self_;

            public OnPlayerListCardOldEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Two steps: default waits on the transition with next state 2, and state 2 fills the
            /// panel and sets state 1.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    editPlayerDetailPanel = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerDetailPanel").transform;
                    // The player's unique ID is read from the card's playerUniqueID child label
                    // and used for both the leader check and the panel fill.
                    playerUniqueID = ((labelReplaceScript)button.transform.Find("playerUniqueID").GetComponent(typeof(labelReplaceScript))).id;
                    // Compares the card's ID with user's leader_player_unique_id using Boo runtime
                    // equality; for the leader the leader button is hidden and the now-leader
                    // panel shown, otherwise the reverse, so exactly one of the two is active.
                    if (RuntimeServices.EqualityOperator(playerUniqueID, ((Dictionary<string, object>)DataControlBase.user)["leader_player_unique_id"]))
                    {
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, false);
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, true);
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, false);
                    }
                    // The delete button is prepared through editDeleteButtonInit; its
                    // playerUniqueID label is not written in this enumerator, unlike in
                    // OnPlayerListCardEnumerator.
                    teamViewPlayerEditButton = editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDeleteButton").transform;
                    self_.editDeleteButtonInit(teamViewPlayerEditButton);
                    // The Find result is tested through UnityEngine.Object's bool conversion,
                    // which is false when no firedStampPrefab child exists, so Destroy is skipped
                    // in that case.
                    if (editPlayerDetailPanel.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab"))
                    {
                        firedStamp = editPlayerDetailPanel.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab").transform;
                        // Object.Destroy is deferred until the end of the current frame, so the
                        // stamp object still exists during the rest of this step.
                        UnityEngine.Object.Destroy(firedStamp.gameObject);
                    }
                    // Fills the panel for the chosen ID after the leader and delete widgets have
                    // been set.
                    self_.editPlayerDetailInit2(editPlayerDetailPanel, playerUniqueID);
                    YieldDefault(1);
                    return false;
                default:
                    // Entry step: the transition comes from the component three levels above the
                    // card, so the card must stay nested at that depth; the panel is filled only
                    // after that transition completes.
                    return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.transform.parent.parent.parent.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Opens the editPlayerNewDetailPanel for a tapped card: points the transition's first open
    /// target at that panel, waits for the transition, then fills the panel and wires its leader,
    /// delete and discovery combo buttons to the card's player.
    /// </summary>
    [Serializable]
    internal sealed class OnPlayerListCardGenerator : GenericGenerator<Coroutine> {
        internal GameObject button;
        internal editControlScript self_;

        public OnPlayerListCardGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnPlayerListCardEnumerator(button, self_);
        }

        /// <summary>
        /// player_to_use holds the player's record and m_player_to_use its m_player entry, both
        /// read in state 2 to find the master player_id.
        /// </summary>
        [Serializable]
        internal sealed class OnPlayerListCardEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal Transform editPlayerDetailPanel;
            internal string playerUniqueID;
            internal Transform teamViewPlayerEditButton;
            internal Transform firedStamp;
            internal GameObject bookDiscoveryComboButton;
            internal Dictionary<string, object> player_to_use;
            internal Dictionary<string, object> m_player_to_use;
            internal GameObject button;
            internal editControlScript self_;

            public OnPlayerListCardEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Default sets openUI[0] and waits on the transition with next state 2; state 2 fills
            /// the panel and sets state 1.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    editPlayerDetailPanel = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").transform;
                    // The ID from the card's playerUniqueID label is the key for the player record
                    // lookup and is copied onto the detail panel's buttons below.
                    playerUniqueID = ((labelReplaceScript)button.transform.Find("playerUniqueID").GetComponent(typeof(labelReplaceScript))).id;
                    // Exactly one of the leader button and the now-leader panel ends up active,
                    // chosen by whether this ID equals user's leader_player_unique_id.
                    if (RuntimeServices.EqualityOperator(playerUniqueID, ((Dictionary<string, object>)DataControlBase.user)["leader_player_unique_id"]))
                    {
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, false);
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, true);
                    }
                    else
                    {
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton").gameObject, true);
                        NGUITools.SetActive(editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailNowLeaderPanel").gameObject, false);
                    }
                    ((labelReplaceScript)editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDetailLeaderButton/playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id = playerUniqueID;
                    // As with the leader button's label just before, the delete button's
                    // playerUniqueID label is set to this player's ID, so
                    // OnLeaderChangeButtonEnumerator and the delete enumerators, which read that
                    // label from their own button, act on this player.
                    teamViewPlayerEditButton = editPlayerDetailPanel.Find("adjustPanel/playerDetailBotPrefab/playerDeleteButton").transform;
                    ((labelReplaceScript)teamViewPlayerEditButton.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id = playerUniqueID;
                    // The delete button is prepared through editDeleteButtonInit2 after its
                    // playerUniqueID label has been written.
                    self_.editDeleteButtonInit2(teamViewPlayerEditButton);
                    // Removes an existing firedStampPrefab under the detail prefab; Destroy is
                    // deferred to the end of the frame.
                    if (editPlayerDetailPanel.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab"))
                    {
                        firedStamp = editPlayerDetailPanel.Find("adjustCenterPanel/playerDetailPrefab/firedStampPrefab").transform;
                        UnityEngine.Object.Destroy(firedStamp.gameObject);
                    }
                    // Fills the new detail panel for the chosen player before the discovery combo
                    // button is wired.
                    self_.editPlayerDetailInit3(editPlayerDetailPanel, playerUniqueID);
                    // The discovery combo button's UIButtonMessage target is set to this script's
                    // GameObject, so the NGUI message it sends reaches components on that object.
                    bookDiscoveryComboButton = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel/adjustPanel/playerDetailBotPrefab/discoveryComboButton").gameObject;
                    ((UIButtonMessage)bookDiscoveryComboButton.GetComponent(typeof(UIButtonMessage))).target = self_.gameObject;
                    // as gives null for a value that is not a Dictionary<string, object>, and
                    // indexing m_player on the next line would then throw a
                    // NullReferenceException.
                    player_to_use = DataControlBase.player[playerUniqueID] as Dictionary<string, object>;
                    object masterPlayer = player_to_use["m_player"];
                    // m_player is passed through RuntimeServices.Coerce only when it is not
                    // already a Dictionary<string, object>; the cast after it still requires that
                    // type.
                    if (!(masterPlayer is Dictionary<string, object>))
                    {
                        masterPlayer = RuntimeServices.Coerce(masterPlayer, typeof(Dictionary<string, object>));
                    }
                    m_player_to_use = (Dictionary<string, object>)masterPlayer;
                    ((playerBookPlayerID)bookDiscoveryComboButton.GetComponent(typeof(playerBookPlayerID))).player_id = m_player_to_use["player_id"].ToString();
                    // The combo button's player_id is set from the master record's player_id
                    // before the sequence ends.
                    YieldDefault(1);
                    return false;
                default:
                    ((transitionButtonScript)button.transform.parent.parent.parent.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = self_.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").gameObject;
                    // openUI[0] of that transitionButtonScript is first pointed at
                    // editPlayerNewDetailPanel so this transition opens the new panel; the array
                    // must already have an element, since it is replaced rather than added.
                    return Yield(2, self_.StartCoroutine_Auto(((transitionButtonScript)button.transform.parent.parent.parent.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                }
            }
        }
    }

    /// <summary>
    /// Sends a leader change for the player on the tapped leader button and, when the request
    /// reports success, runs the button transition and swaps the button for the now-leader panel.
    /// </summary>
    [Serializable]
    internal sealed class OnLeaderChangeButtonGenerator : GenericGenerator<Coroutine> {
        internal GameObject button;
        internal editControlScript self_;

        public OnLeaderChangeButtonGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnLeaderChangeButtonEnumerator(button, self_);
        }

        /// <summary>
        /// playerUniqueID is read in the default branch and passed to sendChangeLeader.
        /// </summary>
        [Serializable]
        internal sealed class OnLeaderChangeButtonEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal string playerUniqueID;
            internal GameObject button;
            internal editControlScript self_;

            public OnLeaderChangeButtonEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Default sends the request and waits with next state 2; state 2 checks the result and
            /// either ends or waits on the transition with next state 3; state 3 updates the
            /// widgets.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // The static dataControlScript.result is read once sendChangeLeader has
                    // finished; any value other than 1 ends the coroutine with no transition and
                    // no widget change.
                    if (dataControlScript.result != 1)
                    {
                        YieldDefault(1);
                        return false;
                    }
                    // Success path: the button's own transition runs before the widgets are
                    // swapped in state 3.
                    return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                case 3:
                    // After success the leader button is hidden and the sibling "now leader" panel
                    // is shown, matching what OnPlayerListCardOldEnumerator and OnPlayerListCardEnumerator display for the current leader.
                    NGUITools.SetActive(button.gameObject, false);
                    // The now-leader panel is found as a sibling under the button's parent, so
                    // both must stay children of the same object.
                    NGUITools.SetActive(button.transform.parent.Find("playerDetailNowLeaderPanel").gameObject, true);
                    YieldDefault(1);
                    return false;
                default:
                    // The ID comes from the button's playerUniqueID child label, which
                    // OnPlayerListCardEnumerator writes when the new detail panel opens.
                    playerUniqueID = ((labelReplaceScript)button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id;
                    // StartCoroutine returns a Coroutine like StartCoroutine_Auto, so yielding it
                    // makes state 2 wait for the request to finish.
                    return Yield(2, self_.StartCoroutine(((dataControlScript)self_.GetComponent(typeof(dataControlScript))).sendChangeLeader(playerUniqueID)));
                }
            }
        }
    }

    /// <summary>
    /// Checks whether the player on the tapped delete button may be deleted and, when allowed,
    /// opens the confirmation popup that matches the player's rarity.
    /// </summary>
    [Serializable]
    internal sealed class OnPlayerDeleteButtonGenerator : GenericGenerator<Coroutine> {
        internal GameObject button;
        internal editControlScript self_;

        public OnPlayerDeleteButtonGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnPlayerDeleteButtonEnumerator(button, self_);
        }

        /// <summary>
        /// result holds the checkCanDeletePlayer code, and player_data is the master record whose
        /// rare value selects the popup.
        /// </summary>
        [Serializable]
        internal sealed class OnPlayerDeleteButtonEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            internal int result;
            internal string sendPlayerUniqueID;
            internal string player_id;
            internal Dictionary<string, object> player_data;
            internal GameObject button;
            internal editControlScript self_;

            public OnPlayerDeleteButtonEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                this.self_ = self_;
            }

            /// <summary>
            /// Default checks the player and either shows a message and ends, or picks the popup
            /// and waits on SetTransitionAll with next state 2; state 2 waits on doTransition with
            /// next state 3; state 3 ends.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // After the popup path is set and SetTransitionAll has finished, the button's
                    // transition runs before the sequence ends.
                    return Yield(3, self_.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                case 3:
                    YieldDefault(1);
                    return false;
                default:
                    // The tapped button is stored in deleteButton before any check, so
                    // PlayerDeleteEnumerator later closes the popup through this same button.
                    self_.deleteButton = button;
                    // Codes 1 and 2 each open an info popup with their own word key (738 and 739)
                    // and end without opening the confirmation; any other code continues to the
                    // popup choice.
                    result = self_.checkCanDeletePlayer(button);
                    if (result == 1)
                    {
                        self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("738")));
                        YieldDefault(1);
                        return false;
                    }
                    if (result == 2)
                    {
                        self_.StartCoroutine_Auto(self_.UIControl.openInfoPopUp(languageControlScript.getWord("739")));
                        YieldDefault(1);
                        return false;
                    }
                    sendPlayerUniqueID = ((labelReplaceScript)button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id;
                    // The unique ID is mapped to a master player ID by playerUniqueIDToID, coerced
                    // to string when needed, and used as the key into m_player.
                    object playerID = dataControlScript.playerUniqueIDToID(sendPlayerUniqueID);
                    if (!(playerID is string))
                    {
                        playerID = RuntimeServices.Coerce(playerID, typeof(string));
                    }
                    player_id = (string)playerID;
                    object masterPlayer = DataControlBase.m_player[player_id];
                    if (!(masterPlayer is Dictionary<string, object>))
                    {
                        masterPlayer = RuntimeServices.Coerce(masterPlayer, typeof(Dictionary<string, object>));
                    }
                    player_data = (Dictionary<string, object>)masterPlayer;
                    // rare is parsed from its string form: below 5 opens editPopUpPlayerDelete and
                    // 5 or above opens editPopUpPlayerDeleteSRare, so rare 4 gives the first popup
                    // and rare 5 the second.
                    if (UnityBuiltins.parseInt(player_data["rare"].ToString()) < 5)
                    {
                        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/editPanel/editPopUpPanel/editPopUpPlayerDelete";
                    }
                    else
                    {
                        ((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openPopUp = "mainPanel/editPanel/editPopUpPanel/editPopUpPlayerDeleteSRare";
                    }
                    // openPopUp is assigned before SetTransitionAll is started, and the coroutine
                    // resumes in state 2 once that setup finishes.
                    return Yield(2, self_.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                }
            }
        }
    }

    /// <summary>
    /// Generator over YieldInstruction, unlike the Coroutine generators above. Its enumerator keeps
    /// the tapped button and the script in button and owner.
    /// </summary>
    [Serializable]
    internal sealed class PlayerDeleteGenerator : GenericGenerator<YieldInstruction> {
        internal GameObject button;
        internal editControlScript self_;

        public PlayerDeleteGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        /// <summary>
        /// Each call creates a new PlayerDeleteEnumerator from the stored button and script.
        /// </summary>
        public override IEnumerator<YieldInstruction> GetEnumerator() {
            return new PlayerDeleteEnumerator(button, self_);
        }

        [Serializable]
        internal sealed partial class PlayerDeleteEnumerator : GenericGeneratorEnumerator<YieldInstruction>, IEnumerator {
            /// <summary>
            /// playerUniqueID holds the ID sent to sendDeletePlayer, and delStatus holds the
            /// checkCanDeletePlayer code for this enumerator's button.
            /// </summary>
            internal string playerUniqueID;
            internal string hil;
            internal Dictionary<string, object> him;
            internal int delStatus;
            internal Dictionary<string, object> hio;
            internal Transform hip;
            internal float hiq;
            internal Vector3 hir;
            internal float his;
            internal Vector3 hit;
            internal GameObject button;
            internal editControlScript owner;

            public PlayerDeleteEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// States: default checks the player and sends the delete, 2 and 3 close the
            /// confirmation through the stored delete button, 4 rebuilds the player list, and 1 is
            /// done.
            /// </summary>
            public override bool MoveNext() {
                switch (_state) {
                case 1:
                    return false;
                case 2:
                    // States 2 and 3 act on owner.deleteButton rather than this enumerator's
                    // button, so OnPlayerDeleteButtonEnumerator must have run first and set it, or
                    // reading its gameObject throws.
                    return Yield(3, owner.StartCoroutine_Auto(((transitionInfos)owner.deleteButton.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                case 3:
                    // The stored delete button's transition runs only after its transition info
                    // setup in state 2 has finished.
                    return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)owner.deleteButton.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                case 4:
                    // Rebuilds the list through onPlayerListButtonFromDelete with the
                    // editPlayerNewDetailPanel GameObject as the button, and finishes in state 5
                    // once that coroutine completes.
                    return Yield(5, owner.StartCoroutine_Auto(owner.onPlayerListButtonFromDelete(owner.UIControl.editPanel.transform.Find("editPlayerPanel/editPlayerNewDetailPanel").gameObject)));
                case 5:
                    YieldDefault(1);
                    return false;
                default:
                    // The same codes as in OnPlayerDeleteButtonEnumerator: 1 and 2 show their
                    // messages and stop, any other value sends the delete.
                    delStatus = owner.checkCanDeletePlayer(button);
                    if (delStatus == 1) {
                        owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("738")));
                    } else if (delStatus == 2) {
                        owner.StartCoroutine_Auto(owner.UIControl.openInfoPopUp(languageControlScript.getWord("739")));
                    } else {
                        playerUniqueID = ((labelReplaceScript)button.transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id;
                        // The ID is read from the button's playerUniqueID label, and state 2
                        // starts only after sendDeletePlayer has finished.
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)owner.GetComponent(typeof(dataControlScript))).sendDeletePlayer(playerUniqueID)));
                    }
                    // Reached only from the two blocked cases, after their info popup has been
                    // started; the coroutine ends without sending anything.
                    YieldDefault(1);
                    return false;
                }
            }
        }
    }

    [Serializable]
    internal sealed partial class OnEditSettingBackButtonGenerator : GenericGenerator<Coroutine> {
        /// <summary>
        /// Captured for GetEnumerator, which passes both to a new
        /// OnEditSettingBackButtonEnumerator.
        /// </summary>
        internal GameObject button;
        internal editControlScript self_;

        public OnEditSettingBackButtonGenerator(GameObject button, editControlScript self_) {
            this.button = button;
            this.self_ = self_;
        }

        /// <summary>
        /// Each call creates a new enumerator from the stored button and script.
        /// </summary>
        public override IEnumerator<Coroutine> GetEnumerator() {
            return new OnEditSettingBackButtonEnumerator(button, self_);
        }

        [Serializable]
        internal sealed partial class OnEditSettingBackButtonEnumerator : GenericGeneratorEnumerator<Coroutine>, IEnumerator {
            /// <summary>
            /// Enumerator state for OnEditSettingBackButtonGenerator. The constructor stores the tapped button in button and the
            /// script in owner.
            /// </summary>
            internal GameObject change1Tag;
            internal Transform change2Tag;
            internal GameObject button;
            internal editControlScript owner;

            public OnEditSettingBackButtonEnumerator(GameObject button, editControlScript self_) {
                this.button = button;
                owner = self_;
            }
        }
    }
}
