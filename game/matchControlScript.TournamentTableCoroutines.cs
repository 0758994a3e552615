using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour
{
    [Serializable]
    internal sealed partial class OnTournamentTableButtonGenerator : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
    {
        internal UnityEngine.GameObject jlr;

        internal matchControlScript jls;

        public OnTournamentTableButtonGenerator(UnityEngine.GameObject button, matchControlScript self_)
        {
            this.jlr = button;
            this.jls = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new OnTournamentTableButtonEnumerator(this.jlr, this.jls);
        }

        [Serializable]
        internal sealed partial class OnTournamentTableButtonEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            internal string jlt;

            internal List<object> jlu;

            internal Dictionary<string, object> jlv;

            internal IEnumerator jlw;

            internal Dictionary<string, object> jlx;

            internal IEnumerator jly;

            internal UnityEngine.GameObject jlz;

            internal matchControlScript jma;

            public OnTournamentTableButtonEnumerator(UnityEngine.GameObject button, matchControlScript self_)
            {
                this.jlz = button;
                this.jma = self_;
            }

            /// <summary>
            /// States 2-3 open the bracket directly (cupMatchMode 0); states 4-12 load the cup
            /// panels, then choose bracket or group view from the player's group ranking. Every
            /// exit goes through Finish, so state 1 always ends the enumeration.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Started without waiting, so the transition effect runs alongside the
                        // button transition yielded below.
                        this.jma.StartCoroutine_Auto(this.jlz.GetComponent<transitionInfos>().SetTransitionAll());
                        this.SetOpenPanel("cupMatchPanel/CTTournamentPanel", true);
                        // The table can only be initialised after the transition finishes, because
                        // state 3 runs only after this coroutine has completed.
                        return this.Yield(3, this.jma.StartCoroutine_Auto(this.TransitionButton.doTransition()));
                    case 3:
                        this.jma.cupTournamentTableInit(0);
                        this.jma.CTBlockSelectButtonReplace();
                        return this.Finish();
                    case 4:
                        // Each panel is created in its own state, so every LoadAndCreateObject
                        // call completes before the next one starts. State 9 looks up CTTopPanel
                        // children and expects the loads to have run by then.
                        return this.Yield(5, this.LoadCupPanel("CTCeremonyPanel", -1));
                    case 5:
                        return this.Yield(6, this.LoadCupPanel("CTEnemyTeamInfoPanel", -1));
                    case 6:
                        return this.Yield(7, this.LoadCupPanel("CTFinalResultPanel", -1));
                    case 7:
                        // Depths differ per panel: CTResultPanel sits at z = 9 and the tournament
                        // and top panels at z = -9, which sets how they layer inside
                        // cupMatchPanel.
                        return this.Yield(8, this.LoadCupPanel("CTResultPanel", 9));
                    case 8:
                        return this.Yield(9, this.LoadCupPanel("CTTournamentPanel", -9));
                    case 9:
                        // The same CTCenterCardPanel transform is found twice, once for this
                        // script and once for windowGeneratorScript, so both point at the same
                        // object.
                        this.jma.CTTop = this.jma.userMatch.transform.Find("cupMatchPanel/CTTopPanel").transform;
                        this.jma.CTCenterCardPanel = this.jma.userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel").transform;
                        this.jma.GetComponent<windowGeneratorScript>().setCTCenterCardPanel(
                            this.jma.userMatch.transform.Find("cupMatchPanel/CTTopPanel/CTCenterPanel/CTCenterCardPanel").transform);
                        // CPRankingCheck set means an earlier run already fetched the ranking, so
                        // the cached data is walked with no new request. The cached path (state
                        // 12) skips the table init and CTBlockSelectButtonReplace that the fresh
                        // path runs.
                        if (this.jma.CPRankingCheck)
                        {
                            this.jlt = dataControlScript.CPMyGroup;
                            // CPRanking is indexed by the player's group. The result of the as
                            // cast is passed on without a null check.
                            this.jlu = dataControlScript.CPRanking[this.jlt] as List<object>;
                            this.jly = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((object)this.jlu);
                            return this.ContinueCachedRanking();
                        }

                        return this.Yield(10, this.jma.StartCoroutine_Auto(
                            this.jma.dataControl.sendGetCPRanking(dataControlScript.currentCup_id)));
                    case 10:
                        // Any result other than 1 counts as a failed fetch. The coroutine ends
                        // without setting CPRankingCheck, so the next run requests the ranking
                        // again.
                        if (dataControlScript.result != 1)
                        {
                            return this.Finish();
                        }

                        // Set before the ranking is walked, so later runs take the cached path
                        // even if no entry in the list matches this user.
                        this.jma.CPRankingCheck = true;
                        this.jlt = dataControlScript.CPMyGroup;
                        this.jlu = dataControlScript.CPRanking[this.jlt] as List<object>;
                        this.jlw = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((object)this.jlu);
                        return this.ContinueRanking();
                    // States 11 and 12 resume the ranking loop after the yielded transition. The
                    // enumerator fields jlw and jly hold the loop position across the yield.
                    case 11:
                        this.jma.CupInfoLabelInit();
                        // Reaching state 11 means the player placed in the top two, so the player
                        // is treated as having a tournament from here on.
                        this.jma.noTournament = false;
                        this.jma.CTBlockSelectButtonReplace();
                        return this.ContinueRanking();
                    case 12:
                        this.jma.CupInfoLabelInit();
                        return this.ContinueCachedRanking();
                }

                // Only modes 0 and 1 do anything. Any other cupMatchMode finishes right away.
                if (this.jma.cupMatchMode == 0)
                {
                    return this.Yield(2, this.LoadCupPanel("CTTournamentPanel", -9));
                }

                if (this.jma.cupMatchMode == 1)
                {
                    return this.Yield(4, this.LoadCupPanel("CTTopPanel", -9));
                }

                return this.Finish();
            }

            /// <summary>
            /// Walks the fresh ranking for the current user's entry. A group_ranking of 2 or less,
            /// for example 1 or 2, opens the top panel and resumes in state 11. A higher ranking
            /// starts the group-table transition and keeps looping. If no entry matches, the
            /// coroutine only finishes.
            /// </summary>
            private bool ContinueRanking()
            {
                while (this.jlw.MoveNext())
                {
                    this.jlv = ToRankingEntry(this.jlw.Current);
                    // user_id is compared as a string, so numeric ids in the response still match
                    // dataControlScript.userID.
                    if (dataControlScript.userID != this.jlv["user_id"].ToString())
                    {
                        continue;
                    }

                    if (UnityScript.Lang.UnityBuiltins.parseInt(this.jlv["group_ranking"].ToString()) <= 2)
                    {
                        this.jma.cupTournamentTableInit2(0);
                        this.SetOpenPanel("cupMatchPanel/CTTopPanel", false);
                        return this.Yield(11, this.jma.StartCoroutine_Auto(this.TransitionButton.doTransition()));
                    }

                    // The bracket branch closes the status window and bottom menu, while the
                    // top-two branch keeps them open.
                    this.SetOpenPanel("cupMatchPanel/CTTournamentPanel", true);
                    this.jma.StartCoroutine_Auto(this.jma.onTournamentTable2Button(this.jlz));
                }

                return this.Finish();
            }

            /// <summary>
            /// Same walk as ContinueRanking, but over the cached ranking. It resumes in state 12.
            /// </summary>
            private bool ContinueCachedRanking()
            {
                while (this.jly.MoveNext())
                {
                    this.jlx = ToRankingEntry(this.jly.Current);
                    if (dataControlScript.userID != this.jlx["user_id"].ToString())
                    {
                        continue;
                    }

                    Debug.Log(this.jlx["user_id"] + "tttttttttttt" + this.jlx["group_ranking"].ToString());
                    UnityScript.Lang.UnityRuntimeServices.Update(this.jly, (object)this.jlx);
                    if (UnityScript.Lang.UnityBuiltins.parseInt(this.jlx["group_ranking"].ToString()) <= 2)
                    {
                        this.SetOpenPanel("cupMatchPanel/CTTopPanel", false);
                        return this.Yield(12, this.jma.StartCoroutine_Auto(this.TransitionButton.doTransition()));
                    }

                    this.SetOpenPanel("cupMatchPanel/CTTournamentPanel", true);
                    this.jma.StartCoroutine_Auto(this.jma.onTournamentTable2Button(this.jlz));
                }

                return this.Finish();
            }

            /// <summary>
            /// Entries that are not already a dictionary are coerced through Boo's runtime. If the
            /// coercion fails, the cast below throws.
            /// </summary>
            private static Dictionary<string, object> ToRankingEntry(object current)
            {
                if (!(current is Dictionary<string, object>))
                {
                    current = Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(Dictionary<string, object>));
                }

                return (Dictionary<string, object>)current;
            }

            private transitionButtonScript TransitionButton
            {
                get { return this.jlz.GetComponent<transitionButtonScript>(); }
            }

            /// <summary>
            /// Only openUI slot 0 is replaced, so openUI must already have at least one element.
            /// Find returns null for a missing path, and .gameObject then throws.
            /// </summary>
            private void SetOpenPanel(string panelPath, bool closeMenus)
            {
                transitionButtonScript transition = this.TransitionButton;
                transition.openUI[0] = this.jma.userMatch.transform.Find(panelPath).gameObject;
                transition.closeStatusWindow = closeMenus;
                transition.closeBotMenu = closeMenus;
            }

            /// <summary>
            /// Every cup panel is created under cupMatchPanel with unit scale, and the panel name
            /// is used for both the asset and the object name.
            /// </summary>
            private UnityEngine.Coroutine LoadCupPanel(string panelName, float depth)
            {
                return this.jma.StartCoroutine_Auto(
                    this.jma.GetComponent<loadControlScript>().LoadAndCreateObject(
                        panelName,
                        panelName,
                        this.jma.cupMatchPanel,
                        new UnityEngine.Vector3(0, 0, depth),
                        new UnityEngine.Vector3(1, 1, 1),
                        "USERMATCH"));
            }

            /// <summary>
            /// Moves to the terminal state 1, so a later MoveNext returns false.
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
            /// Opens the ceremony if checkCTCeremony passes. Otherwise it fetches tournament data
            /// once and then opens the bracket. CTTournamentCheckFlag caches a successful fetch so
            /// later presses skip the request.
            /// </summary>
            public override bool MoveNext()
            {
                switch (this._state)
                {
                    case 1:
                        return false;
                    case 2:
                        return this.CheckTournamentResult();
                    case 3:
                        // State 3 follows the real request. It logs the word with key 658 before
                        // checking the result.
                        Debug.Log(languageControlScript.getWord("658"));
                        return this.CheckTournamentResult();
                    case 4:
                        // Reset first so CTBlockType falls back to block 0 when the player has no
                        // entry in CTTournament.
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
                            // Keys whose values are not exact Dictionary<string, object> instances
                            // (subclasses included) are skipped.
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

                            // Tournament keys are numeric slot positions. Slots 1 to 8 belong to
                            // block 0 and 9 and above to block 1, so slot 9 gives block 1. The
                            // loop does not break, so the last matching entry wins.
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

                        this.owner.cupTournamentTableInit2(this.owner.CTBlockType);
                        this.owner.CTBlockSelectButtonReplace();
                        this.owner.cupTournamentWindowReplace();
                        return this.Finish();
                }

                transitionButtonScript transition = this.button.GetComponent<transitionButtonScript>();
                if (this.owner.checkCTCeremony())
                {
                    transition.openUI[0] = this.owner.userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel").gameObject;
                    this.owner.StartCoroutine_Auto(this.owner.CTCeremonyInit(this.button));
                    return this.Finish();
                }

                transition.openUI[0] = this.owner.userMatch.transform.Find("cupMatchPanel/CTTournamentPanel").gameObject;
                if (this.owner.CTTournamentCheckFlag)
                {
                    return this.StartTournamentTransition();
                }

                // Players without a tournament get dummy data built from noTournamentDummyID
                // instead of the real bracket.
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
            /// Only result 1 sets the flag. On failure StartTournamentTransition just finishes.
            /// </summary>
            private bool CheckTournamentResult()
            {
                if (dataControlScript.result == 1)
                {
                    this.owner.CTTournamentCheckFlag = true;
                }

                return this.StartTournamentTransition();
            }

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
            internal UnityEngine.Transform resultPanel;

            internal int matchId;

            internal Dictionary<string, object> schedule;

            internal bool hasResult;

            internal UnityEngine.GameObject button;

            internal matchControlScript owner;

            public Enumerator(UnityEngine.GameObject button, matchControlScript self_)
            {
                this.button = button;
                this.owner = self_;
            }

            /// <summary>
            /// Handles a match card button. The stringText of objectInfoScript selects enemy info,
            /// result details, or the highlight. Finish also records the list index for every path.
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
                    case 3:
                        this.owner.CTResultReplace(this.matchId);
                        return this.Finish();
                }

                this.resultPanel = this.owner.userMatch.transform.Find("cupMatchPanel/CTResultPanel").transform;
                transitionButtonScript transition = this.button.GetComponent<transitionButtonScript>();
                // A fresh one-slot array clears any panel a previous press left in openUI.
                transition.openUI = new UnityEngine.GameObject[1];
                transition.closeStatusWindow = false;
                transition.closeBotMenu = false;
                this.matchId = this.owner.getIDFromButton(this.button);
                // schedule is filled only in cup mode 1. On the result path in any other mode it
                // stays null or stale.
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
                    // CTResultDetail keys are one-based: match id 0 is stored under "1". A cached
                    // detail skips the request.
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
            /// Opens the result panel only once detail data exists. After the transition, state 3
            /// fills it for matchId.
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

            private bool Finish()
            {
                // The name of the button's great-grandparent is expected to carry a six-character
                // prefix followed by the index; for example, a name whose seventh character onward
                // is "3" gives index 3. Shorter names make Substring throw.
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
        internal UnityEngine.GameObject jmr;

        internal int jms;

        internal matchControlScript jmt;

        public CTEnemyTeamInfoReplaceGenerator(UnityEngine.GameObject button, int id, matchControlScript self_)
        {
            this.jmr = button;
            this.jms = id;
            this.jmt = self_;
        }

        public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
        {
            return new CTEnemyTeamInfoReplaceEnumerator(this.jmr, this.jms, this.jmt);
        }

        [Serializable]
        internal sealed partial class CTEnemyTeamInfoReplaceEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, IEnumerator
        {
            internal Dictionary<string, object> jmu;

            internal UnityEngine.Transform jmv;

            internal Dictionary<string, object> jmw;

            internal string jmx;

            internal Dictionary<string, object> jmy;

            internal string jmz;

            internal UnityEngine.Transform jna;

            internal UnityEngine.Component[] jnb;

            internal UnityEngine.Component jnc;

            internal int jnd;

            internal int jne;

            internal Dictionary<string, object> jnf;

            internal int jng;

            internal UnityEngine.Transform jnh;

            internal float jni;

            internal int jnj;

            internal UnityEngine.Component[] jnk;

            internal int jnl;

            internal int jnm;

            internal UnityEngine.Vector4 jnn;

            internal int jno;

            internal UnityEngine.Vector3 jnp;

            internal UnityEngine.GameObject jnq;

            internal int jnr;

            internal matchControlScript jns;

            public CTEnemyTeamInfoReplaceEnumerator(UnityEngine.GameObject button, int id, matchControlScript self_)
            {
                this.jnq = button;
                this.jnr = id;
                this.jns = self_;
            }
        }
    }
}
