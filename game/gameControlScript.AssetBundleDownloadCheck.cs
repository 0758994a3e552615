/*
 * Collects every character, coach, sound, uniform, combo param, scout-man and UI atlas bundle
 * whose dataControlScript check returns false into one name-to-version dictionary, stores its size
 * in dataControlScript.allDownLoadCount, starts execDownlaod with it and waits on
 * DownloadingAssetBundle. After that wait it hides the download panel, loads the atlas and sound
 * bundles that now pass their checks, and starts background loads of character images for the
 * leader, login bonus rewards, open challenge events and scout guests. Those later loads are
 * started without being awaited, so the coroutine can finish before they do.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public partial class gameControlScript : MonoBehaviour
{

	IEnumerator checkDownstatus()
	{
		// Keys are bundle names and values are versions, so a name queued twice keeps one entry
		// (the last version written) and allDownLoadCount counts distinct bundles only.
		Dictionary<string, object> downOriginalData = new Dictionary<string, object>();
		foreach (Dictionary<string, object> player in DataControlBase.player_img.Values) {
			// player_img_id is left-padded with zeros to four characters, e.g. 12 becomes "0012"
			// and the bundle name "0012_00"; longer ids pass through unchanged.
			string buf_id = player ["player_img_id"].ToString ();
			while (buf_id.Length<4) buf_id = "0" + buf_id;
			// The version is taken per record from getCharacterVersion, so two records can need
			// different versions of their bundles.
			int ver = getCharacterVersion (player);				
			if (gameObject.GetComponent<dataControlScript> ().checkCharacterAssetBundle (buf_id + "_00", ver) == false) {
				Debug.Log (languageControlScript.getWord ("1281"));
				downOriginalData [buf_id + "_00"] = ver;
			}
		}
		foreach (Dictionary<string, object> coach in dataControlScript.m_coach.Values) {
			// Coach ids are offset by 9000 instead of padded, e.g. coach_id 3 gives "9003_00"; a
			// coach_id that is not an integer makes int.Parse throw and ends the coroutine.
			string buf_id = (int.Parse (coach ["coach_id"].ToString ()) + 9000).ToString ();			
			int ver = getCharacterVersion (coach);			
			if (gameObject.GetComponent<dataControlScript> ().checkCharacterAssetBundle (buf_id + "_00", ver) == false) {					
				downOriginalData [buf_id + "_00"] = ver;
			}
		}
        // Sound bundles "02" through "06" at fixed version 1; the "0" prefix yields two digits
        // only while the loop bound stays below 10.
        for (int sound = 2; sound <= 6; sound++) {		
			string buf_id = "0" + sound;
			int ver = 1;
			if (gameObject.GetComponent<dataControlScript> ().checkSoundAssetBundle (buf_id, ver) == false) {
				downOriginalData [buf_id] = ver;
			}
		}
        // The uniform version starts from the cached PlayerPrefs value, or 4 when none is cached.
        int bufUniformVersion;
        if (PlayerPrefs.HasKey("uniformVersionCache")==true){
            bufUniformVersion = PlayerPrefs.GetInt("uniformVersionCache");
        }else{
            bufUniformVersion = 4;
        }
        int bufMaintenentUniformVersion;
        // The maintenance detail may supply a version too, with the same default of 4; a value
        // that is not an integer makes int.Parse throw.
        if (dataControlScript.maintenance_detail.ContainsKey("uniformVersionChange")==true){ 
            bufMaintenentUniformVersion = int.Parse( dataControlScript.maintenance_detail["uniformVersionChange"].ToString() );
        }else{
            bufMaintenentUniformVersion = 4;            
        }
        // The cache only moves upward: cache 5 and maintenance 7 stores and uses 7, while cache 8
        // and maintenance 7 keeps 8 and writes nothing.
        if (bufUniformVersion < bufMaintenentUniformVersion){
            bufUniformVersion = bufMaintenentUniformVersion;
            PlayerPrefs.SetInt("uniformVersionCache", bufUniformVersion);
        }
		// uniformIDs is a comma list; each id is padded to three digits, e.g. "7" becomes
		// "team_007", and an empty entry from a stray comma would become "team_000".
		string[] uniformList = bookControlScript.uniformIDs.Split (char.Parse (","));
		foreach (string uniform_id in uniformList) {
			string buf_id = uniform_id;
			while (buf_id.Length<3) buf_id = "0" + buf_id;
			// Every uniform bundle is checked against the same single version computed above.
			int ver = bufUniformVersion;
			if (gameObject.GetComponent<dataControlScript> ().checkUniformAssetBundle ("team_" + buf_id, ver) == false) {
                downOriginalData["team_" + buf_id] = ver;
			}
		}
        // Twenty-one combo param bundles, "param_01" through "param_21", all at version 1.
        for (int i = 1; i <= 21; i++) {
			string buf_id = i.ToString ();
			while (buf_id.Length<2) buf_id = "0" + buf_id;
			int ver = 1;
			if (gameObject.GetComponent<dataControlScript> ().checkComboParamAssetBundle ("param_" + buf_id, ver) == false) {					
				downOriginalData ["param_" + buf_id] = ver;
			}
		}
        // ゲスト画像読み込み
        foreach (Dictionary<string, object> guestPlayerInfo in DataControlBase.scout.Values) {															
			string buf_id = guestPlayerInfo ["scout_id"].ToString();	
			int ver = 1;
			// Scout ids "4" and "9" are excluded here and again in the scout-man preload loop near
			// the end; the two lists must stay in step or a bundle is downloaded but never loaded,
			// or loaded without a download.
			if (buf_id != "4" && buf_id != "9") {
				if (gameObject.GetComponent<dataControlScript> ().checkoadScoutManAssetBundleAssetBundle ("9000_01_scout" + buf_id, ver) == false) {	
					downOriginalData["9000_01_scout" + buf_id] = ver;
				}
			}
		}
        // All eight atlases share one version; the check takes the bare atlas name, but the
        // download key carries the "UIATLS_" prefix, which is how these entries are told apart
        // from the other kinds in the dictionary.
        int uiAssetVersion = dataControlScript.uiAssetBundleDownlaodVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("achievementAtlas01", uiAssetVersion) == false)
            downOriginalData["UIATLS_achievementAtlas01"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("ComboBookAtlas01", uiAssetVersion) == false)
           downOriginalData["UIATLS_ComboBookAtlas01"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("EditAtlas01", uiAssetVersion) == false)
            downOriginalData["UIATLS_EditAtlas01"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("OtherAtlas01", uiAssetVersion) == false)
            downOriginalData["UIATLS_OtherAtlas01"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("playerDetailAtlas", uiAssetVersion) == false)
            downOriginalData["UIATLS_playerDetailAtlas"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("pokeLeaguerAtlas01", uiAssetVersion) == false)
            downOriginalData["UIATLS_pokeLeaguerAtlas01"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("EnqeteAtlas", uiAssetVersion) == false)
            downOriginalData["UIATLS_EnqeteAtlas"] = uiAssetVersion;
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("bingoAtlas", uiAssetVersion) == false)
            downOriginalData["UIATLS_bingoAtlas"] = uiAssetVersion;
        
		// The count is published before any download starts, so code reading allDownLoadCount sees
		// the full total from the first frame.
		dataControlScript.allDownLoadCount = downOriginalData.Count;
        NDebug.NDebugLog("donwloadSize:::::" + dataControlScript.allDownLoadCount);
        // execDownlaod runs unawaited; only DownloadingAssetBundle is awaited, so the code below
        // resumes when that coroutine ends, whatever state execDownlaod is in.
        StartCoroutine (execDownlaod (downOriginalData));
		yield return StartCoroutine (DownloadingAssetBundle (downOriginalData.Count));

        // After the panel is hidden, the atlas and sound blocks below re-run the same checks and
        // load only bundles that now pass, so a bundle still failing its check is skipped without
        // any message.
        UIControl.commonPanel.transform.Find("downloadPanel").gameObject.SetActive(false);

        // UIAtlasの読み込み
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("achievementAtlas01", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("achievementAtlas01", uiAssetVersion));
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("ComboBookAtlas01", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("ComboBookAtlas01", uiAssetVersion)); 
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("EditAtlas01", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("EditAtlas01", uiAssetVersion));
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("OtherAtlas01", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("OtherAtlas01", uiAssetVersion));
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("playerDetailAtlas", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("playerDetailAtlas", uiAssetVersion));
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("pokeLeaguerAtlas01", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("pokeLeaguerAtlas01", uiAssetVersion));
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("EnqeteAtlas", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("EnqeteAtlas", uiAssetVersion));
        if (gameObject.GetComponent<dataControlScript>().checkUIAtlasAssetBundle("bingoAtlas", uiAssetVersion) == true)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadUIAtlasAssetBundle("bingoAtlas", uiAssetVersion));

        // Sound bundles are loaded at version 1 with the numeric index passed as a third argument
        // alongside the "0N" name.
        for (int sound = 2; sound <= 6; sound++) {
            string s_index = "0" + sound;
            int ver = 1;
            if (gameObject.GetComponent<dataControlScript>().checkSoundAssetBundle(s_index, ver) == true)
                StartCoroutine(gameObject.GetComponent<dataControlScript>().loadSoundAssetBundle( s_index, 1, sound ));
		}
        // The leader's unique id is mapped through playerUniqueIDToID and used as the player_img
        // key; a key missing from player_img throws KeyNotFoundException.
        string login_playerID = dataControlScript.playerUniqueIDToID(DataControlBase.user["leader_player_unique_id"].ToString()).ToString();
        Dictionary<string, object> bufPlayer = DataControlBase.player_img[login_playerID] as Dictionary<string, object>;
        string buf_playerID = bufPlayer["player_img_id"].ToString() ;
        while (buf_playerID.Length<4) buf_playerID = "0" + buf_playerID;
        int buf_version = getCharacterVersion(bufPlayer);
        // Presence here is tested by a child named "<id>_00" under resourceManager rather than by
        // the bundle check, so an image already instantiated is not loaded twice.
        if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find(buf_playerID + "_00") == null)
            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadCharacterAssetBundle(buf_playerID + "_00",
                                                                                                 buf_version, true));
        // When PlayerPrefs has no "ttrGameInfo" key, the fixed player_img entry "4245" is
        // preloaded as well, by the same padding and lookup rules.
        if (PlayerPrefs.HasKey("ttrGameInfo") == false) {
            Dictionary<string, object> bufTacticsPlayer = DataControlBase.player_img["4245"] as Dictionary<string, object>;
            string buf_playerID2 = bufTacticsPlayer["player_img_id"].ToString();
            while (buf_playerID2.Length < 4) buf_playerID2 = "0" + buf_playerID2;
            int buf_version2 = getCharacterVersion(bufTacticsPlayer);
            if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find(buf_playerID2 + "_00") == null)
                StartCoroutine(gameObject.GetComponent<dataControlScript>().loadCharacterAssetBundle(buf_playerID2 + "_00",
                                                                                                     buf_version2, true));
        }
        // ログインボーナスの初期画像ダウンロード
        Dictionary<string, object> loginDataBuf = dataControlScript.comeBackLoginBonus as Dictionary<string, object>;
        // comeBackLoginBonus may be null; when present, its "login_bonus_list" is read later
        // without a key check, so it must exist whenever the dictionary does.
        if (loginDataBuf != null) {
            // The reward log is used only when the key exists, is non-null and does not print as
            // an empty string.
            if (dataControlScript.comeBackLoginBonus.ContainsKey("login_bonus_log") == true &&
                dataControlScript.comeBackLoginBonus["login_bonus_log"] != null &&
                dataControlScript.comeBackLoginBonus["login_bonus_log"].ToString() != String.Empty) {
                 
                // 貰っているボーナスの中にスカウトがいたら、画像ダウンロード。
                Dictionary<string, object> bufRewardedLBonus = dataControlScript.comeBackLoginBonus["login_bonus_log"] as Dictionary<string, object>;                   
                if (bufRewardedLBonus.ContainsKey("scout_player") == true && bufRewardedLBonus["scout_player"] != null) {
                    // scout_player must hold a list whose items are dictionaries, each carrying
                    // m_player with a player_id that is a key in player_img.
                    List<object> bufRewardLScouts = bufRewardedLBonus["scout_player"] as List<object>;
                    foreach (Dictionary<string, object> rewardScout in bufRewardLScouts) {
                        Dictionary<string, object> infoScout = rewardScout["m_player"] as Dictionary<string, object> ;
                        Dictionary<string, object> buf_playerData = DataControlBase.player_img[infoScout["player_id"].ToString() ] as Dictionary<string, object>;
                        string buf_id = buf_playerData["player_img_id"].ToString();
                        while (buf_id.Length<4) buf_id = "0" + buf_id;
                        int ver = getCharacterVersion(buf_playerData);
                        if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find(buf_id + "_00") == null)
                            StartCoroutine(gameObject.GetComponent<dataControlScript>().loadCharacterAssetBundle(buf_id + "_00",
                                         ver, true));
                    }
                }
            }
            // この後ログインボーナス的に遷移する可能性がある時の事前読み込み
            foreach (Dictionary<string, object> login_data in (IEnumerable)loginDataBuf["login_bonus_list"]) {
				// Only item_type 2 entries are preloaded, and their item_id is used directly as
				// the player_img key.
				if (int.Parse (login_data ["item_type"].ToString ()) == 2) {
                    Dictionary<string, object> bufData = DataControlBase.player_img[login_data["item_id"].ToString() ] as Dictionary<string, object> ;
					string buf_id = bufData ["player_img_id"].ToString ();
					while (buf_id.Length<4) buf_id = "0" + buf_id;
					int ver = getCharacterVersion (bufData);
					if (gameObject.GetComponent<dataControlScript> ().resourceManager.transform.Find(buf_id + "_00")==null) 
						StartCoroutine (gameObject.GetComponent<dataControlScript> ().loadCharacterAssetBundle (buf_id + "_00", ver, true));
				}
			}
		}
        // The event login bonus gets the same item_type 2 preload as the comeback bonus above,
        // using the same lookup and padding.
        Dictionary<string, object> eventLoginDBuf = dataControlScript.eventLoginBonus as Dictionary<string, object>;
        if (eventLoginDBuf != null) {
            // この後ログインボーナス的に遷移する可能性がある時の事前読み込み
            foreach (Dictionary<string, object> login_data in (IEnumerable)eventLoginDBuf["login_bonus_list"]) {
                if (int.Parse(login_data["item_type"].ToString()) == 2) {
                    Dictionary<string, object> bufData = DataControlBase.player_img[login_data["item_id"].ToString()] as Dictionary<string, object>;
                    string buf_id = bufData["player_img_id"].ToString();
                    while (buf_id.Length < 4) buf_id = "0" + buf_id;
                    int ver = getCharacterVersion(bufData);
                    if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find(buf_id + "_00") == null)
                        StartCoroutine(gameObject.GetComponent<dataControlScript>().loadCharacterAssetBundle(buf_id + "_00",
                                     ver, true));
                }
            }
        }

        foreach (Dictionary<string, object> eventData in dataControlScript.challenge.Values) {
            // イベント期間内―または、そもそも定期開催(ServerTimeのEnd_timeがズレていない)　の場合のみ
            Dictionary<string, object> masterUnitBuf = eventData["master"] as Dictionary<string, object>;
			// A non-recurring event is skipped once local time plus timeShift seconds reaches
			// end_time: with end_time 12:00, local 11:50 and timeShift 900, the shifted 12:05 is
			// past it and the event is skipped.
			if (PKSC.EventChallengeFlag.IsNonEvent(masterUnitBuf) == false && DateTime.Now.AddSeconds (timeShift) >= getDateTime (masterUnitBuf ["end_time"].ToString ()) ) {
				continue;
			}
			// get PlayerのCharacterを画像事前Loadする。
			string[] get_playerIds = masterUnitBuf ["get_player_ids"].ToString ().Split (char.Parse (","));
			foreach (string player_id in get_playerIds) {
                // Each id is logged before lookup, so the last line logged identifies a key that
                // player_img lacks.
                Debug.Log(player_id);
                Dictionary<string, object> buf_playerData = DataControlBase.player_img[player_id] as Dictionary<string, object>;
				string buf_id = buf_playerData["player_img_id"].ToString();
				while (buf_id.Length<4) buf_id = "0" + buf_id;
				int ver = getCharacterVersion (buf_playerData);
				if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find(buf_id + "_00")==null)
					StartCoroutine (gameObject.GetComponent<dataControlScript> ().loadCharacterAssetBundle (buf_id + "_00", ver, true));
			}
		}
        // ゲスト画像事前Load
        foreach (Dictionary<string, object> guestPlayerInfo in DataControlBase.scout.Values) {
			Dictionary<string, object> guestInfo = guestPlayerInfo ["player"] as Dictionary<string, object>;		
            foreach (string key in guestInfo.Keys) {
                // Only values whose runtime type is exactly Dictionary<string, object> are taken
                // as guest player entries; scalar fields and any subclass instances are passed
                // over.
                if (guestInfo[key].GetType() == typeof(Dictionary<string, object>) ) {
                    Dictionary<string, object> udtGuestInfo = guestInfo[key] as Dictionary<string, object>;
					// Each guest entry must carry a player_id that is a key in player_img.
					Dictionary<string, object> buf_playerData = DataControlBase.player_img [udtGuestInfo ["player_id"].ToString()] as Dictionary<string, object>;
					string buf_id = buf_playerData ["player_img_id"].ToString ();
					while (buf_id.Length<4) buf_id = "0" + buf_id;
					int ver = getCharacterVersion (buf_playerData);
					if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find(buf_id + "_00") == null)
                        StartCoroutine (gameObject.GetComponent<dataControlScript> ().loadCharacterAssetBundle (buf_id + "_00", ver, true));
				}
			}
		}
		// ゲストのスカウトマン事前ダウンロード
        foreach (Dictionary<string, object> guestPlayerInfo in DataControlBase.scout.Values) {
			// Scout-man images are preloaded for the same scouts queued for download earlier, with
			// the same "4"/"9" exclusion and version 1.
			string s_index = guestPlayerInfo ["scout_id"].ToString ();
			int ver = 1;
			if (s_index != "4" && s_index != "9") {
                if (gameObject.GetComponent<dataControlScript>().resourceManager.transform.Find("9000_01_scout" + s_index) == null)
                    StartCoroutine(gameObject.GetComponent<dataControlScript>().loadScoutManAssetBundle("9000_01_scout" + s_index, ver, true) );
            }
		}
        // The final yield gives the coroutine one last frame; all loads started above keep running
        // on their own after this returns.
        yield return null;
	}
}
