/*
 * Runs Unity coroutines built as Boo generator state machines. Each generator captures its
 * arguments and creates a fresh enumerator, whose MoveNext resumes at the integer _state set by
 * the previous Yield; state 1 ends the run. The CT back-button handler first makes sure player
 * data has arrived. It then picks the tournament, ceremony or result panel, writes it into the
 * button's transition targets and waits for the wipe. The CP enemy-info coroutine fetches one
 * opponent, fills the info panel with the leader and up to four earlier matches, and starts a
 * second variant when no match qualifies. The ranking coroutine loads its panel, fetches the
 * ranking once per owner flag, and opens the player's group after the transition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class matchControlScript : MonoBehaviour
{
    internal sealed partial class OnCTMatchHighLightBackButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal sealed partial class OnCTMatchHighLightBackButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Resumes by _state. State 0 checks player data, states 2 and 3 form a retry loop
            /// around sendGetPlayer, states 4 and 5 run after the wipe, and state 1 ends the run.
            /// When player data is already present on entry, control drops straight into the panel
            /// choice below.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // A failed fetch yields one empty frame and sets state 3, which restarts
                        // the request. The loop therefore repeats until the result code is 1, and
                        // no panel is chosen in the meantime.
                        if (!(dataControlScript.result == 1))
                        {
                            return YieldDefault(3);
                        }
                        break;
                    case 3:
                        // Sends the same request again; its result is checked once more in state
                        // 2.
                        return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendGetPlayer(true)));
                    case 4:
                        // Final-match path: nothing remains after the wipe, so the run ends.
                        YieldDefault(1);
                        return false;
                    case 5:
                        // Result path: the result panel is filled only after the wipe, using the
                        // id chosen before it. Clearing CTCardButton means a later press without a
                        // new card button falls back to CTHighlightID.
                        owner.CTResultReplace(id);
                        owner.CTCardButton = null;
                        YieldDefault(1);
                        return false;
                    default:
                        // First entry. The player request and its retry loop are skipped when
                        // receivedPlayer is already set.
                        if (!dataControlScript.receivedPlayer)
                        {
                            return Yield(2, owner.StartCoroutine_Auto(owner.dataControl.sendGetPlayer(true)));
                        }
                        break;
                }
                // The three panel choices are checked in this order and the first match wins. Each
                // one rewrites the button's openUI array before the wipe, because the transition
                // opens whatever that array holds.
                if (owner.isWatchCTFinalMatch)
                {
                    // The flag is cleared at once, so the next back press takes one of the other
                    // two paths.
                    owner.isWatchCTFinalMatch = false;
                    // Only the tournament panel and the bottom menu are opened here; unlike the
                    // result path, the status panel is left out.
                    nextTransitionPanel = ((Component)((Component)owner.userMatch).transform.Find("cupMatchPanel/CTTournamentPanel")).transform;
                    ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[]
                    {
                        ((Component)nextTransitionPanel).gameObject,
                        ((Component)owner.UIControl.menuBottomPanel).gameObject
                    };
                    // Waits for the wipe and resumes at state 4, which only ends the run.
                    return Yield(4, owner.StartCoroutine_Auto(((highlightControlScript)((Component)owner).gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1)));
                }
                // Needs a card button, cupMatchMode 1, no saved CTCeremony key for the current
                // cup, and a saved CTHighlight value of exactly 127 for it. The keys are the cup
                // id with a suffix appended, so each cup keeps its own pair.
                if (owner.CTCardButton != null && owner.cupMatchMode == 1 && !PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTCeremony") && PlayerPrefs.HasKey(dataControlScript.currentCup_id + "CTHighlight") && PlayerPrefs.GetInt(dataControlScript.currentCup_id + "CTHighlight") == 127)
                {
                    nextTransitionPanel = ((Component)((Component)owner.userMatch).transform.Find("cupMatchPanel/CTCeremonyPanel")).transform;
                    ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[]
                    {
                        ((Component)nextTransitionPanel).gameObject
                    };
                    // CTDataReady is lowered before CTCeremonyInit starts. That coroutine runs on
                    // its own, and this run ends without waiting for it or running a wipe.
                    owner.CTDataReady = false;
                    owner.StartCoroutine_Auto(owner.CTCeremonyInit(button));
                    YieldDefault(1);
                    return false;
                }
                if (owner.CTCardButton != null)
                {
                    // The id is read from the card button before makeCTCard starts. makeCTCard
                    // receives the button's great-grandparent and is not awaited.
                    id = owner.getIDFromButton(owner.CTCardButton);
                    owner.StartCoroutine_Auto(owner.windowGenerator.makeCTCard(owner.CTCardButton.transform.parent.parent.parent));
                    owner.CTDataReady = false;
                }
                else
                {
                    // Without a card button the stored highlight id is used and no card is built.
                    id = owner.CTHighlightID;
                }
                // The result panel opens together with the status panel and the bottom menu.
                nextTransitionPanel = ((Component)((Component)owner.userMatch).transform.Find("cupMatchPanel/CTResultPanel")).transform;
                ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI = new UnityEngine.GameObject[]
                {
                    ((Component)nextTransitionPanel).gameObject,
                    ((Component)owner.UIControl.statusPanel).gameObject,
                    ((Component)owner.UIControl.menuBottomPanel).gameObject
                };
                // Resumes at state 5, where the result panel is filled with id.
                return Yield(5, owner.StartCoroutine_Auto(((highlightControlScript)((Component)owner).gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1)));
            }
        }
    }

    /// <summary>
    /// Captures the button and a schedule index, so each enumeration starts its own run with
    /// separate progress.
    /// </summary>
    [Serializable]
    internal sealed class CPEnemyTeamInfoReplaceGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject button;
        /// <summary>
        /// Index into dataControlScript.CPSchedule; the same number is also written into the page
        /// name bar.
        /// </summary>
        internal int id;
        internal matchControlScript owner;

        public CPEnemyTeamInfoReplaceGenerator(UnityEngine.GameObject button, int id, matchControlScript self_)
        {
            this.button = button;
            this.id = id;
            owner = self_;
        }

        /// <summary>
        /// Builds a new enumerator on every call, so runs never share state.
        /// </summary>
        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new matchControlScript.CPEnemyTeamInfoReplaceGenerator.CPEnemyTeamInfoReplaceEnumerator(button, id, owner);

        [Serializable]
        internal sealed class CPEnemyTeamInfoReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Locals of MoveNext are kept in fields so their values survive across yields. This
            /// entry is read before the request and read again after it for the leader player.
            /// </summary>
            internal System.Collections.Generic.Dictionary<string, object> scheduleData;

            /// <summary>
            /// The CPEnemyTeamInfoPanel found once the request succeeds; every later lookup is
            /// relative to it.
            /// </summary>
            internal UnityEngine.Transform panel;

            internal System.Collections.Generic.Dictionary<string, object> leaderPlayer;

            internal string playerId;

            internal System.Collections.Generic.Dictionary<string, object> leaderBase;

            internal string displayName;

            /// <summary>
            /// First holds the cup panel, then is reused for the match window that receives the
            /// cards.
            /// </summary>
            internal UnityEngine.Transform targetPanel;

            internal UnityEngine.Component[] contents;

            internal UnityEngine.Component content;

            /// <summary>
            /// Number of cards placed, from 0 to 4. It drives the grid position, the drag switch
            /// and the fallback when it stays 0.
            /// </summary>
            internal int cardCount;

            /// <summary>
            /// Position in CPEnemySchedule; this index, not the card count, is written into each
            /// card's children.
            /// </summary>
            internal int scheduleIndex;

            internal System.Collections.Generic.Dictionary<string, object> enemyMatch;

            internal int cupNumber;

            internal UnityEngine.Transform matchCard;

            internal float cardY;

            internal int loopIndex;

            internal UnityEngine.Component[] loopContents;

            internal int loopLength;

            internal int clipY;

            internal UnityEngine.Vector4 clipRange;

            internal int panelY;

            internal UnityEngine.Vector3 panelPosition;

            internal UnityEngine.GameObject button;

            internal int id;

            internal matchControlScript owner;

            public CPEnemyTeamInfoReplaceEnumerator(UnityEngine.GameObject button, int id, matchControlScript self_)
            {
                this.button = button;
                this.id = id;
                owner = self_;
            }

            /// <summary>
            /// States: 0 sends the enemy-info request, 2 checks it and opens the window, 3 fills
            /// the panel, 4 ends after the transition, and 1 is terminal.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Any result other than 1 ends the run with the panel neither opened nor
                        // filled.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // Only the first openUI entry is replaced; the rest of the array is kept.
                        panel = ((Component)((Component)owner.userMatch).transform.Find("cupMatchPanel/CPEnemyTeamInfoPanel")).transform;
                        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)panel).gameObject;
                        // The fill waits for activeWindow to finish, then resumes in state 3.
                        return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow()));
                    case 3:
                        break;
                    case 4:
                        YieldDefault(1);
                        return false;
                    default:
                        scheduleData = dataControlScript.CPSchedule[id] as System.Collections.Generic.Dictionary<string, object>;
                        // The request uses the enemy and cup ids from this schedule entry. The
                        // final false is one point where it differs from the second variant, which
                        // passes true.
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).sendGetCPEnemyInfo(scheduleData["user_enemy_id"].ToString(), scheduleData["cup_id"].ToString(), false)));
                }
                // Puts the drag panel back to a fixed scroll position on every fill: clip range y
                // becomes -98 and the panel's local y becomes 0.
                clipY = -98;
                // clipRange is a Vector4 struct, so the property returns a copy; the line after
                // the change writes it back, and without that write nothing changes.
                clipRange = ((UIPanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
                clipRange.y = clipY;
                ((UIPanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
                panelY = 0;
                // localPosition is also a struct copy and is assigned back after y is changed.
                panelPosition = ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition;
                panelPosition.y = panelY;
                ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition = panelPosition;
                object obj = scheduleData["enemy_user_leader_player"];
                leaderPlayer = ((System.Collections.Generic.Dictionary<string, object>)((obj is System.Collections.Generic.Dictionary<string, object>) ? obj : Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, object>))));
                // Falls back to the id 9999 when player_id is missing, null or renders as empty.
                // The same id drives both the sprite replaced below and the text set in the player
                // window.
                playerId = "9999";
                if (leaderPlayer.ContainsKey("player_id") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(leaderPlayer["player_id"], null) && leaderPlayer["player_id"].ToString() != string.Empty)
                {
                    playerId = leaderPlayer["player_id"].ToString();
                }
                ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerId, ((Component)panel).gameObject, 1);
                obj = leaderPlayer["base"];
                leaderBase = ((System.Collections.Generic.Dictionary<string, object>)((obj is System.Collections.Generic.Dictionary<string, object>) ? obj : Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, object>))));
                // The name label stays empty when display_name is missing or null.
                displayName = string.Empty;
                if (leaderBase.ContainsKey("display_name") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(leaderBase["display_name"], null))
                {
                    displayName = leaderBase["display_name"].ToString();
                }
                ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(playerId, ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel")).gameObject);
                ((UILabel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = displayName;
                ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(id.ToString(), ((Component)((Component)panel).transform.Find("pageNameBarPrefab")).gameObject);
                // The cup panel is rebuilt from dataControlScript.CPEnemyUser, which is read after
                // the request has completed.
                targetPanel = ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel")).transform;
                ((leagueControlScript)((Component)owner).gameObject.GetComponent(typeof(leagueControlScript))).cupPanelReplace(targetPanel, dataControlScript.CPEnemyUser);
                targetPanel = ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/matchWindowPanel")).transform;
                // GetComponentsInChildren also returns a component on matchWindowPanel itself,
                // which is why that name is spared below. Unity defers Destroy until the end of
                // the frame, so the old objects still exist while the new cards are added in this
                // same step.
                contents = ((Component)targetPanel).gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));
                for (loopIndex = 0, loopContents = contents, loopLength = loopContents.Length; loopIndex < loopLength; loopIndex++)
                {
                    content = loopContents[loopIndex];
                    if (((UnityEngine.Object)content).name != "matchWindowPanel")
                    {
                        UnityEngine.Object.Destroy(((Component)content).gameObject);
                    }
                }
                // Cards come from CPEnemySchedule in list order. An entry is skipped if it is not
                // exactly Dictionary<string, object>, if its user_form_id is null, or if
                // checkDuringCPIndex reports its cup.
                cardCount = 0;
                for (scheduleIndex = 0; scheduleIndex < dataControlScript.CPEnemySchedule.Count; scheduleIndex++)
                {
                    // GetType equality demands the exact type, so even a derived dictionary type
                    // is skipped.
                    if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.CPEnemySchedule[scheduleIndex].GetType(), typeof(System.Collections.Generic.Dictionary<string, object>)))
                    {
                        continue;
                    }
                    obj = dataControlScript.CPEnemySchedule[scheduleIndex];
                    enemyMatch = ((System.Collections.Generic.Dictionary<string, object>)((obj is System.Collections.Generic.Dictionary<string, object>) ? obj : Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, object>))));
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(enemyMatch["user_form_id"], null))
                    {
                        continue;
                    }
                    // cup_number counts from one, while checkDuringCPIndex takes a zero-based
                    // index, so cup 3 is checked as 2.
                    cupNumber = UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["cup_number"].ToString());
                    if (owner.scheduleControl.checkDuringCPIndex(cupNumber - 1))
                    {
                        continue;
                    }
                    // Cards are named by card count rather than schedule index, giving
                    // enemyMatchCard0 to enemyMatchCard3.
                    matchCard = (UnityEngine.Transform)UnityEngine.Object.Instantiate(owner.cup_enemyMatchCardPrefab);
                    ((UnityEngine.Object)((Component)matchCard).gameObject).name = "enemyMatchCard" + cardCount;
                    ((Component)matchCard).transform.parent = ((Component)targetPanel).transform;
                    // Two-column grid: x is 304 times cardCount % 2, and cards 0 and 1 sit at y 0
                    // while cards 2 and 3 sit at y -244. Card 3, for example, lands at (304,
                    // -244).
                    if (cardCount < 2)
                    {
                        cardY = 0f;
                    }
                    else
                    {
                        cardY = -244f;
                    }
                    ((Component)matchCard).transform.localPosition = new Vector3((float)(304 * (cardCount % 2)), cardY, 0f);
                    ((Component)matchCard).transform.localScale = new Vector3(1f, 1f, 1f);
                    ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(scheduleIndex.ToString(), ((Component)matchCard).gameObject);
                    ((UILabel)((Component)((Component)matchCard).transform.Find("titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + enemyMatch["cup_number"].ToString() + languageControlScript.getWord("119");
                    // Compares goals from the user's side: more user goals shows WIN, fewer shows
                    // LOSE, and equal shows DRAW. For example, 2 to 1 gives WIN and 1 to 1 gives
                    // DRAW. The bracketed hex prefix is an NGUI color tag.
                    if (UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["user_goal_count"].ToString()) > UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["enemy_goal_count"].ToString()))
                    {
                        ((UILabel)((Component)((Component)matchCard).transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffa200]WIN";
                    }
                    else
                    {
                        if (UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["user_goal_count"].ToString()) < UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["enemy_goal_count"].ToString()))
                        {
                            ((UILabel)((Component)((Component)matchCard).transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[1778bc]LOSE";
                        }
                        else
                        {
                            ((UILabel)((Component)((Component)matchCard).transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffffff]DRAW";
                        }
                    }
                    // Stops at the fourth card even if more entries remain.
                    cardCount++;
                    if (cardCount >= 4)
                    {
                        break;
                    }
                }
                // Dragging is enabled only when the second row holds a card, that is, with three
                // or four cards.
                if (cardCount >= 3)
                {
                    ((UnityEngine.Behaviour)(UIDraggablePanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = true;
                }
                else
                {
                    ((UnityEngine.Behaviour)(UIDraggablePanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;
                }
                // When no match qualified, the second variant is started without waiting and this
                // run ends. In that case the loading panel is not hidden and doTransition is not
                // run here.
                if (cardCount == 0)
                {
                    owner.StartCoroutine_Auto(owner.CPEnemyTeamInfoReplace2(button, id));
                    YieldDefault(1);
                    return false;
                }
                // The loading panel is hidden only when at least one card exists; the run then
                // waits for doTransition and ends in state 4.
                NGUITools.SetActive(((Component)((UIControlScript)((Component)owner).gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
                return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
            }

        }
    }

    /// <summary>
    /// Captures the same button, index and owner as CPEnemyTeamInfoReplaceGenerator, with a fresh
    /// enumerator per run.
    /// </summary>
    [Serializable]
    internal sealed class CPEnemyTeamInfoReplace2Generator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject button;
        internal int id;
        internal matchControlScript owner;

        public CPEnemyTeamInfoReplace2Generator(UnityEngine.GameObject button, int id, matchControlScript self_)
        {
            this.button = button;
            this.id = id;
            owner = self_;
        }

        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new matchControlScript.CPEnemyTeamInfoReplace2Generator.CPEnemyTeamInfoReplace2Enumerator(button, id, owner);

        [Serializable]
        internal sealed class CPEnemyTeamInfoReplace2Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            internal System.Collections.Generic.Dictionary<string, object> scheduleData;

            internal UnityEngine.Transform panel;

            internal System.Collections.Generic.Dictionary<string, object> leaderPlayer;

            internal string playerId;

            internal System.Collections.Generic.Dictionary<string, object> leaderBase;

            internal string displayName;

            internal UnityEngine.Transform targetPanel;

            internal UnityEngine.Component[] contents;

            internal UnityEngine.Component content;

            /// <summary>
            /// Cards placed, capped at 4. Here it decides only the drag switch, since zero cards
            /// triggers nothing.
            /// </summary>
            internal int cardCount;

            internal int scheduleIndex;

            internal System.Collections.Generic.Dictionary<string, object> enemyMatch;

            internal UnityEngine.Transform matchCard;

            internal float cardY;

            internal int loopIndex;

            internal UnityEngine.Component[] loopContents;

            internal int loopLength;

            internal int clipY;

            internal UnityEngine.Vector4 clipRange;

            internal int panelY;

            internal UnityEngine.Vector3 panelPosition;

            internal UnityEngine.GameObject button;

            internal int id;

            internal matchControlScript owner;

            public CPEnemyTeamInfoReplace2Enumerator(UnityEngine.GameObject button, int id, matchControlScript self_)
            {
                this.button = button;
                this.id = id;
                owner = self_;
            }

            /// <summary>
            /// Same steps as CPEnemyTeamInfoReplaceEnumerator, except that no match is filtered by cup index and there is no
            /// fallback when nothing is shown. It ends after filling the panel.
            /// </summary>
            public override bool MoveNext()
            {
                // States: 0 sends the request, 2 checks it and runs doTransition, 3 fills the
                // panel, and 1 ends. The panel is shown before it is filled, and nothing is
                // awaited after the fill.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        panel = ((Component)((Component)owner.userMatch).transform.Find("cupMatchPanel/CPEnemyTeamInfoPanel")).transform;
                        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = ((Component)panel).gameObject;
                        // doTransition is awaited here, whereas the first variant awaits
                        // activeWindow; filling follows in state 3.
                        return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)((Component)button.transform).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 3:
                        break;
                    default:
                        scheduleData = dataControlScript.CPSchedule[id] as System.Collections.Generic.Dictionary<string, object>;
                        // Same request as the first variant, but with true as the last argument.
                        return Yield(2, owner.StartCoroutine_Auto(((dataControlScript)((Component)owner).gameObject.GetComponent(typeof(dataControlScript))).sendGetCPEnemyInfo(scheduleData["user_enemy_id"].ToString(), scheduleData["cup_id"].ToString(), true)));
                }
                // Same scroll reset as in CPEnemyTeamInfoReplaceEnumerator: clip y -98 and panel offset y 0.
                clipY = -98;
                clipRange = ((UIPanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
                clipRange.y = clipY;
                ((UIPanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
                panelY = 0;
                panelPosition = ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition;
                panelPosition.y = panelY;
                ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition = panelPosition;
                object obj = scheduleData["enemy_user_leader_player"];
                leaderPlayer = ((System.Collections.Generic.Dictionary<string, object>)((obj is System.Collections.Generic.Dictionary<string, object>) ? obj : Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, object>))));
                playerId = "9999";
                if (leaderPlayer.ContainsKey("player_id") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(leaderPlayer["player_id"], null) && leaderPlayer["player_id"].ToString() != string.Empty)
                {
                    playerId = leaderPlayer["player_id"].ToString();
                }
                ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(playerId, ((Component)panel).gameObject, 1);
                obj = leaderPlayer["base"];
                leaderBase = ((System.Collections.Generic.Dictionary<string, object>)((obj is System.Collections.Generic.Dictionary<string, object>) ? obj : Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, object>))));
                displayName = string.Empty;
                if (leaderBase.ContainsKey("display_name") && !Boo.Lang.Runtime.RuntimeServices.EqualityOperator(leaderBase["display_name"], null))
                {
                    displayName = leaderBase["display_name"].ToString();
                }
                ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(playerId, ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel")).gameObject);
                ((UILabel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = displayName;
                ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(id.ToString(), ((Component)((Component)panel).transform.Find("pageNameBarPrefab")).gameObject);
                targetPanel = ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel")).transform;
                ((leagueControlScript)((Component)owner).gameObject.GetComponent(typeof(leagueControlScript))).cupPanelReplace(targetPanel, dataControlScript.CPEnemyUser);
                targetPanel = ((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel/matchWindowPanel")).transform;
                contents = ((Component)targetPanel).gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));
                for (loopIndex = 0, loopContents = contents, loopLength = loopContents.Length; loopIndex < loopLength; loopIndex++)
                {
                    content = loopContents[loopIndex];
                    if (((UnityEngine.Object)content).name != "matchWindowPanel")
                    {
                        UnityEngine.Object.Destroy(((Component)content).gameObject);
                    }
                }
                cardCount = 0;
                // No cup-index check here: every dictionary entry with a non-null user_form_id is
                // shown, up to four.
                for (scheduleIndex = 0; scheduleIndex < dataControlScript.CPEnemySchedule.Count; scheduleIndex++)
                {
                    if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.CPEnemySchedule[scheduleIndex].GetType(), typeof(System.Collections.Generic.Dictionary<string, object>)))
                    {
                        continue;
                    }
                    obj = dataControlScript.CPEnemySchedule[scheduleIndex];
                    enemyMatch = ((System.Collections.Generic.Dictionary<string, object>)((obj is System.Collections.Generic.Dictionary<string, object>) ? obj : Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(System.Collections.Generic.Dictionary<string, object>))));
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(enemyMatch["user_form_id"], null))
                    {
                        continue;
                    }
                    // Naming and grid layout match the first variant, but the title below reads
                    // league_number rather than cup_number.
                    matchCard = (UnityEngine.Transform)UnityEngine.Object.Instantiate(owner.cup_enemyMatchCardPrefab);
                    ((UnityEngine.Object)((Component)matchCard).gameObject).name = "enemyMatchCard" + cardCount;
                    ((Component)matchCard).transform.parent = ((Component)targetPanel).transform;
                    if (cardCount < 2)
                    {
                        cardY = 0f;
                    }
                    else
                    {
                        cardY = -244f;
                    }
                    ((Component)matchCard).transform.localPosition = new Vector3((float)(304 * (cardCount % 2)), cardY, 0f);
                    ((Component)matchCard).transform.localScale = new Vector3(1f, 1f, 1f);
                    ((widgetControlScript)((Component)owner).gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(scheduleIndex.ToString(), ((Component)matchCard).gameObject);
                    ((UILabel)((Component)((Component)matchCard).transform.Find("titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + enemyMatch["league_number"].ToString() + languageControlScript.getWord("119");
                    if (UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["user_goal_count"].ToString()) > UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["enemy_goal_count"].ToString()))
                    {
                        ((UILabel)((Component)((Component)matchCard).transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffa200]WIN";
                    }
                    else
                    {
                        if (UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["user_goal_count"].ToString()) < UnityScript.Lang.UnityBuiltins.parseInt(enemyMatch["enemy_goal_count"].ToString()))
                        {
                            ((UILabel)((Component)((Component)matchCard).transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[1778bc]LOSE";
                        }
                        else
                        {
                            ((UILabel)((Component)((Component)matchCard).transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffffff]DRAW";
                        }
                    }
                    cardCount++;
                    if (cardCount >= 4)
                    {
                        break;
                    }
                }
                // Dragging follows the same rule: enabled from the third card on.
                if (cardCount >= 3)
                {
                    ((UnityEngine.Behaviour)(UIDraggablePanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = true;
                }
                else
                {
                    ((UnityEngine.Behaviour)(UIDraggablePanel)((Component)((Component)panel).transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;
                }
                // Ends right after the fill; this variant never hides the loading panel.
                YieldDefault(1);
                return false;
            }

        }
    }

    [Serializable]
    internal sealed partial class OnCPRankingButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject button;

        internal matchControlScript owner;

        public OnCPRankingButtonGenerator(UnityEngine.GameObject button, matchControlScript self_)
        {
            this.button = button;
            owner = self_;
        }

        public override IEnumerator<UnityEngine.Coroutine> GetEnumerator() => new matchControlScript.OnCPRankingButtonGenerator.OnCPRankingButtonEnumerator(button, owner);

        [Serializable]
        internal sealed partial class OnCPRankingButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// openUI[0] is read before the transition and used after it in state 4.
            /// </summary>
            internal UnityEngine.GameObject target;

            /// <summary>
            /// CPMyGroup is read before the transition, so the group shown is the one set at that
            /// moment.
            /// </summary>
            internal string groupName;

            internal UnityEngine.GameObject button;

            internal matchControlScript owner;

            public OnCPRankingButtonEnumerator(UnityEngine.GameObject button, matchControlScript self_)
            {
                this.button = button;
                owner = self_;
            }

            /// <summary>
            /// The generator form of onCPRankingButton: loads the ranking panel, fetches the
            /// ranking once (CPRankingCheck caches it), then opens the player's own group.
            /// </summary>
            public override bool MoveNext()
            {
                // States: 0 loads the panel, 2 starts the transition set-up and possibly the
                // fetch, 3 checks the fetch, 4 fills the opened panel, and 1 ends.
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // SetTransitionAll is started but not awaited, so it runs alongside the
                        // fetch and the transition below.
                        owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
                        // The owner's CPRankingCheck records a successful fetch; while it is set,
                        // presses skip sendGetCPRanking for the current cup.
                        if (!owner.CPRankingCheck)
                        {
                            return Yield(3, owner.StartCoroutine_Auto(owner.dataControl.sendGetCPRanking(dataControlScript.currentCup_id)));
                        }
                        break;
                    case 3:
                        // A failed request leaves the flag false and opens nothing, so the next
                        // press fetches again.
                        if (dataControlScript.result != 1)
                        {
                            YieldDefault(1);
                            return false;
                        }
                        // The flag is set only after a result of 1.
                        owner.CPRankingCheck = true;
                        break;
                    case 4:
                        // The center cards and the group buttons are both refreshed for the same
                        // group name, each under its own child of the opened panel.
                        owner.setCPRankingSelectGroup(groupName, target.transform.Find("CPRankingWindowPanel/rankingCenterCardPanel").transform);
                        owner.CPRankingSelectGroupButtonReplace(groupName, target.transform.Find("CPRankingSelectPanel").transform);
                        YieldDefault(1);
                        return false;
                    default:
                        // GetComponentInChildren returns the object's own Transform first, so
                        // userMatch becomes the parent of the button's great-grandparent. The CT
                        // and CP coroutines in this class also read userMatch.
                        owner.userMatch = ((UnityEngine.Component)button.transform.parent.parent.parent.gameObject.GetComponentInChildren(typeof(UnityEngine.Transform))).transform.parent;
                        owner.cupMatchPanel = owner.userMatch.transform.Find("cupMatchPanel").transform;
                        // The CPRankingPanel asset is loaded under cupMatchPanel, and state 2 runs
                        // only after the load finishes.
                        return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CPRankingPanel", "CPRankingPanel", owner.cupMatchPanel, new UnityEngine.Vector3(0, 0, -9), new UnityEngine.Vector3(1, 1, 1), "USERMATCH")));
                }
                // The panel is filled only after the transition has shown it.
                target = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
                groupName = dataControlScript.CPMyGroup;
                // Resumes at state 4 once doTransition finishes.
                return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
            }

        }
    }

}
