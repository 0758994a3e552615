using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON_pksc;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Mono.Math;
using JsonExSerializer;
using System.Linq;
using System.Security;

public partial class dataControlScript :DataControlBase{


	//コンフェデ戻す

	public System.Collections.IEnumerator sendCupMatchEntryCancel(string id){
		// Only the server state changes; the response is not read and nothing local is updated on
		// success.
		url = serverUrl + "cup/cancel?user_id=" + userID+ "&cup_id="+id;
		yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
		}
	}
	// コンフェデレーション制覇カップ
	public System.Collections.IEnumerator  sendCupMatchScheduleRequest(string id){//コンフェデ
		yield return StartCoroutine( sendCupMatchScheduleRequest( id,false));
	}

	/// <summary>
	/// The multi flag picks which sender coroutine runs; both leave result and www set for the
	/// lines below, and the one-argument overload passes false.
	/// </summary>
	public System.Collections.IEnumerator  sendCupMatchScheduleRequest(string id,bool multi){//コンフェデ
		url = serverUrl + "cupLeague/getSchedule?user_id=" + userID+ "&cup_id="+id;
		if(multi)yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
		else	yield return StartCoroutine (cupMatchSendRequestsToServer());

		if (result == 1) {
			// Nothing is parsed unless result is 1, so after a failure CPSchedule and
			// CPScheduleTime keep the values from the last successful call.
			Dictionary<string, object> cupMatchSchedules = Json.Deserialize (www.text) as Dictionary<string,object>;
			cupMatchPrimarySchedulesParse(cupMatchSchedules);
		}
	}


	/// <summary>
	/// Replaces CPSchedule and CPScheduleTime with the "schedule" and "extension" lists; a missing
	/// key throws KeyNotFoundException, and a value that is not a list is stored as null.
	/// </summary>
	public void cupMatchPrimarySchedulesParse(Dictionary<string,object> cupMatchSchedules){
		CPSchedule = cupMatchSchedules["schedule"] as List<object>;
		CPScheduleTime = cupMatchSchedules["extension"] as List<object>;
	}



	/// <summary>
	/// Details are stored under cup_number in CPResultDetail, so results for several cup numbers
	/// are kept side by side.
	/// </summary>
	public System.Collections.IEnumerator  sendCPResultDetail(string cup_id,string cup_number,bool multi){
		url=serverUrl+"getCupResult.php?user_id="+userID+"&cup_id="+cup_id+"&cup_number="+cup_number;
		if(multi)yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
		else	yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1){
			Dictionary<string,object> CPResultDetailObj =  Json.Deserialize(www.text) as Dictionary<string,object>;
			
			// A response that lacks user_form_id, or has it as null, counts as no result; the
			// entry is set to null rather than removed, so a later lookup by cup_number finds the
			// key.
			if(!CPResultDetailObj.ContainsKey("user_form_id") || CPResultDetailObj["user_form_id"] == null){
				CPResultDetail[cup_number]=null;
				// Only the multi path hides the loading panel here, because no data will follow.
				if(multi)NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
			}else{
				
				CPResultDetail[cup_number] = Json.Deserialize(www.text) as Dictionary<string,object>;
			}
			
		}
		// Only result -1 is handled on failure, and only when multi is set does it close the
		// loading panel; other failure codes leave the panel as it is.
		if (result == -1) {
			if(multi)NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
		}
	}


	/// <summary>
	/// Both branches first load the opponent's profile into CPEnemyUser through sendGetUser. When
	/// retryFlg is false the cup league schedule is read; when it is true the opponent's weekly
	/// league schedule is read instead.
	/// </summary>
	public System.Collections.IEnumerator  sendGetCPEnemyInfo(string enemyUserID ,string cup_id,bool retryFlg){//コンフェデ
		if(!retryFlg){
			yield return StartCoroutine(sendGetUser(enemyUserID,true));
			if(result==1){
				CPEnemyUser= Json.Deserialize(www.text) as Dictionary<string,object>;
				int currentTime=gameControl.getCurrentSecond();//現在時刻（秒に変換
				url = serverUrl +"cupLeague/getSchedule?user_id=" + enemyUserID +"&cup_id="+cup_id;
				yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
				
				if (result == 1) {
					Dictionary<string,object> scheduleObj = Json.Deserialize(www.text) as Dictionary<string,object>;
					CPEnemySchedule = scheduleObj["schedule"] as List<object>;
					// Reverse works in place, so CPEnemySchedule holds the schedule in the
					// opposite of server order.
					CPEnemySchedule.Reverse();
				}
				
			}
		}else{
			yield return StartCoroutine(sendGetUser(enemyUserID,true));
			
			if(result==1){
				CPEnemyUser= Json.Deserialize(www.text) as Dictionary<string,object>;
				// The computed league id is written back into CPEnemyUser under "league_id", so
				// later readers of the profile see it too.
				CPEnemyUser["league_id"] = checkThisWeeksLeagueID(CPEnemyUser["league"] as List<object>);
				int dayIndex=System.Convert.ToInt32(leagueControlScript.dayOfWeek);//Date（02:00）
				int currentTime=gameControl.getCurrentSecond();//現在時刻（秒に変換
				int week=0;//リーグの週
				// Early in the league week the previous week's league is used. Example: with
				// league_id 120 and dayIndex 1 before leagueControl.checkTime[0], week is 1 and
				// leagueID becomes 119; at any later time it stays 120.
				if(dayIndex==0 || (dayIndex==1 && currentTime < leagueControl.checkTime[0]) ){//00:00~01:59
					week=1;
				}
				int leagueID =int.Parse(CPEnemyUser["league_id"].ToString())-week;
				url=serverUrl +"getLeagueScheduleWeeks2.php?user_id="+enemyUserID+"&league_id="+leagueID;
				yield return StartCoroutine (cupMatchSendRequestsToServer());
				if (result == 1) {
					// This endpoint returns a JSON array rather than an object, so the body is
					// cast straight to List<object>.
					CPEnemySchedule =Json.Deserialize(www.text) as List<object>;
					CPEnemySchedule.Reverse();
				}
			}
		}
	}

	/// <summary>
	/// cupMode 0 selects the group-stage highlight endpoint; any other value selects the
	/// final-stage one.
	/// </summary>
	public System.Collections.IEnumerator  sendGetCupMatchHighlight(string cup_id,string cup_number,int cupMode){//コンフェデ
		if(cupMode==0)url=serverUrl +"cupLeague/getHighlight?user_id=" + userID +"&cup_id="+cup_id+"&cup_num="+cup_number;
		else	url=serverUrl +"cupLeagueFinal/getHighlight?user_id=" + userID +"&cup_id="+cup_id+"&cup_num="+cup_number;
		yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
			highlight= Json.Deserialize(www.text)as Dictionary<string,object>;
			// A successful response that is not a JSON object sets result to -10, so callers
			// checking result treat it as a failure, and the loading panel is hidden.
			if(highlight == null){
				result =-10;
				NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}
	//コンフェデレーション制覇カップ
	//----------------------------------
	/**ランキング取得(コンフェデ)*/
	public System.Collections.IEnumerator sendGetCPRanking(string cup_id){
		yield return  StartCoroutine( sendGetCPRanking(cup_id,false));
	}

	public System.Collections.IEnumerator sendGetCPRanking(string cup_id,bool multi){
		url = serverUrl +"cupLeague/getRanking?user_id=" + userID +"&cup_id="+cup_id;
		if(multi)yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
		else	yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
			Dictionary<string, object> rankObj = Json.Deserialize (www.text) as Dictionary<string, object>;
			CPRankingParse(rankObj["league_rank"] as List<object>);
		}
	}
	
	/// <summary>
	/// Splits ranking rows by group_id "1" to "8" into dictionaries keyed by user_id and records
	/// the current user's group in CPMyGroup. It then stores each group's sorted list in CPRanking
	/// under the same key. Rows with any other group_id are dropped, and a repeated user_id within
	/// one group keeps its last row.
	/// </summary>
	public void  CPRankingParse(List<object> list){
		// An empty list leaves CPRanking and CPMyGroup exactly as they were.
		if(list.Count != 0 ){//エラー対策
			Dictionary<string,object> rankingA = new Dictionary<string, object>(); 
			Dictionary<string,object> rankingB = new Dictionary<string, object>(); 
			Dictionary<string,object> rankingC = new Dictionary<string, object>(); 
			Dictionary<string,object> rankingD = new Dictionary<string, object>();
			Dictionary<string,object> rankingE = new Dictionary<string, object>(); 
			Dictionary<string,object> rankingF = new Dictionary<string, object>(); 
			Dictionary<string,object> rankingG = new Dictionary<string, object>(); 
			Dictionary<string,object> rankingH = new Dictionary<string, object>();

			foreach(Dictionary<string,object> d in list){
				string group = d["group_id"].ToString();
				//参加中のグループを探す為
				if(object.Equals(d["user_id"], userID)) CPMyGroup = group;
				switch (group) {
				case "1":
					rankingA[(string)d["user_id"]] = d;
					break;
				case "2":
					rankingB[(string)d["user_id"]] = d;
					break;
				case "3":
					rankingC[(string)d["user_id"]] = d;
					break;
				case "4":
					rankingD[(string)d["user_id"]] = d;
					break;
				case "5":
					rankingE[(string)d["user_id"]] = d;
					break;
				case "6":
					rankingF[(string)d["user_id"]] = d;
					break;
				case "7":
					rankingG[(string)d["user_id"]] = d;
					break;
				case "8":
					rankingH[(string)d["user_id"]] = d;
					break;
				default:
					break;
				}
			}
			// All eight keys are written on every non-empty call, so a group with no rows gets an
			// empty list instead of keeping older data.
			CPRanking["1"] = sortRankList(rankingA);
			CPRanking["2"] = sortRankList(rankingB);
			CPRanking["3"] = sortRankList(rankingC);
			CPRanking["4"] = sortRankList(rankingD);
			CPRanking["5"] = sortRankList(rankingE);
			CPRanking["6"] = sortRankList(rankingF);
			CPRanking["7"] = sortRankList(rankingG);
			CPRanking["8"] = sortRankList(rankingH);
		}
	}
	
	/// <summary>
	/// Orders the members of one group by their "group_ranking" value. Assumes at most four
	/// entries: fewer are sorted over the entries present, and a fifth overruns the
	/// four-element arrays.
	/// </summary>
	public List<object> sortRankList(Dictionary<string,object> rankDic){
		List<object> output = new List<object>();
		string[] array1 = new string[4]; string[] array2 = new string[4];
		int i =0;
		foreach (Dictionary<string,object> g in rankDic.Values) {
			// group_ranking must arrive as a JSON string; "as string" turns a number into null,
			// and int.Parse below then throws ArgumentNullException.
			array1[i] = g["group_ranking"] as string;
			array2[i] = g["user_id"] as string;
			i++;
		}
		//ランキングの枠番通りに格納
		for (int l = 0 ; l < i ; l++) {
			for (int j = l+1 ; j < i ; j++) {
				if(int.Parse(array1[l]) > int.Parse(array1[j])){
					string temp1 =array1[l]; array1[l] = array1[j]; array1[j] = temp1;
					string temp2 =array2[l]; array2[l] = array2[j]; array2[j] = temp2;
				}
			}
		}

		// The output holds the original row dictionaries, looked up again by their sorted user
		// ids.
		for (int k = 0 ; k < i ; k++) {
			output.Add(rankDic[array2[k]]);
		}
		return output;
	}

	//----------------------------
	//コンフェデ最終スケジュール

	public System.Collections.IEnumerator  sendCupMatchFinalScheduleRequest(string cup_id){//コンフェデ
		yield return StartCoroutine(sendCupMatchFinalScheduleRequest(cup_id,false));
	}
	public System.Collections.IEnumerator  sendCupMatchFinalScheduleRequest(string cup_id,bool multi){//コンフェデ
		url = serverUrl + "cupLeagueFinal/getSchedule?user_id=" + userID+"&cup_id="+cup_id;
		if(multi)yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
		else	yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
			Dictionary<string, object> cupMatchSchedules = Json.Deserialize (www.text) as Dictionary<string,object>;
			cupMatchFinalSchedulesParse(cupMatchSchedules);
			// Pads CTSchedule with empty strings to seven entries so that slots 0 to 6 can be
			// indexed. Example: four entries get three padding strings, and seven or more are left
			// unchanged. The count is captured before the loop because Add grows Count.
			if(CTSchedule.Count < 7){
				int scheduleCount = CTSchedule.Count;
				for (int i = 0 ; i < 7 - scheduleCount ; i++ ) {
					CTSchedule.Add(string.Empty);
				}
			}
		}
	}
	
	/// <summary>
	/// Padding happens in sendCupMatchFinalScheduleRequest, not here, so a schedule stored through
	/// SendDummyTournament is not padded.
	/// </summary>
	public void  cupMatchFinalSchedulesParse(Dictionary<string,object> dic){
		CTSchedule = dic["schedule"] as List<object>;
		CTScheduleTime=dic["extension"] as List<object>;
	}




	//----------------------------
	//コンフェデ最終トーナメント
	public System.Collections.IEnumerator sendCTTournament(string cup_id){
		// Requires CTSchedule to be loaded and non-empty; its first entry supplies tournament_id,
		// and "0" is sent when that key is absent.
		Dictionary<string,object> scheduleObj = CTSchedule[0] as Dictionary<string,object>;
		string tournamentID="";
		if(scheduleObj.ContainsKey("tournament_id"))tournamentID = scheduleObj["tournament_id"].ToString();
		else tournamentID = "0";
		url = serverUrl + "getCupList.php?user_id=" + userID+"&cup_id="+cup_id+"&tournament_id="+tournamentID;
		yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
			CTTournament = Json.Deserialize(www.text) as Dictionary<string,object>;
		}
	}

	/// <summary>
	/// Runs the final-schedule request and the tournament request in sequence for dummy_id instead
	/// of userID. The second request runs only if the first succeeded, and together they overwrite
	/// CTSchedule, CTScheduleTime and CTTournament.
	/// </summary>
	public System.Collections.IEnumerator  SendDummyTournament(string cup_id,string dummy_id){
		url = serverUrl + "cupLeagueFinal/getSchedule?user_id=" + dummy_id +"&cup_id="+cup_id;
		yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
		if (result == 1) {
			Dictionary<string, object> cupMatchSchedules = Json.Deserialize (www.text) as Dictionary<string,object>;
			cupMatchFinalSchedulesParse(cupMatchSchedules);
			Dictionary<string,object> scheduleObj = CTSchedule[0] as Dictionary<string,object>;
			string tournamentID="";
			if(scheduleObj.ContainsKey("tournament_id"))tournamentID = scheduleObj["tournament_id"].ToString();
			else tournamentID = "0";
			url = serverUrl + "getCupList.php?user_id=" + dummy_id+"&cup_id="+cup_id+"&tournament_id="+tournamentID;
			yield return StartCoroutine (cupMatchSendRequestsToServer());
			if (result == 1) {
				CTTournament = Json.Deserialize(www.text) as Dictionary<string,object>;
			}
		}
	}



	/// <summary>
	/// Stores the opponent's profile in CTEnemyUser and the reversed "schedule" list in
	/// CTEnemySchedule. retryFlg false reads the final-stage schedule with the multi sender; true
	/// reads the group-stage schedule with the plain sender.
	/// </summary>
	public System.Collections.IEnumerator  sendGetCTEnemyInfo(string enemyUserID ,string cup_id,bool retryFlg){//コンフェデ
		if(!retryFlg){
			yield return StartCoroutine(sendGetUser(enemyUserID,true));
			if(result==1){
				CTEnemyUser= Json.Deserialize(www.text) as Dictionary<string,object>;
				int currentTime=gameControl.getCurrentSecond();//現在時刻（秒に変換
				url = serverUrl +"cupLeagueFinal/getSchedule?user_id=" + enemyUserID+"&cup_id="+cup_id;
				yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
				if (result == 1) {
					Dictionary<string,object> scheduleObj = Json.Deserialize(www.text) as Dictionary<string,object>;
					CTEnemySchedule = scheduleObj["schedule"] as List<object>;
					CTEnemySchedule.Reverse();
				}
			}
		}else{
			yield return StartCoroutine(sendGetUser(enemyUserID,true));
			if(result==1){
				CTEnemyUser= Json.Deserialize(www.text) as Dictionary<string,object>;
				int currentTime=gameControl.getCurrentSecond();//現在時刻（秒に変換
				url = serverUrl +"cupLeague/getSchedule?user_id=" + enemyUserID+"&cup_id="+cup_id;
				yield return StartCoroutine (cupMatchSendRequestsToServer());
				if (result == 1) {
					Dictionary<string,object> scheduleObj = Json.Deserialize(www.text) as Dictionary<string,object>;
					CTEnemySchedule = scheduleObj["schedule"] as List<object>;
					CTEnemySchedule.Reverse();
				}
			}
		}
	}

	
	
	
	//コンフェデ多機能ボタン制覇カップ
	public System.Collections.IEnumerator sendCTResultDetail(string cup_id,string cup_number,bool multi){
		// Works like sendCPResultDetail, but uses the final-stage result endpoint and stores into
		// CTResultDetail under cup_number.
		url=serverUrl+"getCupFinalResult.php?user_id="+userID+"&cup_id="+cup_id+"&cup_number="+cup_number;
		if(multi)yield return StartCoroutine (cupMatchMultiSendRequestsToServer());
		else	yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1){
			Dictionary<string,object> CTResultDetailObj =  Json.Deserialize(www.text) as Dictionary<string,object>;
			
			if(!CTResultDetailObj.ContainsKey("user_form_id") || CTResultDetailObj["user_form_id"] == null){
				CTResultDetail[cup_number] = null;
				if(multi)NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
			}else{
				CTResultDetail[cup_number] = Json.Deserialize(www.text) as Dictionary<string,object>;
			}
			
		}
		if (result == -1) {
			if(multi)NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject,false);
		}
	}
	

	
	
	
	
	//コンフェデ制覇ハイライト
	public System.Collections.IEnumerator  sendGetCTHighlight(string user_id,string cup_id,string cup_number){//コンフェデ
		// Takes the user id as a parameter instead of using userID, so another user's final-stage
		// highlight can be fetched; a response that is not an object becomes result -10.
		url=serverUrl +"cupLeagueFinal/getHighlight?user_id=" + user_id +"&cup_id="+cup_id+"&cup_num="+cup_number;
		yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
			highlight= Json.Deserialize(www.text)as Dictionary<string,object>;
			if(highlight == null){
				result =-10;
				NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}
	
	
	
	//コンフェデ　カード５枚テーブル取得
	public System.Collections.IEnumerator sendGetCPScheduleTable(string cup_id){//コンフェデ
		// The array is stored as it arrives; a response that is not an array sets CPScheduleTable
		// to null.
		url = serverUrl + "cupLeague/getConfrontList?user_id=" + userID +"&cup_id="+cup_id;
		yield return StartCoroutine (cupMatchSendRequestsToServer());
		if (result == 1) {
			List<object> resultObj = Json.Deserialize (www.text) as List<object>;
			CPScheduleTable = resultObj;
		}
	}

	
	
	
	//TweetEvent（チーム変更イベント）取得
	public System.Collections.IEnumerator getTweetEvent (){
		// Uses the general sendRequestsToServer sender instead of the cup senders; tweetEvent is
		// replaced only on success.
		url = serverUrl + "TweetEvent/getEvent?";
		yield return StartCoroutine(sendRequestsToServer());
		if(result==1)tweetEvent=Json.Deserialize(www.text) as Dictionary<string,object>;
	}
	
	/** TweetEvent（チーム変更イベント）送信 */
	public System.Collections.IEnumerator sendOnTweetEventButton(){
		// Only the server side is updated; the response body is ignored.
		url=serverUrl+"TweetEvent/setData?user_id="+userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result==1){}
	}

	//アチーブメント
	public System.Collections.IEnumerator sendGetAchievement(){
		url=serverUrl+"Achievement/getAchievementList?user_id="+userID;
		yield return StartCoroutine(sendRequestsToServer());	
		if(result==1){
			Dictionary<string, object> resultObj = Json.Deserialize (www.text) as Dictionary<string,object>;
			// achievementParse is itself a coroutine, so sendGetAchievement does not finish until
			// parsing does.
			yield return StartCoroutine(achievementParse(resultObj));
		}
	}
}
