/*
 * Shows an opponent's team for a cup match result in one panel: the team leader, their cup record
 * and up to four of their match cards. A button handler reads the schedule index from the clicked
 * button and starts a coroutine. That coroutine asks dataControlScript for the opponent's data and
 * waits for it. It then reads the shared static results (result, CPEnemyUser, CPEnemySchedule) and
 * rebuilds the panel's widgets. If the first pass places no match cards, CPEnemyTeamInfoReplace2
 * fetches again with the last argument set to true and builds the panel without skipping any
 * entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class matchControlScript : MonoBehaviour
{
    /// <summary>
    /// The button's objectInfoScript.intNum is the row index into dataControlScript.CPSchedule. It
    /// is passed on unchanged as id.
    /// </summary>
    public virtual void onCPResultWatchEnemyTeamInfoButton(GameObject button)
    {
        StartCoroutine(CPEnemyTeamInfoReplace(button, ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum));
    }
    
    /// <summary>
    /// Works like the CP handler but starts CTEnemyTeamInfoReplace, using the same intNum from the
    /// button.
    /// </summary>
    public virtual void onCTResultWatchEnemyTeamInfoButton(GameObject button)
    {
        StartCoroutine(CTEnemyTeamInfoReplace(button, ((objectInfoScript)button.gameObject.GetComponent(typeof(objectInfoScript))).intNum));
    }
    
    /// <summary>
    /// Opens the panel through the button's transitionButtonScript using activeWindow. If no card
    /// gets placed, it hands off to CPEnemyTeamInfoReplace2 and does not wait for it.
    /// </summary>
    public virtual IEnumerator CPEnemyTeamInfoReplace(GameObject button, int id)
    {
        // id must be a valid index into CPSchedule, and that row must be a dictionary holding
        // user_enemy_id, cup_id and enemy_user_leader_player.
        Dictionary<string, object> scheduleObj = dataControlScript.CPSchedule[id] as Dictionary<string, object>;
        // Waits for the request to finish. Everything after this reads the static fields that the
        // request fills in, so it must not run before the request completes.
        yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).sendGetCPEnemyInfo(scheduleObj["user_enemy_id"].ToString(), scheduleObj["cup_id"].ToString(), false));
        // Only a result of 1 goes on to build the panel. Any other value ends the coroutine with
        // no panel opened and the loading panel left as it is.
        if (dataControlScript.result == 1)
        {
            // Sets openUI[0] before activeWindow runs, so the transition targets this panel.
            Transform enemyInfoPanel = ((Component)userMatch.transform.Find("cupMatchPanel/CPEnemyTeamInfoPanel")).transform;
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = enemyInfoPanel.gameObject;
            yield return StartCoroutine(((transitionButtonScript)button.transform.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
            int r;
            // Sets the drag panel's clipRange.y to -98 and its local y to 0. The unused
            // temporaries only hold copies. Panels and transforms return struct copies, so each
            // vector is changed and then assigned back. This puts the list at the same vertical
            // offset every time it opens.
            int g = r = -98;
            UnityEngine.Vector4 t;
            UnityEngine.Vector4 k = t = ((UIPanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
            float w;
            k.y = w = g;
            UnityEngine.Vector4 x;
            ((UIPanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = x = k;
            int y;
            int m = y = 0;
            UnityEngine.Vector3 z;
            UnityEngine.Vector3 p = z = ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition;
            float as_;
            p.y = as_ = m;
            UnityEngine.Vector3 by;
            ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition = by = p;
            Dictionary<string, object> enemyUserLeader = scheduleObj["enemy_user_leader_player"] as Dictionary<string, object>;
            // If player_id is missing, null or empty, the literal "9999" is passed to
            // spriteReplace and setTextInChildren instead.
            string enemy_userLeader_player_id = "9999";
            if (enemyUserLeader.ContainsKey("player_id") && enemyUserLeader["player_id"] != null && enemyUserLeader["player_id"].ToString() != string.Empty)
                enemy_userLeader_player_id = enemyUserLeader["player_id"].ToString();

            ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(enemy_userLeader_player_id, enemyInfoPanel.gameObject, 1);
            // If display_name is missing or null, the name label is set to an empty string.
            Dictionary<string, object> enemyUserLeaderBase = enemyUserLeader["base"] as Dictionary<string, object>;
            string enemyUserLeader_displayName = string.Empty;
            if (enemyUserLeaderBase.ContainsKey("display_name") && enemyUserLeaderBase["display_name"] != null)
                enemyUserLeader_displayName = enemyUserLeaderBase["display_name"].ToString();

            ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(enemy_userLeader_player_id, ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel")).gameObject);
            ((UILabel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = enemyUserLeader_displayName;
            ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(id.ToString(), ((Component)enemyInfoPanel.transform.Find("pageNameBarPrefab")).gameObject);
            // Fills the cup panel from CPEnemyUser, which the request above has just replaced.
            Transform panel = ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel")).transform;
            ((leagueControlScript)this.gameObject.GetComponent(typeof(leagueControlScript))).cupPanelReplace(panel, dataControlScript.CPEnemyUser);
            panel = ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/matchWindowPanel")).transform;

            // GetComponentsInChildren also returns the container's own component. The name check
            // keeps the container and removes only the old cards. Destroy takes effect at the end
            // of the frame, so the old cards still exist while the new ones are added.
            UnityEngine.Component[] objects = panel.gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));

            int i = 0;

            for (int n = (objects.Length); i < n; i++)
            if ((objects[i]).name != "matchWindowPanel")
                UnityEngine.Object.Destroy(objects[i].gameObject);

            int matchCount = 0;
            // Walks the opponent's schedule in order. It skips entries that are not dictionaries
            // and entries with a null user_form_id. Skipped entries take no card slot.
            for (i = 0; i < dataControlScript.CPEnemySchedule.Count; i++)
                if (dataControlScript.CPEnemySchedule[i].GetType().Equals(typeof(Dictionary<string, object>)))
                {
                    Dictionary<string, object> enemyScheduleObj = dataControlScript.CPEnemySchedule[i] as Dictionary<string, object>;

                    if (enemyScheduleObj["user_form_id"] != null)
                    {
                        // cup_number is one-based, so it is shifted down by one before
                        // checkDuringCPIndex. For example, cup_number 3 is checked as index 2. If
                        // the check returns true, the entry is skipped.
                        int e_i = UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["cup_number"].ToString());
                        if (scheduleControl.checkDuringCPIndex(e_i - 1))
                            continue;
                        Transform instancedWindow = (Transform)UnityEngine.Object.Instantiate(cup_enemyMatchCardPrefab);
                        (instancedWindow.gameObject).name = "enemyMatchCard" + matchCount;
                        instancedWindow.transform.parent = panel.transform;
                        float posY;
                        // Places cards in a 2×2 grid. matchCount 0 goes to (0,0), 1 to (304,0), 2
                        // to (0,-244) and 3 to (304,-244).
                        if (matchCount < 2) posY = 0; else posY = -244f;
                        instancedWindow.transform.localPosition = new UnityEngine.Vector3(304 * (matchCount % 2), posY, 0);
                        // Resets the scale to 1, since parenting the card through transform.parent
                        // keeps its world scale.
                        instancedWindow.transform.localScale = new UnityEngine.Vector3(1, 1, 1);

                        ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(i.ToString(), instancedWindow.gameObject);

                        ((UILabel)((Component)instancedWindow.transform.Find("titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + enemyScheduleObj["cup_number"].ToString() + languageControlScript.getWord("119");
                        // Compares the parsed goal counts. For example, 2 against 1 gives WIN and
                        // 1 against 1 gives DRAW. The bracketed hex prefix is an NGUI colour tag
                        // on the label text.
                        if (UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) > UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
                            ((UILabel)((Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffa200]WIN";
                        else if (UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) < UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
                            ((UILabel)((Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[1778bc]LOSE";
                        else
                            ((UILabel)((Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffffff]DRAW";
                        matchCount++;
                        // Stops after four cards, which fills the two rows of the grid.
                        if (matchCount >= 4)
                        {
                            break;
                        }
                    }
                }

            // Dragging is turned on only when a card reaches the second row, which happens at
            // three or more cards.
            if (matchCount >= 3)
                ((UIDraggablePanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = true;
            else
                ((UIDraggablePanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;

            // Zero cards means every entry was filtered out. The second pass is started without
            // waiting, so this coroutine ends here.
            if (matchCount == 0)
                StartCoroutine(CPEnemyTeamInfoReplace2(button, id));
            else
            {
                // Hides the loading panel before the transition.
                NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
                yield return StartCoroutine(((transitionButtonScript)button.transform.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            }
        }
    }
    
    /// <summary>
    /// Repeats the first pass, with the differences below. It fetches with the last argument set to
    /// true. It opens the panel with doTransition instead of activeWindow. It does not skip entries
    /// through checkDuringCPIndex, and it builds the card titles from league_number. It never hides
    /// the loading panel itself.
    /// </summary>
    public virtual IEnumerator CPEnemyTeamInfoReplace2(GameObject button, int id)
    {
        Dictionary<string, object> scheduleObj = dataControlScript.CPSchedule[id] as Dictionary<string, object>;
        // The fetch overwrites the same static fields that the first pass read.
        yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).sendGetCPEnemyInfo(scheduleObj["user_enemy_id"].ToString(), scheduleObj["cup_id"].ToString(), true));
        // Any result other than 1 ends the coroutine with nothing changed.
        if (dataControlScript.result == 1)
        {
            Transform enemyInfoPanel = ((Component)userMatch.transform.Find("cupMatchPanel/CPEnemyTeamInfoPanel")).transform;
            ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = enemyInfoPanel.gameObject;
            yield return StartCoroutine(((transitionButtonScript)button.transform.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
            int r;
            // Resets the scroll offset the same way as the first pass: clip y to -98 and local y
            // to 0.
            int g = r = -98;
            UnityEngine.Vector4 t;
            UnityEngine.Vector4 k = t = ((UIPanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange;
            float w;
            k.y = w = g;
            UnityEngine.Vector4 x;
            ((UIPanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIPanel))).clipRange = x = k;
            int y;
            int m = y = 0;
            UnityEngine.Vector3 z;
            UnityEngine.Vector3 p = z = ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition;
            float as_;
            p.y = as_ = m;
            UnityEngine.Vector3 by;
            ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).transform.localPosition = by = p;
            Dictionary<string, object> enemyUserLeader = scheduleObj["enemy_user_leader_player"] as Dictionary<string, object>;
            // Uses the same fallback to "9999" when the leader's player_id is missing or empty.
            string enemy_userLeader_player_id = "9999";
            if (enemyUserLeader.ContainsKey("player_id") && enemyUserLeader["player_id"] != null && enemyUserLeader["player_id"].ToString() != string.Empty)
                enemy_userLeader_player_id = enemyUserLeader["player_id"].ToString();

            ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(enemy_userLeader_player_id, enemyInfoPanel.gameObject, 1);
            Dictionary<string, object> enemyUserLeaderBase = enemyUserLeader["base"] as Dictionary<string, object>;
            string enemyUserLeader_displayName = string.Empty;
            if (enemyUserLeaderBase.ContainsKey("display_name") && enemyUserLeaderBase["display_name"] != null)
                enemyUserLeader_displayName = enemyUserLeaderBase["display_name"].ToString();

            ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(enemy_userLeader_player_id, ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel")).gameObject);
            ((UILabel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/playerListCardPrefab/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = enemyUserLeader_displayName;
            ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(id.ToString(), ((Component)enemyInfoPanel.transform.Find("pageNameBarPrefab")).gameObject);
            Transform panel = ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/playerInfoWindowPanel/leagInfoPanel/cupPanel")).transform;
            ((leagueControlScript)this.gameObject.GetComponent(typeof(leagueControlScript))).cupPanelReplace(panel, dataControlScript.CPEnemyUser);
            // From here on, panel refers to the match-card container.
            panel = ((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel/matchWindowPanel")).transform;

            UnityEngine.Component[] objects = panel.gameObject.GetComponentsInChildren(typeof(UIDragPanelContents));

            int i = 0;

            // Clears the cards left by the first pass or an earlier view. The container itself is
            // kept.
            for (int n = (objects.Length); i < n; i++)
                if ((objects[i]).name != "matchWindowPanel")
                    UnityEngine.Object.Destroy(objects[i].gameObject);

            int matchCount = 0;
            // Uses the same filter as the first pass, minus the checkDuringCPIndex skip. Any
            // dictionary entry with a non-null user_form_id gets a card, up to four.
            for (i = 0; i < dataControlScript.CPEnemySchedule.Count; i++)
                if (dataControlScript.CPEnemySchedule[i].GetType().Equals(typeof(Dictionary<string, object>)))
                {
                    Dictionary<string, object> enemyScheduleObj = dataControlScript.CPEnemySchedule[i] as Dictionary<string, object>;

                    if (enemyScheduleObj["user_form_id"] != null)
                    {
                        Transform instancedWindow = (Transform)UnityEngine.Object.Instantiate(cup_enemyMatchCardPrefab);
                        (instancedWindow.gameObject).name = "enemyMatchCard" + matchCount;
                        instancedWindow.transform.parent = panel.transform;
                        float posY;
                        if (matchCount < 2) posY = 0; else posY = -244f;
                        // Uses the same 2×2 layout at 304 by -244 as the first pass.
                        instancedWindow.transform.localPosition = new UnityEngine.Vector3(304 * (matchCount % 2), posY, 0);
                        instancedWindow.transform.localScale = new UnityEngine.Vector3(1, 1, 1);

                        ((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).setTextInChildren(i.ToString(), instancedWindow.gameObject);

                        ((UILabel)((Component)instancedWindow.transform.Find("titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("118") + enemyScheduleObj["league_number"].ToString() + languageControlScript.getWord("119");
                        // Compares the parsed goal counts the same way: higher is WIN, lower is
                        // LOSE, and equal is DRAW.
                        if (UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) > UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
                            ((UILabel)((Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffa200]WIN";
                        else if (UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["user_goal_count"].ToString()) < UnityScript.Lang.UnityBuiltins.parseInt(enemyScheduleObj["enemy_goal_count"].ToString()))
                            ((UILabel)((Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[1778bc]LOSE";
                        else
                            ((UILabel)((Component)instancedWindow.transform.Find("resultLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[ffffff]DRAW";
                        matchCount++;
                        // The cap of four cards still applies here.
                        if (matchCount >= 4)
                        {
                            break;
                        }
                    }
                }

            // Dragging is turned on at three or more cards. This pass does not start a fallback
            // when no cards are placed.
            if (matchCount >= 3)
                ((UIDraggablePanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = true;
            else
                ((UIDraggablePanel)((Component)enemyInfoPanel.transform.Find("CPEnemyTeamInfoDragPanel")).gameObject.GetComponent(typeof(UIDraggablePanel))).enabled = false;
        }
    }
}
