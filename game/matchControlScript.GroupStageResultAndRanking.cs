/*
 * Fills the cup-match result screen and the group ranking screen from data held statically on
 * dataControlScript, and wires the back buttons that leave them. CPResultReplace reads one result
 * record, sets the win/lose/draw label, and sizes the scorers area from the longer scorer list. It
 * then fills 16 fixed player rows per side and creates one scorer row per goal. onCPRankingButton
 * loads the ranking panel, fetches rankings at most once per successful request (guarded by
 * CPRankingCheck) and plays the transition. It then shows the player's own group through
 * setCPRankingSelectGroup and CPRankingSelectGroupButtonReplace, which onCPRankingSelectGroup
 * reuses for any other group. The handlers share the userMatch, cupMatchPanel and dataControl
 * fields, which each one sets before later steps read them.
 */
using System.Collections;
using System.Collections.Generic;
using System;

public partial class matchControlScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Rebuilds the result window for result index id. It resets the window's clip and position,
    /// fills labels and player rows, then replaces the scorer rows, growing the layout by 100 units
    /// for each scorer row beyond two on the longer side.
    /// </summary>
    public virtual void CPResultReplace(int id)
    {
        ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();
        UnityEngine.Transform CPResultPanelTran = this.userMatch.transform.Find("cupMatchPanel/CPResultPanel").transform;
        // Puts the clipped windowPanel back to a fixed clip offset (y = -98) and local y of 0
        // before the height is recomputed further down.
        UnityEngine.Vector4 clipRange = ((UIPanel)CPResultPanelTran.transform.Find("windowPanel").gameObject.GetComponent(typeof(UIPanel))).clipRange;
        clipRange.y = -98;
        ((UIPanel)CPResultPanelTran.transform.Find("windowPanel").gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRange;
        UnityEngine.Vector3 localPosition = CPResultPanelTran.transform.Find("windowPanel").transform.localPosition;
        localPosition.y = 0;
        CPResultPanelTran.transform.Find("windowPanel").transform.localPosition = localPosition;
        // Result records are keyed by id + 1 as a string, so id 0 reads entry "1"; an absent key
        // gives an exception on the next lookup rather than an empty screen.
        Dictionary<string, object> cupResult = dataControlScript.CPResultDetail[(id + 1).ToString()] as Dictionary<string, object>;
        // Caches dataControl and cupMatchPanel on the instance; onCPRankingButton later calls
        // this.dataControl without assigning it itself.
        this.dataControl = (dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript));
        this.cupMatchPanel = this.userMatch.transform.Find("cupMatchPanel").transform;
        ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(id.ToString(), CPResultPanelTran.gameObject);
        ((objectInfoScript)CPResultPanelTran.transform.Find("windowPanel/resultWindowPrefab/enemyPlayerButton").gameObject.GetComponent(typeof(objectInfoScript))).intNum = id;
        ((objectInfoScript)CPResultPanelTran.transform.Find("windowPanel/resultWindowPrefab/highLightButton").gameObject.GetComponent(typeof(objectInfoScript))).intNum = id;
        // Goal counts arrive as objects and are parsed as ints; the bracketed hex prefix in each
        // label text is an NGUI colour tag for that outcome.
        if (UnityScript.Lang.UnityBuiltins.parseInt(cupResult["user_goal_count"].ToString()) > UnityScript.Lang.UnityBuiltins.parseInt(cupResult["enemy_goal_count"].ToString()))
            ((UILabel)CPResultPanelTran.transform.Find("windowPanel/resultWindowPrefab/userStateLabel").gameObject.GetComponent(typeof(UILabel))).text = "[ffa900]WIN";
        else if (UnityScript.Lang.UnityBuiltins.parseInt(cupResult["user_goal_count"].ToString()) < UnityScript.Lang.UnityBuiltins.parseInt(cupResult["enemy_goal_count"].ToString()))
            ((UILabel)CPResultPanelTran.transform.Find("windowPanel/resultWindowPrefab/userStateLabel").gameObject.GetComponent(typeof(UILabel))).text = "[1d7abb]LOSE";
        else
            ((UILabel)CPResultPanelTran.transform.Find("windowPanel/resultWindowPrefab/userStateLabel").gameObject.GetComponent(typeof(UILabel))).text = "[ffffff]DRAW";
        UnityEngine.Transform scorersParent = CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel/playerCardPanel").transform;
        // Removing the previous grid keeps scorer rows from an earlier call from piling up; a
        // fresh empty "grid" is created below and every scorer row for this call is parented to
        // it.
        if ((bool)scorersParent.transform.Find("grid"))
            UnityEngine.Object.Destroy(scorersParent.transform.Find("grid").gameObject);
        UnityEngine.Transform scorersGrid = new UnityEngine.GameObject("grid").transform;
        scorersGrid.transform.parent = scorersParent.transform;
        scorersGrid.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
        scorersGrid.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        // The goal list is used only when its runtime type is exactly Dictionary<string, object>;
        // any other value type yields an empty dictionary, so that side shows no scorers.
        Dictionary<string, object> userGoalScores = (System.Object.ReferenceEquals(cupResult["user_goal"].GetType(), typeof(Dictionary<string, object>))) ? (Dictionary<string, object>)cupResult["user_goal"] : new Dictionary<string, object>();
        Dictionary<string, object> enemyGoalScores = (System.Object.ReferenceEquals(cupResult["enemy_goal"].GetType(), typeof(Dictionary<string, object>))) ? (Dictionary<string, object>)cupResult["enemy_goal"] : new Dictionary<string, object>();
        // backNum is the number of scorer rows beyond two on the longer side: user 4 and enemy 3
        // give max 4, so backNum = 2; 0, 1 or 2 scorers give 0.
        int backNum = userGoalScores.Count;
        if (userGoalScores.Count < enemyGoalScores.Count)
            backNum = enemyGoalScores.Count;
        if (backNum <= 2)
            backNum = 0;
        else
            backNum = backNum - 2;
        UnityEngine.Vector3 resultBgScale = CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel/alfawhite_list_bg").transform.localScale;
        // With backNum = 2 the list background height becomes 298 + 200 = 498; the collider below
        // uses the same height so its touch area matches the drawn area.
        resultBgScale.y = 298 + 100 * backNum;
        CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel/alfawhite_list_bg").transform.localScale = resultBgScale;
        UnityEngine.Vector3 resultColliderSize = ((UnityEngine.BoxCollider)CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).size;
        resultColliderSize.y = 298 + 100 * backNum;
        ((UnityEngine.BoxCollider)CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).size = resultColliderSize;
        UnityEngine.Vector3 resultColliderCenter = ((UnityEngine.BoxCollider)CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).center;
        // The collider centre moves down by half the extra height: backNum = 2 gives -362 - 100 =
        // -462. 100 * backNum is always even, so the integer division is exact.
        resultColliderCenter.y = -362 - 100 * backNum / 2;
        ((UnityEngine.BoxCollider)CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel").gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).center = resultColliderCenter;
        UnityEngine.Vector3 centerlineScale = CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel/centerline").transform.localScale;
        centerlineScale.y = 195.5f + 100 * backNum;
        CPResultPanelTran.transform.Find("windowPanel/scorersWindowPanel/centerline").transform.localScale = centerlineScale;
        UnityEngine.Vector3 playersFistPostion = CPResultPanelTran.transform.Find("windowPanel/playersWindowPanel").transform.localPosition;
        // The player list is pushed down by the same 100 per extra scorer row, so backNum = 2
        // places it at y = -200.
        playersFistPostion.y = -100 * backNum;
        CPResultPanelTran.transform.Find("windowPanel/playersWindowPanel").transform.localPosition = playersFistPostion;
        UnityEngine.Vector4 clipRangeHeight = ((UIPanel)CPResultPanelTran.transform.Find("windowPanel").gameObject.GetComponent(typeof(UIPanel))).clipRange;
        // The clip height grows by 200 per extra scorer row: backNum = 2 gives 2780 + 400 = 3180.
        clipRangeHeight.w = 2780 + 100 * (backNum * 2);
        ((UIPanel)CPResultPanelTran.transform.Find("windowPanel").gameObject.GetComponent(typeof(UIPanel))).clipRange = clipRangeHeight;
        // Pass 0 fills the user side and pass 1 the enemy side; cnt also sets the scorer column's
        // x offset and forms part of each scorer row's name.
        for (int cnt = 0; cnt < 2; cnt++)
        {
            string teamSide = null;
            string[] playerNames = null;
            string[] points = null;
            string[] positions = null;
            Dictionary<string, object> goalScores = null;
            if (cnt == 0)
            {
                teamSide = "userGrid";
                // Names, marks and position ids are comma-separated strings split in parallel, so
                // index i in each array describes the same player.
                playerNames = cupResult["user_player_names"].ToString().Split(char.Parse(","));
                points = cupResult["user_player_marks"].ToString().Split(char.Parse(","));
                positions = cupResult["user_position_ids"].ToString().Split(char.Parse(","));
                goalScores = userGoalScores;
            }
            else
            {
                teamSide = "enemyGrid";
                playerNames = cupResult["enemy_player_names"].ToString().Split(char.Parse(","));
                points = cupResult["enemy_player_marks"].ToString().Split(char.Parse(","));
                positions = cupResult["enemy_position_ids"].ToString().Split(char.Parse(","));
                goalScores = enemyGoalScores;
            }
            // There are 16 fixed player rows per side, named leagueResultPlayerPrefub0 to 15. Each
            // split array needs at least 16 entries, or indexing throws.
            for (int i = 0; i < 16; i++)
            {
                UnityEngine.Transform playerObj = CPResultPanelTran.transform.Find("windowPanel/playersWindowPanel/animPanel/" + teamSide + "/leagueResultPlayerPrefub" + i).transform;
                ((UILabel)playerObj.transform.Find("nameLabel").gameObject.GetComponent(typeof(UILabel))).text = playerNames[i].ToString();
                // A mark of exactly "0" shows the localized word 1370 instead of a number; other
                // marks are formatted as numbers.
                if (points[i].ToString() == "0")
                    ((UILabel)playerObj.transform.Find("pointLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1370");
                else
                {
                    float point = UnityScript.Lang.UnityBuiltins.parseFloat(points[i].ToString());
                    // Rounds half up to one decimal: 6.25 becomes floor(63.0) / 10 = 6.3. The
                    // "#.0" format has no leading-digit placeholder, so 0.5 prints as ".5".
                    point = UnityEngine.Mathf.Floor(point * 10 + 0.5f) / 10;
                    ((UILabel)playerObj.transform.Find("pointLabel").gameObject.GetComponent(typeof(UILabel))).text = point.ToString("#.0");
                }
                string position = null;
                string str = positions[i];
                // Position ids 1 to 6 map to FW, OMF, DMF, SDF, CDF and GK; any other id leaves
                // the label text null.
                if (str == "1")
                    position = "FW";
                else if (str == "2")
                    position = "OMF";
                else if (str == "3")
                    position = "DMF";
                else if (str == "4")
                    position = "SDF";
                else if (str == "5")
                    position = "CDF";
                else if (str == "6")
                    position = "GK";
                else
                    position = null;
                ((UILabel)playerObj.transform.Find("posLabel").gameObject.GetComponent(typeof(UILabel))).text = position;
                ((editControlScript)this.gameObject.GetComponent(typeof(editControlScript))).playerReplaceListReplace(playerObj);
            }
            int playerNum = 0;
            // Scorer rows follow the enumeration order of the goal dictionary's values, and each
            // value must be a Dictionary<string, object>.
            System.Collections.IEnumerator iterator1 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(goalScores.Values);
            while (iterator1.MoveNext())
            {
                Dictionary<string, object> scorer = (Dictionary<string, object>)iterator1.Current;
                // Each goal gets a new instance of leagueControlScript's scorersPrefab, named from
                // cnt and the row index, e.g. "scorersPrefab" + 1 + 3 gives "scorersPrefab13".
                UnityEngine.Transform scorerObj = UnityEngine.Object.Instantiate((UnityEngine.Object)((leagueControlScript)this.gameObject.GetComponent(typeof(leagueControlScript))).scorersPrefab) as UnityEngine.Transform;
                scorerObj.gameObject.name = "scorersPrefab" + cnt + playerNum;
                scorerObj.transform.parent = scorersGrid.transform;
                // User scorers sit at x 0 and enemy scorers at x 302; each further row steps down
                // 100 units, matching the 100-unit growth per extra row above.
                scorerObj.transform.localPosition = new UnityEngine.Vector3(302 * cnt, -100 * playerNum, 0);
                scorerObj.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                // Times up to 45 are shown as is between localized words 117 and 253. Later times
                // use word 116 and are shifted down by 46, so 46 shows 0 and 60 shows 14.
                if (UnityScript.Lang.UnityBuiltins.parseInt(scorer["action_time"].ToString()) <= 45)
                {
                    ((UILabel)scorerObj.transform.Find("timeLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("117") + UnityScript.Lang.UnityBuiltins.parseInt(scorer["action_time"].ToString()) + languageControlScript.getWord("253");
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)scorer);
                }
                else
                {
                    ((UILabel)scorerObj.transform.Find("timeLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("116") + (UnityScript.Lang.UnityBuiltins.parseInt(scorer["action_time"].ToString()) - 46) + languageControlScript.getWord("253");
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)scorer);
                }
                ((UILabel)scorerObj.transform.Find("goalnPlayerNameLabel").gameObject.GetComponent(typeof(UILabel))).text = scorer["goal_player_name"].ToString();
                UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)scorer);
                // A null assist name clears the label, so a reused label never keeps text from an
                // earlier goal.
                if (scorer["assist_player_name"] != null)
                {
                    ((UILabel)scorerObj.transform.Find("assistPlayerNameLabel").gameObject.GetComponent(typeof(UILabel))).text = "(" + scorer["assist_player_name"].ToString() + ")";
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)scorer);
                }
                else
                    ((UILabel)scorerObj.transform.Find("assistPlayerNameLabel").gameObject.GetComponent(typeof(UILabel))).text = string.Empty;
                playerNum = playerNum + 1;
            }
        }
    }

    /// <summary>
    /// Three parent steps up from the button, GetComponentInChildren(Transform) returns that
    /// object's own Transform because the object itself is searched first. Its parent therefore
    /// becomes userMatch.
    /// </summary>
    public virtual void onCPResultAndEnemyTeamInfoBackButton(UnityEngine.GameObject button)
    {
        this.userMatch = ((UnityEngine.Component)button.transform.parent.parent.parent.gameObject.GetComponentInChildren(typeof(UnityEngine.Transform))).transform.parent;
        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = this.userMatch.transform.Find("cupMatchPanel/CPTopPanel").gameObject;
        this.StartCoroutine_Auto(this.CPTOPPanelActive(button));
    }

    /// <summary>
    /// Same navigation as the CP back handler, but the transition's first target and the coroutine
    /// started are the CT variants.
    /// </summary>
    public virtual void onCTResultAndEnemyTeamInfoBackButton(UnityEngine.GameObject button)
    {
        this.userMatch = ((UnityEngine.Component)button.transform.parent.parent.parent.gameObject.GetComponentInChildren(typeof(UnityEngine.Transform))).transform.parent;
        ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = this.userMatch.transform.Find("cupMatchPanel/CTTopPanel").gameObject;
        this.StartCoroutine_Auto(this.CTTOPPanelActive(button));
    }

    /// <summary>
    /// Coroutine that opens the ranking panel. It loads the prefab, fetches rankings when none have
    /// been fetched yet, runs the button's transition, and then shows the player's own group.
    /// </summary>
    public virtual IEnumerator onCPRankingButton(UnityEngine.GameObject button)
    {
        this.userMatch = ((UnityEngine.Component)button.transform.parent.parent.parent.gameObject.GetComponentInChildren(typeof(UnityEngine.Transform))).transform.parent;
        this.cupMatchPanel = this.userMatch.transform.Find("cupMatchPanel").transform;
        // Waits until CPRankingPanel has been loaded under cupMatchPanel at z = -9, so the
        // transition's targets exist before they are used.
        yield return StartCoroutine_Auto(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("CPRankingPanel", "CPRankingPanel", this.cupMatchPanel, new UnityEngine.Vector3(0, 0, -9), new UnityEngine.Vector3(1, 1, 1), "USERMATCH"));
        // SetTransitionAll is started without waiting, so the steps below run alongside it.
        this.StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
        UnityEngine.GameObject target;
        string groupName;
        // CPRankingCheck is set only after a request returns result 1. A failed request leaves it
        // false, so the next press retries, and on that failure path no transition or ranking fill
        // happens.
        if (this.CPRankingCheck == false)
        {
            // Requests rankings for dataControlScript.currentCup_id through the cached dataControl
            // and waits until the request finishes; the outcome is read from
            // dataControlScript.result.
            yield return StartCoroutine_Auto(this.dataControl.sendGetCPRanking(dataControlScript.currentCup_id));
            if (dataControlScript.result == 1)
            {
                this.CPRankingCheck = true;
                // target is read from openUI[0] before the transition runs; the two lookups after
                // the transition depend on it having CPRankingWindowPanel and CPRankingSelectPanel
                // children.
                target = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
                groupName = dataControlScript.CPMyGroup;
                yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
                // The player's own group, CPMyGroup, is the one shown first; its rows are filled
                // before the group buttons are toggled.
                this.setCPRankingSelectGroup(groupName, target.transform.Find("CPRankingWindowPanel/rankingCenterCardPanel").transform);
                this.CPRankingSelectGroupButtonReplace(groupName, target.transform.Find("CPRankingSelectPanel").transform);
            }
        }
        else
        {
            // Later presses reuse the rankings already held in dataControlScript.CPRanking and
            // skip the request.
            target = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
            groupName = dataControlScript.CPMyGroup;
            yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            this.setCPRankingSelectGroup(groupName, target.transform.Find("CPRankingWindowPanel/rankingCenterCardPanel").transform);
            this.CPRankingSelectGroupButtonReplace(groupName, target.transform.Find("CPRankingSelectPanel").transform);
        }
    }

    /// <summary>
    /// Switches the ranking view to another group. The button's name is the group key, for example
    /// "3".
    /// </summary>
    public virtual void onCPRankingSelectGroup(UnityEngine.GameObject button)
    {
        string groupName = button.name;
        // The button's parent is used as the container of the group buttons, and that container's
        // parent as the panel root holding CPRankingWindowPanel.
        UnityEngine.Transform buttonTran = button.transform.parent;
        this.setCPRankingSelectGroup(groupName, buttonTran.transform.parent.transform.Find("CPRankingWindowPanel/rankingCenterCardPanel").transform);
        this.CPRankingSelectGroupButtonReplace(groupName, buttonTran);
    }

    /// <summary>
    /// Writes one team per row for a group, taking teams in list order; list index 0 goes to row
    /// grid/1, index 1 to grid/2, and so on.
    /// </summary>
    public virtual void setCPRankingSelectGroup(string groupName, UnityEngine.Transform parent)
    {
        // CPRanking must hold a List<object> under groupName; rows beyond the list's length are
        // left as they were, and a list longer than the grid makes the row lookup fail.
        List<object> rankingResult = dataControlScript.CPRanking[groupName] as List<object>;
        int rank = 1;
        System.Collections.IEnumerator iterator1 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(rankingResult);
        while (iterator1.MoveNext())
        {
            Dictionary<string, object> teamObject = (Dictionary<string, object>)iterator1.Current;
            // The loop counter only picks the row and its stripe; the rank text itself comes from
            // the team's group_ranking field plus localized word 788.
            UnityEngine.Transform grid = parent.transform.Find("grid/" + rank.ToString()).transform;
            ((UILabel)grid.transform.Find("commonPanel/rankNumLabel").gameObject.GetComponent(typeof(UILabel))).text = teamObject["group_ranking"].ToString() + languageControlScript.getWord("788");
            UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)teamObject);
            ((UILabel)grid.transform.Find("commonPanel/teamNameLabel").gameObject.GetComponent(typeof(UILabel))).text = (string)teamObject["team_name"];
            UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)teamObject);
            ((UILabel)grid.transform.Find("rankingPartsPrefab/kachiNumLabel").gameObject.GetComponent(typeof(UILabel))).text = (string)teamObject["win_score"];
            UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)teamObject);
            // tsushituNum is scored goals minus conceded goals: 7 and 3 give "+4", 2 and 5 give
            // "-3" (ToString supplies the minus sign), and equal counts give "0".
            int tsushituNum = UnityScript.Lang.UnityBuiltins.parseInt(teamObject["get_goal_count"].ToString()) - UnityScript.Lang.UnityBuiltins.parseInt(teamObject["lost_goal_count"].ToString());
            UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)teamObject);
            if (tsushituNum > 0)
                ((UILabel)grid.transform.Find("rankingPartsPrefab/tokushituNumNumLabel").gameObject.GetComponent(typeof(UILabel))).text = "+" + tsushituNum.ToString();
            else if (tsushituNum < 0)
                ((UILabel)grid.transform.Find("rankingPartsPrefab/tokushituNumNumLabel").gameObject.GetComponent(typeof(UILabel))).text = tsushituNum.ToString();
            else
                ((UILabel)grid.transform.Find("rankingPartsPrefab/tokushituNumNumLabel").gameObject.GetComponent(typeof(UILabel))).text = "0";
            ((UILabel)grid.transform.Find("rankingPartsPrefab/tokutenNumLabel").gameObject.GetComponent(typeof(UILabel))).text = (string)teamObject["get_goal_count"];
            UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)teamObject);
            ((UILabel)grid.transform.Find("rankingPartsPrefab/shittenNumLabel").gameObject.GetComponent(typeof(UILabel))).text = (string)teamObject["lost_goal_count"];
            UnityScript.Lang.UnityRuntimeServices.Update(iterator1, (object)teamObject);
            // The player's own team gets an orange tint. Other rows alternate by row number: even
            // rows get a lighter grey and odd rows a darker grey, both at alpha 0.3.
            if (teamObject["user_id"].ToString() == dataControlScript.userID)
                ((UIWidget)grid.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(1, (float)0.66, 0, (float)0.2);
            else if (rank % 2 == 0)
                ((UIWidget)grid.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color((float)0.68, (float)0.68, (float)0.68, (float)0.3);
            else
                ((UIWidget)grid.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color((float)0.3, (float)0.3, (float)0.3, (float)0.3);
            rank = rank + 1;
        }
    }

    /// <summary>
    /// Marks the selected group's button and sets the block letter. The chosen child shows "button"
    /// and hides "button_ef", while every other child shows "button_ef" instead.
    /// </summary>
    public virtual void CPRankingSelectGroupButtonReplace(string groupName, UnityEngine.Transform parent)
    {
        // GetComponentInChildren(Transform) returns parent's own Transform, and enumerating a
        // Transform yields its direct children, so this loops over the group buttons.
        System.Collections.IEnumerator iterator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator((UnityEngine.Transform)parent.gameObject.GetComponentInChildren(typeof(UnityEngine.Transform)));
        while (iterator2.MoveNext())
        {
            UnityEngine.Transform tranTemp = (UnityEngine.Transform)iterator2.Current;
            if (tranTemp.gameObject.name == groupName)
            {
                // A matching child without a "button" child is skipped entirely, leaving both its
                // state and the block label unchanged.
                if ((bool)tranTemp.transform.Find("button"))
                {
                    tranTemp.transform.Find("button").gameObject.SetActive(true);
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator2, (object)tranTemp);
                    tranTemp.transform.Find("button_ef").gameObject.SetActive(false);
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator2, (object)tranTemp);
                    string blockName = string.Empty;
                    // Group keys "1" to "8" map to block letters A to H, and any other key also
                    // shows "A". The label sits under the panel root, two levels above each button
                    // child.
                    string str = groupName;
                    if (str == "1")
                        blockName = "A";
                    else if (str == "2")
                        blockName = "B";
                    else if (str == "3")
                        blockName = "C";
                    else if (str == "4")
                        blockName = "D";
                    else if (str == "5")
                        blockName = "E";
                    else if (str == "6")
                        blockName = "F";
                    else if (str == "7")
                        blockName = "G";
                    else if (str == "8")
                        blockName = "H";
                    else
                        blockName = "A";
                    ((UILabel)tranTemp.transform.parent.parent.Find("CPRankingWindowPanel/BlockNameLabel").gameObject.GetComponent(typeof(UILabel))).text = blockName;
                    UnityScript.Lang.UnityRuntimeServices.Update(iterator2, (object)tranTemp);
                }
            }
            else if ((bool)tranTemp.transform.Find("button_ef"))
            {
                // A child that does not match the group and has a "button_ef" child is switched to
                // its "button_ef" state.
                tranTemp.transform.Find("button").gameObject.SetActive(false);
                UnityScript.Lang.UnityRuntimeServices.Update(iterator2, (object)tranTemp);
                tranTemp.transform.Find("button_ef").gameObject.SetActive(true);
                UnityScript.Lang.UnityRuntimeServices.Update(iterator2, (object)tranTemp);
            }
        }
    }
}
