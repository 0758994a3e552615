/*
 * Coroutines that send game-server requests for tutorial completion, leader change, player
 * awakening, player deletion and scouting, then update the locally cached user, player and item
 * dictionaries from the reply. Each one builds a query-string URL into the shared url field, then
 * starts sendRequestsToServer or multiSendRequestsToServer. After that request finishes, it reads
 * the shared result code and the www response text. Results reach callers either through these
 * shared fields or through callbacks that receive the result code with the parsed JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityScript.Lang;

public partial class dataControlScript : DataControlBase
{
	public IEnumerator sendCompleteTutorial()
	{
		url = serverUrl + "User/completionTutorial?user_id=" + dataControlScript.userID;
		yield return StartCoroutine(sendRequestsToServer());
	}

	/// <summary>
	/// Uses the same endpoint as sendCompleteTutorial, but sends it through
	/// multiSendRequestsToServer.
	/// </summary>
	public IEnumerator sendCompleteTutorialErase()
	{
		url = serverUrl + "User/completionTutorial?user_id=" + dataControlScript.userID;
		yield return StartCoroutine(multiSendRequestsToServer());
	}

	public IEnumerator changeLeaderPlayer(string playerUniqueID)
	{
		url = serverUrl + "user/changeLeaderPlayer?user_id=" + dataControlScript.userID + "&leader_player_unique_id=" + playerUniqueID;
		yield return StartCoroutine(sendRequestsToServer());
		// The cached leader changes only when the server returns 1; on any other result the local
		// value stays as it was.
		if (dataControlScript.result == 1)
		{
			((Dictionary<string, object>)DataControlBase.user)["leader_player_unique_id"] = playerUniqueID;
		}
	}

	public IEnumerator awakeAPlayer(string parentPlayerID, string childPlayerID)
	{
		// Puts the parent's current entry under the key "awake" before the request runs and before
		// the parse below.
		DataControlBase.player["awake"] = DataControlBase.player[parentPlayerID];
		url = serverUrl + "player/awakePlayer?user_id=" + dataControlScript.userID + "&parent_player_id=" + parentPlayerID + "&child_player_id=" + childPlayerID;
		yield return StartCoroutine(sendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			Dictionary<string, object> response = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			Dictionary<string, object> playerData = (Dictionary<string, object>)response["player"];
			Dictionary<string, object> masterPlayer = playerData["m_player"] as Dictionary<string, object>;
			// The rarity comes from the m_player sub-dictionary of the returned player, not from
			// the player entry itself.
			dataControlScript.scoutplayerRare = masterPlayer["rare"].ToString();
			playerParseOne((Dictionary<string, object>)response["player"]);
			// The child player is used up by the awakening, so the count drops by one and its
			// cached entry is removed.
			dataControlScript.playerCnt--;
			deletePlayerOne(childPlayerID);
			dataControlScript.awakeSuccessFlag = UnityBuiltins.parseInt(response["success"].ToString());
		}
		yield return null;
	}

	public IEnumerator deletePlayers(List<string> playerUniqueIDs)
	{
		// Joins the IDs into one comma-separated value, e.g. ["a","b","c"] gives "a,b,c". An empty
		// list sends an empty value.
		int count = 0;
		string joinedIDs = string.Empty;
		foreach (string playerUniqueID in playerUniqueIDs)
		{
			// The post-increment makes this true from the second element on, so no comma comes
			// before the first ID.
			if (count++ > 0)
			{
				joinedIDs += ",";
			}
			joinedIDs += playerUniqueID;
		}
		yield return StartCoroutine(sendDeletePlayer(joinedIDs));
	}

	public IEnumerator sendDeletePlayer(string playerUniqueID)
	{
		url = serverUrl + "player/deletePlayer?user_id=" + dataControlScript.userID + "&player_unique_ids=" + playerUniqueID;
		yield return StartCoroutine(sendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			// A value such as "a,b" removes both a and b from the cache; a single ID with no comma
			// yields one element.
			string[] playerUniqueIDs = playerUniqueID.Split(',');
			if (playerUniqueIDs.Length > 0)
			{
				for (int i = 0; i < playerUniqueIDs.Length; i++)
				{
					deletePlayerOne(playerUniqueIDs[i]);
				}
			}
			else
			{
				deletePlayerOne(playerUniqueID);
			}
			Dictionary<string, object> response = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			if (dataControlScript.deletePlayerResultItem.ContainsKey("13"))
			{
				dataControlScript.deletePlayerResultItem.Remove("13");
			}
			// Emptied so that it holds only the reward from this deletion, if there is one.
			dataControlScript.deletePlayerResultItem.Clear();
			if (response.ContainsKey("get_item"))
			{
				Dictionary<string, object> getItem = (Dictionary<string, object>)response["get_item"];
				string itemID = getItem["item_id"].ToString();
				// Only item "13" is recorded; a get_item with any other item_id leaves the cache
				// and blackTicketCount unchanged.
				if (itemID == "13")
				{
					if (DataControlBase.user_item.ContainsKey("13"))
					{
						dataControlScript.deletePlayerResultItem["13"] = getItem;
						Dictionary<string, object> userItem = DataControlBase.user_item["13"] as Dictionary<string, object>;
						// The cached count is stored as a string and added to the received count.
						// For example, a stored "5" plus 3 received becomes "8", and
						// blackTicketCount becomes [before, after, added] = [5, 8, 3].
						int beforeCount = UnityBuiltins.parseInt(userItem["item_count"].ToString());
						int addCount = Convert.ToInt32(getItem["item_count"]);
						int afterCount = beforeCount + addCount;
						userItem["item_count"] = afterCount.ToString();
						DataControlBase.user_item["13"] = userItem;
						dataControlScript.blackTicketCount[0] = beforeCount;
						dataControlScript.blackTicketCount[1] = afterCount;
						dataControlScript.blackTicketCount[2] = addCount;
					}
					else
					{
						// With no existing entry, a new one holding only item_count is created.
						// Before is 0 and after equals added, e.g. 3 received gives [0, 3, 3].
						dataControlScript.deletePlayerResultItem["13"] = getItem;
						Dictionary<string, object> newItem = new Dictionary<string, object>();
						newItem["item_count"] = getItem["item_count"].ToString();
						DataControlBase.user_item["13"] = newItem;
						dataControlScript.blackTicketCount[0] = 0;
						dataControlScript.blackTicketCount[1] = UnityBuiltins.parseInt(getItem["item_count"].ToString());
						dataControlScript.blackTicketCount[2] = UnityBuiltins.parseInt(getItem["item_count"].ToString());
					}
				}
			}
		}
	}

	public IEnumerator scoutPlayerGet(string scoutID, Action<int, List<object>> cbComplete)
	{
		url = serverUrl + "scout/getScoutDetail?user_id=" + dataControlScript.userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		// Parsed whatever the result code is; the code is passed to the callback so the caller
		// decides. If the text is not a JSON array, scoutDetail is null.
		List<object> scoutDetail = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
		if (cbComplete != null)
		{
			cbComplete(dataControlScript.result, scoutDetail);
		}
		yield return null;
	}

	public IEnumerator scoutPlayerGetLineup(string scoutID, Action<int, Dictionary<string, object>> cbComplete)
	{
		url = serverUrl + "scout/getLineup?user_id=" + dataControlScript.userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		Dictionary<string, object> lineup = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		if (cbComplete != null)
		{
			cbComplete(dataControlScript.result, lineup);
		}
		yield return null;
	}

	public IEnumerator scoutPlayer(Action<int, Dictionary<string, object>> cbComplete)
	{
		url = serverUrl + "scout/executeContinuity?user_id=" + dataControlScript.userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			// Adapts the callback, because the continuity parser reports its data as object and
			// this method's callers expect a dictionary.
			Action<int, object> onParsed = (code, data) => cbComplete(code, (Dictionary<string, object>)data);
			yield return StartCoroutine(scoutPlayerParseContinuity(onParsed));
		}
		else if (cbComplete != null)
		{
			cbComplete(dataControlScript.result, null);
		}
		yield return null;
	}

	public IEnumerator scoutPlayerDiscontinuity(string scoutURL, string scoutID)
	{
		// The user id is appended directly after scoutURL, so scoutURL must already end with the
		// path and the user-id query prefix.
		url = serverUrl + scoutURL + dataControlScript.userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (dataControlScript.result == 1)
		{
			yield return StartCoroutine(scoutPlayerParse(0));
		}
		yield return null;
	}

	public IEnumerator scoutPlayerSP(string charge)
	{
		url = serverUrl + "scout/executeSpScout?user_id=" + dataControlScript.userID + "&charge=" + charge;
		yield return StartCoroutine(sendRequestsToServer());
		// Unlike the other scout calls, this one also parses the reply when the result is -1.
		if (dataControlScript.result == 1 || dataControlScript.result == -1)
		{
			yield return StartCoroutine(scoutPlayerParse(1));
		}
		yield return null;
	}

	public IEnumerator continuityScoutPlayerGet(Action<int, object> cbComplete)
	{
		Dictionary<string, object> costSituation = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		ScoutExecuteContinuityApiData apiDataTmp = (ScoutExecuteContinuityApiData)costSituation;
		foreach (object entry in (List<object>)apiDataTmp.get_player)
		{
			Dictionary<string, object> scoutedEntry = (Dictionary<string, object>)entry;
			Dictionary<string, object> playerData = ObdaFen.ArrayUtil.GetValueDictionary(scoutedEntry, "player");
			if (playerData == null)
			{
				Debug.LogError("player is null.");
			}
			// Local time is moved by gameControlScript.timeShift seconds and formatted with the
			// invariant culture, so the fixed-position slicing below always finds the same layout.
			string now = DateTime.Now.AddSeconds(gameControlScript.timeShift).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
			// Rebuilds the timestamp as year-month-day plus the time part by slicing fixed
			// positions of an invariant month/day/year string with two-digit month and day,
			// e.g. "03/07/2024 10:15:00" gives "2024-03-07 10:15:00".
			playerData["create_date"] = now.Substring(6, 4) + "-" + now.Substring(0, 2) + "-" + now.Substring(3, 2) + now.Substring(10);
			Dictionary<string, object> masterPlayer = ObdaFen.ArrayUtil.GetValueDictionary(playerData, "m_player");
			playerParseOne(playerData);
			// Preloads by the master player_id; if m_player lacks that key, null is passed.
			scoutedPlayerPreLoad(ObdaFen.ArrayUtil.GetValueString(masterPlayer, "player_id", null));
		}
		if (cbComplete != null)
		{
			// The callback receives the whole response, not just the scouted players.
			cbComplete(dataControlScript.result, costSituation);
		}
		yield return null;
	}
}
