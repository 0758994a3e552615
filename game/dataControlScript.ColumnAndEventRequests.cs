using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DataControlVars;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase {

	IEnumerator getColumnTypeList()
	{
		url = serverUrl + "column/getColumnTypeList?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			// The list is cleared only on success, so column types missing from the new response
			// do not linger, and a failed request keeps the previous list.
			column_type_list.Clear();
			List<object> list = Json.Deserialize(www.text) as List<object>;
			foreach(Dictionary<string, object> l in list)
			{
				string tmpCTId = l["column_type_id"].ToString();
				column_type_list[tmpCTId] = l;
			}
		}
		yield break;
	}

	IEnumerator getColumnContentData(string seq_id)
	{
		url = serverUrl + "column/getColumnContentData?seq_id=" + seq_id;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			column_content_data.Clear();
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			column_content_data = data;
			// layout_data arrives as a JSON array and is replaced by a dictionary keyed by
			// position; for example, three items become keys "0", "1" and "2" in array order.
			List<object> items = column_content_data["layout_data"] as List<object>;
			Dictionary<string, object> layout_data = new Dictionary<string, object>();
			var cnt = 0;
			foreach(Dictionary<string, object> item in items)
			{
				layout_data[cnt.ToString()] = item;
				cnt++;
			}
			column_content_data["layout_data"] = layout_data;
		}
		yield break;
	}

	IEnumerator getColumnContentList(string type_id)
	{
		url = serverUrl + "column/getColumnContentList?column_type_id=" + type_id;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			column_content_list.Clear();
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			column_content_list = data;
			List<object> items = column_content_list["content_list"] as List<object>;
			Dictionary<string, object> content_list = new Dictionary<string, object>();
			// Entries are keyed by seq_id, so if two entries share a seq_id the later one wins.
			foreach(Dictionary<string, object> item in items)
			{
				string tmpSeqId = item["seq_id"].ToString();
				content_list[tmpSeqId] = item;
			}
			column_content_list["content_list"] = content_list;
		}
		yield break;
	}

	IEnumerator checkColumnAttention(string start_date)
	{
		string sDate = start_date;
		// start_date must look like "yyyy-MM-dd HH:mm:ss". It is split on the space, then on '-'
		// and ':'. Any other shape makes the indexing or int.Parse throw.
		String[] SplitSt1 = sDate.Split(char.Parse(" "));
		String[] Yo = SplitSt1[0].Split(char.Parse("-"));
		String[] Time = SplitSt1[1].Split(char.Parse(":"));
		DateTime startDate = new DateTime( int.Parse(Yo[0]),int.Parse(Yo[1]),int.Parse(Yo[2]),int.Parse(Time[0]),int.Parse(Time[1]),int.Parse(Time[2]));
		// The attention window lasts ten days. For example, a column starting at noon stays
		// eligible until noon ten days later.
		DateTime limitDate = startDate.AddDays(10);
		// The current time is shifted by gameControlScript.timeShift seconds, so the window check
		// uses the game's adjusted clock.
		DateTime dt = DateTime.Now.AddSeconds((double)gameControlScript.timeShift);
		string lastDate = string.Empty;
		bool val = false;
		// With a saved ColumnShowLastDate, the flag needs both a start at or after that saved date
		// and a current time still inside the window. Without one, only the window matters.
		if(PlayerPrefs.HasKey("ColumnShowLastDate"))
		{
			lastDate = PlayerPrefs.GetString("ColumnShowLastDate");
			String[] st_1 = lastDate.Split(char.Parse(" "));
			String[] st_2 = st_1[0].Split(char.Parse("-"));
			String[] st_3 = st_1[1].Split(char.Parse(":"));
			var lDate = new DateTime( int.Parse(st_2[0]),int.Parse(st_2[1]),int.Parse(st_2[2]),int.Parse(st_3[0]),int.Parse(st_3[1]),int.Parse(st_3[2]));
			if( (startDate >= lDate) && (limitDate >= dt) )
			{
				val = true;
			}
			else
			{
				val = false;
			}
		}
		else
		{
			if(limitDate >= dt)
			{
				val = true;
			}
			else
			{
				val = false;
			}
		}
		isColumnAttention = val;
		// getOtherInfoCount is called after the flag is stored so that it reads the new
		// isColumnAttention value.
		GetComponent<otherControlScript>().getOtherInfoCount();
		yield break;
	}

	IEnumerator getEventInviteData()
	{
		url = serverUrl + "invite/getEventInviteData?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			eventInvite = data;
		}
		yield break;
	}

	IEnumerator getScoutTutorial()
	{
		url = serverUrl + "scout/getTutorial?user_id=" + userID;
		// Unlike the other requests here, this one uses multiSendRequestsToServer.
		yield return StartCoroutine(multiSendRequestsToServer());
		if(result == 1)
		{
			List<object> items = Json.Deserialize(www.text) as List<object>;
			// Only the first element is stored, keyed by its scout_id; an empty list makes
			// items[0] throw.
			Dictionary<string, object> item = items[0] as Dictionary<string, object>;
			scout[item["scout_id"].ToString()] = item;
		}
		yield break;
	}

	IEnumerator getStampRallyData(Dictionary<string, object> stampRallyPlayers)
	{
		// The data is cleared before the request, so a failed request leaves it empty rather than
		// stale.
		stampRallyData.Clear();
		url = serverUrl + "PlayerBook/getPlayerBook?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			// Each top-level key maps to a list of player entries. Those whose player_id is a key
			// of stampRallyPlayers are merged into one flat dictionary across all groups.
			foreach(string key in data.Keys){
				string k	= key;
				List<object> v = data[k] as List<object>;
				foreach(Dictionary<string, object> d in v){
					if(stampRallyPlayers.ContainsKey(d["player_id"].ToString())){
						stampRallyData[d["player_id"].ToString()] = d;
					}
				}
			}
		}
		yield break;
	}

	IEnumerator getPlayerBookPlayerDetail(string id)
	{
		url = serverUrl + "player/getPlayerByPlayerId?player_id=" + id + "&user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			playerBookPlayerDetailData = data["m_player"] as Dictionary<string, object>;
			NDebug.NDebugLog(playerBookPlayerDetailData["player_id"].ToString());
		}
		yield break;
	}

	IEnumerator getComboWithPlayer(string id)
	{
		url = serverUrl + "combo/getComboWithPlayer?player_id=" + id + "&user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			Dictionary<string, object> combo = data["combo"] as Dictionary<string, object>;
			List<object> player = combo["player"] as List<object>;
			// Both parsing coroutines are started without being awaited, so this coroutine can end
			// before the combo data has been parsed.
			StartCoroutine(ownPlayerComboParce(player));

			List<object> team = combo["team"] as List<object>;
			StartCoroutine(ownTeamComboParce(team));

		}
		yield break;
	}

	IEnumerator getUserFriendLeague()
	{
		url = serverUrl + "FriendLeague/getUserFriendLeague?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			userFriendLeague = data;
		}
		yield break;
	}

	IEnumerator createFriendLeague(string hold_name, int max_num, string cost, string rare, string playerPower, bool inviteFlg)
	{
		// The flag is reset first, so a failed send or a rejected league leaves it false.
		friendCupHoldFlg = false;
		// Only the league name is URL-escaped. inviteFlg is appended through bool's string form,
		// which gives "True" or "False".
		url = serverUrl + "FriendLeague/createFriendLeague?user_id=" + userID + "&league_name="
			+ WWW.EscapeURL(hold_name) + "&max_num=" + max_num.ToString() + "&cost=" + cost.ToString()
			+ "&rare=" + rare + "&player_power=" + playerPower + "&invitation=" + inviteFlg;

		if(debugMode){
			// In debug mode on iPhone or Android, the full request URL is exported through
			// rImportExportPlugin before sending.
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android){
				rImportExportPlugin.ExportString(url);
			}
		}

		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1)
		{
			Dictionary<string, object> data = Json.Deserialize(www.text) as Dictionary<string, object>;
			// Success needs both result == 1 from the send and a "result" value of "1" in the
			// response body.
			if(data["result"].ToString() == "1"){
				friendCupHoldFlg = true;
			}else{
				friendCupHoldFlg = false;
			}     
		}
		yield break;
	}

}
