/*
 * Fills the result panel for one friend-league fixture from static data held on dataControlScript.
 * It finds which side of the fixture is the local user and shows WIN, LOSE or DRAW, both team
 * names and both scores. It then rebuilds a grid of goal rows, with user goals in one column and
 * enemy goals in another. Init is a coroutine, so it must be started with StartCoroutine. It waits
 * a frame after destroying the previous grid and again after creating the new one, and only then
 * enables the next button and adds the rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class pokeLeaguerResultPanel : MonoBehaviour
{
    /// <summary>
    /// Label whose text is set to WIN, LOSE or DRAW, each prefixed with an NGUI colour tag.
    /// </summary>
    public GameObject result;

    /// <summary>
    /// Both user team-name labels receive the same team_name value, and so do both enemy labels.
    /// </summary>
    public GameObject userTeamName1;

    public GameObject userTeamName2;

    public GameObject enemyTeamName1;

    public GameObject enemyTeamName2;

    public GameObject userGoal;

    public GameObject enemyGoal;

    /// <summary>
    /// Parent of the instantiated "grid"; its local y is reset to 0 on every Init.
    /// </summary>
    public GameObject listPanel;

    /// <summary>
    /// Instantiated once per Init as the child named "grid", which holds every goal row.
    /// </summary>
    public GameObject gridPrefab;

    public Transform cameraPositionning;

    /// <summary>
    /// Scroll panel whose UIPanel clip range and local y are reset so the list starts from a fixed
    /// view.
    /// </summary>
    public Transform draggable;

    /// <summary>
    /// Expects friendLeagueOpeningData, pokeLeaguerHighlightResultData and
    /// friendLeagueHighlightCurrentIndex on dataControlScript to be filled before it is started.
    /// </summary>
    public virtual IEnumerator Init()
    {
        // Set by the member scan below, and the team-name labels read from both afterwards.
        Dictionary<string, object> userMemObj = null;
        Dictionary<string, object> enemyMemObj = null;
        // Moves the camera anchor to a fixed y of -3080 before anything else is shown.
        var pos = cameraPositionning.localPosition;
        pos.y = -3080f;
        cameraPositionning.localPosition = pos;
        ((UIPanel) draggable.gameObject.GetComponent(typeof (UIPanel))).clipRange = new Vector4(-38.1f, -301.5f, 829f, 269.5f);
        var num = 0f;
        var local5 = draggable.localPosition;
        local5.y = num;
        draggable.localPosition = local5;
        var gameController = GameObject.Find("gameController").gameObject;
        var goal_data = dataControlScript.pokeLeaguerHighlightResultData;
        var leaguerOpData = dataControlScript.friendLeagueOpeningData;
        // my_schedule_number holds 1-based fixture numbers, so an entry of "3" selects
        // friend_league_action_schedule[2] on the line that sets scheduleObj.
        var mySchedule = (List<object>) leaguerOpData["my_schedule_number"];
        var friendnLeaguerSchedule = (List<object>) leaguerOpData["friend_league_action_schedule"];
        var menberList = (List<object>) leaguerOpData["friend_league_members"];
        int leaguerNum = UnityBuiltins.parseInt(mySchedule[dataControlScript.friendLeagueHighlightCurrentIndex].ToString());
        var scheduleObj = (Dictionary<string, object>) friendnLeaguerSchedule[leaguerNum - 1];
        // Destroy only takes effect at the end of the frame, so the yield lets the old grid go
        // before a new one with the same name is created.
        if (listPanel.transform.Find("grid"))
        {
            UnityEngine.Object.Destroy(listPanel.transform.Find("grid").gameObject);
            yield return null;
        }
        string myUserID;
        string userGoalCount;
        string enemyUserID;
        string enemyGoalCount;
        // Ids are compared as strings. If the user is not user_id1, side 2 is taken to be the
        // user's side.
        if (scheduleObj["user_id1"].ToString() == dataControlScript.userID.ToString())
        {
            myUserID = scheduleObj["user_id1"].ToString();
            // The goal counts are cast directly to string, so the schedule must store them as
            // strings.
            userGoalCount = (string) scheduleObj["user_goal_count1"];
            enemyUserID = scheduleObj["user_id2"].ToString();
            enemyGoalCount = (string) scheduleObj["user_goal_count2"];
        }
        else
        {
            myUserID = scheduleObj["user_id2"].ToString();
            userGoalCount = (string) scheduleObj["user_goal_count2"];
            enemyUserID = scheduleObj["user_id1"].ToString();
            enemyGoalCount = (string) scheduleObj["user_goal_count1"];
        }
        // Scans the league members to find the records for both fixture user ids. Neither record
        // is required to appear before the other.
        var enumerator = UnityRuntimeServices.GetEnumerator(menberList);
        while (enumerator.MoveNext())
        {
            var memobj = (Dictionary<string, object>) enumerator.Current;
            if (memobj["user_id"].ToString() == myUserID)
            {
                userMemObj = memobj;
                UnityRuntimeServices.Update(enumerator, memobj);
            }
            else if (memobj["user_id"].ToString() == enemyUserID)
            {
                enemyMemObj = memobj;
                UnityRuntimeServices.Update(enumerator, memobj);
            }
        }
        var user_goal = (List<object>) goal_data["user_goal"];
        var enemy_goal = (List<object>) goal_data["enemy_goal"];
        // The scores are compared as integers. For example, "2" against "1" gives WIN, and "1"
        // against "1" gives DRAW.
        if (UnityBuiltins.parseInt(userGoalCount) > UnityBuiltins.parseInt(enemyGoalCount))
            ((UILabel) result.gameObject.GetComponent(typeof (UILabel))).text = "[ffa200]WIN";
        else if (UnityBuiltins.parseInt(userGoalCount) < UnityBuiltins.parseInt(enemyGoalCount))
            ((UILabel) result.gameObject.GetComponent(typeof (UILabel))).text = "[1778bc]LOSE";
        else
            ((UILabel) result.gameObject.GetComponent(typeof (UILabel))).text = "[ffffff]DRAW";
        ((UILabel) userTeamName1.gameObject.GetComponent(typeof (UILabel))).text = userMemObj["team_name"].ToString();
        ((UILabel) userTeamName2.gameObject.GetComponent(typeof (UILabel))).text = userMemObj["team_name"].ToString();
        ((UILabel) enemyTeamName1.gameObject.GetComponent(typeof (UILabel))).text = enemyMemObj["team_name"].ToString();
        ((UILabel) enemyTeamName2.gameObject.GetComponent(typeof (UILabel))).text = enemyMemObj["team_name"].ToString();
        ((UILabel) userGoal.gameObject.GetComponent(typeof (UILabel))).text = userGoalCount;
        ((UILabel) enemyGoal.gameObject.GetComponent(typeof (UILabel))).text = enemyGoalCount;
        var num2 = 0f;
        var local22 = listPanel.transform.localPosition;
        local22.y = num2;
        listPanel.transform.localPosition = local22;
        // The new grid is reparented under listPanel with unit scale and a zero local position, so
        // rows placed under it use listPanel's space.
        var grid = UnityEngine.Object.Instantiate((UnityEngine.Object) gridPrefab) as GameObject;
        grid.gameObject.name = "grid";
        grid.transform.parent = listPanel.transform;
        grid.transform.localScale = new Vector3(1f, 1f, 1f);
        grid.transform.localPosition = new Vector3(0f, 0f, 0f);
        // The next button's collider is enabled only after a frame has passed since the grid was
        // created.
        yield return null;
        ((BoxCollider) transform.Find("nextButton").gameObject.GetComponent(typeof (BoxCollider))).enabled = true;
        // Prefab for a single goal row. It is loaded from Resources once and reused for both
        // columns.
        var prefab = (GameObject) Resources.Load("pokeLeaguerGoalPlayerPanel");
        // index sets each row's y as 100 - index*70, so rows fall at 100, 30, -40 and so on.
        var index = 0;
        var enumerator2 = UnityRuntimeServices.GetEnumerator(user_goal);
        while (enumerator2.MoveNext())
        {
            var userGoalObj = (Dictionary<string, object>) enumerator2.Current;
            var instancedUserGoal = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) prefab);
            // A minute above 45 uses word 116 and subtracts 46, so 50 shows as 4. A minute of 45
            // or less uses word 117 with the raw minute.
            int actionTime = UnityBuiltins.parseInt(userGoalObj["action_time"].ToString());
            UnityRuntimeServices.Update(enumerator2, userGoalObj);
            if (actionTime > 45)
                ((UILabel) instancedUserGoal.transform.Find("timeLabel").gameObject.GetComponent(typeof (UILabel))).text
                        =
                        languageControlScript.getWord("116") + (actionTime - 46)
                    + languageControlScript.getWord("253");
            else
                ((UILabel) instancedUserGoal.transform.Find("timeLabel").gameObject.GetComponent(typeof (UILabel))).text
                        =
                        languageControlScript.getWord("117") + actionTime +
                        languageControlScript.getWord("253");
            // Rows are reparented before scale and position are set, so the values that follow are
            // local to the grid.
            instancedUserGoal.transform.parent = grid.transform;
            (instancedUserGoal.gameObject).name = $"{actionTime}";
            instancedUserGoal.transform.localScale = new Vector3(1f, 1f, 1f);
            // User rows sit at x 0 and z -1 in the grid.
            instancedUserGoal.transform.localPosition = new Vector3(0f, 100 - index*70, -1f);
            ((UILabel) instancedUserGoal.transform.Find("goalnPlayerNameLabel").gameObject.GetComponent(typeof (UILabel)))
                    .text = (string) userGoalObj["goal_player_name"];
            UnityRuntimeServices.Update(enumerator2, userGoalObj);
            // A present assist name is shown in parentheses, and a missing key clears the label.
            if (userGoalObj.ContainsKey("assist_player_name"))
            {
                ((UILabel)
                    instancedUserGoal.transform.Find("assistPlayerNameLabel").gameObject.GetComponent(typeof (UILabel)))
                    .text = "(" + userGoalObj["assist_player_name"] + ")";
                UnityRuntimeServices.Update(enumerator2, userGoalObj);
            }
            else
                ((UILabel)
                    instancedUserGoal.transform.Find("assistPlayerNameLabel").gameObject.GetComponent(typeof (UILabel)))
                    .text = string.Empty;
            index++;
            Debug.Log("user");
        }
        // Resetting index makes the enemy column start at the same top y as the user column.
        index = 0;
        var enumerator3 = UnityRuntimeServices.GetEnumerator(enemy_goal);
        while (enumerator3.MoveNext())
        {
            var enemyGoalObj = (Dictionary<string, object>) enumerator3.Current;
            var instancedEnemyGoal = (GameObject) UnityEngine.Object.Instantiate((UnityEngine.Object) prefab);
            // Parsed the same way as the user rows, so the same minute rule applies to enemy
            // goals.
            int actionTime = UnityBuiltins.parseInt(enemyGoalObj["action_time"].ToString());
            UnityRuntimeServices.Update(enumerator3, enemyGoalObj);
            // Same time rule as the user column: 47 shows as 1 with word 116, and 30 shows as 30
            // with word 117.
            if (actionTime > 45)
                ((UILabel) instancedEnemyGoal.transform.Find("timeLabel").gameObject.GetComponent(typeof (UILabel))).text
                        =
                        languageControlScript.getWord("116") + (actionTime - 46)
                    + languageControlScript.getWord("253");
            else
                ((UILabel) instancedEnemyGoal.transform.Find("timeLabel").gameObject.GetComponent(typeof (UILabel))).text
                        =
                        languageControlScript.getWord("117") + actionTime +
                        languageControlScript.getWord("253");
            instancedEnemyGoal.transform.parent = grid.transform;
            (instancedEnemyGoal.gameObject).name = $"{actionTime}";
            instancedEnemyGoal.transform.localScale = new Vector3(1f, 1f, 1f);
            // Enemy rows sit at x 300, beside the user column at x 0.
            instancedEnemyGoal.transform.localPosition = new Vector3(300f, 100 - index*70, -1f);
            ((UILabel) instancedEnemyGoal.transform.Find("goalnPlayerNameLabel").gameObject.GetComponent(typeof (UILabel)))
                    .text = (string) enemyGoalObj["goal_player_name"];
            UnityRuntimeServices.Update(enumerator3, enemyGoalObj);
            // As with user rows, a missing assist key clears the label, so nothing from the
            // prefab's default text is shown.
            if (enemyGoalObj.ContainsKey("assist_player_name"))
            {
                ((UILabel)
                    instancedEnemyGoal.transform.Find("assistPlayerNameLabel").gameObject.GetComponent(typeof (UILabel)))
                    .text = "(" + enemyGoalObj["assist_player_name"] + ")";
                UnityRuntimeServices.Update(enumerator3, enemyGoalObj);
            }
            else
                ((UILabel)
                    instancedEnemyGoal.transform.Find("assistPlayerNameLabel").gameObject.GetComponent(typeof (UILabel)))
                    .text = string.Empty;
            index++;
            Debug.Log("enemy");
        }
        // Logs the localized word 1306 once both columns are built, then yields a final frame
        // before the coroutine ends.
        Debug.Log(languageControlScript.getWord("1306"));
        yield return null;
    }
}
