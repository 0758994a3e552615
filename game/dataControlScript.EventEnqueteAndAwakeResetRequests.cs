using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public partial class dataControlScript : DataControlBase
{
	//チーム紹介招待
	public IEnumerator sendGetWebInvitedCampaign(){
		// Runs only when all three PlayerPrefs keys are present; otherwise the coroutine ends
		// without contacting the server.
		if(PlayerPrefs.HasKey("customURLLunch") && PlayerPrefs.HasKey("source_invite_id") && PlayerPrefs.HasKey("source_os_id")){


			// The friend side of the query comes from the current user and os_id, and the source
			// side from PlayerPrefs. The cast throws if user is not a dictionary, and the indexer
			// throws if it has no invite_id.
			string friend_invite_id		= ((Dictionary<string, object>)DataControlBase.user)["invite_id"].ToString();

			string friend_os_id			= dataControlScript.os_id;

			string source_invite_id		= PlayerPrefs.GetString("source_invite_id");

			string source_os_id			= PlayerPrefs.GetString("source_os_id");

			url = serverUrl + "EventInvitePresent/getInvitePresent?"
			+ "friend_invite_id=" + friend_invite_id
			+ "&friend_os_id=" + friend_os_id
			+ "&source_invite_id=" + source_invite_id
			+ "&source_os_id=" + source_os_id;

			// In debug mode the parameters are shown in a popup, and the request waits until that
			// popup coroutine finishes.
			if(debugMode)yield return StartCoroutine( ((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp( languageControlScript.getWord("1591") 
				+ friend_invite_id 
				+ "&friend_os_id=" + friend_os_id
				+ "\n&source_invite_id=" + source_invite_id
				+ "&source_os_id=" + source_os_id) );

			yield return StartCoroutine(sendRequestsToServer());

			
			// Both branches delete the same three keys, so each stored invite is sent once
			// whatever the server answers.
			if(result==1)
			{
				PlayerPrefs.DeleteKey("customURLLunch");
				PlayerPrefs.DeleteKey("source_invite_id");
				PlayerPrefs.DeleteKey("source_os_id");
			}else{
				PlayerPrefs.DeleteKey("customURLLunch");
				PlayerPrefs.DeleteKey("source_invite_id");
				PlayerPrefs.DeleteKey("source_os_id");
			}
		}
	}

	//日本代表応援イベント
	public IEnumerator getSupporterEvent(){
		japanNationalSupportEvent = new Dictionary<string, object>();

		url = serverUrl 
			+ "supporterEvent/getEvent?"
				+ "user_id=" + userID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		// The "as" cast yields null when the JSON top level is not an object, so this field can
		// end up null, not just empty.
		if(result==1)japanNationalSupportEvent = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
	}

	//日本代表応援イベント
	public IEnumerator searchSuppoorterID(string supporter_event_id, string supporter_id){
		searchedSuppoorterID = new Dictionary<string, object>();
		
		url = serverUrl 
			+ "supporterEvent/searchSupporter?"
				+ "user_id=" + userID
				+ "&supporter_event_id=" + supporter_event_id
				+ "&supporter_id=" + supporter_id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result==1)
		{
			searchedSuppoorterID = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
			// The event id is not taken from the response. The argument is written into the parsed
			// dictionary so it stays with the search result.
			searchedSuppoorterID["supporter_event_id"] = supporter_event_id;
		}
	}

	//日本代表応援イベント
	public IEnumerator cooperateExec(string supporter_event_id, string to_os_id, string to_user_id, string cooperation_type){
		
		url = serverUrl 
			+ "supporterEvent/cooperate?"
			+ "user_id=" + userID
			+ "&supporter_event_id=" + supporter_event_id
			+ "&to_os_id=" + to_os_id
			+ "&to_user_id=" + to_user_id
			+ "&cooperation_type=" + cooperation_type;
		
		// Uses multiSendRequestsToServer. On failure this coroutine hides the loading panel
		// itself, and on success the panel is left as the sender set it.
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result==1)
		{
		}else{
			NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
		}
	}

	//日本代表応援イベント
	public IEnumerator getSupporterFriendList(string supporter_event_id){
		supporterFriendList = new List<object>();
		
		url = serverUrl 
			+ "supporterEvent/getCooperationFriendList?"
				+ "user_id=" + userID
				+ "&supporter_event_id=" + supporter_event_id
				;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result==1)
		{
			List<object> resultObj = (List<object>)(MiniJSON_pksc.Json.Deserialize(www.text) as List<object>);
			
			// Each list element must be a JSON object, because the foreach cast to Dictionary
			// throws on any other element type.
			foreach(Dictionary<string, object> supporterFriend in resultObj)
			{
				// Every friend entry is tagged with the requested event id before being added to
				// supporterFriendList.
				supporterFriend["supporter_event_id"] = supporter_event_id;

				supporterFriendList.Add(supporterFriend);
			}
		}
	}

	public IEnumerator getRookieBingoData(){

		// Clear empties the old dictionary object itself, so any other reference to it also sees
		// it empty before the field is replaced. bingoData must be non-null here, or Clear throws.
		bingoData.Clear();
		bingoData = new Dictionary<string, object>();

		url = serverUrl + "bingo/getRookieBingo?"
				+ "user_id=" + userID;

		yield return StartCoroutine(sendRequestsToServer());

		if(result==1) bingoData = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
	}

	public IEnumerator getBingoData(){

		bingoData.Clear();
		bingoData = new Dictionary<string, object>();

		url = serverUrl + "bingo/getBingo?"
				+ "user_id=" + userID;

		yield return StartCoroutine(sendRequestsToServer());

		if(result==1) bingoData = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
	}

	public IEnumerator entryBingo(string bingo_id){

		// entryBingo empties bingoData but never refills it. After an entry the field stays empty
		// until getBingoData or getRookieBingoData runs again.
		bingoData.Clear();
		bingoData = new Dictionary<string, object>();

		url = serverUrl + "bingo/entryBingo?"
			+ "user_id=" + userID
			+ "&bingo_id=" + bingo_id;

		yield return StartCoroutine(multiSendRequestsToServer());

		if(result==1)
		{
		}else{
			NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
		}
	}

	public IEnumerator getOtherTopData(){

		otherTopData = new Dictionary<string, object>();

		// No user_id is sent, and this request goes through sendRequestsToServerNoParam instead of
		// the usual sender.
		url = serverUrl + "other/getOtherData?";
		
		yield return StartCoroutine(sendRequestsToServerNoParam());
		
		if(result==1) otherTopData = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
	}

	public IEnumerator getEnqueteTopData(){
		
		enqueteTopData = new Dictionary<string, object>();
		
		url = serverUrl + "choice/getChoice?"
				+ "user_id=" + userID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result==1) {

			Dictionary<string, object> resultObject = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);

			List<object> resultObjectList = (List<object>)(resultObject["choice_list"]);

			foreach(Dictionary<string, object> resultObjectData in resultObjectList){
				// Entries are keyed by choice_id as a string. If two entries share an id, the
				// later one overwrites the earlier one.
				enqueteTopData[resultObjectData["choice_id"].ToString()] = resultObjectData;
			}
		}
		
		// The trailing yield adds one more frame before the coroutine completes.
		yield return null;
	}

	public IEnumerator getEnqueteData(string choice_id){
		
		enqueteQuestionData = new Dictionary<string, object>();
		
		url = serverUrl + "choice/getQuestionNew?"
				+ "user_id=" + userID
				+ "&choice_id=" + choice_id;
		
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result==1) {

			Dictionary<string, object> resultObject = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
			
			List<object> resultObjectList = (List<object>)(resultObject["choice_question_list"]);
			
			foreach(Dictionary<string, object> resultObjectData in resultObjectList){
				// Questions are keyed by question_no as a string. For example, numbers 1 and 2
				// become keys "1" and "2".
				enqueteQuestionData[resultObjectData["question_no"].ToString()] = resultObjectData;
			}
		}else{
			// On failure the loading panel is hidden here, as in cooperateExec and entryBingo.
			NGUITools.SetActive(((UIControlScript)(gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
		}
		
		yield return null;
	}

	public IEnumerator getEnqueteResultData(string choice_id, string choice_type){
		
		enqueteResultData = new Dictionary<string, object>();
		
		// choice_type "1" selects the ranking result endpoint. Any other value, including null,
		// selects the calcio result endpoint.
		if(choice_type == "1") url = serverUrl + "choice/getRankingResultNew?"
				+ "user_id=" + userID
				+ "&choice_id=" + choice_id;
		else url = serverUrl + "choice/getCalcioResultNew?"
				+ "user_id=" + userID
				+ "&choice_id=" + choice_id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result==1) enqueteResultData = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);

		yield return null;
	}

	public IEnumerator getEnqueteDetailData(string choice_id){
		
		enqueteDetailData = new Dictionary<string, object>();
		
		url = serverUrl + "choice/getCalcioDetail?"
				+ "user_id=" + userID
				+ "&choice_id=" + choice_id;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result==1) enqueteDetailData = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
		
		yield return null;
	}



	public IEnumerator sendVote(string choice_id, string answer_nos){
		
		// Voting empties enqueteQuestionData, and the vote response is not stored anywhere.
		enqueteQuestionData = new Dictionary<string, object>();
		
		url = serverUrl + "choice/vote?"
				+ "user_id=" + userID
				+ "&choice_id=" + choice_id
				+ "&answer_nos=" + answer_nos;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result==1) {
		}
		
		yield return null;
	}



	//QRアプリ
	public IEnumerator sendGetQRCampaign(){
		if(PlayerPrefs.HasKey("qr_serial_code") && PlayerPrefs.HasKey("customURLLunchQR") && PlayerPrefs.HasKey("ttrEnd")){

			string qrcampURL = "FggReward/getReward";
			// The admin value qrcampapi replaces the default path, but only when the key exists,
			// its value is non-null and its text is non-empty.
			if(admin.ContainsKey("qrcampapi") && admin["qrcampapi"]!=null && admin["qrcampapi"].ToString() != string.Empty) qrcampURL= admin["qrcampapi"].ToString();

			string serialCode = PlayerPrefs.GetString("qr_serial_code");
			
			url = serverUrl + qrcampURL + "?user_id=" + userID
					+ "&serial_code=" + serialCode
					;
			
			yield return StartCoroutine(multiSendRequestsToServer());
			
			// Only customURLLunchQR is deleted on success, and qr_serial_code and ttrEnd stay
			// stored. On failure all three keys remain, so a later call sends the same serial code
			// again.
			if(result==1)PlayerPrefs.DeleteKey("customURLLunchQR");
		}
	}


	public IEnumerator getPreOneAwakeResetData(string player_unique_id){

		preAwakeResetDataOne = new Dictionary<string, object>();

		// This is the "After" endpoint, used to fetch data before executing a reset. item_id is
		// fixed at "17" for both single-reset calls.
		url = serverUrl + "Player/resetOneAwakePlayerAfter?user_id=" + userID
				+ "&player_unique_id=" + player_unique_id
				+ "&item_id=" + "17";

		yield return StartCoroutine(sendRequestsToServer());

		if(result==1) {
			preAwakeResetDataOne = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);

			// Both log lines are written only to the console. The second one runs whether or not
			// the request succeeded.
			Debug.Log ("success1");

		}
		Debug.Log ("success2");

	}

	public IEnumerator getExecOneAwakeResetData(string player_unique_id){

		ExecAwakeResetDataOne = new Dictionary<string, object>();

		// Same parameters as getPreOneAwakeResetData but a different endpoint. The parsed response
		// goes into ExecAwakeResetDataOne.
		url = serverUrl + "Player/resetOneAwakePlayer?user_id=" + userID
				+ "&player_unique_id=" + player_unique_id
				+ "&item_id=" + "17";

		yield return StartCoroutine(sendRequestsToServer());

		if(result==1) {
			ExecAwakeResetDataOne = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
		}


	}

	public IEnumerator getPreAllAwakeResetData(string player_unique_id){

		preAwakeResetDataAll = new Dictionary<string, object>();

		// The preview for a full reset sends only user_id and player_unique_id, with no item_id.
		url = serverUrl + "Player/resetFullAwakePlayerAfter?user_id=" + userID
				+ "&player_unique_id=" + player_unique_id;

		yield return StartCoroutine(sendRequestsToServer());

		if(result==1) preAwakeResetDataAll = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
	}

	public IEnumerator getExecAllAwakeResetData(string player_unique_id, int resetType,int skill_id){

		ExecAwakeResetDataAll = new Dictionary<string, object>();

		// resetType 2 is the only value that adds skill_id to the query. Any other value sends
		// type without a skill. Both branches use item_id "16" and the same endpoint as the single
		// reset.
		if (resetType != 2){
			//通常リセット　選択した覚醒スキルを初期化
			url = serverUrl + "Player/resetOneAwakePlayer?user_id=" + userID
				+ "&player_unique_id=" + player_unique_id
				+ "&item_id=" + "16"
				+ "&type=" + resetType;
		} else {
			//完全リセット　覚醒Lvを1に初期化
			url = serverUrl + "Player/resetOneAwakePlayer?user_id=" + userID
				+ "&player_unique_id=" + player_unique_id
				+ "&item_id=" + "16"
				+ "&type=" + resetType
				+ "&skill_id=" + skill_id;
		}

		yield return StartCoroutine(sendRequestsToServer());

		// The response is stored in ExecAwakeResetDataAll, separate from the single-reset result
		// field.
		if(result==1) ExecAwakeResetDataAll = (Dictionary<string, object>)(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>);
	}

}
