using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;

public partial class dataControlScript :DataControlBase {
	// IosPurchase 処理コイン送付
	public IEnumerator sendPurchaseCoin(int coin, string receipt){//Sand
		// The iOS receipt and the `debugMode` sandbox flag go straight into the query string.
		// After success the local fb_point grows by `coin` locally, so "10" plus 5 becomes "15",
		// and the response body is not read for the new value.
		url = purchaseUrl + "index/purchaseCoin?user_id=" + userID + "&coin=" 
			+ coin + "&receipt=" + receipt + "&sandbox=" + debugMode;

		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1){
			//　json データを辞書型へ変換
			Dictionary<string, object>resultObj  = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			user ["fb_point"] = (int.Parse (user ["fb_point"].ToString ()) + coin).ToString ();
			//statusWindow反映
			SendMessage("statusWindowInit", SendMessageOptions.DontRequireReceiver);					
		}
	}
	// AndroidPurchase 処理コイン送付
	public IEnumerator sendPurchaseCoin(int coin, string receipt, string order_id, string json){//Sand
		// Same local update as the iOS overload, but this one also sends `order_id` and the raw
		// purchase `json` in the query.
		url = purchaseUrl + "index/purchaseCoin?user_id=" + userID + "&coin=" 
			+ coin + "&receipt=" + receipt + "&order_id=" + order_id + "&json=" + json + "&sandbox=" + debugMode;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1){
			//　json データを辞書型へ変換
			var resultObj  = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			user ["fb_point"] = (int.Parse (user ["fb_point"].ToString ()) + coin).ToString ();
			//statusWindow反映
			SendMessage("statusWindowInit", SendMessageOptions.DontRequireReceiver);					
		}
	}
	
	//	フリークラブ確認
	public IEnumerator sendExpandMaxPlayer(int addNum){ //PaymentCoinFor MaxPlayer
		// The request always sends fb_point one below the current value, whatever `addNum` is.
		// With fb_point 3, max_player_cnt 20 and addNum 5 it sends 2 and 25; local values change
		// only from the response.
		int newFC = int.Parse(user["fb_point"].ToString()) - 1;
		int newMaxPlayer = int.Parse(user["max_player_cnt"].ToString()) + addNum;
		url = serverUrl + "user/updateParam?user_id=" + userID
			+ "&fb_point=" + newFC + "&max_player_cnt=" + newMaxPlayer;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1){
			//　json データを辞書型へ変換
			var resultObj  = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			// This endpoint nests the updated user under "data"; the cast throws if that key is
			// missing.
			Dictionary<string, object> userObj= (Dictionary<string, object>)resultObj["data"];
			user["fb_point"] = userObj["fb_point"];
			user["max_player_cnt"] = userObj["max_player_cnt"];
		}
		
	}
	/// <summary>
	/// With no arguments the server works out the new values, and the response carries fb_point and
	/// max_player_cnt at the top level instead of under "data".
	/// </summary>
	public IEnumerator sendExpandMaxPlayer(){
		url = serverUrl + "user/addMaxPlayer?user_id=" + userID;

		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1){
			//　json データを辞書型へ変換
			var resultObj  = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			user["fb_point"] = resultObj["fb_point"];
			user["max_player_cnt"] = resultObj["max_player_cnt"];
		}
		
	}

	public IEnumerator sendReceivePresent(string seq_id){
		
		// server location
		url = serverUrl + "present/receivePresent?user_id=" + userID + "&seq_id=" + seq_id;
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result==1){
			// The present is dropped locally only after the server confirms; the response is then
			// parsed for flags and refetches.
			present.Remove(seq_id);
			var resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			yield return StartCoroutine(receivedPresentParse(resultObj));
		}
		
	}
	
	// 選択式プレゼント受け取り showGift Popup
	public IEnumerator sendReceivePresentAll(){
		// The clear screen is hidden again only on the success path, after the parse coroutine
		// finishes.
		this.gameObject.GetComponent<UIControlScript>().clearScreen.gameObject.SetActive(true);
		// server location
		url = serverUrl + "present/receivePresentBulk?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result==1){
			present.Clear();
			var resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			yield return StartCoroutine(receivedPresentParse(resultObj));
			this.gameObject.GetComponent<UIControlScript>().clearScreen.gameObject.SetActive(false);
		}
		
	}
	//プレゼントボックスから受けたとるチェック///
	public IEnumerator receivedPresentParse(Dictionary<string, object> resultObj){
		
		// Flags and the new-formation list are reset so that an earlier receipt cannot trigger
		// refetches or popups again.
		userFlag = false;
		playerFlag = false;
		itemFlag = false;  //フラグ初期化
		formFlag = false;
		presentNewFormation.Clear();
		// Handles three response shapes: a top-level "form" list, a single "present" object, or a
		// list of present objects that may each hold a "form" list.
		if(resultObj.ContainsKey("form")){
			presentFormCheck(resultObj);
		}else if( resultObj["present"].GetType() == typeof(Dictionary<string, object>)){
			presentCheck((Dictionary<string,object>)resultObj["present"]);
		}else{
			List<object> presentList = resultObj["present"] as List<object>; 
			
			for(int i = 0 ; i < presentList.Count ; i++){
				
				Dictionary<string, object> presentObj = (Dictionary<string, object>)presentList[i];
				if(presentObj.ContainsKey("form")){
					presentFormCheck(presentObj);
				}else{
					presentCheck(presentObj);
				}
				if(itemFlag && playerFlag && userFlag && formFlag && !formFlag){
									
					break;
					
				}
				
			}
		}
		
		
		
		// Each refetch retries until `result` is 1 and waits one frame between tries, with no
		// limit. The order is items, then players, then user.
		if(itemFlag){
			for( ; ; ){
				yield return StartCoroutine(sendGetItem());
				if(result==1){
					break;
				}
				yield return null;
			}
		}

		if(playerFlag){
			for( ; ; ){
				yield return StartCoroutine(sendGetPlayer(true));
				if(result==1){
					break;
				}
				yield return null;
			}
		}
		if(userFlag){
			for( ; ; ){
				// On success the user response is parsed from `www` straight away, before any
				// other request replaces it.
				yield return StartCoroutine(sendGetUser(userID, true));

				if(result==1){
					var newUserData = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
					setUserInfoWithLeagueId(newUserData);
					break;
				}
				yield return null;
			}
		}
		
		// The loading panel is hidden after the refetches and before any formation popups.
		GameObject loadingPanel = this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject;
		NGUITools.SetActive(loadingPanel, false);
		
		if(formFlag){
		// Each new formation waits for its popup, then its form_id is added to the comma-separated
		// PlayerPrefs list "newForm_ids"; existing "3" plus form_id 7 becomes "3,7".
		foreach(string key in presentNewFormation){
				Dictionary<string, object> formObj = form[key] as Dictionary<string, object>;
				yield return StartCoroutine(this.gameObject.GetComponent<presentBoxControlScript>().presentOpenNewFormationPopUp(key));
				if(PlayerPrefs.HasKey("newForm_ids")){
					string formIDs = PlayerPrefs.GetString("newForm_ids");
					formIDs += "," + formObj["form_id"].ToString();
					PlayerPrefs.SetString("newForm_ids",formIDs);
				}else{
					PlayerPrefs.SetString("newForm_ids",formObj["form_id"].ToString());
				}
			}
			// Called once, after every popup has closed.
			gameControl.cashFormation();
		}
	}
	
	public void presentCheck(Dictionary<string, object> presentObj){//プレゼントの種類が1,2,4,5,7の場合
		// item_type is compared as a string, so numeric and string JSON values both match. "1"
		// sets the item flag, "2" the player flag, and "4", "5" or "7" the user flag; any other
		// value sets nothing.
		if(presentObj["item_type"].ToString() == "1"){//アイテム
			itemFlag = true;
		}else if(presentObj["item_type"].ToString() == "2"){//プレイヤー
			playerFlag = true;
		}else if(presentObj["item_type"].ToString() == "4" || presentObj["item_type"].ToString() == "5" || presentObj["item_type"].ToString() == "7"){//ゴールド
			userFlag = true;
		}
	}
	
	public void presentFormCheck(Dictionary<string, object> resultObj){//プレゼントがフォーメーションの場合
		// Each formation is stored in `form` under its form_unique_id, replacing any entry with
		// the same key. formFlag is set even when the list is empty.
		List<object> tmpFormList = (List<object>)resultObj["form"];
		foreach(Dictionary<string, object> tmpForm in tmpFormList){//フォーメーション
			string key = tmpForm["form_unique_id"].ToString();
			form[key] = tmpForm;
			presentNewFormation.Add(key);
		}
		formFlag = true;
	}

	// item情報取得
	public IEnumerator sendGetItem(){//Sand

		// server location
		url = serverUrl + "item/getItem?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());

		if(result==1){
			var resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			// Waits for itemParse so that callers such as the retry loop see the parsed items when
			// this returns.
			yield return StartCoroutine(itemParse(resultObj));
		}

	}

	// プレゼント情報取得
	public IEnumerator sendGetPresent(bool async){//Sand
		
		// server location
		url = serverUrl + "present/getPresent?user_id=" + userID;

		// The flag maps true to `sendRequestsToServer` and false to `sendRequestsToServerAsync`.
		if(async)
			yield return StartCoroutine(sendRequestsToServer());
		else
			yield return StartCoroutine(sendRequestsToServerAsync());

		if(result == 1) {
			// presentParse is started without waiting, so statusWindowInit may run before the
			// parse finishes.
			StartCoroutine(presentParse(MiniJSON_pksc.Json.Deserialize(www.text) as List<object>));
			SendMessage("statusWindowInit", SendMessageOptions.DontRequireReceiver);
		}

	}

	
	// リーグハイライト取得
	public IEnumerator sendGetLeagueHighlight(string user_id,string leagueID,string leagueNumber,int leagueMode){//Sand
		// Cleared first so that callers see null whenever this request does not produce data.
		highlight = null;
		
		// Mode 0 uses the league endpoint; any other mode uses the "wt" endpoint.
		if(leagueMode == 0){
			url = serverUrl + "league/getLeagueHighlight?user_id=" + user_id + "&league_id=" + leagueID + "&league_number=" + leagueNumber;
		}else{
			url = serverUrl + "wt/getLeagueHighlight?user_id=" + user_id + "&league_id=" + leagueID + "&league_number=" + leagueNumber;
		}
		
		yield return StartCoroutine(sendRequestsToServer());
		// Runs after the request and can change a successful result to -1 during maintenance,
		// which skips parsing.
		checkLeagheMaintenance(leagueMode);
		if(result==1){
			highlight = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			
			// A response that is not a JSON object deserializes to null and is marked with -10.
			if(highlight == null){
				result = -10;
				GameObject loadingPanel = this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject;
				NGUITools.SetActive(loadingPanel, false);
			}else{
				yield return StartCoroutine(leagueHighlightDataCheck(highlight));
			}
		}
	}
	
	public IEnumerator leagueHighlightDataCheck(Dictionary<string, object> HLData){
		// Every missing or null key sets -10 and hides the loading panel. The loop keeps going, so
		// `result` stays -10 once any key fails.
		string [] checkKeys = {"league_id","league_number","user_id","enemy_user_id","user_form_id","enemy_form_id","user_player_ids","enemy_player_ids","enemy_form_name","enemy_pos_x_players","enemy_pos_y_players","highlight"};
		
		foreach(string key in checkKeys){
			bool checkResult = highlightKeyCheckOne(HLData,key);
			if(!checkResult){
				result = -10;
				GameObject loadingPanel = this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject;
				NGUITools.SetActive(loadingPanel, false);
			}
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Returns false and logs the key when it is absent or its value is null.
	/// </summary>
	public bool highlightKeyCheckOne(Dictionary<string, object> HLData,string key){
		if(!HLData.ContainsKey(key)){
			NDebug.NDebugLog("not::::" + key);
			return false;
		}else if(HLData[key] == null){
			NDebug.NDebugLog("not::::" + key);
			return false;
		}else{
			return true;
		}
	}

	// スケジュール取得
	public IEnumerator sendScheduleWeeks(int week){//Sand

		// Targets an earlier league id: league_id 120 with week 1 requests 119.
		int leagueID = int.Parse(user["league_id"].ToString()) - week;
		url = serverUrl + "getLeagueScheduleWeeks2.php?user_id=" + userID + "&league_id=" + leagueID;

		yield return StartCoroutine(sendRequestsToServer());
		checkLeagheMaintenance(0);
		if(result==1){
			// Week 0 replaces the schedule and week 1 appends to it; an empty week-1 response sets
			// -1. Other week values store nothing.
			if(week==0){
				schedule = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
			}else if(week==1){
				var tempSchedule = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
				if(tempSchedule.Count!=0){
					foreach(Dictionary<string, object> tempScheduleObj in tempSchedule){
						schedule.Add(tempScheduleObj);
					}
				}else{
					result = -1;
				}
			}
			// An empty schedule is filled with 22 empty-string entries.
			if(schedule.Count==0){
				for(int i=0;i<22;i++){
					schedule.Add(string.Empty);
				}
			}
		}

	}
	
	// スケジュール取得
	public IEnumerator sendWTScheduleWeeks(){//Sand
		
		// Always requests the league id just before the user's current one.
		int leagueID = int.Parse(user["league_id"].ToString()) - 1;
		url = serverUrl + "getWtScheduleUser.php?user_id=" + userID + "&league_id=" + leagueID;
		
		yield return StartCoroutine(sendRequestsToServer());
		checkLeagheMaintenance(1);
		if(result==1){
			WTschedule = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
			// An empty list still sets -10 and is then padded; with 2 entries, 3 empty strings are
			// added to reach 5.
			if(WTschedule.Count==0) result = -10;
			if(WTschedule.Count<5){
				int scheduleCount = WTschedule.Count;
				for(int i=0;i<5-scheduleCount;i++){
					WTschedule.Add(string.Empty);
				}
			}
			
		}
		
	}
	
	// スケジュール取得
	public IEnumerator sendWTTournament(){//Sand
		
		int leagueID = int.Parse(user["league_id"].ToString()) - 1;
		// Reads the first entry that sendWTScheduleWeeks stored, and falls back to tournament id
		// "0" when it has no tournament_id.
		Dictionary<string, object> WTscheduleObj = WTschedule[0] as Dictionary<string, object>;
		string tournamentID;
		if(WTscheduleObj.ContainsKey("tournament_id")){
			tournamentID = WTscheduleObj["tournament_id"].ToString();
		}else{
			tournamentID = "0";
		}
		
		url = serverUrl + "getWtList.php?user_id=" + userID + "&tournament_id=" + tournamentID + "&league_id=" + leagueID;
		
		yield return StartCoroutine(sendRequestsToServer());
		checkLeagheMaintenance(1);
		if(result==1){
			WTTournament = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		}
		
	}
	
	// 成績取得
	public IEnumerator sendLeagueRanking(){//Sand
		// Uses the user's current league_id directly, without an offset.
		url = serverUrl + "league/getLeagueRankingByLeagueId?user_id=" + userID + "&league_id=" + user["league_id"].ToString();
		
		yield return StartCoroutine(sendRequestsToServer());
		checkLeagheMaintenance(0);
		if(result == 1) {
			ranking = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		}
	}
	
	// 結果
	public IEnumerator sendLeagueDetail(string leagueID,string leagueNumber,bool multi,int leagueMode){//Sand
		// Mode 0 reads the league result and any other mode reads the world-tour result; the two
		// use separate arrays.
		if(leagueMode == 0){
			url = serverUrl + "getLeagueResult.php?user_id=" + userID + "&league_id=" + leagueID + "&league_number=" + leagueNumber;
		}else{
			url = serverUrl + "getLeagueResultWt.php?user_id=" + userID + "&league_id=" + leagueID + "&league_number=" + leagueNumber;
		}

		if(multi)
			yield return StartCoroutine(multiSendRequestsToServer());
		else
			yield return StartCoroutine(sendRequestsToServer());

		checkLeagheMaintenance(leagueMode);
		
		if(result==1){
			Dictionary<string, object> leagueDetailObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			// Without a user_form_id the slot is set to null. leagueNumber is 1-based, so "3" maps
			// to index 2.
			if(!leagueDetailObj.ContainsKey("user_form_id") || leagueDetailObj["user_form_id"] == null){//フォーメーションがなければ終了
				
				if(leagueMode == 0){
					leagueDetail[int.Parse(leagueNumber) - 1] = null;
				}else{
					WTDetail[int.Parse(leagueNumber) - 1] = null;
				}
				
				if(multi){
					GameObject loadingPanel = this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject;
					NGUITools.SetActive(loadingPanel, false);
				}
			}else{
				if(leagueMode == 0){
					leagueDetail[int.Parse(leagueNumber) - 1] = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
				}else{
					WTDetail[int.Parse(leagueNumber) - 1] = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
				}
			}
		}
		
		// A -1 from a failed request or from maintenance hides the loading panel, but only in
		// multi mode.
		if(result == -1){
			if(multi){
				GameObject loadingPanel = this.gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject;
				NGUITools.SetActive(loadingPanel, false);
			}
		}

	}
	
	/// <summary>
	/// Mode 0 checks the "league" flag and mode 1 checks "tour"; any nonzero value forces -1, and
	/// other modes are not checked. Convert.ToInt64 accepts the numeric or string value that
	/// MiniJSON may produce.
	/// </summary>
	public void checkLeagheMaintenance(int leagueMode){
		if(leagueMode == 0){
			if(Convert.ToInt64(maintenance_detail["league"]) != 0) result = -1; //leagueMaintenance
		}else if(leagueMode == 1){
			if(Convert.ToInt64(maintenance_detail["tour"]) != 0) result = -1;//WTour	
		}
	}
	
	// 週間ポイントヲチェック
	public IEnumerator sendCheckChallengePt(){//Sand
		
		// server location
		url = serverUrl + "user/checkChallengePt?user_id=" + userID;
		// Nothing is parsed here; the caller reads `result` and `www` after this finishes.
		yield return StartCoroutine(multiSendRequestsToServer());
	}

}
