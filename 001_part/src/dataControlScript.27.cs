using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase
{
    //////////////////////////////対リーグ戦 ///////////
    //対リーグ戦検索
    public IEnumerator sendFriendLeagueCourtSearch(string holdNameOrPass, int max_num, string cost, string rare, string playerPower)
    {
        // league_name and password both get the same search text, so one input matches either a
        // name or a password. An empty text or a max_num of 0 leaves that parameter empty.
        url = serverUrl + "FriendLeague/getFriendLeagueList?" + "user_id=" + userID + "&league_name=";if(holdNameOrPass != string.Empty) url += WWW.EscapeURL(holdNameOrPass);url += "&max_num=";if(max_num != 0) url += max_num.ToString();url += "&cost=" + cost + "&rare=" + rare + "&player_power=" + playerPower + "&password=";if(holdNameOrPass != string.Empty) url += WWW.EscapeURL(holdNameOrPass);
        if (debugMode)
        {
            // The URL is exported only in debug mode and only on device builds. In the editor it
            // is not exported.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.Android)
            {
                rImportExportPlugin.ExportString(url);
            }
        }
        // The request coroutine sets result and www, and both are read below.
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
		{
            searchedUserFriendLeague.Clear();
            searchedUserFriendLeague = Json.Deserialize(www.text) as List<object>;
		}
		yield return null;
    }

	//対リーグ戦の参加者リストを取得
    public IEnumerator sendGetFriendLeagueMemberList(string leaguer_id)
    {
        // The list is reset first, so a failed request leaves an empty list rather than the
        // previous league's members.
        friendLeagueMemberList = new List<object>();
        url = serverUrl + "FriendLeague/getFriendLeagueMemberList?" + "friend_league_id=" + leaguer_id;
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
		{
		    friendLeagueMemberList = Json.Deserialize(www.text) as List<object>;
		}
        yield return null;
    }

	//対リーグへの参加
    public IEnumerator sendFriendLeagueJoin(string leaguer_id)
    {
        friendLeagueMemberList = new List<object>();
        url = serverUrl + "FriendLeague/joiningFriendLeague?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id;
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
		{
		    
		}
        yield return null;
    }

	//対リーグの進捗の取得
	public IEnumerator sendGetMyFriendLeagueSchedule(string leaguer_id)
    {
        // The data is reset up front, so callers see empty data when either request fails.
        friendLeagueOpeningData = new Dictionary<string, object>();
		url = serverUrl + "FriendLeague/getTournamentLastHighlight?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id;
        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
		{
			// The op highlight is requested only after the last-highlight call succeeds. The first
			// response body is never parsed.
			url = serverUrl + "FriendLeague/getTournamentOpHighlight?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id;
        	yield return StartCoroutine(multiSendRequestsToServer());
			
			if (result == 1)
			{
				friendLeagueOpeningData = Json.Deserialize(www.text) as Dictionary<string, object>;
                friendLeagueBeforeHighlight = new List<object>();
                friendLeagueAfterHighlight = new List<object>();

				// Every entry must be a string, because the foreach casts each element to string.
				var list_schedule_number = friendLeagueOpeningData["my_schedule_number"] as List<object>; //試合済みスケジュール番号
                foreach (string schedele_num in list_schedule_number)
                {
                    // Each call appends to friendLeagueBeforeHighlight. A failure stops the loop,
                    // so the list keeps only the matches fetched up to that point.
                    yield return StartCoroutine(sendGetNextGameHighlight(leaguer_id, schedele_num));
                    if (result != 1) break;
                }
                // Consecutive schedule numbers are paired, so N numbers make N-1 calls. For
                // example, [3,5,8] gives (3,5) and (5,8). With zero or one number, no call is
                // made.
                for(int i = 0; i < list_schedule_number.Count - 1; i++)
                {
                    yield return StartCoroutine(sendGetEndGameHighlight(leaguer_id, list_schedule_number[i].ToString(), list_schedule_number[i + 1].ToString()));
                    if (result != 1) break;
                }
                // The loading panel is hidden on every exit path, including both failure branches
                // below.
                NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
			}
			else
			{
				NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
			}
		}
		else
		{
			NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
		}

		yield return null;
	}

	//対リーグのハイライトの一部参照
	public IEnumerator sendGetNextGameHighlight(string leaguer_id, string leagnuer_num)
    {
        Dictionary<string, object> highlight;
        url = serverUrl + "FriendLeague/getTournamentNextGameHighlight?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id + "&league_number=" + leagnuer_num;
        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
		{
            highlight = Json.Deserialize(www.text) as Dictionary<string, object>;
            // The lists this appends to must already exist. sendGetMyFriendLeagueSchedule creates
            // them before calling.
            friendLeagueBeforeHighlight.Add(highlight);
        }
        yield return null;
    }

	//対リーグのハイライトの残り
	public IEnumerator sendGetEndGameHighlight(string leaguer_id, string leaguer_num, string next_leaguer_num)
    {
        Dictionary<string, object> highlight;
        url = serverUrl + "FriendLeague/getTournamentFinishGameHighlight?" + "user_id=" + userID + "&friend_league_id=" + leaguer_id +
            "&league_number=" + leaguer_num + "&next_league_number=" + next_leaguer_num;
        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
		{
            highlight = Json.Deserialize(www.text) as Dictionary<string, object>;
            friendLeagueAfterHighlight.Add(highlight);
        }
        yield return null;
    }

    //ポケットリーグの対リーグハイライト取得
    public IEnumerator sendPokeLeaguerFriendLeagueHighlight()
    {
        var item = (List<object>)friendLeagueOpeningData["friend_league_action_schedule"];
        var actionSchedule = (List<object>)friendLeagueOpeningData["my_schedule_number"];
        // friendLeagueHighlightCurrentIndex must be a valid index into my_schedule_number.
        var op_schedule_number = actionSchedule[friendLeagueHighlightCurrentIndex].ToString();

        pokeLeaguerHighlightResultData = new Dictionary<string, object>();

        // Schedule numbers are 1-based positions in friend_league_action_schedule. For example,
        // "4" reads item[3].
        var playerRes = (Dictionary<string, object>)item[int.Parse(op_schedule_number) - 1];

        url = serverUrl + "FriendLeague/getFriendLeagueHighlight?" + "user_id=" + userID;
        string op_userId = "";
        // The opponent is whichever of user_id1 or user_id2 is not the current user.
        if (userID == playerRes["user_id1"].ToString()) op_userId = playerRes["user_id2"].ToString();
        else op_userId = playerRes["user_id1"].ToString();
        url += "&league_id=" + playerRes["friend_league_id"].ToString() + "&league_number=" + op_schedule_number +
            "&enemy_user_id=" + op_userId;
        yield return StartCoroutine(cupMatchSendRequestsToServer());

        if (result == 1)
	    {
            highlight = Json.Deserialize(www.text) as Dictionary<string, object>;
            if(highlight == null)
            {
                // -10 marks a failure, so callers that check result see an error even though the
                // request itself succeeded.
                result = -10; // エラー発生
                NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
            }
            else
            {
                // This count goes up only when a highlight is parsed.
                ++highlightCheckCount;

                var scene = highlight["highlight"] as List<object>;
                var userGoal = new List<object>();
                var enemyGoal = new List<object>();
                foreach(Dictionary<string, object> i in scene)
                {
                    // Action types 0, 1 and 2 count as goals only when action_result_flg is "1".
                    if((i["action_type"].ToString() == "1" || i["action_type"].ToString() == "2" || i["action_type"].ToString() == "0") && i["action_result_flg"].ToString() == "1")
                    {
                        var goal = new Dictionary<string, object>();
                        goal["user_id"] = i["user_id"];
                        goal["action_time"] = i["action_time"];
                        goal["goal_player_id"] = i["shoot_player_id"];
                        goal["goal_player_name"] = i["shoot_player_name"];
                        // Assist data is optional. The goal entry carries assist fields only when
                        // the scene has them.
                        if(i.ContainsKey("assist_player_id"))
                        {
                            goal["assist_player_id"] = i["assist_player_id"];
                            goal["assist_player_name"] = i["assist_player_name"];
                        }

                        // Goals are split by the user_id in the response, not by userID on the
                        // client.
                        if (highlight["user_id"].ToString() == i["user_id"].ToString()) userGoal.Add(goal);
                        else enemyGoal.Add(goal);
                    }
                }
                pokeLeaguerHighlightResultData["user_goal"] = userGoal;
                pokeLeaguerHighlightResultData["enemy_goal"] = enemyGoal;
            }
        }

        yield return null;
    }

    //ポケットリーグの対リーグハイライト取得（スケジュール番号指定）
    public IEnumerator sendPokeLeaguerFriendLeagueScheduleHighlight(string pokeligaID, string scheduleNum)
    {
        var item = (List<object>)friendLeagueOpeningData["friend_league_action_schedule"];
        var op_schedule_number = scheduleNum;

        pokeLeaguerHighlightResultData = new Dictionary<string, object>();

        // This uses the same 1-based lookup as above, but the league id comes from the caller
        // instead of the schedule entry.
        var playerRes = (Dictionary<string, object>)item[int.Parse(op_schedule_number) - 1];

        url = serverUrl + "FriendLeague/getFriendLeagueHighlight?" + "user_id=" + userID;
        string op_userId = "";
        if (userID == playerRes["user_id1"].ToString()) op_userId = playerRes["user_id2"].ToString();
        else op_userId = playerRes["user_id1"].ToString();
        url += "&league_id=" + pokeligaID + "&league_number=" + op_schedule_number +
            "&enemy_user_id=" + op_userId;
        yield return StartCoroutine(cupMatchSendRequestsToServer());

        if (result == 1)
        {
            highlight = Json.Deserialize(www.text) as Dictionary<string, object>;
            if(highlight == null)
            {
                result = -10; // エラー発生
                NGUITools.SetActive((((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
            }
        }

        yield return null;
    }
}
