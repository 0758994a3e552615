using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class dataControlScript : DataControlBase {

	/// <summary>
	/// Runs a challenge and folds the response into local state. It copies the challenge time and
	/// points into user and captures any new player into the scout fields. It also marks the
	/// challenge as tried and fills tips for the caller to show.
	/// </summary>
	public IEnumerator sendExecuteChallenge (string challengeID) {

		// Reset first, so a failed request or an unchanged status leaves the flag false.
		isChallengeDefeat = false;

		// The first-time endpoint is used only while the "ttrChallenge" key is absent; this method
		// never writes that key.
		if(!PlayerPrefs.HasKey("ttrChallenge")){
			url = serverUrl + "challenge/executeChallengeFirst?user_id=" + userID + "&challenge_id=" + challengeID;
		}else{
			url = serverUrl + "challenge/executeChallenge?user_id=" + userID + "&challenge_id=" + challengeID;
		}
		
		// The flag is appended only when true, so the query gains "&debug=True".
		if(challengeDebugMode) url = url + "&debug=" + challengeDebugMode;

		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1){
			// The parsed response stays in the shared highlight field for later screens as well as
			// for the steps below.
			highlight = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;

			Dictionary<string, object>  detailObj = (Dictionary<string, object>)highlight["detail"];
			((Dictionary<string, object>)user)["challenge_full_time"] = highlight["challenge_full_time"].ToString();
			((Dictionary<string, object>)user)["challenge_point"]= highlight["challenge_point"].ToString();
			
			// The boxed value must be a long equal to 1; a boxed int 1 or the string "1" does not
			// match this comparison.
			if(object.Equals(highlight["event"], 1L)){
				Dictionary<string, object>  playerObj = (Dictionary<string, object>)detailObj["new_player"];
				Dictionary<string, object>  mPlayerObj = (Dictionary<string, object>)playerObj["m_player"];
				scoutplayerRare = (string)mPlayerObj["rare"];
				// Only slot 0 of scoutPlayer is written; other slots keep whatever they held.
				scoutPlayer[0] = mPlayerObj["player_id"].ToString();
				scoutPlayerUniqueID = (string)playerObj["player_unique_id"];			
				
				challengeGetplayerCheck = false;
				// ToString makes a numeric 1 and the string "1" both count as a newly obtained
				// player.
				if(playerObj.ContainsKey("new_player") && playerObj["new_player"].ToString()=="1"){
					challengeGetplayerCheck = true;
				}
			}
		
		
			// The challenge must already be in the local challenge table, or this cast throws.
			Dictionary<string, object>  challengeObj = (Dictionary<string, object>)challenge[challengeID];

				
			//挑戦動画を見た場合はステータスを挑戦済み（赤丸いらない）に変更する。
			if(challengeObj["status"].ToString() == "0" && highlight["status"].ToString() == "1"){
				// The flag becomes true only on the change from local status "0" to server status
				// "1"; a second run of the same challenge leaves it false.
				isChallengeDefeat = true;
				challengeObj["status"] = "1";
				challenge[challengeID] = challengeObj;
				
				//これがないとプレビューにユーザ名が表示されない。
				if(detailObj.ContainsKey("new_challenge")){
					Dictionary<string, object>  newChallengeMaster = (Dictionary<string, object>)detailObj["new_challenge"];
				
					//challenge未所持の挑戦者データが取得された場合。
					if(newChallengeMaster.ContainsKey("team_name")){
						// Builds a local entry shaped like the user's own challenges, with win
						// count and status "0" and the server data nested under master, keyed by
						// its challenge_id.
						Dictionary<string, object>  newChallenge = new Dictionary<string, object>();
						newChallenge["user_id"] = userID;
						newChallenge["challenge_id"] = newChallengeMaster["challenge_id"].ToString();
						newChallenge["win_cnt"] = "0";
						newChallenge["status"] = "0";
						newChallenge["master"] = newChallengeMaster;
						
						dataControlScript.challenge[newChallengeMaster["challenge_id"].ToString()] = newChallenge;
					}
				}
			}
			
			
			// Results: a missing key, a null value or type "0" leaves tips empty. Type "3" loads a
			// banner and may set externalURL. Types "1" and "2" only load a banner. Any other type
			// keeps the received dictionary.
			if(highlight.ContainsKey("tips")){
				if(highlight["tips"] != null){
					// externalURL is cleared only when tips is present; otherwise it keeps its
					// earlier value.
					externalURL = "";
					tips = (Dictionary<string, object>)highlight["tips"];
					
					//tipsは一つまでの制限 （画像URLが存在する場合のみ）
					if(tips["type_id"].ToString() == "3" && tips["image_num"] != null){
						if(tips["image_num"].ToString() != "" && tips["image_num"].ToString() != "0"){
							// The banner load is started but not awaited, so this method can
							// finish before the texture arrives.
							StartCoroutine(loadBannerTexture5(600,140, tips["image_num"].ToString(), true));		
							// A link is kept only for type "3" and only when url is present and
							// non-empty.
							if(tips.ContainsKey("url") && tips["url"] != null  && tips["url"].ToString() != "") externalURL = tips["url"].ToString();
						}
					}else if(tips["type_id"].ToString() == "1" || tips["type_id"].ToString() == "2") {
						if(tips["image_num"] != null){
							if(tips["image_num"].ToString() != "" && tips["image_num"].ToString() != "0")
								StartCoroutine(loadBannerTexture5(600,140, tips["image_num"].ToString(), true));
						}
					}else if(tips["type_id"].ToString() == "0") {
						tips = new Dictionary<string, object>();
					}
				}else{
					tips = new Dictionary<string, object>();
				}
			}else{
				tips = new Dictionary<string, object>();
			}
		}
	}

	/// <summary>
	/// Fetches a stored highlight by its unique id into the shared highlight field. The user_id
	/// sent is the fixed tempUserID, not the player's userID.
	/// </summary>
	public IEnumerator sendGetChallengeHighlight (string challengeUniqueID, string challengeID) {	
		
		string tempUserID = "10000000000";
		
		url = serverUrl + "challenge/getChallengeHighlight?user_id=" + tempUserID + "&challenge_unique_id=" + challengeUniqueID + "&challenge_id=" + challengeID;
		
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1){
			highlight = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			Dictionary<string, object>  detailObj = (Dictionary<string, object>)highlight["detail"];
		}
	}
	
	/// <summary>
	/// Each login bonus method sets its field to null before the request. A caller can therefore
	/// treat null afterwards as a failed request rather than stale data.
	/// </summary>
	public IEnumerator sendLoginBonus(){
		
		loginBonus = null;
		url = serverUrl + "login_bonus/receiveLoginBonus?user_id=" + userID;
	    yield return StartCoroutine(multiSendRequestsToServer());
		
	    if(result == 1){
	        dataControlScript.loginBonus = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		}
	}
	/// <summary>
	/// Same pattern as sendLoginBonus, against the event bonus endpoint, filling eventLoginBonus.
	/// </summary>
	public IEnumerator sendEventLoginBonus(){
		
		eventLoginBonus = null;

		url = serverUrl + "EventLoginBonus/receiveLoginBonus?user_id=" + userID;

	    yield return StartCoroutine(multiSendRequestsToServer());
		
	    if(result == 1){
	        dataControlScript.eventLoginBonus = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		}
	}
	/// <summary>
	/// Same pattern, against the comeback bonus endpoint, filling comeBackLoginBonus.
	/// </summary>
	public IEnumerator sendComeBackLoginBonus(){
		
		dataControlScript.comeBackLoginBonus = null;
		url = serverUrl + "ComebackLoginBonus/receiveLoginBonus?user_id=" + userID;
		
	    yield return StartCoroutine(multiSendRequestsToServer());
		
	    if(result == 1){
	        dataControlScript.comeBackLoginBonus = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		}
	}
	
	/// <summary>
	/// Redeems a campaign code. If the response has a "present" key, it refreshes the present box
	/// through sendGetPresent(true), retrying one frame apart until result is 1. Otherwise it
	/// reports result -3.
	/// </summary>
	public IEnumerator sendCampaignCode(string campaignCode){
		
		url = serverUrl + "present/giveIncentiveByCampaignCode?user_id=" + userID + "&campaign_code=" + campaignCode;
		
	    yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result == 1){
			Dictionary<string, object>  resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			if(resultObj.ContainsKey("present")){
				while(true){
					
					yield return StartCoroutine(sendGetPresent(true));
					
					if(result == 1){
						break;
					}else{
						yield return null;
					}
				}
			}else{
				//プレゼントボックスにプレゼントが存在しない場合 result = -3
				//ローディング画像を明示的に消す
				result = -3;
				// Requires a UIControlScript on this GameObject; the panel is hidden here because
				// no present request will follow to hide it.
				NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
		}
	}
	/// <summary>
	/// The server replies with a bare integer that replaces result. A 1 refreshes presents as in
	/// sendCampaignCode, and -1, -2 or -3 hide the loading panel. Any other value leaves the panel
	/// as it is.
	/// </summary>
	public IEnumerator sendDMorningCode(string campaignCode){
		
		url = serverUrl + "campaign/dmornig201310?user_id=" + userID + "&code=" + WWW.EscapeURL(campaignCode);
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result == 1){
			// int.Parse throws a FormatException if the body is not a plain integer.
			result = int.Parse(www.text);
			if(result == 1){
				while(true){
					
					yield return StartCoroutine(sendGetPresent(true));
					
					if(result == 1){
						break;
					}else{
						yield return null;
					}
				}
			}else if(result == -1 || result == -2 || result == -3){
				//ローディング画像を明示的に消す
				NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
			
		}
	}
	
	/// <summary>
	/// Same flow as sendDMorningCode, sent to the checkItemCode endpoint.
	/// </summary>
	public IEnumerator sendgGeneralCampaignCode(string campaignCode){
		
		url = serverUrl + "campaign/checkItemCode?user_id=" + userID + "&code=" + WWW.EscapeURL(campaignCode);
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result == 1){
			result = int.Parse(www.text);
			if(result == 1){
				while(true){
					
					yield return StartCoroutine(sendGetPresent(true));
					
					if(result == 1){
						break;
					}else{
						yield return null;
					}
				}
			}else if(result == -1 || result == -2 || result == -3){
				//ローディング画像を明示的に消す
				NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
			
		}
	}
	
	/// <summary>
	/// On success lowers the local count by one, stored as a string, so "3" becomes "2". The item
	/// must already exist in user_item or the cast throws.
	/// </summary>
	public IEnumerator sendUseItem(string itemID) {

		url = serverUrl + "item/useItem?user_id=" + userID +"&item_id=" + itemID;
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1){
		
		
			//user_itemの個数を減らす
			Dictionary<string, object>  user_item = (Dictionary<string, object>)dataControlScript.user_item[itemID];
			user_item["item_count"] = (int.Parse(user_item["item_count"].ToString()) - 1).ToString();
			dataControlScript.user_item[itemID] = user_item;
		}
	}
	/// <summary>
	/// multi only chooses which request coroutine is used; the local bookkeeping afterwards is the
	/// same.
	/// </summary>
	public IEnumerator sendBuyItem(string itemID, bool multi) {

		url = serverUrl + "item/buyItem?user_id=" + dataControlScript.userID + "&item_id=" + itemID ;
		
		if(multi){
			yield return StartCoroutine(multiSendRequestsToServer());	
		}else{
			yield return StartCoroutine(sendRequestsToServer());
		}

		if (result == 1) {

			//shopは単品購入のみ（UIの仕様により）
			Dictionary<string, object>  itemObj;
			
			//user_itemの個数を増やす
			//UserItemにアイテムが存在しない場合は追加して個数を増やす
			if(dataControlScript.user_item.ContainsKey(itemID)){
				itemObj = (Dictionary<string, object>)dataControlScript.user_item[itemID];
				itemObj["item_count"] = (int.Parse(itemObj["item_count"].ToString()) + 1).ToString();
				dataControlScript.user_item[itemID] = itemObj;
			}else{
				Dictionary<string, object>  resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
				Dictionary<string, object>  newItem = new Dictionary<string, object>();
				newItem["item_id"] = itemID;
				newItem["item_count"] = "1";
				dataControlScript.user_item.Add(itemID,newItem);
			}
			
			//FBコインを使用する
			itemObj = (Dictionary<string, object>)dataControlScript.item[itemID];
			((Dictionary<string, object>)dataControlScript.user)["fb_point"] = (int.Parse(((Dictionary<string, object>)dataControlScript.user)["fb_point"].ToString()) - int.Parse(itemObj["cost"].ToString())).ToString();
		}
	}
	
	/// <summary>
	/// After a successful rename, fetches the user again and applies it with
	/// setUserInfoWithLeagueId. The loading panel is hidden here only when the rename itself fails.
	/// </summary>
	public IEnumerator sendChangeName(string teamName) {
		url = serverUrl + "user/updateTeamName?user_id=" + dataControlScript.userID + "&team_name=" + WWW.EscapeURL(teamName);
		yield return StartCoroutine(multiSendRequestsToServer());
		if (result == 1) {
			//名前変更化された現在のUser情報を取得する。
			
			yield return StartCoroutine(sendGetUser(userID, false));
			if(result == 1){
				// www now holds the sendGetUser response, not the rename response, because that
				// request ran last.
				Dictionary<string, object>  newUserData = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
				setUserInfoWithLeagueId(newUserData);
			}
		}else{
			//ローディング画像を明示的に消す	
			NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
		}
	}
	
	public IEnumerator sendGetNews() {
		url = serverUrl + "index/getNews?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1) {
			// news and help hold the parsed JSON array, or null if the body is not an array.
			news = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
		}
	}
	
	public IEnumerator sendGetHelp() {
		url = serverUrl + "index/getHelp?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1) {
			help = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
		}
	}

	/// <summary>
	/// Both 1 and -3 carry an inherit_code in the body, so the code is stored locally in either
	/// case.
	/// </summary>
	public IEnumerator sendMakeInheritCode(string pass){
		url = serverUrl + "InheritCode/getInheritCode?user_id=" + userID + "&password=" + WWW.EscapeURL(pass);
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1 || result == -3){
			//-3の場合はinherit_codeがサーバ上存在する場合にも返ってくる。
			
			Dictionary<string, object>  resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;

			//引き継ぎコードをローカルに保存
			PlayerPrefs.SetString("inherit_code", resultObj["inherit_code"].ToString());
			// Save writes PlayerPrefs to disk now rather than waiting for the application to quit.
			PlayerPrefs.Save();
		}
	}
	
	/// <summary>
	/// Only sends the request; the caller reads result to learn the outcome.
	/// </summary>
	public IEnumerator sendChangeInheritCodePass(string oldPass, string newPass) {
		url = serverUrl + "InheritCode/ressetUserPassWord?user_id=" + userID + "&old_password=" + WWW.EscapeURL(oldPass) + "&new_password=" + WWW.EscapeURL(newPass);
		
		yield return StartCoroutine(sendRequestsToServer());
		
	}
	
	
	/// <summary>
	/// On success switches this device to the inherited account by storing account_code and
	/// user_id. PlayerPrefs.Save is not called in this method.
	/// </summary>
	public IEnumerator sendExecuteInheritCode(string code, string pass) {

		url = serverUrl + "InheritCode/executeInheritCode?user_id=" + userID + "&inherit_code=" + WWW.EscapeURL(code) + "&password=" + WWW.EscapeURL(pass);
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1){
			Dictionary<string, object>  resultObj = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
			accountCode = resultObj["account_code"].ToString();
			PlayerPrefs.SetString("user_id", resultObj["user_id"].ToString());

			// On Android the new inherit_code is also stored as properties_code, in PlayerPrefs
			// and in a file through GetUserData.saveAndroidUserData.
			if(SystemInfo.operatingSystem.Contains("Android")){
				//Androidの場合は引き継ぎデータも作り直す
				string properties_code = resultObj["inherit_code"].ToString();
				PlayerPrefs.SetString("properties_code", properties_code);
				//SDカードに保存する
				GetUserData.saveAndroidUserData("/pokesakaProperties/data", propertiesFileName, properties_code);
			}
		}
	}
	
	public IEnumerator sendGetCoachList() {
		url = serverUrl + "coach/getCoachList?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if (result == 1) {
			getCoachList();
		}
		yield return null;
	}
	
	
	//全コーチ取得用 ランキング参照と同時に使う。
	public IEnumerator sendGetAllCoachList() {
		url = serverUrl + "coach/getAllCoachList?user_id=" + userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		if(result == 1){
			// getAllCoachList is started but not awaited, so coachList can still hold the raw list
			// when this method returns.
			StartCoroutine(getAllCoachList());
		}else{
			NGUITools.SetActive(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
			
		}
		yield return null;
	}
	
	public IEnumerator sendChangeCoachList() {
		url = serverUrl + "coach/changeCoachList?user_id=" + userID;
		yield return StartCoroutine(sendRequestsToServer());
		if(result == 1){
			// Deducts 5 scout points locally, e.g. "12" becomes "7".
			getCoachList();
			((Dictionary<string, object>)user)["scout_point"] = (int.Parse(((Dictionary<string, object>)user)["scout_point"].ToString()) - 5).ToString();
		}
		yield return null;
	}
	
	/// <summary>
	/// Replaces coachList with the parsed response and sets coach_change_count from
	/// list_change_cnt. It then turns the coach_list array into a dictionary keyed by coach_id; on
	/// duplicate ids the last one wins.
	/// </summary>
	public void getCoachList(){
		coachList = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		coach_change_count = int.Parse(coachList["list_change_cnt"].ToString());
		
		Dictionary<string, object>  list = new Dictionary<string,object>();
		Dictionary<string, object>  coach;
		
		foreach (object c in (List<object>)coachList["coach_list"]) {	
			coach = (Dictionary<string, object>)c;
			list[coach["coach_id"].ToString()] = coach;
		}
		coachList["coach_list"] = list;
	}

	/// <summary>
	/// Same conversion as getCoachList without the change count. The yield falls between building
	/// the dictionary and storing it, so for one frame coachList["coach_list"] is still the parsed
	/// List&lt;object&gt;.
	/// </summary>
	public IEnumerator getAllCoachList(){
		coachList = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
		
		Dictionary<string, object>  coach_list = new Dictionary<string, object>();
		
		foreach (object c in (List<object>)coachList["coach_list"]) {
			Dictionary<string, object>  coachObj = (Dictionary<string, object>)c;
			coach_list[coachObj["coach_id"].ToString()] = coachObj;
		}
		yield return null;
		
		coachList["coach_list"] = coach_list;
	}

    /// <summary>
    /// Starts three parsers without awaiting them. The two combo parsers do all their work before
    /// their first yield, so comboBook and comboLog are filled by the time StartCoroutine returns.
    /// </summary>
    public IEnumerator getBook()
    {
        url = serverUrl + "index/getBook?user_id=" + dataControlScript.userID;
        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {

            var res = (Dictionary<string, object>)MiniJSON_pksc.Json.Deserialize(www.text);
            StartCoroutine(playerBookParse(res["player_book"] as Dictionary<string, object>));
            StartCoroutine(comboBookParce(res["combo_book"] as List<object>));
            StartCoroutine(comboLogParce(res["combo_log"] as List<object>));
        }

    }


    public IEnumerator getComboBook()
    {
        url = serverUrl + "index/getComboBook?user_id=" + dataControlScript.userID;
        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            StartCoroutine(comboBookParce(MiniJSON_pksc.Json.Deserialize(www.text) as List<object>));
        }
    }


    /// <summary>
    /// Rebuilds comboBook keyed by combo_id; a null list leaves it empty, and each element must be
    /// a dictionary or the foreach cast throws.
    /// </summary>
    public IEnumerator comboBookParce(List<object> comboBookList)
    {
        comboBook.Clear();

        if(comboBookList != null)
        {
            foreach (Dictionary<string, object> temp in comboBookList)
            {
                string id = temp["combo_id"].ToString();
                comboBook[id] = temp;
            }
        }


        yield return null;
    }

    public IEnumerator comboLogParce(List<object> comboLogList)
    {
        // Clear empties the previous list object in place before the field points to comboLogList,
        // which may be null.
        comboLog.Clear();
        comboLog = comboLogList;
        yield return null;
    }

    /// <summary>
    /// The parsed array goes to comboBookPlayerParse, started without waiting.
    /// </summary>
    public IEnumerator getComboBookPlayer(string id)
    {
        url = serverUrl + "index/getComboPlayer?user_id=" + dataControlScript.userID + "&combo_id=" + id;
        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            StartCoroutine(comboBookPlayerParse(MiniJSON_pksc.Json.Deserialize(www.text) as List<object>));
        }
    }

    /// <summary>
    /// The parsed object goes to comboDetailParse, started without waiting.
    /// </summary>
    public IEnumerator getComboDetail(string id)
    {
        url = serverUrl + "combo/getComboDetail?user_id=" + dataControlScript.userID + "&combo_id=" + id;
        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            StartCoroutine(comboDetailParse(MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>));
        }

    }



}
