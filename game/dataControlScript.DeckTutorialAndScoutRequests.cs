using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using MiniJSON_pksc;
using ObdaFen;
using UnityEngine;
using UnityScript.Lang;

public partial class dataControlScript : DataControlBase
{
	public IEnumerator sendDeck(int deckID, string formUniqueId, string[] playerUniqueIDs)
	{
		// The IDs are joined with commas, so ["a","b"] becomes "a,b". The deck cache is left as it
		// was unless result is 1.
		string setPlayerIds = string.Join(",", playerUniqueIDs);
		url = serverUrl + "deck/updateDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + setPlayerIds;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			yield return StartCoroutine(getDeck());
		}
	}

	public IEnumerator sendDeckuseSubstitution(int deckID, string formUniqueId, string[] playerUniqueIDs, string substitution_type)
	{
		// substitution_type is sent only when player_change_maintenance equals "0" and
		// player_change_target_decks is non-empty and lists this deck.
		bool editSettingStrategyFlg = false;
		if (maintenance_detail.ContainsKey("player_change_maintenance") && maintenance_detail["player_change_maintenance"] != null && RuntimeServices.EqualityOperator(maintenance_detail["player_change_maintenance"], "0") && maintenance_detail.ContainsKey("player_change_target_decks") && maintenance_detail["player_change_target_decks"] != null && !RuntimeServices.EqualityOperator(maintenance_detail["player_change_target_decks"], string.Empty))
		{
			// Commas wrap the list so the search matches whole IDs. With targets "3,12" and deckID
			// 2, ",2," is not found in ",3,12,", although a bare "2" would match inside "12".
			string player_change_target_decks = "," + maintenance_detail["player_change_target_decks"].ToString() + ",";
			if (player_change_target_decks.IndexOf("," + deckID.ToString() + ",") != -1)
			{
				editSettingStrategyFlg = true;
			}
		}
		string setPlayerIds = string.Join(",", playerUniqueIDs);
		// The two URLs differ only in the trailing substitution_type parameter.
		url = ((!editSettingStrategyFlg) ? (serverUrl + "deck/updateDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + setPlayerIds) : (serverUrl + "deck/updateDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + setPlayerIds + "&substitution_type=" + substitution_type));
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			yield return StartCoroutine(getDeck());
		}
	}

	public IEnumerator sendCreateDeck(int deckID, string formUniqueId, string playerUniqueIDs)
	{
		// This creates a deck without copying. A copyDeckID of -1 is the value the longer overload
		// treats as no source deck.
		yield return StartCoroutine(sendCreateDeck(deckID, formUniqueId, playerUniqueIDs, false, -1));
	}

	public IEnumerator sendCreateDeck(int deckID, string formUniqueId, string playerUniqueIDs, bool isCopy, int copyDeckID)
	{
		// playerUniqueIDs is already a comma-joined string here, unlike the array taken by
		// sendDeck.
		url = serverUrl + "deck/createDeck?user_id=" + userID + "&deck_id=" + deckID + "&form_unique_id=" + formUniqueId + "&set_player_ids=" + playerUniqueIDs;
		if (isCopy)
		{
			url += "&copy_flg=1";
			// The target list is checked for the new deckID, but the substitution type is read
			// from the source deck, deck[copyDeckID]. If the source has none, "1" is sent.
			if (copyDeckID != -1 && maintenance_detail.ContainsKey("player_change_maintenance") && maintenance_detail["player_change_maintenance"] != null && RuntimeServices.EqualityOperator(maintenance_detail["player_change_maintenance"], "0") && maintenance_detail.ContainsKey("player_change_target_decks") && maintenance_detail["player_change_target_decks"] != null && !RuntimeServices.EqualityOperator(maintenance_detail["player_change_target_decks"], string.Empty))
			{
				string player_change_target_decks = "," + maintenance_detail["player_change_target_decks"].ToString() + ",";
				if (player_change_target_decks.IndexOf("," + deckID.ToString() + ",") != -1)
				{
					Dictionary<string, object> deckData = deck[copyDeckID.ToString()] as Dictionary<string, object>;
					Debug.Log("copy::::" + copyDeckID);
					if (deckData.ContainsKey("substitution_type") && deckData["substitution_type"] != null && deckData["substitution_type"].ToString() != string.Empty)
					{
						url += ("&substitution_type=" + deckData["substitution_type"].ToString());
					}
					else
					{
						url += "&substitution_type=1";
					}
				}
			}
		}
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			yield return StartCoroutine(getDeck());
		}
	}

	public IEnumerator sendDeleteDeck(int deckID)
	{
		// Deleting a deck or setting its main flag refreshes decks on success, the same as the
		// update calls.
		url = serverUrl + "deck/deleteDeck?user_id=" + userID + "&deck_id=" + deckID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			yield return StartCoroutine(getDeck());
		}
	}

	public IEnumerator sendUpdateDeckMainFlg(int deckID)
	{
		url = serverUrl + "deck/updateDeckMainFlg?user_id=" + userID + "&deck_id=" + deckID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			yield return StartCoroutine(getDeck());
		}
	}

	public IEnumerator sendInit(string teamName, string inviteID)
	{
		// re_flg is 1 when existsUserFiles is true and 0 otherwise. The team name and invite ID
		// are URL-escaped.
		url = ((!existsUserFiles) ? (serverUrl + "index/init?team_name=" + WWW.EscapeURL(teamName) + "&re_flg=0") : (serverUrl + "index/init?team_name=" + WWW.EscapeURL(teamName) + "&re_flg=1"));
		if (inviteID != string.Empty)
		{
			url += "&invite_id=" + WWW.EscapeURL(inviteID);
		}
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			// The user_id assigned by the server is saved to PlayerPrefs and read back into
			// userID, which every later query in this class embeds.
			Dictionary<string, object> obj = (Dictionary<string, object>)RuntimeServices.Coerce(Json.Deserialize(www.text), typeof(Dictionary<string, object>));
			Dictionary<string, object> userObj = (Dictionary<string, object>)RuntimeServices.Coerce(obj["user"], typeof(Dictionary<string, object>));
			PlayerPrefs.SetString("user_id", userObj["user_id"].ToString());
			userID = PlayerPrefs.GetString("user_id");
		}
	}

	public IEnumerator sendInit2(string question)
	{
		url = serverUrl + "index/init2?user_id=" + userID;
		// The question parameter is added only when it is non-empty.
		if (question != string.Empty)
		{
			url += "&question=" + question;
		}
		yield return StartCoroutine(multiSendRequestsToServer());
	}

	public IEnumerator sendEndTtr()
	{
		// sendEndTtr and sendEndTtrCheck call the same endpoint and differ only in which request
		// coroutine sends it.
		url = serverUrl + "User/completionTutorial?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
	}

	public IEnumerator sendEndTtrCheck()
	{
		url = serverUrl + "User/completionTutorial?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());
	}

	public IEnumerator sendChangeLeader(string playerUniqueID)
	{
		url = serverUrl + "user/changeLeaderPlayer?user_id=" + userID + "&leader_player_unique_id=" + playerUniqueID;
		// The local user cache gets the new leader only after the server reports success.
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			((Dictionary<string, object>)user)["leader_player_unique_id"] = playerUniqueID;
		}
	}

	public IEnumerator sendawakePlayer(string parentPlayerID, string childPlayerID)
	{
		// Before the request, the parent's entry is stored under the key "awake", so its pre-awake
		// state stays available.
		player["awake"] = player[parentPlayerID];
		url = serverUrl + "player/awakePlayer?user_id=" + userID + "&parent_player_id=" + parentPlayerID + "&child_player_id=" + childPlayerID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			Dictionary<string, object> playerObj = (Dictionary<string, object>)RuntimeServices.Coerce(resultObj["player"], typeof(Dictionary<string, object>));
			Dictionary<string, object> mPlayerObj = playerObj["m_player"] as Dictionary<string, object>;
			// scoutplayerRare takes the rarity from the m_player block of the returned parent.
			scoutplayerRare = mPlayerObj["rare"].ToString();
			playerParseOne((Dictionary<string, object>)RuntimeServices.Coerce(resultObj["player"], typeof(Dictionary<string, object>)));
			// playerParseOne above counted the re-parsed parent as a new player, so it is counted
			// down here; deletePlayerOne then counts the consumed child down. A single awake
			// therefore lowers playerCnt by one.
			playerCnt--;
			deletePlayerOne(childPlayerID);
			// The success value in the reply is parsed to an int and kept in awakeSuccessFlag.
			awakeSuccessFlag = UnityBuiltins.parseInt(resultObj["success"].ToString());
		}
		yield return null;
	}

	public override IEnumerator sendDeletePlayers(List<string> playerUniqueIDs)
	{
		int i = 0;
		string uids = string.Empty;
		IEnumerator enumerator = playerUniqueIDs.GetEnumerator();
		while (enumerator.MoveNext())
		{
			string uid = (string)RuntimeServices.Coerce(enumerator.Current, typeof(string));
			// A comma goes before every ID except the first, because i++ > 0 is false only on the
			// first pass. For example, ["x","y","z"] becomes "x,y,z".
			if (i++ > 0)
			{
				uids += ",";
			}
			uids += uid;
		}
		yield return StartCoroutine(sendDeletePlayer(uids));
	}

	public IEnumerator sendDeletePlayer(string playerUniqueID)
	{
		url = serverUrl + "player/deletePlayer?user_id=" + userID + "&player_unique_ids=" + playerUniqueID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1)
		{
			// ","[0] is the comma character. Each listed ID is removed locally through
			// deletePlayerOne.
			string[] ids = playerUniqueID.Split(","[0]);
			if (ids.Length > 0)
			{
				int num = 0;
				string[] array = ids;
				int length = array.Length;
				while (num < length)
				{
					deletePlayerOne(array[num]);
					num++;
				}
			}
			else
			{
				deletePlayerOne(playerUniqueID);
			}
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			// deletePlayerResultItem is emptied on every successful delete so that it holds only
			// this call's reward.
			if (deletePlayerResultItem.ContainsKey("13"))
			{
				deletePlayerResultItem.Remove("13");
			}
			deletePlayerResultItem.Clear();
			// If the reply has no get_item, or the item is not "13", the method ends with
			// deletePlayerResultItem empty.
			if (!resultObj.ContainsKey("get_item"))
			{
				yield break;
			}
			Dictionary<string, object> getItemObj = (Dictionary<string, object>)RuntimeServices.Coerce(resultObj["get_item"], typeof(Dictionary<string, object>));
			string getItemId = getItemObj["item_id"].ToString();
			if (!(getItemId == "13"))
			{
				yield break;
			}
			// If an entry already exists, the stored string count and the rewarded count are
			// added. For example, a held "5" plus 3 becomes "8", and blackTicketCount becomes {5,
			// 8, 3}, meaning before, after and added.
			if (user_item.ContainsKey("13"))
			{
				deletePlayerResultItem["13"] = getItemObj;
				Dictionary<string, object> user_ItemObj = user_item["13"] as Dictionary<string, object>;
				int item_count = UnityBuiltins.parseInt(user_ItemObj["item_count"].ToString());
				// The reward count is unboxed as a number from the JSON, while the cached count is
				// kept as a string.
				int add_count = RuntimeServices.UnboxInt32(getItemObj["item_count"]);
				int newItem_count = item_count + add_count;
				user_ItemObj["item_count"] = newItem_count.ToString();
				user_item["13"] = user_ItemObj;
				blackTicketCount[0] = item_count;
				blackTicketCount[1] = newItem_count;
				blackTicketCount[2] = add_count;
				yield break;
			}
			// With no existing entry, one is created holding the reward count n, and
			// blackTicketCount becomes {0, n, n}.
			deletePlayerResultItem["13"] = getItemObj;
			Dictionary<string, object> newUser_ItemObj = new Dictionary<string, object>();
			newUser_ItemObj["item_count"] = getItemObj["item_count"].ToString();
			user_item["13"] = newUser_ItemObj;
			blackTicketCount[0] = 0;
			blackTicketCount[1] = UnityBuiltins.parseInt(getItemObj["item_count"].ToString());
			blackTicketCount[2] = UnityBuiltins.parseInt(getItemObj["item_count"].ToString());
		}
	}

	public void deletePlayerOne(string playerUniqueID)
	{
		// playerCnt is decremented and playerListFlag cleared whether or not the key was present
		// in player.
		player.Remove(playerUniqueID);
		playerCnt--;
		playerListFlag = false;
	}

	public IEnumerator sendGetScoutDetail(string scoutID, Action<int, List<object>> cbComplete)
	{
		url = serverUrl + "scout/getScoutDetail?user_id=" + userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		// The callback gets result and the parsed body even when the request failed. json is null
		// if the body is not a JSON array.
		List<object> json = Json.Deserialize(www.text) as List<object>;
		if (cbComplete != null)
		{
			cbComplete(result, json);
		}
		yield return null;
	}

	public override IEnumerator sendGetLineup(string scoutID, Action<int, Dictionary<string, object>> cbComplete)
	{
		url = serverUrl + "scout/getLineup?user_id=" + userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		// As in sendGetScoutDetail, json is null if the body is not a JSON object, and the
		// callback runs whatever the result.
		Dictionary<string, object> json = Json.Deserialize(www.text) as Dictionary<string, object>;
		if (cbComplete != null)
		{
			cbComplete(result, json);
		}
		yield return null;
	}

	public IEnumerator sendScoutContinuity(string scoutID, Action<int, Dictionary<string, object>> cbComplete)
	{
		url = serverUrl + "scout/executeContinuity?user_id=" + userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			// The adapter narrows the object data to a dictionary for the caller. It stays null
			// when there is no callback, so the parser skips the call.
			Action<int, object> adapted = null;
			if (cbComplete != null)
			{
				adapted = (resultCode, resultData) => cbComplete(resultCode, resultData as Dictionary<string, object>);
			}
			yield return StartCoroutine(scoutPlayerParseContinuity(adapted));
		}
		else if (cbComplete != null)
		{
			// On failure the callback receives the result code with null data.
			cbComplete(result, null);
		}
		yield return null;
	}

	public IEnumerator sendScout(string scoutURL, string scoutID)
	{
		// userID is appended straight after scoutURL, so scoutURL must end with the user ID
		// parameter name and its "=".
		url = serverUrl + scoutURL + userID + "&scout_id=" + scoutID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1)
		{
			yield return StartCoroutine(scoutPlayerParse(0));
		}
		yield return null;
	}

	public IEnumerator sendScoutEvent(string charge)
	{
		url = serverUrl + "scout/executeSpScout?user_id=" + userID + "&charge=" + charge;
		yield return StartCoroutine(sendRequestsToServer());
		// A result of -1 is parsed as well; scoutPlayerParse type 1 handles it in its final
		// branch.
		if (result == 1 || result == -1)
		{
			yield return StartCoroutine(scoutPlayerParse(1));
		}
		yield return null;
	}

	public IEnumerator scoutPlayerParseContinuity(Action<int, object> cbComplete)
	{
		Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
		Dictionary<string, object> obj = null;
		ScoutExecuteContinuityApiData scoutApiData = (ScoutExecuteContinuityApiData)resultObj;
		// Each get_player entry gets a local create_date, is added through playerParseOne, and has
		// its character asset preloaded.
		foreach (object item in (List<object>)scoutApiData.get_player)
		{
			obj = (Dictionary<string, object>)RuntimeServices.Coerce(item, typeof(Dictionary<string, object>));
			Dictionary<string, object> playerObj = ArrayUtil.GetValueDictionary(obj, "player");
			if (playerObj == null)
			{
				Debug.LogError("player is null.");
			}
			// gameControlScript.timeShift seconds are added to the local clock. InvariantCulture
			// keeps the slashes fixed so the substring offsets below hold.
			string currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			// Rebuilds the local clock string "MM/dd/yyyy HH:mm:ss" as year-month-day plus the
			// rest.
			playerObj["create_date"] = currentTime.Substring(6, 4) + "-" + currentTime.Substring(0, 2) + "-" + currentTime.Substring(3, 2) + currentTime.Substring(10);
			Dictionary<string, object> mPlayerObj = ArrayUtil.GetValueDictionary(playerObj, "m_player");
			playerParseOne(playerObj);
			scoutedPlayerPreLoad(ArrayUtil.GetValueString(mPlayerObj, "player_id", (string)null));
		}
		if (cbComplete != null)
		{
			cbComplete(result, resultObj);
		}
		yield return null;
	}

	public IEnumerator scoutPlayerParse(int scoutType)
	{
		Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
		Dictionary<string, object> playerObj = (Dictionary<string, object>)RuntimeServices.Coerce(resultObj["player"], typeof(Dictionary<string, object>));
		string currentTime = DateTime.Now.AddSeconds(gameControlScript.timeShift).ToString("MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
		// Substring(6,4) is the year, (0,2) the month and (3,2) the day. Substring(10) keeps the
		// space and "HH:mm:ss", giving "yyyy-MM-dd HH:mm:ss".
		playerObj["create_date"] = currentTime.Substring(6, 4) + "-" + currentTime.Substring(0, 2) + "-" + currentTime.Substring(3, 2) + currentTime.Substring(10);
		// A normal scout records the new unique ID in scoutPlayer[0] and the reply's success value
		// in scoutEvent.
		if (scoutType == 0)
		{
			Dictionary<string, object> mPlayerObj = playerObj["m_player"] as Dictionary<string, object>;
			scoutplayerRare = mPlayerObj["rare"].ToString();
			playerParseOne(playerObj);
			scoutPlayer[0] = (string)RuntimeServices.Coerce(playerObj["player_unique_id"], typeof(string));
			scoutEvent = UnityBuiltins.parseInt(resultObj["success"].ToString());
			scoutedPlayerPreLoad(mPlayerObj["player_id"].ToString());
		}
		else if (result == 1)
		{
			Dictionary<string, object> mPlayerObj2 = playerObj["m_player"] as Dictionary<string, object>;
			scoutplayerRare = mPlayerObj2["rare"].ToString();
			playerParseOne(playerObj);
			scoutPlayer[1] = (string)RuntimeServices.Coerce(playerObj["player_unique_id"], typeof(string));
			scoutedPlayerPreLoad(mPlayerObj2["player_id"].ToString());
		}
		else
		{
			// Otherwise, for example result -1, the player object is stored only as master data
			// keyed by player_id if absent. scoutPlayer[1] then holds a player_id, not a unique
			// ID, and playerParseOne is not called.
			if (!m_player.ContainsKey(playerObj["player_id"]))
			{
				m_player[playerObj["player_id"]] = playerObj;
			}
			scoutPlayer[1] = (string)RuntimeServices.Coerce(playerObj["player_id"], typeof(string));
			scoutedPlayerPreLoad(playerObj["player_id"].ToString());
		}
		yield return null;
	}

	public void scoutedPlayerPreLoad(string player_id)
	{
		// player_img is keyed by player_id. The image ID is left-padded with zeros to four
		// characters, so 7 becomes "0007" and the bundle name becomes "0007_00".
		Dictionary<string, object> playerImgObj = ((Dictionary<string, object>)player_img)[player_id] as Dictionary<string, object>;
		string playerImgId = playerImgObj["player_img_id"].ToString();
		while (playerImgId.Length < 4)
		{
			playerImgId = "0" + playerImgId;
		}
		int characterVersion = gameControl.getCharacterVersion(playerImgObj);
		// The bundle is loaded only when resourceManager has no child with that name. The load
		// coroutine is started without waiting, so this method returns before loading ends.
		if (((dataControlScript)GetComponent(typeof(dataControlScript))).resourceManager.transform.Find(playerImgId + "_00") == null)
		{
			StartCoroutine(((dataControlScript)GetComponent(typeof(dataControlScript))).loadCharacterAssetBundle(playerImgId + "_00", characterVersion, true));
		}
	}
}
