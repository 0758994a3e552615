/*
 * Fills and drives the cup tournament screens: the result panel for one match, the bracket of team
 * names, the ceremony, back navigation and card reloads. Data is read from dictionaries on
 * dataControlScript (CTResultDetail, CTTournament, CTSchedule, CTScheduleTime). The coroutines
 * that fetch data first wait for a request coroutine and then branch on the shared
 * dataControlScript.result: 1 leads to the UI update, and -1 opens an info popup. Every widget is
 * found by a fixed hierarchy path under userMatch or CTTop, so renaming a child object breaks the
 * matching Find call. CTFinalResultReplace is shared by the final-result button and the ceremony.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour
{
    /// <summary>
    /// Fills the result panel for match id from CTResultDetail under the key id + 1, so id 0 reads
    /// "1". It resets the scroll view, shows the match outcome, rebuilds the scorer grid, stretches
    /// the layout to fit the goal count and fills 16 player rows per side. Only for id 6 does it
    /// also replace the title.
    /// </summary>
    public virtual void CTResultReplace(int id)
    {
        gameObject.GetComponent<widgetControlScript>().statusWindowInit();
        Transform CTResultPanel = userMatch.transform.Find("cupMatchPanel/CTResultPanel").transform;

        UIPanel windowPanel = CTResultPanel.transform.Find("windowPanel").gameObject.GetComponent<UIPanel>();

        // Puts the scroll view back to its starting offset: clip y becomes -98 and the window's
        // local y becomes 0.
        Vector4 windowPanelClipRange = windowPanel.clipRange;
        windowPanelClipRange.y = -98;
        windowPanel.clipRange = windowPanelClipRange;

        int tempInt = 0;
        Vector3 tempVector3 = CTResultPanel.transform.Find("windowPanel").transform.localPosition;
        tempVector3.y = tempInt;
        CTResultPanel.transform.Find("windowPanel").transform.localPosition = tempVector3;
        Dictionary<string, object> result = dataControlScript.CTResultDetail[(id + 1).ToString()] as Dictionary<string, object>;
        gameObject.GetComponent<widgetControlScript>().setTextInChildren(id.ToString(), CTResultPanel.gameObject);
        // Both buttons keep the match index in intNum, so their own handlers can tell which match
        // was shown.
        CTResultPanel.transform.Find("windowPanel/resultWindowPrefab/enemyPlayerButton").gameObject.GetComponent<objectInfoScript>().intNum = id;
        CTResultPanel.transform.Find("windowPanel/resultWindowPrefab/highLightButton").gameObject.GetComponent<objectInfoScript>().intNum = id;

        // Goal counts arrive as strings and are parsed for each comparison; the [rrggbb] prefix is
        // NGUI colour markup for the label.
        if (int.Parse(result["user_goal_count"].ToString()) > int.Parse(result["enemy_goal_count"].ToString())) CTResultPanel.transform.Find("windowPanel/resultWindowPrefab/userStateLabel").gameObject.GetComponent<UILabel>().text = "[ffa900]WIN";
        else if (int.Parse(result["user_goal_count"].ToString()) < int.Parse(result["enemy_goal_count"].ToString())) CTResultPanel.transform.Find("windowPanel/resultWindowPrefab/userStateLabel").gameObject.GetComponent<UILabel>().text = "[1d7abb]LOSE";
        else CTResultPanel.transform.Find("windowPanel/resultWindowPrefab/userStateLabel").gameObject.GetComponent<UILabel>().text = "[ffffff]DRAW";

        Transform playerCard = CTResultPanel.transform.Find("windowPanel/scorersWindowPanel/playerCardPanel").transform;

        // Removes the grid left by an earlier call so scorer rows do not pile up. Unity's Destroy
        // is deferred until the end of the frame, so the old and new "grid" objects briefly exist
        // together.
        if (playerCard.transform.Find("grid")) Destroy(playerCard.transform.Find("grid").gameObject);

        Transform gridObj = new GameObject("grid").transform;
        gridObj.transform.parent = playerCard.transform;
        gridObj.transform.localPosition = new Vector3(0, 0, 0);
        gridObj.transform.localScale = new Vector3(1, 1, 1);

        Dictionary<string, object> userGoal = null;
        Dictionary<string, object> enemyGoal = null;
        // A goal entry that is not a Dictionary is treated as no goals, by using an empty
        // dictionary.
        if (result["user_goal"].GetType() == typeof(Dictionary<string, object>)) userGoal = result["user_goal"] as Dictionary<string, object>;
        else userGoal = new Dictionary<string, object>();

        if (result["enemy_goal"].GetType() == typeof(Dictionary<string, object>)) enemyGoal = result["enemy_goal"] as Dictionary<string, object>;
        else enemyGoal = new Dictionary<string, object>();

        // maxGoal is the larger side's goal count minus 2, floored at 0, because the base layout
        // holds two scorer rows. For example, user 3 and enemy 1 gives 3, then 1.
        int maxGoal = userGoal.Count;
        if (userGoal.Count < enemyGoal.Count) maxGoal = enemyGoal.Count;

        if (maxGoal <= 2) maxGoal = 0;
        else maxGoal -= 2;

        tempVector3 = CTResultPanel.transform.Find("windowPanel/scorersWindowPanel/alfawhite_list_bg").transform.localScale;
        // Each extra row adds 100 units. With maxGoal 1 this gives a background scale and collider
        // height of 398, a collider centre of -412, a centerline of 295.5, a player panel at y
        // -100 and a clip height of 2980.
        tempVector3.y = 298 + 100 * maxGoal;
        CTResultPanel.transform.Find("windowPanel/scorersWindowPanel/alfawhite_list_bg").transform.localScale = tempVector3;

        tempVector3 = CTResultPanel.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent<BoxCollider>().size;
        tempVector3.y = 298 + 100 * maxGoal;
        CTResultPanel.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent<BoxCollider>().size = tempVector3;

        tempVector3 = CTResultPanel.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent<BoxCollider>().center;
        // Integer division is exact here because 100 * maxGoal is always even; half the added
        // height moves the centre down so the collider grows downward only.
        tempVector3.y = -362 - 100 * maxGoal / 2;
        CTResultPanel.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent<BoxCollider>().center = tempVector3;

        tempVector3 = CTResultPanel.transform.Find("windowPanel/scorersWindowPanel/centerline").transform.localScale;
        tempVector3.y = 195.5f + 100 * maxGoal;
        CTResultPanel.transform.Find("windowPanel/scorersWindowPanel/centerline").transform.localScale = tempVector3;

        tempVector3 = CTResultPanel.transform.Find("windowPanel/playersWindowPanel").transform.localPosition;
        tempVector3.y = (-100) * maxGoal;
        CTResultPanel.transform.Find("windowPanel/playersWindowPanel").transform.localPosition = tempVector3;

        windowPanelClipRange = CTResultPanel.transform.Find("windowPanel").gameObject.GetComponent<UIPanel>().clipRange;
        windowPanelClipRange.w = 2780 + 100 * (maxGoal * 2);
        CTResultPanel.transform.Find("windowPanel").gameObject.GetComponent<UIPanel>().clipRange = windowPanelClipRange;

        // Pass 0 handles the user side and pass 1 the enemy side. The pass number also picks the
        // grid path and shifts the enemy scorer column 302 units to the right.
        for (int cnt = 0; cnt < 2; cnt++)
        {
            string tempPath;
            string[] tempNameArray;
            string[] tempPointArray;
            string[] tempPosArray;
            Dictionary<string, object> tempGoalDict;
            if (cnt == 0)
            {
                tempPath = "userGrid";
                // Each value is a comma-separated list indexed up to 15 below, so every list needs
                // at least 16 entries or the row loop throws IndexOutOfRangeException.
                tempNameArray = result["user_player_names"].ToString().Split(char.Parse(","));
                tempPointArray = result["user_player_marks"].ToString().Split(char.Parse(","));
                tempPosArray = result["user_position_ids"].ToString().Split(char.Parse(","));
                tempGoalDict = userGoal;
            }
            else
            {
                tempPath = "enemyGrid";
                tempNameArray = result["enemy_player_names"].ToString().Split(char.Parse(","));
                tempPointArray = result["enemy_player_marks"].ToString().Split(char.Parse(","));
                tempPosArray = result["enemy_position_ids"].ToString().Split(char.Parse(","));
                tempGoalDict = enemyGoal;
            }
            int playerCnt = 0;
            // Fills the 16 fixed row objects named leagueResultPlayerPrefub0 to
            // leagueResultPlayerPrefub15 in the grid for this side.
            for (playerCnt = 0; playerCnt < 16; playerCnt++)
            {
                Transform playerResultPanel = CTResultPanel.transform.Find("windowPanel/playersWindowPanel/animPanel/" + tempPath + "/leagueResultPlayerPrefub" + playerCnt).transform;
                playerResultPanel.transform.Find("nameLabel").gameObject.GetComponent<UILabel>().text = tempNameArray[playerCnt].ToString();

                // A mark of exactly "0" shows localized word 1370 instead of a number.
                if (tempPointArray[playerCnt].ToString() == "0") playerResultPanel.transform.Find("pointLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("1370");
                else
                {
                    float marks = float.Parse(tempPointArray[playerCnt].ToString());
                    // Rounds half up to one decimal: 6.25 becomes floor(63.0) / 10 = 6.3. The
                    // "#.0" format drops a leading zero, so 0.5 shows as ".5".
                    marks = Mathf.Floor(marks * 10 + 0.5f) / 10;
                    playerResultPanel.transform.Find("pointLabel").gameObject.GetComponent<UILabel>().text = marks.ToString("#.0");
                }

                string tempPosString = null;
                // Maps position ids 1 to 6 to their abbreviations; any other id leaves the label
                // text null.
                switch (tempPosArray[playerCnt])
                {
                    case "1":
                        tempPosString = "FW"; break;
                    case "2":
                        tempPosString = "OMF"; break;
                    case "3":
                        tempPosString = "DMF"; break;
                    case "4":
                        tempPosString = "SDF"; break;
                    case "5":
                        tempPosString = "CDF"; break;
                    case "6":
                        tempPosString = "GK"; break;
                    default:
                        tempPosString = null; break;
                }
                playerResultPanel.transform.Find("posLabel").gameObject.GetComponent<UILabel>().text = tempPosString;

                gameObject.GetComponent<editControlScript>().playerReplaceListReplace(playerResultPanel);
            }

            playerCnt = 0;
            // playerCnt is reused as the scorer row counter for this side. Rows follow the
            // dictionary's enumeration order, and nothing here sorts them by action_time.
            foreach (Dictionary<string, object> scorerResult in tempGoalDict.Values)
            {
                Transform scorersPrefab = (Transform) Instantiate(gameObject.GetComponent<leagueControlScript>().scorersPrefab) as Transform;
                scorersPrefab.gameObject.name = "scorersPrefab" + cnt + playerCnt;
                scorersPrefab.transform.parent = gridObj.transform;
                // Each scorer row sits 100 units below the one before it, which matches the 100
                // units per extra goal added to the layout above.
                scorersPrefab.transform.localPosition = new Vector3(302 * cnt, (-100) * playerCnt , 0);
                scorersPrefab.transform.localScale = new Vector3(1, 1, 1);

                // Times of 45 or less show word 117 and the raw minute; later times show word 116
                // and the minute minus 46, so 46 shows 0 and 60 shows 14.
                if (int.Parse(scorerResult["action_time"].ToString()) <= 45) scorersPrefab.transform.Find("timeLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("117") + int.Parse(scorerResult["action_time"].ToString()) + languageControlScript.getWord("253");
                else scorersPrefab.transform.Find("timeLabel").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("116") + (int.Parse(scorerResult["action_time"].ToString()) - 46) + languageControlScript.getWord("253");
                scorersPrefab.transform.Find("goalnPlayerNameLabel").gameObject.GetComponent<UILabel>().text = scorerResult["goal_player_name"].ToString();

                // A null assist leaves the label empty; otherwise the name is wrapped in
                // parentheses.
                if (scorerResult["assist_player_name"] != null) scorersPrefab.transform.Find("assistPlayerNameLabel").gameObject.GetComponent<UILabel>().text = "(" + scorerResult["assist_player_name"].ToString() + ")";
                else scorersPrefab.transform.Find("assistPlayerNameLabel").gameObject.GetComponent<UILabel>().text = string.Empty;
                playerCnt++;
            }
        }

        // Only for match index 6, the title starts as word 919 and changes to word 843 when the
        // current user's tournament entry has a match_result "3" with a non-null goal2 and win_flg
        // "0". The scan skips the non-team keys cup_id and tournament_id, and the last matching
        // entry decides.
        if (id == 6)
        {
            string termString = languageControlScript.getWord("919");
            foreach (string key in dataControlScript.CTTournament.Keys)
            {
                if (key != "cup_id" && key != "tournament_id")
                {
                    Dictionary<string, object> tempCTTournament = dataControlScript.CTTournament[key] as Dictionary<string, object>;
                    if (dataControlScript.userID == tempCTTournament["user_id"].ToString() && tempCTTournament.ContainsKey("match_result"))
                    {
                        tempCTTournament = tempCTTournament["match_result"] as Dictionary<string, object>;
                        if (tempCTTournament.ContainsKey("3"))
                        {
                            tempCTTournament = tempCTTournament["3"] as Dictionary<string, object>;
                            if (tempCTTournament["goal2"] != null && tempCTTournament["win_flg"].ToString() == "0") termString = languageControlScript.getWord("843");
                        }
                    }
                }
            }
            userMatch.transform.Find("cupMatchPanel/CTResultPanel/windowPanel/resultWindowPrefab/titleLabel").gameObject.GetComponent<UILabel>().text = termString;
        }
    }

    /// <summary>
    /// Waits for the button's transition to finish before filling the bracket panel, so the labels
    /// are set once that panel is reached.
    /// </summary>
    public virtual IEnumerator onCTFinalResultButton(GameObject button)
    {
        yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
        CTFinalResultReplace(userMatch.transform.Find("cupMatchPanel/CTFinalResultPanel/rankInfoPanel").transform);
    }

    public virtual IEnumerator onFinalRankResultButton(GameObject button)
    {
        // SetTransitionAll is started without waiting, so it runs alongside doTransition, which is
        // the only step awaited.
        StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
        yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
    }

    /// <summary>
    /// Walks CTTournament entries "1" to "16" and writes team names into the bracket. Ranks 1 to 4
    /// go straight to infoWindow1 to infoWindow4, and rank 8 entries fill paired windows in the
    /// order met. Entries ranked outside 1 to 8 fill the next pairs only when their match_result
    /// has key "1". Entries ranked 5 to 7 only get a rank 1 to 4 slot check and write nothing else.
    /// </summary>
    public virtual void CTFinalResultReplace(Transform rankInfoPanel)
    {
        int quarterCnt = 0;
        int semiCnt = 0;
        for (int index = 0; index < 16; index++)
        {
            Dictionary<string, object> CTTournamentObj = dataControlScript.CTTournament[(index + 1).ToString()] as Dictionary<string, object>;
            int tempRank = int.Parse(CTTournamentObj["tournament_rank"].ToString());
            if (tempRank >= 1 && tempRank <= 4) rankInfoPanel.transform.Find("infoWindow" + tempRank + "/animPanel/nameLabel").gameObject.GetComponent<UILabel>().text = CTTournamentObj["team_name"].ToString();

            if (tempRank >= 1 && tempRank <= 8)
            {
                if (tempRank == 8)
                {
                    // The pair name comes from the counter: 0 gives infoWindow5_6 nameLabel1, 1
                    // gives infoWindow5_6 nameLabel2, 2 gives infoWindow7_8 nameLabel1 and 3 gives
                    // infoWindow7_8 nameLabel2.
                    if (quarterCnt % 2 == 0) rankInfoPanel.transform.Find("infoWindow" + (quarterCnt + 5) + "_" + (quarterCnt + 6) + "/animPanel/nameLabel1").gameObject.GetComponent<UILabel>().text = CTTournamentObj["team_name"].ToString();
                    else rankInfoPanel.transform.Find("infoWindow" + (quarterCnt + 4) + "_" + (quarterCnt + 5) + "/animPanel/nameLabel2").gameObject.GetComponent<UILabel>().text = CTTournamentObj["team_name"].ToString();
                    quarterCnt++;
                }
            }
            else
            {
                Dictionary<string, object> semiFinalResultObj = CTTournamentObj["match_result"] as Dictionary<string, object>;
                if (semiFinalResultObj.ContainsKey("1"))
                {
                    // Uses the same pairing scheme from infoWindow9_10: counter 0 and 1 fill its
                    // two labels, then 2 and 3 fill infoWindow11_12.
                    if (semiCnt % 2 == 0) rankInfoPanel.transform.Find("infoWindow" + (semiCnt + 9) + "_" + (semiCnt + 10) + "/animPanel/nameLabel1").gameObject.GetComponent<UILabel>().text = CTTournamentObj["team_name"].ToString();
                    else rankInfoPanel.transform.Find("infoWindow" + (semiCnt + 8) + "_" + (semiCnt + 9) + "/animPanel/nameLabel2").gameObject.GetComponent<UILabel>().text = CTTournamentObj["team_name"].ToString();
                    semiCnt++;
                }
            }
        }
    }

    /// <summary>
    /// Picks the button's destination when it is clicked by overwriting openUI[0]. Cup mode 0, or
    /// any mode with noTournament set, returns to CPTop; otherwise it returns to CTTop.
    /// </summary>
    public virtual void onBackFromTournament(GameObject button)
    {
        if (cupMatchMode == 0)
        {
            button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = CPTop.gameObject;
            StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
        }
        else
        {
            if (noTournament)
            {
                button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = CPTop.gameObject;
                StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
            }
            else
            {
                button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = CTTop.gameObject;
                StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
            }
        }
    }

    /// <summary>
    /// Rebuilds the four centre cards, then refreshes the tournament button through
    /// replaceCTTournamentButton.
    /// </summary>
    public virtual void CTCardReload()
    {
        for(int i=0;i<4;i++)
        {
            string indexString = i.ToString();
            // Left-pads the index with zeros to four characters, so 0 becomes "0000" and the cards
            // read are CTCard0000 to CTCard0003.
            for (; indexString.Length < 4; indexString = "0" + indexString.ToString()) { }
            StartCoroutine(windowGenerator.makeCTCard(CTTop.transform.Find("CTCenterPanel/CTCenterCardPanel/grid/CTCard" + indexString).transform));
        }
        replaceCTTournamentButton();
    }

    /// <summary>
    /// Asks for the final schedule of the current cup. On success, the cards reload unless the
    /// schedule entry at index is a dictionary with a null user_form_id. A result of -1 opens popup
    /// word 920, and any other result does nothing.
    /// </summary>
    public virtual IEnumerator CTScheduleDataReload(int index)
    {
        yield return StartCoroutine(dataControl.sendCupMatchFinalScheduleRequest(dataControlScript.currentCup_id));
        if (dataControlScript.result == 1)
        {
            if (dataControlScript.CTSchedule[index].GetType() == typeof(Dictionary<string, object>))
            {
                Dictionary<string, object> scheduleObj = dataControlScript.CTSchedule[index] as Dictionary<string, object>;
                // Writes 0 into the shared result, so code that checks it after this coroutine
                // sees neither success nor -1, and the cards are not reloaded.
                if (scheduleObj["user_form_id"] == null) dataControlScript.result = 0;
                else CTCardReload();
            }
            else CTCardReload();
        }
        else if(dataControlScript.result == -1) yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("920")));
    }

    /// <summary>
    /// Finds the rank 1 and rank 2 entries among CTTournament "1" to "16" and asks for the final's
    /// highlight. The request uses the first team's user_id, the cup id and the cup_number from
    /// CTScheduleTime[6]. On success it starts the highlight with both team names and sets the two
    /// watch flags; -10 opens popup 837 without waiting, and -1 waits on popup 921.
    /// </summary>
    public virtual IEnumerator onShowCTFinalMatchButton(GameObject button)
    {
        Dictionary<string, object> championObj = null;
        Dictionary<string, object> runnerUpObj = null;
        bool lastFlag = false;
        for (int index = 0; index < 16; index++)
        {
            Dictionary<string, object> tournamentObj = dataControlScript.CTTournament[(index + 1).ToString()] as Dictionary<string, object>;
            if (tournamentObj["tournament_rank"].ToString() == "1") championObj = tournamentObj;
            else if (tournamentObj["tournament_rank"].ToString() == "2")
            {
                if (tournamentObj["user_id"].ToString() == dataControlScript.userID) lastFlag = true;
                runnerUpObj = tournamentObj;
            }
        }
        // When the current user is the runner-up, the two entries swap so the user's team is
        // "first". For example, a user ranked 2 gets the highlight requested with their own
        // user_id.
        Dictionary<string, object> first = lastFlag ? runnerUpObj : championObj;
        Dictionary<string, object> second = lastFlag ? championObj : runnerUpObj;

        Dictionary<string, object> scheduleObj = dataControlScript.CTScheduleTime[6] as Dictionary<string, object>;

        string cup_num = scheduleObj["cup_number"].ToString();
        yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendGetCTHighlight(first["user_id"].ToString(), dataControlScript.CTTournament["cup_id"].ToString(), cup_num));
        if (dataControlScript.result == 1)
        {
            // The first name uses "as string", which gives null for a non-string value, while the
            // second uses ToString.
            StartCoroutine(gameObject.GetComponent<highlightControlScript>().highlightInit(UIControl.challengePanel.gameObject, first["team_name"] as string, second["team_name"].ToString(), 7));
            dataControlScript.receivedPlayer = true;
            isWatchCTFinalMatch = true;
        }
        else if(dataControlScript.result == -10) StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("837")));
        else if(dataControlScript.result == -1) yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("921")));
    }

    /// <summary>
    /// Reloads the tournament for the current cup and, on success, plays the ceremony: it marks the
    /// check flag, stores a per-cup preference, wipes to the scene, sets leader sprites and team
    /// names by rank, fills the bracket, starts the effects and finally shows fireworks. A result
    /// of -1 opens popup word 921 instead.
    /// </summary>
    public virtual IEnumerator CTCeremonyInit(GameObject button)
    {
        yield return StartCoroutine(dataControl.sendCTTournament(dataControlScript.currentCup_id));
        if (dataControlScript.result == 1)
        {
            CTTournamentCheckFlag = true;
            // The preference key is the cup id followed by "CTCeremony", so each cup keeps its own
            // flag.
            PlayerPrefs.SetInt(dataControlScript.currentCup_id + "CTCeremony", 1);

            Transform rankInfoPanel = userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/rankInfoPanel").transform;
            Transform effectPanel = userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel").transform;
            Transform playerPanel = userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/3DPanel/playerPanel").transform;

            yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(button, true, 4));
            // The bracket panel is hidden here but is still filled by CTFinalResultReplace further
            // down.
            userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/rankInfoPanel").gameObject.SetActive(false);

            gameObject.GetComponent<highlightControlScript>().timeScaleTextReplace(effectPanel.transform.parent.Find("info/timeScale").gameObject);

            int best8LeaderPlayerCount = 0;
            for (int index = 0; index < 16; index++)
            {
                Dictionary<string, object> tournamentObj = dataControlScript.CTTournament[(index + 1).ToString()] as Dictionary<string, object>;
                int rank = int.Parse(tournamentObj["tournament_rank"].ToString());
                // Ranks 1 to 4 map directly to playerPrefab01 to playerPrefab04. Only ranks 1 to 3
                // also get a team name, in rankText1 to rankText3.
                if (rank >= 1 && rank <= 4)
                {
                    gameObject.GetComponent<widgetControlScript>().spriteReplace(tournamentObj["user_leader_player_id"].ToString(), playerPanel.transform.Find("playerPrefab0" + rank).gameObject, 1);
                    if (rank >= 1 && rank <= 3)
                    {
                        effectPanel.transform.Find("rankText" + rank + "/teamNamePanel/Label").gameObject.GetComponent<UILabel>().text = tournamentObj["team_name"].ToString();
                    }
                }
                else if (rank >= 5 && rank <= 8)
                {
                    // Ranks 5 to 8 take playerPrefab05 to playerPrefab08 in the order met, not by
                    // rank, so the counter must not go past 3.
                    gameObject.GetComponent<widgetControlScript>().spriteReplace(tournamentObj["user_leader_player_id"].ToString(), playerPanel.transform.Find("playerPrefab0" + (best8LeaderPlayerCount + 5)).gameObject, 1);
                    best8LeaderPlayerCount++;
                }
            }

            CTFinalResultReplace(rankInfoPanel);

            eventControlScript eventControl = gameObject.GetComponent<eventControlScript>();
            eventControl.effectAnimStart(userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab").transform);
            // WaitForSeconds counts scaled time, so any change to Time.timeScale during the
            // effects also stretches or shortens this 20 second wait before the fireworks.
            yield return new WaitForSeconds(20f);
            userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/3DPanel/fireWorks").gameObject.SetActive(true);
        }
        else if (dataControlScript.result == -1) yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("921")));
    }
}
