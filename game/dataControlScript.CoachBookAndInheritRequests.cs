using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class dataControlScript : DataControlBase {

	
	public IEnumerator rescCode (string passcode,string password) {
		// Both codes are URL-escaped because they are user input placed in the query; the outcome
		// of the request is not inspected afterwards.
		url = serverUrl +"InheritCode/ressetUserPassWord?user_id="+userID +"&old_password="+WWW.EscapeURL(passcode)+"&new_password="+WWW.EscapeURL(password);
		yield return StartCoroutine(sendRequestsToServer());
	
	}
	

	//合言葉を入力して前回の合言葉を取得する
	
	public IEnumerator getUserEnterInheritCode (String code,String pass ) {
		url = serverUrl +"InheritCode/executeInheritCode?user_id="+userID +"&inherit_code="+WWW.EscapeURL(code)+"&password="+WWW.EscapeURL(pass);
		yield return StartCoroutine(sendRequestsToServer());
		// account_code and user_id are read with the dictionary indexer, so a success response
		// lacking either key throws KeyNotFoundException.
		if(result == 1) {
			Dictionary<string, object> userIdDict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;		
			UnityEngine.PlayerPrefs.SetString("account_code",userIdDict["account_code"].ToString());
			accountCode = userIdDict["account_code"].ToString();
			
			// Only the persisted user_id is replaced here; the userID field is not assigned in
			// this method.
			UnityEngine.PlayerPrefs.SetString("user_id",userIdDict["user_id"].ToString());
			// The inherit code and the properties file are saved only when the operating system
			// string contains Android.
			if(SystemInfo.operatingSystem.Contains("Android")) {
				String inheritCode = userIdDict["inherit_code"].ToString();
				UnityEngine.PlayerPrefs.SetString("properties_code",inheritCode);
				//プロパティファイルを作成
				GetUserData.saveAndroidUserData("/pokesakaProperties/data",propertiesFileName,inheritCode);
			}
		}
	}






	
	
	/* サーバーからコーチリストを取得 */
	public IEnumerator queryCoach (){
		url = serverUrl + "coach/getCoachList?user_id="+ userID;
		yield return StartCoroutine(sendRequestsToServer());
		
		
		if(result == 1) {
			getCoachList();
		}
		// The extra yield makes the coroutine end one frame after the list has been processed.
		yield return null;
	}
	
	
	public IEnumerator getAllCoachList () {		
		// Goes through multiSendRequestsToServer, unlike queryCoach, which uses
		// sendRequestsToServer.
		url = serverUrl + "coach/getAllCoachList?user_id="+ userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result == 1) {
			getCoachList();
		}else{
			// On failure the loading panel from UIControlScript is hidden here, so it does not
			// stay on screen.
			NGUITools.SetActive(GetComponent<UIControlScript> ().loadingPanel.gameObject,false);
		}
		yield return null;
	}
	
	
	/* コーチランク変更 */
	public IEnumerator refreshCoach() {
		url = serverUrl +"coach/changeCoachList?user_id="+ userID;
		yield return StartCoroutine(sendRequestsToServer());
		
		
		if(result == 1) {
			// After the list is rebuilt, the cached scout_point string is lowered by 5 locally
			// instead of refetching the user; for example "12" becomes "7". The stored value must
			// parse as an Int32, or Parse throws.
			getCoachList ();
			((Dictionary<string, object>)user) ["scout_point"] = (Int32.Parse(((Dictionary<string, object>)user) ["scout_point"].ToString()) - 5).ToString();
		}
		yield return null;
	}





	
	/* 図鑑全体をサーバからダウンロード */
	public IEnumerator getBookFromServer (){
		url = serverUrl + "index/getBook?user_id="+ userID;
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1) {
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			// The three parsers are started without being yielded, so they run side by side and
			// this coroutine can end before they finish; waiting on it does not guarantee the book
			// is built.
			StartCoroutine(playerBookParse(dict["player_book"] as Dictionary<string,object>));
			StartCoroutine(comboBookParce(dict["combo_book"] as List<object>));
			StartCoroutine(comboLogParce(dict["combo_log"] as List<object>));
		}
	}

	 /* 図鑑のコンボリストを取得 */
	public IEnumerator getComboBook(){
		url = serverUrl + "index/getComboBook?user_id="+ userID;
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1) {
			// For this endpoint the response body is a JSON array rather than an object.
			List<object> list = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
			StartCoroutine(comboBookParce(list));
		}
	}
	
	
	 /* コンボ詳細3.9読み込みの為にコンボ所持者とコンボリストを取得 */
	public IEnumerator getComboPlayer(String id){
		url = serverUrl +"index/getComboPlayer?user_id="+ userID + "&combo_id="+ id;
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1) {
			List<object> list = MiniJSON_pksc.Json.Deserialize(www.text) as List<object>;
			// Parsing runs in its own coroutine and is not awaited.
			StartCoroutine(comboBookPlayerParse (list));
			
		}
	}
	
	 /* コンボ詳細3.10読み込みの為に他プレイヤーの詳細取得 */
	public IEnumerator getComboDetail(String id){
		url = serverUrl +"combo/getComboDetail?user_id="+ userID + "&combo_id="+ id;
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1) {
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			StartCoroutine(comboDetailParse (dict));
		}
	}
	 /* プレイヤー図鑑覧を作る前提でプレイヤーを取得 */
	public IEnumerator getPlayerBook(){
		url = serverUrl +"PlayerBook/getPlayerBook?user_id="+ userID;
		yield return StartCoroutine(sendRequestsToServer());
		
		if(result == 1) {
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			// The whole response is treated as the player book here, whereas getBookFromServer
			// passes only its player_book entry to the same parser.
			StartCoroutine(playerBookParse(dict));
		}
	}



	
	
	
	/* userID、device_codeをサーバーに送信し登録する */
	public IEnumerator sendDeviceCodeToServer (bool multi){
		url = serverUrl + "device/createDevice?user_id="+userID+"&device_code="+deviceCode;
		// multi chooses between the two request helpers; the code after them reads result and www
		// either way.
		if(multi) {
			yield return StartCoroutine(multiSendRequestsToServer());
		} else {
			yield return StartCoroutine(sendRequestsToServer());
		}
		
		if(result == 1) {
			// Prints a localized message looked up through languageControlScript, followed by the
			// device code.
			print (languageControlScript.getWord("717")+deviceCode);
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			UnityEngine.PlayerPrefs.SetString("account_code",dict["account_code"].ToString());
			accountCode = dict["account_code"].ToString();
			// device_code is stored locally only after the server reports success for the
			// registration.
			UnityEngine.PlayerPrefs.SetString("device_code",deviceCode);
		}
	}
	
	/* サーバーからdeviceCodeに紐づいているユーザーのデータを取得しローカルに保存する */
	public IEnumerator queryUserID () {
		// Only device_code is sent, so this request can run before any userID is known.
		url = serverUrl + "device/checkDevice?device_code="+ deviceCode;
		yield return StartCoroutine(sendRequestsToServer());
		
		
		if(result == 1) {
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			//デバイスコードからDBの中のuserID,account_codeをゲット
			UnityEngine.PlayerPrefs.SetString("user_id",dict["user_id"].ToString());
			// userID is replaced with the account tied to this device, so requests made after this
			// coroutine use that account.
			userID = dict["user_id"].ToString();
			
			UnityEngine.PlayerPrefs.SetString("account_code",dict["account_code"].ToString());
			accountCode = dict["account_code"].ToString();
			
			UnityEngine.PlayerPrefs.SetString("device_code",deviceCode);
		}
	}


	/* 自分の合言葉取得 */
	public IEnumerator queryUserInheritCode (){
		url = serverUrl +"InheritCode/entryInheritCode?user_id="+userID;
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if(result == 1) {
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			// Unlike getUserEnterInheritCode, this method writes the properties file without
			// checking the platform.
			getUserInheritCode = dict["inherit_code"].ToString();
			//ローカル上にも情報保存しておく
			UnityEngine.PlayerPrefs.SetString("account_code",dict["account_code"].ToString());
			accountCode = dict["account_code"].ToString();
			
			UnityEngine.PlayerPrefs.SetString("properties_code",getUserInheritCode);
			//プロパティファイルを作成
			GetUserData.saveAndroidUserData("/pokesakaProperties/data",propertiesFileName,getUserInheritCode);
		}
	}
	
	public IEnumerator getEnterInheritCode ( String uid) {
		// A local url hides the shared field, which keeps its previous value. www is built
		// directly and awaited through waitForResponse, then networkErrorStartScene runs with
		// false before result is checked.
		String url = serverUrl +"InheritCode/entryInheritCode?user_id="+uid;
		www = new WWW (url);
		yield return StartCoroutine( waitForResponse(www));
		yield return StartCoroutine( networkErrorStartScene(www,false));
		
		
		if(result == 1) {
			UnityEngine.Debug.Log("ゲット::::"+uid);
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			getUserInheritCode = dict["inherit_code"].ToString();
			//account_codeとかinherit_codeをローカルに保存しておく--------------------
			UnityEngine.PlayerPrefs.SetString("account_code",dict["account_code"].ToString());
			accountCode = dict["account_code"].ToString();
			
			UnityEngine.PlayerPrefs.SetString("properties_code",getUserInheritCode);
			//プロパティファイルを作成
			GetUserData.saveAndroidUserData("/pokesakaProperties/data",propertiesFileName,getUserInheritCode);
		}
	}
	
	
	/*login用合言葉入力 */
	public IEnumerator getUserLoginInheritCode ( ) {
		
		// Looks up the account that owns existsUserInheritCode, which must be set before this
		// runs; no user_id is sent.
		url = serverUrl+"InheritCode/checkUserInheritCode?inherit_code="+existsUserInheritCode;
		yield return StartCoroutine(sendRequestsToServer());
		
		
		if(result == 1) {
			Dictionary<string, object> dict = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			//合言葉が存在するデバイスのuser_id取得
			UnityEngine.PlayerPrefs.SetString("user_id",dict["user_id"].ToString());
			userID = dict["user_id"].ToString();
			//各情報をローカルに保存しておく
			UnityEngine.PlayerPrefs.SetString("account_code",dict["account_code"].ToString());
			accountCode = dict["account_code"].ToString();
			// The current server_time from admin is saved under the ShowPlayerList key, so admin
			// must already hold that entry.
			UnityEngine.PlayerPrefs.SetString("ShowPlayerList",admin["server_time"].ToString());
		}
	}
}
