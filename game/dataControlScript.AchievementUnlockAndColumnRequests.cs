/*
 * Parses achievement data from the server and flags whether any reward is ready to claim. It
 * claims one or all achievement rewards, unlocks coaches and forms with the fc cost taken locally
 * from the user's fb_point, and loads column types, article lists and article bodies. Each request
 * coroutine sets the shared url, yields on a send coroutine, then reads the shared result and www
 * fields, so a result belongs only to the request just awaited. Claim coroutines re-run
 * achievementParse on the response, then retry sendGetPresent until it succeeds. checkColumn,
 * checkBadge and latestCache compare server timestamps with ones cached in PlayerPrefs to drive
 * attention badges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Rebuilds the achievement cache from a server response and decides whether the achievement
	/// button's attention marker is shown. All work runs before the single yield at the end, so a
	/// caller that awaits it sees the finished state.
	/// </summary>
	public IEnumerator achievementParse(Dictionary<string, object> l_achievement)
	{	
		// Reset first because the loop below can only set this flag to true, never back to false.
		isAttentionAchiveResult = false;
		
		// Clearing empties the old dictionary too, so any other holder of that reference sees it
		// emptied before the new one is assigned.
		achievement.Clear();
		achievement = new Dictionary<string, object>();

		Dictionary<string, object> achievementGroup = (Dictionary<string, object>)l_achievement["group_id"];
		achievement_max_cnt = Convert.ToInt32(l_achievement["am_max_cnt"]);
		achievement_get_cnt = Convert.ToInt32(l_achievement["am_get_cnt"]);

		// Each group is stored as a dictionary of type key to that type's raw entry, so later
		// lookups index achievement[group][type]["now_data"].
		foreach (string group_key in new List<string>(achievementGroup.Keys))
		{
			Dictionary<string, object> groupDic = new Dictionary<string, object>();
			
			Dictionary<string, object> groupObj = (Dictionary<string, object>)achievementGroup[group_key];
			
			Dictionary<string, object> achievementType = (Dictionary<string, object>)groupObj["am_type"];
			
			foreach (string type_key in new List<string>(achievementType.Keys))
			{
			    groupDic[type_key] = achievementType[type_key];
				Dictionary<string, object> typeObj = (Dictionary<string, object>)achievementType[type_key];
				
				if (typeObj["now_data"] != null)
				{
				 	Dictionary<string, object> nowAMobj = (Dictionary<string, object>)typeObj["now_data"];
				 	// A type is claimable when its progress has reached its current target, e.g.
				 	// now_cnt 5 and cnt 5 sets the flag, while now_cnt 4 does not. Types whose
				 	// now_data is null are skipped.
				 	if (int.Parse(typeObj["now_cnt"].ToString()) >= int.Parse(nowAMobj["cnt"].ToString()))
				 	{
				 		Debug.Log("あちいいいいいいいいいいいいいいいいいいう");
				 		isAttentionAchiveResult = true;
				 	}
				}
			}
			
			achievement[group_key] = groupDic;
		}
		
		//推し設定
		if (maintenance_detail.ContainsKey("achievement"))
		{
			// The marker is shown only when the maintenance value exists, is not the number 1, and
			// some type is claimable. isNumberOne returns false for the string "1", so only a
			// numeric 1 suppresses the marker.
			if (maintenance_detail["achievement"] != null && !isNumberOne(maintenance_detail["achievement"]) && isAttentionAchiveResult)
			{
				Debug.Log("あちいいいいいいいいいいいいいいいいいいう");
				isAMAttention = true;
				if (GetComponent<windowGeneratorScript>().achievementButton != null && GetComponent<windowGeneratorScript>().achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab") != null)
					GetComponent<windowGeneratorScript>().achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(true);
			}
			else
			{
				isAMAttention = false;
				if (GetComponent<windowGeneratorScript>().achievementButton != null && GetComponent<windowGeneratorScript>().achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab") != null)
					GetComponent<windowGeneratorScript>().achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
			}
		}
		else
		{
			isAMAttention = false;
			if (GetComponent<windowGeneratorScript>().achievementButton != null && GetComponent<windowGeneratorScript>().achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab") != null)
					GetComponent<windowGeneratorScript>().achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
		}
		
		// Recounts the other-menu headings after isAMAttention has changed.
		GetComponent<otherControlScript>().getOtherInfoCount();
		yield return null;
	}

	/// <summary>
	/// True only for a boxed numeric type equal to 1, e.g. 1, 1L or 1.0. Null, strings and other
	/// types give false.
	/// </summary>
	private static bool isNumberOne(object value)
	{
		if (value == null)
			return false;
		
		switch (Type.GetTypeCode(value.GetType()))
		{
			case TypeCode.Byte:
			case TypeCode.SByte:
			case TypeCode.Int16:
			case TypeCode.UInt16:
			case TypeCode.Int32:
			case TypeCode.UInt32:
			case TypeCode.Int64:
			case TypeCode.UInt64:
			case TypeCode.Single:
			case TypeCode.Double:
			case TypeCode.Decimal:
				return Convert.ToDouble(value) == 1;
		}
		return false;
	}

	/// <summary>
	/// The button name is "group_disp_type", for example "3_0_12", or "group_type" when the
	/// type has no disp_no. The middle part is read but not used.
	/// </summary>
	public IEnumerator sendGetAchievementReward(GameObject button)
	{
		// Example: "3_0_12" gives group "3" and type "12". "3_12" gives the same group and type,
		// with dispKey null.
		string buttonName = button.gameObject.name.ToString();
		string[] keys = buttonName.Split('_');
		
		string groupKey = keys[0];
		string dispKey = keys.Length > 2 ? keys[1] : null;
		string typeKey = keys[keys.Length - 1];
		
		Dictionary<string, object> achievementGroup = (Dictionary<string, object>)achievement[groupKey];
		
		Dictionary<string, object> achievementType = (Dictionary<string, object>)achievementGroup[typeKey];

	    // The item name and count are read before the request because achievementParse replaces
	    // the achievement cache with the server's new data.
	    Dictionary<string, object> achievementObj = (Dictionary<string, object>)achievementType["now_data"];
	    
	    //報酬をもらう
	    string itemName = (string)GetComponent<widgetControlScript>().getItemName(int.Parse(achievementObj["item_type"].ToString()), int.Parse(achievementObj["item_id"].ToString()));
		
		int itemCount = int.Parse(achievementObj["item_count"].ToString());
		
		// The response body is expected to be a full achievement payload in the shape
		// achievementParse reads.
		url = serverUrl + "Achievement/getAchievementItem?user_id=" + userID + "&am_id=" + achievementObj["am_id"].ToString();
		
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			
			//アチーブメント情報の更新
			yield return StartCoroutine(achievementParse(resultObj));
			
			//プレゼント情報の更新（プレゼントボックスに貯まってしまってるものがないか）
			while (true)
			{
				// Retried every frame until a call sets result to 1. There is no attempt limit, so
				// this coroutine does not finish while sendGetPresent keeps failing.
				yield return StartCoroutine(sendGetPresent(true));
				
				if (result == 1)
				{
					//受け取ってしまった残骸があればローディングOFFする
					NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
					
					//他メニューの見出しをチェック
					SendMessage("getOtherInfoCount", SendMessageOptions.RequireReceiver);
					
					break;
				}
				
				yield return null;
			}

			//デイリー獲得報酬ポップアップを出現させる
			GetComponent<achievementControlScript>().setAmGetPopup(languageControlScript.getWord("734") + itemName + "×" + itemCount.ToString() + languageControlScript.getWord("735"));
			// The popup text is set first, then the button's transition opens it. The transition
			// is started without being awaited.
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = GetComponent<achievementControlScript>().amGetPopup.gameObject;
			StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		
	}

	/// <summary>
	/// Same flow as the single claim, but for all rewards at once. There is no item text, and the
	/// all-claim popup is opened.
	/// </summary>
	public IEnumerator sendGetALLAchievementReward(GameObject button)
	{
		url = serverUrl + "Achievement/getAchievementAllItem?user_id=" + userID;
		
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
			
			//アチーブメント情報の更新
			yield return StartCoroutine(achievementParse(resultObj));
			
			//プレゼント情報の更新（プレゼントボックスに貯まってしまってるものがないか）
			while (true)
			{
				yield return StartCoroutine(sendGetPresent(true));
				
				if (result == 1)
				{
					//受け取ってしまった残骸があればローディングOFFする
					NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
					
					//他メニューの見出しをチェック
					SendMessage("getOtherInfoCount", SendMessageOptions.RequireReceiver);
					
					break;
				}
				
				yield return null;
			}
			
			
			//デイリー獲得報酬ポップアップを出現させる
			button.gameObject.GetComponent<transitionButtonScript>().openPopUp = GetComponent<achievementControlScript>().amAllGetPopup.gameObject;
			StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	//友達招待報酬取得
	public IEnumerator sendGetInvitedReward()
	{
		// invitedRewards is replaced only on success. If the body is not a JSON array it becomes
		// null.
		url = serverUrl + "invite/getInviteItem?user_id=" + userID;
		
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if (result == 1)
			invitedRewards = Json.Deserialize(www.text) as List<object>;	
	}

	/// <summary>
	/// This and the form calls use sendRequestsToServer rather than multiSendRequestsToServer. The
	/// response body is not read; the local cache is updated directly.
	/// </summary>
	public IEnumerator sendUnlockManager(string id)
	{
		url = serverUrl + "coach/unlockCoach?user_id=" + userID + "&coach_id=" + id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1)
		{
			Dictionary<string, object> coach_list = (Dictionary<string, object>)coachList["coach_list"];
			Dictionary<string, object> coachObj = (Dictionary<string, object>)coach_list[id];
			
			//解放フラグの更新
			coachObj["release_flg"] = "1";
			
			int need_fc = int.Parse(coachObj["need_fc"].ToString());
			// Currency is kept as strings. E.g. fb_point "500" with need_fc "200" becomes "300".
			int user_fc = int.Parse(((Dictionary<string, object>)user)["fb_point"].ToString());
			((Dictionary<string, object>)user)["fb_point"] = (user_fc - need_fc).ToString();
			
			// Writes the updated entries back into coachList.
			coach_list[id] = coachObj;
			coachList["coach_list"] = coach_list;
		}
	}

	//未所持の型取得
	public IEnumerator getUnpurchasedForm()
	{
		url = serverUrl + "form/getAllFormNew?user_id=" + userID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1)
		{
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>; 
			// Entries are merged by form_id without clearing, so forms missing from this response
			// keep their old entries. form_id must arrive as a JSON string for the cast to
			// succeed.
			List<object> shopForms = (List<object>)resultObj["form"];
			foreach (object form in shopForms)
			{
				Dictionary<string, object> formObj = (Dictionary<string, object>)form;
				shop_form[(string)formObj["form_id"]] = formObj;
			}
			// These timestamps are what checkBadge compares against the cached values.
			Dictionary<string, object> shopBadges = (Dictionary<string, object>)resultObj["latest_date"];
			foreach (string key in new List<string>(shopBadges.Keys)) {
				latest_date[key] = shopBadges[key];
			}
		}
	}

	public IEnumerator sendUnlockForm(string id)
	{
		url = serverUrl + "form/unlockFcForm?user_id=" + userID + "&form_id=" + id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1)
		{
			// Throws if id was not loaded into shop_form by getUnpurchasedForm.
			Dictionary<string, object> formObj = (Dictionary<string, object>)shop_form[id];
			
			formObj["release_flg"] = "1";
			
			int need_fc = int.Parse(formObj["need_fc"].ToString());
			int user_fc = int.Parse(((Dictionary<string, object>)user)["fb_point"].ToString());
			((Dictionary<string, object>)user)["fb_point"] = (user_fc - need_fc).ToString();
			
			//フォーム一覧を取得
			shop_form_purchaseIDs.Clear();
			// Here the response is a list of owned form instances. Each one's nested form is
			// matched on form_id, and matches are indexed by form_unique_id.
			List<object> resultObj = Json.Deserialize(www.text) as List<object>;
			yield return StartCoroutine(formParse(resultObj));
			
			foreach (object form in resultObj)
			{
				Dictionary<string, object> fm = (Dictionary<string, object>)form;
				Dictionary<string, object> m_fm = (Dictionary<string, object>)fm["form"];
				if (m_fm["form_id"].ToString() == id)
				{
					shop_form_purchaseIDs[fm["form_unique_id"].ToString()] = m_fm;
				}
			}
		}
	}

	/// <summary>
	/// Maps a numeric cost to a rarity string. E.g. "405" gives "2", "415" gives "3", "425" gives
	/// "4", and "430" or more gives "5".
	/// </summary>
	public string getStandRare(string cost)
	{
		int t = int.Parse(cost);
		return t <= 409 ? "2" : (410 <= t && t <= 419) ? "3" : (420 <= t && t <= 429) ? "4" : 430 <= t ? "5" : null;
	}

	/// <summary>
	/// Rank "1" to "4" maps to "2" to "5". Any other value gives "3".
	/// </summary>
	public string getStandRare2(string rank)
	{
		return rank == "1" ? "2" : rank == "2" ? "3" : rank == "3" ? "4" : rank == "4" ? "5" : "3";
	}

	//コラムタイプリストを受け取る
	public IEnumerator getColumnTypeList()
	{
		url = serverUrl + "column/getColumnTypeList?user_id=" + userID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1)
		{
			// Cleared only on success, so a failed request keeps the previous list.
			column_type_list.Clear();
			List<object> resultObj = Json.Deserialize(www.text) as List<object>; 
			
			foreach (object item in resultObj)
			{
			    Dictionary<string, object> column_typeObj = (Dictionary<string, object>)item;
			    string column_type_id = column_typeObj["column_type_id"].ToString();
			    // Keyed by column_type_id. A duplicate id keeps the later entry.
			    column_type_list[column_type_id] = column_typeObj;
			}
		}
	}

	//コラム記事データを取得
	public IEnumerator getColumnContentData(string seq_id)
	{
		url = serverUrl + "column/getColumnContentData?seq_id=" + seq_id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1)
		{
			column_content_data.Clear();
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>; 
			column_content_data = resultObj;
			
			// Turns the layout array into a dictionary keyed "0", "1", ... in array order.
			List<object> layout_list = (List<object>)column_content_data["layout_data"];
			Dictionary<string, object> layout_dic = new Dictionary<string, object>();
			int index = 0;
			foreach (object item in layout_list)
			{
			    Dictionary<string, object> layoutObj = (Dictionary<string, object>)item;
			    layout_dic[index.ToString()] = layoutObj;
			    index++;
			}
			
			column_content_data["layout_data"] = layout_dic;
		}
	}

	//コラム記事リストを受け取る
	public IEnumerator getColumnContentList(string type_id)
	{
		// The content_list array is re-keyed by seq_id so entries can be looked up by id. A
		// duplicate seq_id keeps the later entry.
		url = serverUrl + "column/getColumnContentList?column_type_id=" + type_id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1)
		{
			column_content_list.Clear();
			Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>; 
			
			column_content_list = resultObj;
			List<object> content_list = (List<object>)resultObj["content_list"];
			Dictionary<string, object> content_dictionary = new Dictionary<string, object>();
			
			foreach (object item in content_list)
			{
			    Dictionary<string, object> contentObj = (Dictionary<string, object>)item;
			    string seq_id = contentObj["seq_id"].ToString();
			    content_dictionary[seq_id] = contentObj;
			}
			
			column_content_list["content_list"] = content_dictionary;
		}
	}

	/// <summary>
	/// Expects "yyyy-MM-dd HH:mm:ss" with a space, dashes and colons, and throws on any other
	/// shape. Shows the column marker while the article is under ten days old and not older than
	/// the cached last-shown date.
	/// </summary>
	public IEnumerator checkColumn(string start_date)
	{
	    string dateStr = start_date;
	    string[] dates0 = dateStr.Split(' ');
	    string[] dates1 = dates0[0].Split('-');
	    string[] dates2 = dates0[1].Split(':');
	   
	    DateTime dateObj = new DateTime(int.Parse(dates1[0]), int.Parse(dates1[1]), int.Parse(dates1[2]), int.Parse(dates2[0]), int.Parse(dates2[1]), int.Parse(dates2[2]));
	    DateTime addDate = dateObj.AddDays(10);
	    // The clock is shifted by timeShift, so the ten-day window follows the game's shifted
	    // time.
	    DateTime nowDate = DateTime.Now.AddSeconds(gameControlScript.timeShift);
	    
	    string newText = string.Empty;
	    bool check = false;
	    
	    if (PlayerPrefs.HasKey("ColumnShowLastDate"))
	    {
	    	// This key is only read here, not written.
	    	string old_dateStr = PlayerPrefs.GetString("ColumnShowLastDate");
	    	
	    	string[] old_dates0 = old_dateStr.Split(' ');
	   	 	string[] old_dates1 = old_dates0[0].Split('-');
	    	string[] old_dates2 = old_dates0[1].Split(':');
	   
	   		DateTime old_dateObj = new DateTime(int.Parse(old_dates1[0]), int.Parse(old_dates1[1]), int.Parse(old_dates1[2]), int.Parse(old_dates2[0]), int.Parse(old_dates2[1]), int.Parse(old_dates2[2]));
	   		
	    	//記事データ(サーバーから取得したデータ)がキャッシュ(過去に取得したデータ)より新しかったら
	    	if (dateObj >= old_dateObj)
	    		{
	    			//記事の投稿日時から10日経過していなかったら
		      		if (addDate >= nowDate)
		    	   		 check = true;
		    	   	else
		    	   		 check = false;
	    		}
	    	else
	    		check = false;
	    }
		else 
		{
			// With no cache, only age matters. E.g. an article posted 9 days ago has addDate
			// tomorrow, so it is marked; one posted 11 days ago is not.
			if (addDate >= nowDate)
	    	   	 check = true;
	   		else
	   		     check = false;
		}
		
		isColumnAttention = check;
		
		//見出し情報を取得
		GetComponent<otherControlScript>().getOtherInfoCount();
		yield return null;
	}

	/// <summary>
	/// True when the server's latest date for key is newer than the cached "latest_" + key value. A
	/// missing cache, or a cached zero timestamp, also counts as new.
	/// </summary>
	public bool checkBadge(string key)
	{
		if (latest_date.ContainsKey(key))
		{
			string newDateStr = (string)latest_date[key];
			
			// A server value equal to the zero timestamp string never shows a badge.
			if (newDateStr != "0000-00-00 00:00:00")
			{
				string oldDateStr = string.Empty;
			
				if (PlayerPrefs.HasKey("latest_" + key))
				{
				    oldDateStr = PlayerPrefs.GetString("latest_" + key);
				    //キャッシュにキーはあるが、中身がない場合は初期化されていない状態なのでtrue
					if (oldDateStr == "0000-00-00 00:00:00")
						return true;
				}
				else
					return true;
				
				string newDateTime = newDateStr;
			 	string[] newDateTimes = newDateTime.Split(' ');
			    string[] newDates = newDateTimes[0].Split('-');
				string[] newTimes = newDateTimes[1].Split(':');
	   
				DateTime newDatetime = new DateTime(int.Parse(newDates[0]), int.Parse(newDates[1]), int.Parse(newDates[2]), int.Parse(newTimes[0]), int.Parse(newTimes[1]), int.Parse(newTimes[2]));
				
				string oldDateTime = oldDateStr;
			 	string[] oldDateTimes = oldDateTime.Split(' ');
			    string[] oldDates = oldDateTimes[0].Split('-');
				string[] oldTimes = oldDateTimes[1].Split(':');
	   
				DateTime oldDatetime = new DateTime(int.Parse(oldDates[0]), int.Parse(oldDates[1]), int.Parse(oldDates[2]), int.Parse(oldTimes[0]), int.Parse(oldTimes[1]), int.Parse(oldTimes[2]));
	 
				// An equal timestamp returns false, so once latestCache stores the current value
				// the badge clears.
				if (newDatetime > oldDatetime)
					return true;
				else
					return false;
			}
			else
				return false;
		}
		return false;
	}

	//最新記事日付時刻をキャッシュへ保存
	public void latestCache(string key)
	{
		// Stores the server timestamp that checkBadge compares against, and does nothing if the
		// key is absent or null.
		if (latest_date.ContainsKey(key) && latest_date[key] != null)
			PlayerPrefs.SetString("latest_" + key, latest_date[key].ToString());
	}
}
