/*
 * Downloads event banner images into atlas objects and runs the admin and request round-trips with
 * the game server. The request coroutines share the class fields url, www and result: a caller
 * sets url, a sender appends account parameters, waits through waitForResponse and networkError,
 * and callers then continue only when result is 1. Most wrappers first refresh the admin settings
 * with sendAdminBackGround, whose adminParse fills admin, maintenance_detail, the special flags
 * and the asset bundle base URLs, and which can stop the session for maintenance, an outdated app
 * or a cache reset. The wrappers show the loading panel while they work and hide it in the paths
 * shown in each.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ixledorUS;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityScript.Lang;

public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Fetches column banner id; with makeUIAtlas it first adds a child atlas named
	/// "columnbanner"+id under resourceManager and returns at once if that child already exists, so
	/// a repeated request does nothing. The "?time=" suffix carries the escaped current time, so
	/// every request URL differs. A failure is retried until errorCount reaches 2 and then fails
	/// once more: at most three attempts, after which the new atlas is destroyed and the loop exits
	/// with result still 0.
	/// </summary>
	public IEnumerator loadBannerTexture2(int width,int height,string id,bool makeUIAtlas){
		
		Transform instancedObj = null;
		if (makeUIAtlas) {
			if (resourceManager.transform.Find ("columnbanner" + id)) {
				yield break;
			}
			instancedObj = Instantiate (baseBannerAtlas2) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = "columnbanner" + id;
		}

		var url = assetBundleEventUrl+"eventBanner/column"+id+".png" + "?time=" + WWW.EscapeURL(DateTime.Now.ToString());
		WWW www = null;
		var result = 0;
		var errorCount = 0;
		while (result == 0) {
			www = new WWW (url);
			yield return StartCoroutine (waitForResponse (www));
			if (www == null || www.error != null) {
				if (errorCount >= 2) {
					if (makeUIAtlas) Destroy (instancedObj.gameObject);
					if (debugMode) {
						Debug.Log (languageControlScript.getWord ("719") + url);
					} else {
						Debug.Log (languageControlScript.getWord ("720"));
					}
					break;
				}
				if (debugMode) {
					Debug.Log ("error= " + www.error + " URL= " + url);
				}
				errorCount++;
			} else {
				result = 1;
			}
		}
		
		if (result == 1) {
			if (makeUIAtlas) {
				// The new texture takes width and height as its starting size, and
				// LoadImageIntoTexture then fills it with the downloaded image before the material
				// becomes the atlas sprite material.
				Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D (width, height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture ((Texture2D)material.mainTexture);
				((UIAtlas)instancedObj.gameObject.GetComponent (typeof(UIAtlas))).spriteMaterial = material;
			}
		}
		
		yield break;
		
	}

	/// <summary>
	/// Same flow as loadBannerTexture2, but the child atlas is named "writerbanner"+id and the
	/// image comes from the writer path.
	/// </summary>
	public IEnumerator loadBannerTexture3(int width,int height,string id,bool makeUIAtlas){
		
		Transform instancedObj = null;
		if (makeUIAtlas) {
			if (resourceManager.transform.Find ("writerbanner" + id)) {
				yield break;
			}
			instancedObj = Instantiate (baseBannerAtlas2) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = "writerbanner" + id;
		}

		var url = assetBundleEventUrl+"eventBanner/writer"+id+".png" + "?time=" + WWW.EscapeURL(DateTime.Now.ToString());
		WWW www = null;
		var result = 0;
		var errorCount = 0;
		while (result == 0) {
			www = new WWW (url);
			yield return StartCoroutine (waitForResponse (www));
			if (www == null || www.error != null) {
				if (errorCount >= 2) {
					if (makeUIAtlas) Destroy (instancedObj.gameObject);
					if (debugMode) {
						Debug.Log (languageControlScript.getWord ("719") + url);
					} else {
						Debug.Log (languageControlScript.getWord ("720"));
					}
					break;
				}
				if (debugMode) {
					Debug.Log ("error= " + www.error + " URL= " + url);
				}
				errorCount++;
			} else {
				result = 1;
			}
		}
		
		if (result == 1) {
			if (makeUIAtlas) {
				Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D (width, height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture ((Texture2D)material.mainTexture);
				((UIAtlas)instancedObj.gameObject.GetComponent (typeof(UIAtlas))).spriteMaterial = material;
			}
		}
		
		yield break;
		
	}
	
	/// <summary>
	/// Same flow, built from baseBannerAtlas3 and named "banner"+id. loadBannerTexture5 uses that
	/// name and URL too, so an atlas made by either method for an id makes the other return at
	/// once.
	/// </summary>
	public IEnumerator loadBannerTexture4(int width,int height,string id,bool makeUIAtlas){
		
		Transform instancedObj = null;
		if (makeUIAtlas) {
			if (resourceManager.transform.Find ("banner" + id)) {
				yield break;
			}
			instancedObj = Instantiate (baseBannerAtlas3) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = "banner" + id;
		}

		var url = assetBundleEventUrl+"eventBanner/banner"+id+".png" + "?time=" + WWW.EscapeURL(DateTime.Now.ToString());
		WWW www = null;
		var result = 0;
		var errorCount = 0;
		while (result == 0) {
			www = new WWW (url);
			yield return StartCoroutine (waitForResponse (www));
			if (www == null || www.error != null) {
				if (errorCount >= 2) {
					if (makeUIAtlas) Destroy (instancedObj.gameObject);
					if (debugMode) {
						Debug.Log (languageControlScript.getWord ("719") + url);
					} else {
						Debug.Log (languageControlScript.getWord ("720"));
					}
					break;
				}
				if (debugMode) {
					Debug.Log ("error= " + www.error + " URL= " + url);
				}
				errorCount++;
			} else {
				result = 1;
			}
		}
		
		if (result == 1) {
			if (makeUIAtlas) {
				Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D (width, height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture ((Texture2D)material.mainTexture);
				((UIAtlas)instancedObj.gameObject.GetComponent (typeof(UIAtlas))).spriteMaterial = material;
			}
		}
		
		yield break;
		
	}


	/// <summary>
	/// Same flow as loadBannerTexture4 but instantiated from baseBannerAtlas4.
	/// </summary>
	public IEnumerator loadBannerTexture5(int width,int height,string id,bool makeUIAtlas){
		
		Transform instancedObj = null;
		if (makeUIAtlas) {
			if (resourceManager.transform.Find ("banner" + id)) {
				yield break;
			}
			instancedObj = Instantiate (baseBannerAtlas4) as Transform;
			instancedObj.transform.parent = resourceManager.transform;
			instancedObj.name = "banner" + id;
		}

		var url = assetBundleEventUrl+"eventBanner/banner"+id+".png" + "?time=" + WWW.EscapeURL(DateTime.Now.ToString());
		WWW www = null;
		var result = 0;
		var errorCount = 0;
		while (result == 0) {
			www = new WWW (url);
			yield return StartCoroutine (waitForResponse (www));
			if (www == null || www.error != null) {
				if (errorCount >= 2) {
					if (makeUIAtlas) Destroy (instancedObj.gameObject);
					if (debugMode) {
						Debug.Log (languageControlScript.getWord ("719") + url);
					} else {
						Debug.Log (languageControlScript.getWord ("720"));
					}
					break;
				}
				if (debugMode) {
					Debug.Log ("error= " + www.error + " URL= " + url);
				}
				errorCount++;
			} else {
				result = 1;
			}
		}
		
		if (result == 1) {
			if (makeUIAtlas) {
				Material material = new Material (Shader.Find ("Unlit/Transparent Colored"));
				Texture2D texture = new Texture2D (width, height, TextureFormat.RGB565, false);
				material.mainTexture = texture;
				www.LoadImageIntoTexture ((Texture2D)material.mainTexture);
				((UIAtlas)instancedObj.gameObject.GetComponent (typeof(UIAtlas))).spriteMaterial = material;
			}
		}
		
		yield break;
		
	}


	public IEnumerator sendAdmin(){
		url = serverUrl + adminURL+"?user_id=" + userID;
		yield return StartCoroutine (multiSendRequestsToServer ());
		if (result == 1)
			yield return StartCoroutine (adminParse ());
	}

	/// <summary>
	/// With multi true, the background admin call is skipped (useAdmin false), so the admin data is
	/// fetched and parsed once. With multi false, sendRequestsToServer runs sendAdminBackGround
	/// before the request.
	/// </summary>
	public IEnumerator sendAdmin(bool multi){
		url = serverUrl + adminURL+"?user_id=" + userID;
		if (multi)
			yield return StartCoroutine (multiSendRequestsToServer (false));
		else
			yield return StartCoroutine (sendRequestsToServer ());
		if (result == 1)
			yield return StartCoroutine (adminParse ());
	}
	
	public IEnumerator sendAdminBackGround(){
		// Builds a local url, so the shared url field that a caller prepared for the request that
		// follows stays untouched. String.Concat turns the bool into text, giving
		// "&inherit_debug=True".
		var url = String.Concat(serverUrl, adminURL, "?user_id=", userID, "&account_code=", accountCode);
		//inherit_debugした時は
		//  がわれるDebugNG対策
		if (inheritDebugMode)
			url = String.Concat (url, "&inherit_debug=", inheritDebugMode);
		if (debugMode) {
			Debug.Log ("url=" + url);
		}
		www = new WWW (url);
		yield return StartCoroutine (waitForResponse (www));
		yield return StartCoroutine (networkError (www, true));
		if (result == 1)
			yield return StartCoroutine (adminParse ());
	}


	/// <summary>
	/// Loads admin settings without a user_id and without adminParse, so no maintenance, version or
	/// cache gate runs. It only stores admin, maintenance_detail and the special flags. In debug
	/// mode it uses a fixed development host instead of serverUrl.
	/// </summary>
	public IEnumerator sendAdminForStartScene(){
		
		string stringUrl;
		if (!debugMode) {
			stringUrl = serverUrl + adminURL;
		} else {
			stringUrl = "http://dev-server.example/soccer/" + adminURL;
		}
		if (debugMode) {
			Debug.Log ("url=" + stringUrl);
		}
		www = new WWW (stringUrl);
		yield return StartCoroutine (waitForResponse (www));
		yield return StartCoroutine (networkError (www, false));
		if (result == 1) {
			Dictionary<string, object> adminObj = MiniJSON_pksc.Json.Deserialize (www.text) as Dictionary<string, object>;
			//管理画面からとってくるadminの変数で使いとこあるから保管しとく
			admin = adminObj;
			// The response must contain "maintenance_detail"; the dictionary indexer throws on a
			// missing key.
			maintenance_detail = admin ["maintenance_detail"] as Dictionary<string, object>;
		
			//入力できなくなる画面でるかでないか
			//スペシャルフラグのチェック
			specialFlag = specialFlgCheck ();
		
			
				
			if (admin.ContainsKey (specialFlagStringKindle)) {
				specialFlagKindle = UnityBuiltins.parseInt (admin [specialFlagStringKindle].ToString ());
			}
		}
	}

	/// <summary>
	/// Returns 1 when admin lacks "newSpecial_flg_version" or when its float value differs from
	/// bundleVersion, and 0 only on an exact match. For example, bundleVersion 1.2 with "1.3" gives
	/// 1, and with "1.2" gives 0. admin must already be set.
	/// </summary>
	public int specialFlgCheck(){
		//特別フラグ
		//adminで更新する値
		//バンドルバージョンが低くて、adminのspecial_flg_versionと値がかわってたらみなす
		var checkSpecialFlag = 0;
		if (admin.ContainsKey ("newSpecial_flg_version")) {
			var adminSpecialFlgVersion = UnityBuiltins.parseFloat (admin ["newSpecial_flg_version"].ToString ());
			if (bundleVersion != adminSpecialFlgVersion) {
				checkSpecialFlag = 1;
			} else {
				checkSpecialFlag = 0;
			}
		} else {
			checkSpecialFlag = 1;
		}
		return checkSpecialFlag;
	}
	
	
	//文字列解析
	public IEnumerator adminParse(){
		// Accepts two response shapes. In the first, the settings are wrapped under "0" and
		// "server_time" sits beside them; server_time is copied into admin, and Add throws if the
		// wrapped settings already contain that key. In the second, the settings are at the top
		// level.
		Dictionary<string ,object> adminObj = MiniJSON_pksc.Json.Deserialize( www.text) as Dictionary<string,  object>;
		if (adminObj.ContainsKey ("0")) {
			// In the wrapped shape maintenance_detail is not reassigned, so it keeps the value
			// from an earlier parse.
			admin = adminObj ["0"] as Dictionary<string, object>;
			admin.Add ("server_time", adminObj ["server_time"]);
		} else {
			admin = adminObj;
			maintenance_detail = admin ["maintenance_detail"] as Dictionary<string, object>;
			//debugモード
			if (debugMode) {
				maintenance_detail ["league"] = 0;
				maintenance_detail ["tour"] = 0;
				maintenance_detail ["inherit_code"] = 0;
				maintenance_detail ["userMatch"] = 0;
			}
		}
		//maintenance
		var spUserFlg = false;
		// "maintenance_free_user" is a comma-separated list of user IDs compared exactly with the
		// stored user_id, without trimming. "100,200" matches "200" but not " 200". The flag is
		// recomputed on every parse, so a user dropped from the list loses it.
		if (admin.ContainsKey ("maintenance_free_user") && (admin ["maintenance_free_user"] != null) && (admin ["maintenance_free_user"].ToString () != string.Empty) && (PlayerPrefs.HasKey ("user_id"))) {
			var mineUser = PlayerPrefs.GetString( "user_id");
			var spUsersStr = admin ["maintenance_free_user"].ToString ();
			var spUsers = spUsersStr.Split (char.Parse (","));
			for (var i = 0; i < spUsers.Length; i++) {
				if (mineUser == spUsers [i]) {
					spUserFlg = true;
				}
			}
		}
		superUserDebbugger = spUserFlg;
		//入力できなくなる画面でるかでないか
		//スペシャルフラグのチェック
		specialFlag = specialFlgCheck ();
		
		
		
		if (admin.ContainsKey (specialFlagStringKindle)) {
			specialFlagKindle = UnityBuiltins.parseInt (admin [specialFlagStringKindle].ToString ());
		}

		// アセットバンドルを一時的に止めたい
		if (admin["maintenance_flg"].ToString() == "1"  && !debugMode) {
			if (!spUserFlg) {
				yield return StartCoroutine (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).openInfoPopUp 
				                             (admin ["maintenance_word"].ToString ()));
				Application.LoadLevelAsync(0);
				while (true) {
					yield return null;
				}
			}
			else{
				admin["maintenance_flg"] = 0;
				maintenance_detail ["league"] = 0;
				maintenance_detail ["tour"] = 0;
				maintenance_detail ["inherit_code"] = 0;
				maintenance_detail ["userMatch"] = 0;
			}
		}

		// spUserのメンテナンスアンロック
		if (spUserFlg && admin.ContainsKey ("spUserMaintenace_flgs") && (admin ["spUserMaintenace_flgs"] != null) && (admin ["spUserMaintenace_flgs"].ToString () != string.Empty)){
			var spUserMaintenace_flgStr = admin ["spUserMaintenace_flgs"].ToString ();
			var spUserMaintenace_flgStrs = spUserMaintenace_flgStr.Split (char.Parse (","));
			for (var i = 0; i < spUserMaintenace_flgStrs.Length; i++) {
				NDebug.NDebugLog("keys::::::" + spUserMaintenace_flgStrs[i]);
				if(maintenance_detail.ContainsKey(spUserMaintenace_flgStrs[i])){
					NDebug.NDebugLog("Unlock::::" + spUserMaintenace_flgStrs[i]);
					maintenance_detail[spUserMaintenace_flgStrs[i]] = 0;
				}
			}
		}

		
		//ゲームバージョンチェック
		float appVersion;//アプリバージョン
		// In guideScene an "old_app_version" entry takes the place of "app_version" and also
		// replaces storeUrl.
		if( Application.loadedLevelName == "guideScene" && admin.ContainsKey("old_app_version")  ){//チュートリアルシーンで古いバージョンの値があるならそちらをつかう
			appVersion = UnityBuiltins.parseFloat (admin["old_app_version"].ToString ());
			storeUrl = "https://play.google.com/store/apps/details?id=com.example.guideapp";
		}else{
			appVersion = UnityBuiltins.parseFloat (admin ["app_version"].ToString ());
		}
		// On Android, isRestore becomes true when the server's restore target equals
		// bundle_identifier or appears in restore_identifiers. An empty bundle_identifier never
		// matches. Matching searches for ",id," after a trailing comma is appended, so every entry
		// needs a comma before it: ",a,b" becomes ",a,b," and both a and b match. isRestore is
		// only ever set to true here.
		if (SystemInfo.operatingSystem.Contains ("Android") && admin.ContainsKey ("restore_target") && admin ["restore_target"] != null) {
			var identifiersStr = restore_identifiers + ",";
			restore_target_identifier = admin ["restore_target"].ToString ();
			if (bundle_identifier != string.Empty){
				if (restore_target_identifier == bundle_identifier || identifiersStr.IndexOf("," + bundle_identifier + ",") != -1){
					isRestore = true;
				}
			}
		}
		
		// A server app version newer than bundleVersion shows the platform's update message, opens
		// storeUrl, reloads scene 0 and suspends forever, unless isRestore is set.
		if (appVersion > bundleVersion && !isRestore) {
			if (SystemInfo.operatingSystem.Contains ("Android") ){
				yield return StartCoroutine (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).openInfoPopUp 
				                             (languageControlScript.getWord ("724")));
			}else{
				yield return StartCoroutine (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).openInfoPopUp 
				                             (languageControlScript.getWord ("725")));
			}
			Application.OpenURL (storeUrl);
			
			Application.LoadLevelAsync(0);
			while (true) {
				yield return null;
			}

		}

		//アセットバンドルだめにする
		if (admin.ContainsKey ("bundle_crear_counter")) {
			if (PlayerPrefs.HasKey ("bundle_crear_counter")) {
				if (PlayerPrefs.GetInt ("bundle_crear_counter") < UnityBuiltins.parseInt (admin ["bundle_crear_counter"].ToString ())) {
					yield return StartCoroutine (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).openInfoPopUp 
					                             (languageControlScript.getWord ("726")));
					Caching.CleanCache ();//キャッシュを完全消去してからタイトルへ
					PlayerPrefs.SetInt ("bundle_crear_counter",  UnityBuiltins.parseInt (admin ["bundle_crear_counter"].ToString ()));
					Application.LoadLevelAsync(1);
				}
			} else {
				PlayerPrefs.SetInt ("bundle_crear_counter",  UnityBuiltins.parseInt (admin ["bundle_crear_counter"].ToString ()));
			}
		}
		// A non-empty asset bundle URL replaces all three base URLs, so banner and bundle
		// downloads made after this parse use the new host.
		if (admin.ContainsKey ("assetbundle_url") && admin ["assetbundle_url"].ToString () != string.Empty) {
			assetBundleUrl = admin ["assetbundle_url"].ToString ();
			assetBundleEventUrl = assetBundleUrl;
			assetBundleCharacterUrl = assetBundleUrl;
		}
		yield return null;
	}

	public IEnumerator multiSendRequestsToServer(){
		yield return StartCoroutine (multiSendRequestsToServer (true));
	}
	/// <summary>
	/// The loading panel stays visible when sendRequests ends with result 1 or -1, leaving it to
	/// later code to hide it; any other result, or a failed admin step, hides it here.
	/// </summary>
	public IEnumerator multiSendRequestsToServer(bool useAdmin){
		//active true
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, true);

		if (useAdmin)
			yield return StartCoroutine (sendAdminBackGround ());
		else
			result = 1;
		if (result == 1) {
			yield return StartCoroutine (sendRequests ());
			if (result != 1 && result != -1) {
				//active falsle
				NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
			}

		} else {
			//active falsle
			NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
		}
	}
	/// <summary>
	/// Unlike the multi variant, this hides the loading panel on every path, whether or not the
	/// request ran.
	/// </summary>
	public IEnumerator sendRequestsToServer(){
		//active true
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, true);

		yield return StartCoroutine (sendAdminBackGround ());
		if (result == 1)
			yield return StartCoroutine (sendRequests ());

		//active falsle
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
	}

	/// <summary>
	/// Same as sendRequestsToServer but uses sendRequestsNoParam, so the prepared url must already
	/// end in "?" or "&amp;".
	/// </summary>
	public IEnumerator sendRequestsToServerNoParam(){
		//active true
		
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, true);
		yield return StartCoroutine (sendAdminBackGround ());
		if (result == 1)
			yield return StartCoroutine (sendRequestsNoParam ());
		//active falsle
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
	}

	/// <summary>
	/// On success the loading panel is left visible, as in multiSendRequestsToServer; it is hidden
	/// only when the admin step or the download does not end with result 1.
	/// </summary>
	public IEnumerator multiLoadAssetBundle(int assetVersion){
		//active true
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, true);
		
		yield return StartCoroutine (sendAdminBackGround ());
		if (result == 1) {
			yield return StartCoroutine (sendAssetBundle (assetVersion));
			if (result != 1) {
				//active falsle
				NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
			}
			
		} else {
			//active falsle
			NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
		}
	}
	public IEnumerator loadAssetBundle(int assetVersion){
		//active true
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, true);
		
		yield return StartCoroutine (sendAdminBackGround ());
		
		if (result == 1)
			yield return StartCoroutine (sendAssetBundle (assetVersion));
		//active falsle
		NGUITools.SetActive (((UIControlScript)this.gameObject.GetComponent (typeof(UIControlScript))).loadingPanel.gameObject, false);
	}

	/// <summary>
	/// Downloads the bundle at the shared url. LoadFromCacheOrDownload reuses a cached copy when
	/// that url is already cached under assetVersion. Only a failure goes through networkError;
	/// success sets result to 1 directly.
	/// </summary>
	public IEnumerator sendAssetBundle(int assetVersion){
		if (debugMode) {
			Debug.Log ("url=" + url);
		}
		www = WWW.LoadFromCacheOrDownload (url, assetVersion);
		yield return StartCoroutine (waitForResponse (www));
		if (www == null || www.error != null) {
				
			yield return StartCoroutine (networkError (www, true));
		} else {
			result = 1;
		}
	}

	public IEnumerator sendRequestsToServerAsync(){
		// Appends to the shared url in place, so the caller must set a fresh url before each call
		// or the parameters pile up.
		url = url + "&account_code=" + accountCode;
		//inherit_debugした時は
		//  がわれるDebugNG対策
		if (inheritDebugMode)
			url = url + "&inherit_debug=" + inheritDebugMode;
		
		if (debugMode) {
			Debug.Log ("url=" + url);
		}
		www = new WWW (url);
		yield return StartCoroutine (waitForResponse (www));
		// Passes false to networkError where sendRequests passes true; this is the only difference
		// between the two.
		yield return StartCoroutine (networkError (www, false));
	}

	/// <summary>
	/// Appends account_code and, in inherit-debug mode, "&amp;inherit_debug=True" to the shared
	/// url. The caller must therefore rebuild url before each call.
	/// </summary>
	public IEnumerator sendRequests(){

		url = url + "&account_code=" + accountCode;
		//inherit_debugした時は
		//  がわれるDebugNG対策
		if (inheritDebugMode)
			url = url + "&inherit_debug=" + inheritDebugMode;
		
		if (debugMode) {
			Debug.Log ("url=" + url);
		}
		www = new WWW (url);
		yield return StartCoroutine (waitForResponse (www));
		yield return StartCoroutine (networkError (www,true));

	}
	public IEnumerator sendRequestsNoParam(){
		// Adds "account_code=" with no separator, so url must already end with "?" or "&".
		url = url + "account_code=" + accountCode;
		//inherit_debugした時は
		//  がわれるDebugNG対策
		if (inheritDebugMode)
			url = url + "&inherit_debug=" + inheritDebugMode;
		
		if (debugMode) {
			Debug.Log ("url=" + url);
		}
		www = new WWW (url);
		yield return StartCoroutine (waitForResponse (www));
		yield return StartCoroutine (networkError (www,true));

	}

}
