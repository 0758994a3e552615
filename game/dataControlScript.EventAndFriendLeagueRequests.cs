using System.Collections;
using System.Collections.Generic;
using MiniJSON_pksc;
using UnityEngine;
using UnityScript.Lang;

public partial class dataControlScript : DataControlBase
{
	public IEnumerator sendGetEventInvite()
	{
		url = serverUrl + "invite/getEventInviteData?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		// eventInvite is replaced only on success; after a failed request it keeps its previous
		// value.
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			eventInvite = resultObj;
		}
	}

	public IEnumerator sendGetTutorialScout()
	{
		url = serverUrl + "scout/getTutorial?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			List<object> resultObj = Json.Deserialize(www.text) as List<object>;
			// Only the first element of the returned array is used, and it replaces any scout
			// entry with the same scout_id; an empty array would throw here.
			Dictionary<string, object> tutorialScout = resultObj[0] as Dictionary<string, object>;
			scout[tutorialScout["scout_id"].ToString()] = tutorialScout;
		}
	}

	public IEnumerator sendGetStampRallyPlayer(Dictionary<string, object> stampRallyPlayers)
	{
		// Cleared before the request, so a failed request leaves stampRallyData empty rather than
		// holding old entries.
		stampRallyData.Clear();
		url = serverUrl + "PlayerBook/getPlayerBook?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			// Each value in the response is a list of player book entries. Entries from every list
			// whose player_id is a key of stampRallyPlayers are kept under that id, and a repeated
			// id keeps the last one. Example: keys "5" and "9" with book ids 5, 7, 9 leave
			// stampRallyData holding "5" and "9".
			foreach (string key in resultObj.Keys)
			{
				List<object> playerBookDataList = (List<object>)resultObj[key];
				foreach (object item in playerBookDataList)
				{
					Dictionary<string, object> playerBookData = (Dictionary<string, object>)item;
					if (stampRallyPlayers.ContainsKey(playerBookData["player_id"].ToString()))
					{
						stampRallyData[playerBookData["player_id"].ToString()] = playerBookData;
					}
				}
			}
		}
	}

	public IEnumerator sendGetPlayerBookPlayerDetailDeta(string id)
	{
		url = serverUrl + "player/getPlayerByPlayerId?player_id=" + id + "&user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			// Only the m_player object is kept, and logging its player_id throws if that key is
			// absent.
			playerBookPlayerDetailData = (Dictionary<string, object>)resultObj["m_player"];
			NDebug.NDebugLog(playerBookPlayerDetailData["player_id"].ToString());
		}
	}

	/// <summary>
	/// Records the player as discovered in the player book (discovery_flg "1"), then fetches the
	/// player's detail into playerBookPlayerDetailData as sendGetPlayerBookPlayerDetailDeta does.
	/// </summary>
	public IEnumerator sendSetPlayerBookPlayerDiscovery(string discoveryFlg, string id)
	{
		url = serverUrl + "PlayerBook/setPlayerDiscovery?user_id=" + userID + "&player_id=" + id + "&discovery_flg=" + discoveryFlg;
		yield return StartCoroutine(sendRequestsToServer());
		// The detail fetch runs only when the discovery request succeeded, so a failure leaves
		// playerBookPlayerDetailData unchanged.
		if (result == 1)
			yield return StartCoroutine(sendGetPlayerBookPlayerDetailDeta(id));
	}

	public IEnumerator sendGetComboWithPlayer(string id)
	{
		url = serverUrl + "combo/getComboWithPlayer?player_id=" + id + "&user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			Dictionary<string, object> comboObj = (Dictionary<string, object>)resultObj["combo"];
			// The parse coroutines are started without yielding. Each one runs its loop before its
			// first yield, so both combo maps are filled when this method finishes.
			StartCoroutine(ownPlayerComboParce((List<object>)comboObj["player"]));
			StartCoroutine(ownTeamComboParce((List<object>)comboObj["team"]));
		}
	}

	public IEnumerator ownPlayerComboParce(List<object> comboBookList)
	{
		// Cleared first, so a null list leaves ownPlayerCombo empty. Entries are keyed by
		// combo_id, and a duplicate id keeps the last entry.
		ownPlayerCombo.Clear();
		if (comboBookList != null)
		{
			foreach (object item in comboBookList)
			{
				Dictionary<string, object> comboBookObj = (Dictionary<string, object>)item;
				string id = comboBookObj["combo_id"].ToString();
				ownPlayerCombo[id] = comboBookObj;
				NDebug.NDebugLog("player combo_id:" + id);
			}
		}
		yield return null;
	}

	public IEnumerator ownTeamComboParce(List<object> comboBookList)
	{
		// Same rules as the player combos, applied to ownTeamCombo.
		ownTeamCombo.Clear();
		if (comboBookList != null)
		{
			foreach (object item in comboBookList)
			{
				Dictionary<string, object> comboBookObj = (Dictionary<string, object>)item;
				string id = comboBookObj["combo_id"].ToString();
				ownTeamCombo[id] = comboBookObj;
				NDebug.NDebugLog("team combo_id:" + id);
			}
		}
		yield return null;
	}

	public IEnumerator sendGetUserFriendLeague()
	{
		url = serverUrl + "FriendLeague/getUserFriendLeague?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			userFriendLeague = resultObj;
		}
	}

	public IEnumerator sendCreateFriendLeague(string hold_name, int max_num, string cost, string rare, string playerPower, bool inviteFlg)
	{
		// Reset up front, so the flag ends true only when the request succeeds and the body's
		// result field is "1"; every other outcome leaves it false.
		friendCupHoldFlg = false;
		// Only league_name is URL-escaped, while cost, rare and playerPower are appended as given.
		// inviteFlg is written through bool.ToString as "True" or "False".
		url = serverUrl + "FriendLeague/createFriendLeague?user_id=" + userID
			+ "&league_name=" + WWW.EscapeURL(hold_name)
			+ "&max_num=" + max_num.ToString()
			+ "&cost=" + cost.ToString()
			+ "&rare=" + rare
			+ "&player_power=" + playerPower
			+ "&invitation=" + inviteFlg;
		// In debug mode on iPhone or Android, the full URL is handed to
		// rImportExportPlugin.ExportString before it is sent.
		if (debugMode && (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android))
		{
			rImportExportPlugin.ExportString(url);
		}
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			if (resultObj["result"].ToString() == "1")
			{
				friendCupHoldFlg = true;
			}
			else
			{
				friendCupHoldFlg = false;
			}
		}
	}

	public IEnumerator sendGetSearchFriendLeague(string holdNameOrPass, int max_num, string cost, string rare, string playerPower)
	{
		// The same text goes into both league_name and password, so one search field can match
		// either one. An empty string leaves both parameters blank, and a max_num of 0 leaves
		// max_num blank. Example: "abc" with 0 gives
		// "league_name=abc&max_num=&cost=…&password=abc".
		url = serverUrl + "FriendLeague/getFriendLeagueList?user_id=" + userID + "&league_name=";
		if (holdNameOrPass != string.Empty)
		{
			url += WWW.EscapeURL(holdNameOrPass);
		}
		url += "&max_num=";
		if (max_num != 0)
		{
			url += max_num.ToString();
		}
		url += "&cost=" + cost + "&rare=" + rare + "&player_power=" + playerPower + "&password=";
		if (holdNameOrPass != string.Empty)
		{
			url += WWW.EscapeURL(holdNameOrPass);
		}
		if (debugMode && (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android))
		{
			rImportExportPlugin.ExportString(url);
		}
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			// If the body is not a JSON array, the field becomes null after the old list is
			// cleared.
			if (searchedUserFriendLeague != null) searchedUserFriendLeague.Clear();
			searchedUserFriendLeague = Json.Deserialize(www.text) as List<object>;
		}
	}

	public IEnumerator sendGetFriendLeagueMember(string leaguer_id)
	{
		// Reset to an empty list, so a failure leaves it empty; a body that is not an array makes
		// it null.
		friendLeagueMemberList = new List<object>();
		url = serverUrl + "FriendLeague/getFriendLeagueMemberList?friend_league_id=" + leaguer_id;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			friendLeagueMemberList = Json.Deserialize(www.text) as List<object>;
		}
	}

	public IEnumerator sendFriendLeagueParticipating(string leaguer_id)
	{
		// The response is not parsed, so the join outcome is known only through result.
		friendLeagueMemberList = new List<object>();
		url = serverUrl + "FriendLeague/joiningFriendLeague?user_id=" + userID + "&friend_league_id=" + leaguer_id;
		yield return StartCoroutine(sendRequestsToServer());
	}

	public IEnumerator sendGetNextGameHighlight(string leaguer_id, string leagnuer_num)
	{
		url = serverUrl + "FriendLeague/getTournamentNextGameHighlight?user_id=" + userID + "&friend_league_id=" + leaguer_id + "&league_number=" + leagnuer_num;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			// Successful responses are appended, and this method never clears the list, so
			// repeated calls build it up in call order.
			Dictionary<string, object> beforeHightLightObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			friendLeagueBeforeHighlight.Add(beforeHightLightObj);
		}
	}

	public IEnumerator sendGetEndGameHighlight(string leaguer_id, string leaguer_num, string next_leaguer_num)
	{
		url = serverUrl + "FriendLeague/getTournamentFinishGameHighlight?user_id=" + userID + "&friend_league_id=" + leaguer_id + "&league_number=" + leaguer_num + "&next_league_number=" + next_leaguer_num;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			// Appended in the same way as the pre-game highlights.
			Dictionary<string, object> afterHightLightObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			friendLeagueAfterHighlight.Add(afterHightLightObj);
		}
	}

	public IEnumerator sendGetPokeLiguerHihglight()
	{
		// friendLeagueHighlightCurrentIndex picks one of this user's schedule numbers. That number
		// is 1-based into the league schedule. Example: index 0 with my_schedule_number [3, 7]
		// gives "3" and schedule element 2.
		List<object> friendLeagueSchedule = (List<object>)friendLeagueOpeningData["friend_league_action_schedule"];
		List<object> friendLeagueMySchedule = (List<object>)friendLeagueOpeningData["my_schedule_number"];
		string leaguer_num = friendLeagueMySchedule[friendLeagueHighlightCurrentIndex].ToString();
		pokeLeaguerHighlightResultData = new Dictionary<string, object>();
		Dictionary<string, object> friend_scheduleObj = (Dictionary<string, object>)friendLeagueSchedule[UnityBuiltins.parseInt(leaguer_num) - 1];
		url = serverUrl + "FriendLeague/getFriendLeagueHighlight?user_id=" + userID;
		string enemy_uid;
		// The opponent is whichever of user_id1 and user_id2 is not this user.
		if (userID == friend_scheduleObj["user_id1"].ToString())
		{
			enemy_uid = friend_scheduleObj["user_id2"].ToString();
		}
		else
		{
			enemy_uid = friend_scheduleObj["user_id1"].ToString();
		}
		url += "&league_id=" + friend_scheduleObj["friend_league_id"].ToString() + "&league_number=" + leaguer_num + "&enemy_user_id=" + enemy_uid;
		yield return StartCoroutine(cupMatchSendRequestsToServer());
		if (result == 1)
		{
			highlight = Json.Deserialize(www.text) as Dictionary<string, object>;
			// A body that is not a JSON object sets result to -10 and hides the loading panel.
			// Callers then see a failure even though the transport succeeded.
			if (highlight == null)
			{
				result = -10;
				NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
			}
			else
			{
				// highlightCheckCount goes up once for each response that parsed.
				highlightCheckCount++;
				List<object> highlightList = highlight["highlight"] as List<object>;
				List<object> user_goal = new List<object>();
				List<object> enemy_goal = new List<object>();
				foreach (object item in highlightList)
				{
					Dictionary<string, object> highlightObj = (Dictionary<string, object>)item;
					string actionType = highlightObj["action_type"].ToString();
					// A goal is an action of type "0", "1" or "2" with action_result_flg "1". It
					// copies the scorer and, if present, the assist. The goal is filed by whether
					// its user_id matches the response's top-level user_id.
					if ((actionType == "1" || actionType == "2" || actionType == "0") && highlightObj["action_result_flg"].ToString() == "1")
					{
						Dictionary<string, object> goalObj = new Dictionary<string, object>();
						goalObj["user_id"] = highlightObj["user_id"];
						goalObj["action_time"] = highlightObj["action_time"];
						goalObj["goal_player_id"] = highlightObj["shoot_player_id"];
						goalObj["goal_player_name"] = highlightObj["shoot_player_name"];
						if (highlightObj.ContainsKey("assist_player_id"))
						{
							goalObj["assist_player_id"] = highlightObj["assist_player_id"];
							goalObj["assist_player_name"] = highlightObj["assist_player_name"];
						}
						if (highlight["user_id"].ToString() == highlightObj["user_id"].ToString())
						{
							user_goal.Add(goalObj);
						}
						else
						{
							enemy_goal.Add(goalObj);
						}
					}
				}
				// Both lists are set after every successful parse, even when empty.
				pokeLeaguerHighlightResultData["user_goal"] = user_goal;
				pokeLeaguerHighlightResultData["enemy_goal"] = enemy_goal;
			}
		}
	}

	/// <summary>
	/// Unlike sendGetPokeLiguerHihglight, this takes the league id and schedule number from its
	/// parameters. It stores only highlight and does no goal split, so
	/// pokeLeaguerHighlightResultData stays an empty dictionary.
	/// </summary>
	public IEnumerator sendGetPokeLiguerIndividualHihglight(string pokeligaID, string scheduleNum)
	{
		List<object> friendLeagueSchedule = (List<object>)friendLeagueOpeningData["friend_league_action_schedule"];
		string leaguer_num = scheduleNum;
		pokeLeaguerHighlightResultData = new Dictionary<string, object>();
		// scheduleNum is parsed as a 1-based position in the schedule, so "1" selects element 0.
		Dictionary<string, object> friend_scheduleObj = (Dictionary<string, object>)friendLeagueSchedule[UnityBuiltins.parseInt(leaguer_num) - 1];
		url = serverUrl + "FriendLeague/getFriendLeagueHighlight?user_id=" + userID;
		string enemy_uid;
		if (userID == friend_scheduleObj["user_id1"].ToString())
		{
			enemy_uid = friend_scheduleObj["user_id2"].ToString();
		}
		else
		{
			enemy_uid = friend_scheduleObj["user_id1"].ToString();
		}
		url += "&league_id=" + pokeligaID + "&league_number=" + leaguer_num + "&enemy_user_id=" + enemy_uid;
		yield return StartCoroutine(cupMatchSendRequestsToServer());
		if (result == 1)
		{
			highlight = Json.Deserialize(www.text) as Dictionary<string, object>;
			if (highlight == null)
			{
				result = -10;
				NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
			}
		}
	}

	public IEnumerator sendGetFinalGameHighlight(string leaguer_id)
	{
		// Reset up front, so a failed request leaves an empty dictionary; a body that is not an
		// object leaves null.
		pokeLeaguerFinalResult = new Dictionary<string, object>();
		url = serverUrl + "FriendLeague/getTournamentLastHighlight?user_id=" + userID + "&friend_league_id=" + leaguer_id;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			pokeLeaguerFinalResult = Json.Deserialize(www.text) as Dictionary<string, object>;
		}
	}

	public IEnumerator setnGetPokeleaguerCampaign()
	{
		// Reset up front, as in sendGetFinalGameHighlight.
		pokeleaguerCampaign = new Dictionary<string, object>();
		url = serverUrl + "FriendLeague/getUserMission?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			pokeleaguerCampaign = Json.Deserialize(www.text) as Dictionary<string, object>;
		}
	}

	public IEnumerator setnGetPokeleaguerCampaignMulti()
	{
		pokeleaguerCampaign = new Dictionary<string, object>();
		// The steps run in order, each gated on result. The first failure hides the loading panel
		// and stops, leaving pokeleaguerCampaign as an empty dictionary. Data from getUserMatch
		// and getDeckMulti is not read here.
		yield return StartCoroutine(getUserMatch(true));
		if (result != 1)
		{
			NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
			yield break;
		}
		yield return StartCoroutine(getDeckMulti());
		if (result != 1)
		{
			NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
			yield break;
		}
		url = serverUrl + "FriendLeague/getUserMission?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result != 1)
		{
			NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
			yield break;
		}
		pokeleaguerCampaign = Json.Deserialize(www.text) as Dictionary<string, object>;
		// This last step does not hide the loading panel on failure, and userFriendLeague then
		// keeps its previous value.
		url = serverUrl + "FriendLeague/getUserFriendLeague?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			userFriendLeague = resultObj;
		}
	}

	public string getServerURL()
	{
		return serverUrl;
	}
}
