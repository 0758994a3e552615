/*
 * Runs the weekly league result popup and the first tutorial windows as state machines that Unity
 * drives as coroutines. Each enumerator keeps its working values in fields and resumes from its
 * numbered _state on each MoveNext. The league check subtracts last week's league_rank from the
 * rank now stored in the league's fight_result and starts the promotion popup coroutine with that
 * difference, then waits for it to end. The popup enumerator loads the popup prefab and plays its
 * entry transition. It then fills the title, description, leader sprite, animation direction and
 * panel positions from the rank change, and keeps yielding until the popup is no longer active.
 * The tutorial enumerators load their panel prefab, play transitions, write schedule times where
 * needed and start the panel's effect animation.
 */
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{
    internal sealed partial class LeagueRankCheckGenerator : GenericGenerator<Coroutine>
    {
        [System.Serializable]
        internal sealed class LeagueRankCheckEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Last week's fight result from getLastWeeksFightResult. When it is null, the check
            /// skips the popup and ends after one empty frame.
            /// </summary>
            internal Dictionary<string, object> lastWeekResult;
            internal Dictionary<string, object> league;
            internal Dictionary<string, object> fightResult;
            internal int leagueRank;
            internal int rankChange;
            internal gameControlScript owner;
            public LeagueRankCheckEnumerator(gameControlScript self_)
            { owner = self_; }
            /// <summary>
            /// State 1 means finished. States 2 and 3 yield one empty frame after the popup
            /// coroutine has ended and then report completion. Any other state, including the first
            /// call, runs the code after the switch.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        return YieldDefault(3);
                    case 3:
                        YieldDefault(1);
                        return false;
                }
                lastWeekResult = owner.getLastWeeksFightResult();
                if (!RuntimeServices.EqualityOperator(lastWeekResult, null))
                {
                    // The user's league_id selects the league entry in dataControlScript.m_league.
                    // Both that entry and its fight_result are coerced to dictionaries when they
                    // are stored as another object type, before league_rank is read.
                    object leagueData = dataControlScript.m_league[((Dictionary<string, object>)DataControlBase.user)["league_id"]];
                    if (!(leagueData is Dictionary<string, object>))
                        leagueData = RuntimeServices.Coerce(leagueData, typeof(Dictionary<string, object>));
                    league = (Dictionary<string, object>)leagueData;
                    object resultData = league["fight_result"];
                    if (!(resultData is Dictionary<string, object>))
                        resultData = RuntimeServices.Coerce(resultData, typeof(Dictionary<string, object>));
                    fightResult = (Dictionary<string, object>)resultData;
                    leagueRank = UnityBuiltins.parseInt(fightResult["league_rank"].ToString());
                    // The result is positive when the current league_rank is higher than last
                    // week's. Last week 2 and now 3 gives +1, which the popup treats as a
                    // promotion. Going from 3 to 2 gives -1, a demotion, and an unchanged rank
                    // gives 0.
                    rankChange = leagueRank - UnityBuiltins.parseInt(lastWeekResult["league_rank"].ToString());
                    // Yielding the started coroutine resumes this enumerator in state 2 only after
                    // promotionPopUpReplace has finished. Last week's team_ranking is passed as
                    // the first argument.
                    return Yield(2, owner.StartCoroutine_Auto(owner.promotionPopUpReplace(UnityBuiltins.parseInt(lastWeekResult["team_ranking"].ToString()), leagueRank, rankChange)));
                }
                // With no result from last week, one empty frame is yielded and the next call ends
                // through state 3.
                return YieldDefault(3);
            }
        }
    }
    /// <summary>
    /// Keeps the three rank arguments, so each GetEnumerator call builds a new enumerator with its
    /// own values.
    /// </summary>
    [System.Serializable]
    internal sealed class PromotionPopUpReplaceGenerator : GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Team position, written into the description text after word 789.
        /// </summary>
        internal int lastTeamRank;
        /// <summary>
        /// League index. It selects the league name and, through getPromotionPosition, the slot
        /// where the player and light panels are placed.
        /// </summary>
        internal int currentRank;
        /// <summary>
        /// Only the sign matters here: above zero shows a promotion, below zero a demotion, and
        /// zero the stay or final-stage text.
        /// </summary>
        internal int rank;
        internal gameControlScript owner;
        public PromotionPopUpReplaceGenerator(int lastTeamRank, int currentRank, int rank, gameControlScript self_)
        {
            this.lastTeamRank = lastTeamRank;
            this.currentRank = currentRank;
            this.rank = rank;
            owner = self_;
        }
        public override IEnumerator<Coroutine> GetEnumerator()
        { return new PromotionPopUpReplaceEnumerator(lastTeamRank, currentRank, rank, owner); }
        [System.Serializable]
        internal sealed class PromotionPopUpReplaceEnumerator : GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
        {
            internal string titleSpriteName;
            internal string description;
            internal Vector3 playerPosition;
            internal Vector3 lightPosition;
            internal string leaderId;
            internal int savedLeagueRank;
            internal int newLeagueRank;
            internal string leagueRankName;
            internal float lightY;
            internal Vector3 lightLocalPosition;
            internal int lastTeamRank;
            internal int currentRank;
            internal int rank;
            internal gameControlScript owner;
            public PromotionPopUpReplaceEnumerator(int lastTeamRank, int currentRank, int rank, gameControlScript self_)
            {
                this.lastTeamRank = lastTeamRank;
                this.currentRank = currentRank;
                this.rank = rank;
                owner = self_;
            }
            /// <summary>
            /// The first call loads the prefab, state 2 shows it and state 3 fills it. Then state 4
            /// returns once per frame to the visibility check until the popup is deactivated. State
            /// 1 ends the coroutine.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // The loaded popup is looked up in the scene and stored on the owner.
                        // Every later step reaches it through owner.popUpPromotion.
                        owner.popUpPromotion = owner.UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpPromotion");
                        titleSpriteName = null;
                        description = null;
                        // By default the panels sit at the current league slot. Only the promotion
                        // branch moves them to the slot for currentRank - 1, and the final-stage
                        // branch sets them to currentRank again.
                        playerPosition = (Vector3)owner.getPromotionPosition(currentRank);
                        lightPosition = (Vector3)owner.getPromotionPosition(currentRank);
                        owner.popUpPromotion.gameObject.SetActive(true);
                        // The popup is made active before its transition starts. State 3 runs only
                        // once that transition coroutine has finished.
                        return Yield(3, owner.StartCoroutine_Auto(((transitionButtonScript)owner.popUpPromotion.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 3:
                        // The leader's unique id is mapped through playerUniqueIDToID. If the
                        // mapping returns the same string unchanged, the sprite id 0001 is used
                        // instead.
                        object leader = dataControlScript.playerUniqueIDToID(((Dictionary<string, object>)DataControlBase.user)["leader_player_unique_id"].ToString());
                        if (!(leader is string))
                            leader = RuntimeServices.Coerce(leader, typeof(string));
                        leaderId = (string)leader;
                        if (leaderId == ((Dictionary<string, object>)DataControlBase.user)["leader_player_unique_id"].ToString())
                            leaderId = "0001";
                        ((widgetControlScript)owner.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(leaderId, owner.popUpPromotion.gameObject, 0);
                        // The branch depends on the sign of the rank change, so every path sets
                        // both a title sprite and a description.
                        if (rank > 0)
                        {
                            titleSpriteName = "text_promotion";
                            // The text is joined from word 789, the team position, word 790, the
                            // league name for currentRank and word 791.
                            // RuntimeServices.op_Addition joins the pieces as strings.
                            description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("790")), owner.getLeagueName(currentRank)), languageControlScript.getWord("791"));
                            ((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).PlaySE(3);
                            // With currentRank 3, both panels are placed at whatever
                            // getPromotionPosition returns for 2.
                            playerPosition = (Vector3)owner.getPromotionPosition(currentRank - 1);
                            lightPosition = (Vector3)owner.getPromotionPosition(currentRank - 1);
                            // Setting the clip time to 0 and its speed to 1 plays the animPanel
                            // clip forward from its start.
                            owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].time = 0;
                            owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].speed = 1;
                            owner.popUpPromotion.transform.Find("animPanel").animation.Play();
                            // The saved LeagueRank is only raised here, and only when the key
                            // already exists. A device with no LeagueRank key gets nothing written
                            // by this branch.
                            if (PlayerPrefs.HasKey("LeagueRank"))
                            {
                                savedLeagueRank = PlayerPrefs.GetInt("LeagueRank");
                                newLeagueRank = UnityBuiltins.parseInt(currentRank);
                                if (newLeagueRank > savedLeagueRank)
                                {
                                    PlayerPrefs.DeleteKey("LeagueRank");
                                    PlayerPrefs.SetInt("LeagueRank", newLeagueRank);
                                    // New ranks 2 to 5 each get a name. Any other value leaves the
                                    // name empty.
                                    leagueRankName = string.Empty;
                                    if (newLeagueRank == 2)
                                        leagueRankName = "super2";
                                    else if (newLeagueRank == 3)
                                        leagueRankName = "super1";
                                    else if (newLeagueRank == 4)
                                        leagueRankName = "ocean2";
                                    else if (newLeagueRank == 5)
                                        leagueRankName = "ocean1";
                                }
                            }
                        }
                        else if (rank < 0)
                        {
                            titleSpriteName = "text_demotion";
                            description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("793")), owner.getLeagueName(currentRank)), languageControlScript.getWord("794"));
                            // Starting at the clip's length with speed -1 plays the same animation
                            // backwards for a demotion. The panels keep the currentRank positions
                            // set in state 2.
                            owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].time = owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].length;
                            owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].speed = -1;
                            owner.popUpPromotion.transform.Find("animPanel").animation.Play();
                        }
                        else if (rank == 0)
                            if (currentRank == 5)
                                if (lastTeamRank == 1 || lastTeamRank == 2)
                                {
                                    // Only a non-null maintenance_detail whose tour value equals 2
                                    // selects the victory or second-place title. When
                                    // maintenance_detail is null, the final-stage branch runs
                                    // instead.
                                    if (!RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["tour"], 2))
                                    {
                                        // The current scale is multiplied by 1.2, not set, so the
                                        // enlargement builds on whatever scale the panel already
                                        // has.
                                        owner.popUpPromotion.transform.Find("mainPanel/spriteAdjustPanel").transform.localScale = owner.popUpPromotion.transform.Find("mainPanel/spriteAdjustPanel").transform.localScale * 1.2f;
                                        if (lastTeamRank == 1)
                                        {
                                            titleSpriteName = "text_victory";
                                            description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("795"));
                                        }
                                        else
                                        {
                                            titleSpriteName = "text_secondplace";
                                            description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("796"));
                                        }
                                    }
                                    else
                                    {
                                        // Final-stage title. The text uses word 797 for first
                                        // place and 798 for second, and the clip plays forward
                                        // from time 0.
                                        titleSpriteName = "text_go_finalstage";
                                        if (lastTeamRank == 1)
                                            description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("797"));
                                        else
                                            description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("798"));
                                        playerPosition = (Vector3)owner.getPromotionPosition(currentRank);
                                        lightPosition = (Vector3)owner.getPromotionPosition(currentRank);
                                        owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].time = 0;
                                        owner.popUpPromotion.transform.Find("animPanel").animation[owner.popUpPromotion.transform.Find("animPanel").animation.clip.name].speed = 1;
                                        owner.popUpPromotion.transform.Find("animPanel").animation.Play();
                                    }
                                    ((audioControlScript)GameObject.Find("audioController").gameObject.GetComponent(typeof(audioControlScript))).PlaySE(3);
                                }
                                else
                                {
                                    // League 5 with a team position other than 1 or 2: the stay
                                    // text ends with word 800.
                                    titleSpriteName = "text_remain";
                                    description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("799")), owner.getLeagueName(currentRank)), languageControlScript.getWord("800"));
                                }
                            else
                            {
                                // Any league other than 5 with no rank change: the stay text ends
                                // with word 801.
                                titleSpriteName = "text_remain";
                                description = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("789"), (object)lastTeamRank), languageControlScript.getWord("799")), owner.getLeagueName(currentRank)), languageControlScript.getWord("801"));
                            }
                        ((UILabel)owner.popUpPromotion.transform.Find("mainPanel/descriptionLabel").gameObject.GetComponent(typeof(UILabel))).text = description;
                        ((UISprite)owner.popUpPromotion.transform.Find("mainPanel/spriteAdjustPanel/promotionTitle").gameObject.GetComponent(typeof(UISprite))).spriteName = titleSpriteName;
                        ((UISprite)owner.popUpPromotion.transform.Find("mainPanel/spriteAdjustPanel/promotionTitle").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
                        // The player panel takes the whole position. The light panel below takes
                        // only its y value and keeps its own x and z.
                        owner.popUpPromotion.transform.Find("animPanel/playerPanel").transform.localPosition = playerPosition;
                        lightY = lightPosition.y;
                        lightLocalPosition = owner.popUpPromotion.transform.Find("animPanel/lightPanel").transform.localPosition;
                        lightLocalPosition.y = lightY;
                        owner.popUpPromotion.transform.Find("animPanel/lightPanel").transform.localPosition = lightLocalPosition;
                        // Leaving the switch goes on to the visibility check at the end.
                        break;
                    // State 4 does nothing itself. It only returns to the visibility check, so the
                    // enumerator checks once per frame until the popup is hidden.
                    case 4:
                        break;
                    default:
                        // On the first call, the popUpPromotion prefab is loaded under
                        // commonPopUpPanel at the given position and unit scale, with LOGIN as the
                        // last argument. The enumerator resumes in state 2 once loading is done.
                        return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("popUpPromotion", "popUpPromotion", owner.UIControl.commonPanel.transform.Find("commonPopUpPanel"), new Vector3(-2000, 1984, -660), new Vector3(1, 1, 1), "LOGIN")));
                }
                // The coroutine stays alive while the popup is active in the hierarchy, so a
                // caller yielding on it, such as the league check, waits until the popup is
                // deactivated.
                if (owner.popUpPromotion.gameObject.activeInHierarchy)
                    return YieldDefault(4);
                YieldDefault(1);
                return false;
            }
        }
    }
    /// <summary>
    /// Returns a new Tutorial1 enumerator. Nothing runs until a caller steps it, for example
    /// through StartCoroutine.
    /// </summary>
    public virtual System.Collections.IEnumerator openTutorialWindow1()
    {
        return new Tutorial1Generator(this).GetEnumerator();
    }
    [System.Serializable]
    internal sealed class Tutorial1Generator : GenericGenerator<YieldInstruction>
    {
        internal gameControlScript owner;
        public Tutorial1Generator(gameControlScript self_)
        { owner = self_; }
        public override IEnumerator<YieldInstruction> GetEnumerator()
        { return new Tutorial1Enumerator(owner); }
        [System.Serializable]
        internal sealed class Tutorial1Enumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// Loop counter over the four schedule slots. It is kept as a field, like the values
            /// below, because all enumerator state lives on the object.
            /// </summary>
            internal int index;
            internal int checkTime;
            internal string timeText;
            internal gameControlScript owner;
            public Tutorial1Enumerator(gameControlScript self_)
            { owner = self_; }
            /// <summary>
            /// The steps run in order: load the panel, show the black screen and wait one second,
            /// play the panel's transition, write the time labels, then start the panel effect.
            /// State 1 ends the coroutine.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.SetActive(true);
                        // The black screen animation is started but not awaited. Only the fixed
                        // one-second wait delays the next state.
                        owner.StartCoroutine_Auto(((effectAnimScript)owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.GetComponent(typeof(effectAnimScript))).startAnim());
                        return Yield(3, new WaitForSeconds(1f));
                    case 3:
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorial1Panel").gameObject.SetActive(true);
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorial1Panel").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        // Four time slots are filled from leagueControlScript.checkTime, so that
                        // array needs at least four entries.
                        index = 0;
                        while (index < 4)
                        {
                            checkTime = ((leagueControlScript)owner.gameObject.GetComponent(typeof(leagueControlScript))).checkTime[index];
                            // checkTime is in seconds, and integer division drops the remainder
                            // before Mathf.Floor is applied. For example, 45000 gives 12 hours
                            // with 1800 seconds left, shown as 12 and 30. 19800 gives 5, padded to
                            // 05, and 30.
                            timeText = Mathf.Floor(checkTime / 3600).ToString();
                            // Pads on the left with zeros up to two characters. Values of 100 or
                            // more keep all their digits.
                            while (timeText.Length < 2)
                                timeText = RuntimeServices.op_Addition("0", timeText.ToString());
                            ((UILabel)owner.UIControl.commonPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("tutorialPanel/tutorial1Panel/adjustPanel/timePanel/time", (index + 1).ToString()), "Panel/animPanel/time1Label")).gameObject.GetComponent(typeof(UILabel))).text = timeText;
                            // The remainder after whole hours, divided by 60, gives whole minutes.
                            // Leftover seconds are dropped, so 3659 shows as 01 and 00.
                            timeText = ((checkTime % 3600) / 60).ToString();
                            while (timeText.Length < 2)
                                timeText = RuntimeServices.op_Addition("0", timeText.ToString());
                            ((UILabel)owner.UIControl.commonPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("tutorialPanel/tutorial1Panel/adjustPanel/timePanel/time", (index + 1).ToString()), "Panel/animPanel/time2Label")).gameObject.GetComponent(typeof(UILabel))).text = timeText;
                            index++;
                        }
                        // Starts the panel's effect animation and ends without waiting for it.
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorial1Panel").transform);
                        YieldDefault(1);
                        return false;
                    default:
                        // On the first call, tutorial1Panel is loaded under tutorialPanel at z -6
                        // with TUTORIAL as the last argument. The enumerator resumes in state 2
                        // once loading is done.
                        return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorial1Panel", "tutorial1Panel", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -6), new Vector3(1, 1, 1), "TUTORIAL")));
                }
            }
        }
    }
    /// <summary>
    /// Runs the same sequence as Tutorial1Generator, but on dev_tutorial1Panel and with a debug log
    /// at the start.
    /// </summary>
    [System.Serializable]
    internal sealed class DevTutorial1Generator : GenericGenerator<YieldInstruction>
    {
        internal gameControlScript owner;
        public DevTutorial1Generator(gameControlScript self_)
        { owner = self_; }
        public override IEnumerator<YieldInstruction> GetEnumerator()
        { return new DevTutorial1Enumerator(owner); }
        [System.Serializable]
        internal sealed class DevTutorial1Enumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
        {
            internal int index;
            internal int checkTime;
            internal string timeText;
            internal gameControlScript owner;
            public DevTutorial1Enumerator(gameControlScript self_)
            { owner = self_; }
            /// <summary>
            /// The states match the Tutorial1 enumerator: load, black screen with a one-second
            /// wait, transition, four time slots, then the effect. State 1 ends the coroutine.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.SetActive(true);
                        owner.StartCoroutine_Auto(((effectAnimScript)owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorialBlackScreen").gameObject.GetComponent(typeof(effectAnimScript))).startAnim());
                        return Yield(3, new WaitForSeconds(1f));
                    case 3:
                        owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial1Panel").gameObject.SetActive(true);
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial1Panel").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        index = 0;
                        while (index < 4)
                        {
                            // Each slot takes its own checkTime entry and writes hours to
                            // time1Label and minutes to time2Label, both padded to two digits.
                            checkTime = ((leagueControlScript)owner.gameObject.GetComponent(typeof(leagueControlScript))).checkTime[index];
                            timeText = Mathf.Floor(checkTime / 3600).ToString();
                            while (timeText.Length < 2)
                                timeText = RuntimeServices.op_Addition("0", timeText.ToString());
                            ((UILabel)owner.UIControl.commonPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("tutorialPanel/dev_tutorial1Panel/adjustPanel/timePanel/time", (index + 1).ToString()), "Panel/animPanel/time1Label")).gameObject.GetComponent(typeof(UILabel))).text = timeText;
                            timeText = ((checkTime % 3600) / 60).ToString();
                            while (timeText.Length < 2)
                                timeText = RuntimeServices.op_Addition("0", timeText.ToString());
                            ((UILabel)owner.UIControl.commonPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("tutorialPanel/dev_tutorial1Panel/adjustPanel/timePanel/time", (index + 1).ToString()), "Panel/animPanel/time2Label")).gameObject.GetComponent(typeof(UILabel))).text = timeText;
                            index++;
                        }
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorial1Panel").transform);
                        YieldDefault(1);
                        return false;
                    default:
                        // The debug log is written once, on the first step, before loading starts.
                        Debug.Log("dev_tutorial1");
                        return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("dev_tutorial1Panel", "dev_tutorial1Panel", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -6), new Vector3(1, 1, 1), "TUTORIAL")));
                }
            }
        }
    }
    /// <summary>
    /// Plays the second tutorial step through the transitions of the passed button. The button
    /// needs both a transitionInfos and a transitionButtonScript component.
    /// </summary>
    [System.Serializable]
    internal sealed class Tutorial2Generator : GenericGenerator<YieldInstruction>
    {
        internal GameObject button;
        internal gameControlScript owner;
        public Tutorial2Generator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }
        public override IEnumerator<YieldInstruction> GetEnumerator()
        { return new Tutorial2Enumerator(button, owner); }
        [System.Serializable]
        internal sealed class Tutorial2Enumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
        {
            internal GameObject button;
            internal gameControlScript owner;
            public Tutorial2Enumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }
            /// <summary>
            /// The steps run in order: load tutorial2Panel, await SetTransitionAll and then
            /// doTransition on the button, wait 0.2 seconds, then start the panel effect. State 1
            /// ends the coroutine.
            /// </summary>
            public override bool MoveNext()
            {
                switch (_state)
                {
                    case 1:
                        return false;
                    case 2:
                        // Each state resumes only after the coroutine it yielded has ended, so
                        // SetTransitionAll finishes before doTransition starts.
                        return Yield(3, owner.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll()));
                    case 3:
                        return Yield(4, owner.StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()));
                    case 4:
                        // This short pause comes after the button's transition and before the
                        // panel effect starts.
                        return Yield(5, new WaitForSeconds(0.2f));
                    case 5:
                        owner.eventControl.effectAnimStart(owner.UIControl.commonPanel.transform.Find("tutorialPanel/tutorial2Panel").transform);
                        YieldDefault(1);
                        return false;
                    default:
                        Debug.Log("tutorial2");
                        // On the first call, tutorial2Panel is loaded under tutorialPanel at z -6
                        // with TUTORIAL as the last argument. The enumerator resumes in state 2
                        // once loading is done.
                        return Yield(2, owner.StartCoroutine_Auto(((loadControlScript)owner.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("tutorial2Panel", "tutorial2Panel", owner.UIControl.commonPanel.transform.Find("tutorialPanel"), new Vector3(0, 0, -6), new Vector3(1, 1, 1), "TUTORIAL")));
                }
            }
        }
    }
    [System.Serializable]
    internal sealed partial class DevOpenTutorialWindow2Generator : GenericGenerator<YieldInstruction>
    {
        /// <summary>
        /// The button and owner are handed to each enumerator that GetEnumerator builds.
        /// </summary>
        internal GameObject button;
        internal gameControlScript owner;
        public DevOpenTutorialWindow2Generator(GameObject button, gameControlScript self_)
        {
            this.button = button;
            owner = self_;
        }
        public override IEnumerator<YieldInstruction> GetEnumerator()
        { return new DevOpenTutorialWindow2Enumerator(button, owner); }
        [System.Serializable]
        internal sealed partial class DevOpenTutorialWindow2Enumerator : GenericGeneratorEnumerator<YieldInstruction>, System.Collections.IEnumerator
        {
            /// <summary>
            /// These values are kept on the enumerator so they persist between steps, along with
            /// the current form id, a target Transform and an inner enumerator.
            /// </summary>
            internal Dictionary<string, object> f;
            internal string formID;
            internal Transform target;
            internal System.Collections.IEnumerator formEnumerator;
            internal GameObject button;
            internal gameControlScript owner;
            /// <summary>
            /// Stores the button and owner for use by this enumerator's steps.
            /// </summary>
            public DevOpenTutorialWindow2Enumerator(GameObject button, gameControlScript self_)
            {
                this.button = button;
                owner = self_;
            }
        }
    }
}
