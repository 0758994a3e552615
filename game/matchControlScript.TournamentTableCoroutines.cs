/*
 * Runs the cup-match tournament screens as resumable coroutines nested in matchControlScript. Each
 * generator captures the pressed button and the owning script, and its enumerator moves through
 * numbered states in MoveNext: it yields a Unity Coroutine (a panel load, a server request or a
 * button transition) and resumes at the state stored with Yield. The table routine loads the cup
 * panels for cupMatchMode, fetches or reuses the group ranking, and then either opens the top
 * panel or hands off to onTournamentTable2Button. That routine chooses the ceremony or tournament
 * view and sets CTBlockType from the user's bracket slot, while the card routine branches on the
 * button's stringText. Shared state lives in owner fields and in dataControlScript statics such as
 * result, which the states after each request read.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour
{
    [Serializable]
    internal sealed partial class OnTournamentTableButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        /// <summary>
        /// The pressed UI button; its transitionButtonScript decides which panel opens, and its
        /// transitionInfos animates the change in mode 0.
        /// </summary>
        internal UnityEngine.GameObject button;

        internal matchControlScript owner;

        public OnTournamentTableButtonGenerator(UnityEngine.GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        /// <summary>
        /// Each call hands back a new enumerator seeded with the same button and owner, so every
        /// enumeration starts from state 0 on its own.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnTournamentTableButtonEnumerator(this.button, this.owner);
        }

        [Serializable]
        internal sealed partial class OnTournamentTableButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            /// <summary>
            /// The ranking fields are kept on the enumerator rather than as locals so that the loop
            /// position and current row survive each Yield.
            /// </summary>
            internal string groupName;

            internal List<object> cp_rankList;

            internal Dictionary<string, object> rankObj;

            /// <summary>
            /// Walks the ranking just fetched in state 10, while cachedRankEnumerator walks the
            /// ranking reused from an earlier fetch in state 9.
            /// </summary>
            internal IEnumerator rankEnumerator;

            internal Dictionary<string, object> cachedRankObj;

            internal IEnumerator cachedRankEnumerator;

            internal UnityEngine.GameObject button;

            internal matchControlScript owner;

            public OnTournamentTableButtonEnumerator(UnityEngine.GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// State 0 matches no case and falls through to the cupMatchMode dispatch below; every
            /// later state is entered only after the Coroutine yielded for it has completed.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    // State 1 is set by Finish, so a finished routine keeps returning false.
                    case 1:
                        return false;
                    // Mode 0, after the tournament panel has loaded: the transitionInfos animation
                    // starts without waiting, and the routine waits only for the button transition
                    // to the tournament panel, with the status window and bottom menu closed.
                    case 2:
                        this.owner.StartCoroutine_Auto(this.button.GetComponent<transitionInfos>().SetTransitionAll());
                        this.SetOpenPanel("cupMatchPanel/CTTournamentPanel", true);
                        return this.Yield(3, this.owner.StartCoroutine_Auto(this.TransitionButton.doTransition()));
                    // Runs after the transition, so the table is filled with block 0 and the
                    // block-select buttons are placed once the panel is showing.
                    case 3:
                        this.owner.cupTournamentTableInit(0);
                        this.owner.CTBlockSelectButtonReplace();
                        return this.Finish();
                    // Mode 1 loads the remaining cup panels one after another, because each state
                    // starts the next load only after the previous one has finished.
                    case 4:
                        return this.Yield(5, this.LoadCupPanel("CTCeremonyPanel", -1));
                    case 5:
                        return this.Yield(6, this.LoadCupPanel("CTEnemyTeamInfoPanel", -1));
                    case 6:
                        return this.Yield(7, this.LoadCupPanel("CTFinalResultPanel", -1));
                    case 7:
                        return this.Yield(8, this.LoadCupPanel("CTResultPanel", 9));
                    case 8:
                        return this.Yield(9, this.LoadCupPanel("CTTournamentPanel", -9));
                    // The Find calls below need every panel from states 4 to 8 to exist under
                    // userMatch, which is why this runs only after the last load.
                    case 9:
                        this.owner.CTTop = this.owner.userMatch.transform.Find("cupMatchPanel/CTTopPanel").transform;
                        this.owner.CTCenterCardPanel = this.owner.userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel").transform;
                        this.owner.GetComponent<windowGeneratorScript>().setCTCenterCardPanel(
                            this.owner.userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel").transform);
                        // A true CPRankingCheck means an earlier run already fetched the ranking,
                        // so the request is skipped and the stored CPRanking is scanned again.
                        if (this.owner.CPRankingCheck)
                        {
                            this.groupName = dataControlScript.CPMyGroup;
                            this.cp_rankList = dataControlScript.CPRanking[this.groupName] as List<object>;
                            this.cachedRankEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((object)this.cp_rankList);
                            return this.ContinueCachedRanking();
                        }

                        // Requests the ranking for the current cup; state 10 reads
                        // dataControlScript.result once that request coroutine ends.
                        return this.Yield(10, this.owner.StartCoroutine_Auto(
                            this.owner.dataControl.sendGetCPRanking(dataControlScript.currentCup_id)));
                    case 10:
                        // Any result other than 1 ends the routine without setting CPRankingCheck,
                        // so the next press sends the request again.
                        if (dataControlScript.result != 1)
                        {
                            return this.Finish();
                        }

                        // Marks the ranking as fetched, so later presses take the cached branch in
                        // state 9.
                        this.owner.CPRankingCheck = true;
                        this.groupName = dataControlScript.CPMyGroup;
                        this.cp_rankList = dataControlScript.CPRanking[this.groupName] as List<object>;
                        this.rankEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((object)this.cp_rankList);
                        return this.ContinueRanking();
                    // States 11 and 12 resume the ranking loop after the yielded transition. The
                    // enumerator fields rankEnumerator and cachedRankEnumerator hold the loop position across the yield.
                    case 11:
                        // State 11 resumes after the top-panel transition begins the loop again in
                        // ContinueRanking, after the user's row; state 12 does the same for the
                        // cached scan and only refreshes the labels.
                        this.owner.CupInfoLabelInit();
                        this.owner.noTournament = false;
                        this.owner.CTBlockSelectButtonReplace();
                        return this.ContinueRanking();
                    case 12:
                        this.owner.CupInfoLabelInit();
                        return this.ContinueCachedRanking();
                }

                // At the first MoveNext, mode 0 loads only the tournament panel and mode 1 loads
                // the top panel first, then the rest of the chain; any other mode ends at once.
                if (this.owner.cupMatchMode == 0)
                {
                    return this.Yield(2, this.LoadCupPanel("CTTournamentPanel", -9));
                }

                if (this.owner.cupMatchMode == 1)
                {
                    return this.Yield(4, this.LoadCupPanel("CTTopPanel", -9));
                }

                return this.Finish();
            }

            /// <summary>
            /// Scans rows until it finds the one whose user_id equals userID. With a group_ranking
            /// of 2 or less it fills the table for block 0, points the button at the top panel with
            /// menus kept open and yields the transition, resuming in state 11. For example, "3"
            /// parses to 3, which is more than 2, so it opens the tournament panel, starts
            /// onTournamentTable2Button without waiting and goes on scanning. Finish runs once the
            /// enumerator is used up.
            /// </summary>
            private bool ContinueRanking()
            {
                while (this.rankEnumerator.MoveNext())
                {
                    this.rankObj = ToRankingEntry(this.rankEnumerator.Current);
                    if (dataControlScript.userID != this.rankObj["user_id"].ToString())
                    {
                        continue;
                    }

                    if (UnityScript.Lang.UnityBuiltins.parseInt(this.rankObj["group_ranking"].ToString()) <= 2)
                    {
                        this.owner.cupTournamentTableInit2(0);
                        this.SetOpenPanel("cupMatchPanel/CTTopPanel", false);
                        return this.Yield(11, this.owner.StartCoroutine_Auto(this.TransitionButton.doTransition()));
                    }

                    this.SetOpenPanel("cupMatchPanel/CTTournamentPanel", true);
                    this.owner.StartCoroutine_Auto(this.owner.onTournamentTable2Button(this.button));
                }

                return this.Finish();
            }

            /// <summary>
            /// Same scan as ContinueRanking for the cached ranking, but it logs the matched row,
            /// writes it back through Update and skips cupTournamentTableInit2 before the top-panel
            /// transition.
            /// </summary>
            private bool ContinueCachedRanking()
            {
                while (this.cachedRankEnumerator.MoveNext())
                {
                    this.cachedRankObj = ToRankingEntry(this.cachedRankEnumerator.Current);
                    if (dataControlScript.userID != this.cachedRankObj["user_id"].ToString())
                    {
                        continue;
                    }

                    Debug.Log(this.cachedRankObj["user_id"] + "tttttttttttt" + this.cachedRankObj["group_ranking"].ToString());
                    UnityScript.Lang.UnityRuntimeServices.Update(this.cachedRankEnumerator, (object)this.cachedRankObj);
                    if (UnityScript.Lang.UnityBuiltins.parseInt(this.cachedRankObj["group_ranking"].ToString()) <= 2)
                    {
                        this.SetOpenPanel("cupMatchPanel/CTTopPanel", false);
                        return this.Yield(12, this.owner.StartCoroutine_Auto(this.TransitionButton.doTransition()));
                    }

                    this.SetOpenPanel("cupMatchPanel/CTTournamentPanel", true);
                    this.owner.StartCoroutine_Auto(this.owner.onTournamentTable2Button(this.button));
                }

                return this.Finish();
            }

            /// <summary>
            /// Rows that are already string-keyed dictionaries are returned as they are; anything
            /// else goes through Boo's Coerce first, and the final cast fails if coercion yields
            /// some other type.
            /// </summary>
            private static Dictionary<string, object> ToRankingEntry(object current)
            {
                if (!(current is Dictionary<string, object>))
                {
                    current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
                }

                return (Dictionary<string, object>)current;
            }

            /// <summary>
            /// Looked up with GetComponent on every access rather than cached, so each use reads
            /// the component currently on the button.
            /// </summary>
            private transitionButtonScript TransitionButton
            {
                get { return this.button.GetComponent<transitionButtonScript>(); }
            }

            /// <summary>
            /// Replaces only slot 0 of openUI, so the array must already have at least one element.
            /// Find returns null for a missing path, and reading gameObject from that null then
            /// throws. One flag controls closing both the status window and the bottom menu.
            /// </summary>
            private void SetOpenPanel(string panelPath, bool closeMenus)
            {
                transitionButtonScript transition = this.TransitionButton;
                transition.openUI[0] = this.owner.userMatch.transform.Find(panelPath).gameObject;
                transition.closeStatusWindow = closeMenus;
                transition.closeBotMenu = closeMenus;
            }

            /// <summary>
            /// Loads a prefab under cupMatchPanel, using panelName as both of its name arguments,
            /// unit scale and depth as the local Z. It returns the started Coroutine so a state can
            /// yield on it and wait for the load to finish.
            /// </summary>
            private UnityEngine.Coroutine LoadCupPanel(string panelName, float depth)
            {
                return this.owner.StartCoroutine_Auto(
                    this.owner.GetComponent<loadControlScript>().LoadAndCreateObject(
                        panelName,
                        panelName,
                        this.owner.cupMatchPanel,
                        new UnityEngine.Vector3(0, 0, depth),
                        new UnityEngine.Vector3(1, 1, 1),
                        "USERMATCH"));
            }

            /// <summary>
            /// Stores state 1 through YieldDefault so any later MoveNext returns false, and returns
            /// false itself so the current step ends the coroutine.
            /// </summary>
            private bool Finish()
            {
                this.YieldDefault(1);
                return false;
            }
        }
    }

    [Serializable]
    internal sealed class OnTournamentTable2ButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject button;

        internal matchControlScript owner;

        public OnTournamentTable2ButtonGenerator(UnityEngine.GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new Enumerator(this.button, this.owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            /// <summary>
            /// The current CTTournament key; tournamentPosition is that key parsed as an integer
            /// and decides the bracket block.
            /// </summary>
            internal string tournamentKey;

            internal Dictionary<string, object> tournamentEntry;

            internal int tournamentPosition;

            internal IEnumerator keyEnumerator;

            internal UnityEngine.GameObject button;

            internal matchControlScript owner;

            public Enumerator(UnityEngine.GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// State 0 falls through to the ceremony and tournament choice below; states 2 and 3
            /// follow server requests, and state 4 follows the tournament transition.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    // State 2 follows the dummy-tournament request and state 3 the real tournament
                    // request; both check dataControlScript.result the same way, and state 3 also
                    // logs a localized word.
                    case 2:
                        return this.CheckTournamentResult();
                    case 3:
                        Debug.Log(languageControlScript.getWord("658"));
                        return this.CheckTournamentResult();
                    // Finds the user's slot among the CTTournament keys. Values that are not
                    // exactly Dictionary<string, object> and rows for other users are skipped.
                    // Slots up to 8 give block 0 and higher slots give block 1. For example, key
                    // "12" parses to 12, which is more than 8, so CTBlockType becomes 1. Resetting
                    // to 0 first means no match leaves block 0, and if several rows match, the
                    // last one wins.
                    case 4:
                        this.owner.CTBlockType = 0;
                        this.keyEnumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(
                            (object)dataControlScript.CTTournament.Keys);
                        while (this.keyEnumerator.MoveNext())
                        {
                            object key = this.keyEnumerator.Current;
                            if (!(key is string))
                            {
                                key = Boo.Lang.Runtime.RuntimeServices.Coerce(key, typeof(string));
                            }

                            this.tournamentKey = (string)key;
                            // GetType compares the exact type, so a value of a derived dictionary
                            // type is skipped as well.
                            if (dataControlScript.CTTournament[this.tournamentKey].GetType() != typeof(Dictionary<string, object>))
                            {
                                continue;
                            }

                            this.tournamentEntry =
                                dataControlScript.CTTournament[this.tournamentKey] as Dictionary<string, object>;
                            UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object)this.tournamentKey);
                            if (this.tournamentEntry["user_id"].ToString() != dataControlScript.userID)
                            {
                                continue;
                            }

                            this.tournamentPosition = UnityScript.Lang.UnityBuiltins.parseInt(this.tournamentKey);
                            UnityScript.Lang.UnityRuntimeServices.Update(this.keyEnumerator, (object)this.tournamentKey);
                            if (this.tournamentPosition <= 8)
                            {
                                this.owner.CTBlockType = 0;
                            }
                            else
                            {
                                this.owner.CTBlockType = 1;
                            }
                        }

                        // Applies the chosen block, then rearranges the block-select buttons and
                        // the tournament windows for it.
                        this.owner.cupTournamentTableInit2(this.owner.CTBlockType);
                        this.owner.CTBlockSelectButtonReplace();
                        this.owner.cupTournamentWindowReplace();
                        return this.Finish();
                }

                // The ceremony check comes first: when it is true, the button targets the ceremony
                // panel, CTCeremonyInit starts without waiting, and the tournament path is not
                // taken.
                transitionButtonScript transition = this.button.GetComponent<transitionButtonScript>();
                if (this.owner.checkCTCeremony())
                {
                    transition.openUI[0] = this.owner.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel").gameObject;
                    this.owner.StartCoroutine_Auto(this.owner.CTCeremonyInit(this.button));
                    return this.Finish();
                }

                transition.openUI[0] = this.owner.userMatch.transform.Find("cupMatchPanel/CTTournamentPanel").gameObject;
                // CTTournamentCheckFlag set means the tournament data is already loaded, so the
                // routine goes straight to the transition and state 4 without a request.
                if (this.owner.CTTournamentCheckFlag)
                {
                    return this.StartTournamentTransition();
                }

                // When noTournament is set it requests dummy tournament data with
                // noTournamentDummyID; otherwise it requests the real tournament for the current
                // cup.
                if (this.owner.noTournament)
                {
                    return this.Yield(2, this.owner.StartCoroutine_Auto(
                        this.owner.dataControl.SendDummyTournament(
                            dataControlScript.currentCup_id,
                            this.owner.noTournamentDummyID)));
                }

                return this.Yield(3, this.owner.StartCoroutine_Auto(
                    this.owner.dataControl.sendCTTournament(dataControlScript.currentCup_id)));
            }

            /// <summary>
            /// Reached only after a request sent while the flag was false, so a result other than 1
            /// leaves the flag false and StartTournamentTransition finishes.
            /// </summary>
            private bool CheckTournamentResult()
            {
                if (dataControlScript.result == 1)
                {
                    this.owner.CTTournamentCheckFlag = true;
                }

                return this.StartTournamentTransition();
            }

            /// <summary>
            /// Yields the button transition into state 4 only when tournament data is available;
            /// otherwise the routine ends without changing screens.
            /// </summary>
            private bool StartTournamentTransition()
            {
                if (!this.owner.CTTournamentCheckFlag)
                {
                    return this.Finish();
                }

                Debug.Log("tournament");
                return this.Yield(4, this.owner.StartCoroutine_Auto(
                    this.button.GetComponent<transitionButtonScript>().doTransition()));
            }

            /// <summary>
            /// Stores state 1 so later MoveNext calls return false.
            /// </summary>
            private bool Finish()
            {
                this.YieldDefault(1);
                return false;
            }
        }
    }

    [Serializable]
    internal sealed class OnCTCardButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject button;

        internal matchControlScript owner;

        public OnCTCardButtonGenerator(UnityEngine.GameObject button, matchControlScript self_)
        {
            this.button = button;
            this.owner = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new matchControlScript.OnCTCardButtonGenerator.Enumerator(this.button, this.owner);
        }

        [Serializable]
        internal sealed class Enumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            /// <summary>
            /// The result panel, found at the start so that ShowResult can open it after a request
            /// without searching again.
            /// </summary>
            internal UnityEngine.Transform resultPanel;

            internal int matchId;

            internal Dictionary<string, object> schedule;

            /// <summary>
            /// Set only when result details for the match are known to be available; ShowResult
            /// opens the result panel only when it is true.
            /// </summary>
            internal bool hasResult;

            internal UnityEngine.GameObject button;

            internal matchControlScript owner;

            public Enumerator(UnityEngine.GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// State 0 sets up the button and branches on its stringText; state 2 follows the
            /// result-detail request and state 3 follows the transition to the result panel.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        if (dataControlScript.result == 1)
                        {
                            this.hasResult = true;
                        }

                        return this.ShowResult();
                    // Runs after the transition, so the result panel is filled for matchId while
                    // it is showing.
                    case 3:
                        this.owner.CTResultReplace(this.matchId);
                        return this.Finish();
                }

                this.resultPanel = this.owner.userMatch.transform.Find("cupMatchPanel/CTResultPanel").transform;
                transitionButtonScript transition = this.button.GetComponent<transitionButtonScript>();
                // A fresh one-slot openUI guarantees that index 0 exists for every branch. Menus
                // stay open by default, and only the highlight branch switches both flags to true.
                transition.openUI = new UnityEngine.GameObject[1];
                transition.closeStatusWindow = false;
                transition.closeBotMenu = false;
                this.matchId = this.owner.getIDFromButton(this.button);
                // The schedule row is read only in mode 1; the result-detail request below takes
                // cup_id and cup_number from it.
                if (this.owner.cupMatchMode == 1)
                {
                    this.schedule = dataControlScript.CTSchedule[this.matchId] as Dictionary<string, object>;
                }

                string buttonName = this.button.GetComponent<objectInfoScript>().stringText;
                if (buttonName == "getEnemyInfoButton")
                {
                    this.owner.StartCoroutine_Auto(this.owner.CTEnemyTeamInfoReplace(this.button, this.matchId));
                }
                else if (buttonName == "goToResultButton")
                {
                    this.hasResult = false;
                    // CTResultDetail is keyed by matchId + 1 as a string, so match 0 looks up "1".
                    // When the key is present, the request is skipped and the result is shown at
                    // once.
                    if (!dataControlScript.CTResultDetail.ContainsKey((this.matchId + 1).ToString()))
                    {
                        return this.Yield(2, this.owner.StartCoroutine_Auto(
                            this.owner.dataControl.sendCTResultDetail(
                                this.schedule["cup_id"].ToString(),
                                this.schedule["cup_number"].ToString(),
                                false)));
                    }

                    this.hasResult = true;
                    return this.ShowResult();
                }
                else
                {
                    // Any other stringText counts as a card press: the button is stored on the
                    // owner, the highlight panel opens with menus closed, and
                    // startCupMatchHighlight runs without being waited on.
                    this.owner.CTCardButton = this.button;
                    transition.openUI[0] = this.owner.UIControl.matchHighlightPanel.gameObject;
                    transition.closeStatusWindow = true;
                    transition.closeBotMenu = true;
                    this.owner.StartCoroutine_Auto(this.owner.startCupMatchHighlight(this.button,
                            this.matchId,
                            true));
                }

                return this.Finish();
            }

            /// <summary>
            /// When no details are available the routine just ends; otherwise the button is pointed
            /// at the result panel, and its transition is yielded into state 3.
            /// </summary>
            private bool ShowResult()
            {
                if (!this.hasResult)
                {
                    return this.Finish();
                }

                this.button.GetComponent<transitionButtonScript>().openUI[0] = this.resultPanel.gameObject;
                return this.Yield(3, this.owner.StartCoroutine_Auto(
                    this.button.transform.gameObject.GetComponent<transitionButtonScript>().doTransition()));
            }

            /// <summary>
            /// Runs on every exit path, so CTCurrentListIndex always follows the last card pressed.
            /// It parses the great-grandparent object's name from its seventh character on: a
            /// six-character prefix followed by "4" gives 4. Substring throws if that name is
            /// shorter than six characters.
            /// </summary>
            private bool Finish()
            {
                this.owner.CTCurrentListIndex = UnityScript.Lang.UnityBuiltins.parseInt(
                    this.button.transform.parent.parent.parent.gameObject.name.Substring(6));
                this.YieldDefault(1);
                return false;
            }
        }
    }

    [Serializable]
    internal sealed partial class CTEnemyTeamInfoReplaceGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject button;

        /// <summary>
        /// The match index passed in by the card routine, which sends its matchId here.
        /// </summary>
        internal int id;

        internal matchControlScript owner;

        public CTEnemyTeamInfoReplaceGenerator(UnityEngine.GameObject button, int id, matchControlScript self_)
        {
            this.button = button;
            this.id = id;
            this.owner = self_;
        }

        /// <summary>
        /// Each enumeration gets a new enumerator seeded with the captured button, id and owner.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CTEnemyTeamInfoReplaceEnumerator(this.button, this.id, this.owner);
        }

        [Serializable]
        internal sealed partial class CTEnemyTeamInfoReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            /// <summary>
            /// These working values are held as fields so that they persist between resumptions of
            /// the enumerator.
            /// </summary>
            internal Dictionary<string, object> scheduleObj;

            internal UnityEngine.Transform enemyInfoPanel;

            internal Dictionary<string, object> enemyUserLeader;

            internal string enemy_userLeader_player_id;

            internal Dictionary<string, object> enemyUserLeaderBase;

            internal string enemyUserLeader_displayName;

            internal UnityEngine.Transform panel;

            internal UnityEngine.Component[] objects;

            internal UnityEngine.Component content;

            internal int matchCount;

            internal int i;

            internal Dictionary<string, object> enemyScheduleObj;

            internal int e_i;

            internal UnityEngine.Transform instancedWindow;

            internal float posY;

            internal int index;

            internal UnityEngine.Component[] loopObjects;

            internal int loopLength;

            internal int clipY;

            internal UnityEngine.Vector4 clipRange;

            internal int dragPanelY;

            internal UnityEngine.Vector3 dragPanelPosition;

            internal UnityEngine.GameObject button;

            internal int id;

            internal matchControlScript owner;

            /// <summary>
            /// Copies only the three arguments; every other field starts at its default value.
            /// </summary>
            public CTEnemyTeamInfoReplaceEnumerator(UnityEngine.GameObject button, int id, matchControlScript self_)
            {
                this.button = button;
                this.id = id;
                this.owner = self_;
            }
        }
    }
}
