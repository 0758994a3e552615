/*
 * Coroutines that fill shared dictionaries from server JSON (player book, combo data), exchange
 * device and inheritance codes with the server and store the returned ids in PlayerPrefs, and
 * check or download asset bundles through Unity's cache. Most request methods set the shared url
 * field, run sendRequestsToServer or multiSendRequestsToServer, and then read the shared result
 * and www fields, so a caller should yield on one request before starting another that writes the
 * same fields. The parsing coroutines clear their target collection before filling it, so a null
 * input leaves it empty. The two bundle loaders mark characterAssetBundle entries as "downloading"
 * while they retry, track nowDownLoadingCount and allDownLoadCount, and unload each bundle once
 * its texture has been taken out.
 */
using UnityEngine;
using System;
using System.Collections;
using MiniJSON_pksc;
using System.Collections.Generic;
using System.Text.RegularExpressions;

//サーバーへの通信　WWWを使う
public partial class dataControlScript : DataControlBase
{
    /// <summary>
    /// Reads a combo detail object into comboBookPlayers, keyed by each player's player_id, and
    /// into comboCondition; a repeated player_id keeps the last entry. The "player_book" key must
    /// be present, because the dictionary indexer throws when it is missing. Each list element must
    /// be a JSON object, or the foreach cast throws.
    /// </summary>
    public IEnumerator comboDetailParse(Dictionary<string, object> detail)
    {
        var players = detail["player_book"] as List<object>;
        comboBookPlayers.Clear();
        if (players != null && players.Count > 0)
        {
            foreach (Dictionary<string, object> player_info_obj in players)
            {
                string id = player_info_obj["player_id"].ToString();
                comboBookPlayers[id] = player_info_obj;
            }
        }
        // When combo_condition is absent, comboCondition stays empty after this Clear.
        comboCondition.Clear();
        if (detail.ContainsKey("combo_condition"))
        {
            Dictionary<string, object> condition = detail["combo_condition"] as Dictionary<string, object>;
            // This replaces the dictionary that was just cleared with the server's object; if
            // combo_condition is not a JSON object, the cleared dictionary is kept.
            if (condition != null)
                comboCondition = condition;
        }
        yield return null;
    }


    /// <summary>
    /// 合体対象の選手情報
    /// </summary>
    /// <param name="players"></param>
    /// <returns></returns>
    public IEnumerator comboBookPlayerParse(List<object> players)
    {
        comboBookPlayers.Clear();
        if (players != null)
        {
            foreach (Dictionary<string, object> player_info_obj in players)
            {
                string id = player_info_obj["player_id"].ToString();
                comboBookPlayers[id] = player_info_obj;
            }
        }
        yield return null;
    }

    /// <summary>
    /// 保有選手一覧を取得するメソッド
    /// </summary>
    /// <returns></returns>
    public IEnumerator getPlayerBook()
    {
        // サーバーにアクセスし、以下のURLへアクセスする
        url = serverUrl + "PlayerBook/getPlayerBook?user_id=" + userID;

        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            StartCoroutine(playerBookParse(Json.Deserialize(www.text) as Dictionary<string, object>));
        }
    }

     
    /// <summary>
    /// 保有選手一覧パース処理
    /// </summary>
    /// <param name="playerBookList">保有選手一覧</param>
    /// <returns></returns>
    public IEnumerator playerBookParse(Dictionary<string, object> playerBookList)
    {
        playerBook.Clear();

		if(playerBookList!=null)
		{
            foreach (string key in playerBookList.Keys)
            {
                List<object> objList = playerBookList[key] as List<object>;
                var playerDic = new Dictionary<string, object>();
                foreach (Dictionary<string, object> obj in objList)
                {
                    string id = obj["player_id"] as string;
                    playerDic[id] = obj;
                }
                playerBook[key] = playerDic;
            }
		}
        yield return null;
    }


    /// <summary>
    /// Counts player_img entries by position_id and merges six ids into four groups: "1" goes to
    /// group "1", "2" and "3" to "2", "4" and "5" to "3", and "6" to "4". Only string values are
    /// matched, so numeric ids and other values are counted nowhere. For example, positions "2",
    /// "3" and "6" give playerBookPos["2"]=2, ["4"]=1 and ["ALL"]=3.
    /// </summary>
    public void playerBookCountParse()
    {
        int fwdCount = 0;
        List<string> fwds = new List<string>();
        int defCount = 0;
        List<string> defs = new List<string>();
        int ffCount = 0;
        List<string> ffs = new List<string>();
        int gkCount = 0;
        List<string> gks = new List<string>();
        playerBookPos.Clear();
        playerAllBook.Clear();
        // player_img must be a Dictionary<string, object>, or this cast throws.
        foreach (string key in ((Dictionary<string, object>)player_img).Keys)
        {
            // Every key must parse as an int, or int.Parse throws, even though id is not used
            // afterwards.
            int id = int.Parse(key);
            var obj = ((Dictionary<string, object>)player_img)[key];
            var data = obj as Dictionary<string, object>;

            if (data.ContainsKey("position_id"))
            {
                if (Equals(data["position_id"], "1"))
                {
                    fwdCount++;
                    fwds.Add(key);
                }
                else if (Equals(data["position_id"], "2") || Equals(data["position_id"], "3"))
                {
                    defCount++;
                    defs.Add(key);
                }
                else if (Equals(data["position_id"], "4") || Equals(data["position_id"], "5"))
                {
                    ffCount++;
                    ffs.Add(key);
                }
                else if (Equals(data["position_id"], "6"))
                {
                    gkCount++;
                    gks.Add(key);
                }
            }
        }
        // All four groups are always written, with 0 and an empty list when nothing matched, so
        // readers can index them without checking.
        playerBookPos["1"] = fwdCount;
        playerAllBook["1"] = fwds;
        playerBookPos["2"] = defCount;
        playerAllBook["2"] = defs;
        playerBookPos["3"] = ffCount;
        playerAllBook["3"] = ffs;
        playerBookPos["4"] = gkCount;
        playerAllBook["4"] = gks;
        playerBookPos["ALL"] = fwdCount + defCount + ffCount + gkCount;
    }

    /// <summary>
    /// デバイスコード送信メソッド
    /// </summary>
    /// <param name="multi">通信中のポップアップを表示するかどうか</param>
    /// <returns></returns>
    public IEnumerator sendDeviceCode(bool multi)
    {
        // サーバーにアクセスし、以下のURLへアクセスする
        url = serverUrl + "device/createDevice?user_id=" + userID + "&device_code=" + deviceCode;

        if (multi == true)
        {
            yield return StartCoroutine(multiSendRequestsToServer());
        }
        else
        {
            yield return StartCoroutine(sendRequestsToServer());
        }

        if (result == 1)
        {
            // パース　// 通信成功  デバイスコードを保存
            print(languageControlScript.getWord("717") + deviceCode);
            // The response must contain account_code, which is saved both to PlayerPrefs and to
            // the accountCode field.
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            // 引き継ぎコード情報を保存
            PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
            accountCode = resultObj["account_code"].ToString();
            PlayerPrefs.SetString("device_code", deviceCode);
        }
    }

    /// <summary>
    /// デバイスコードの存在確認
    /// </summary>
    /// <returns></returns>
    public IEnumerator sendCheckDeviceCode()
    {
        // サーバーにアクセスし、以下のURLへアクセスする
        url = serverUrl + "device/checkDevice?device_code=" + deviceCode;

        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
        {
            // パース　// 通信成功
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            // user情報を保存
            PlayerPrefs.SetString("user_id", resultObj["user_id"].ToString());
            userID = resultObj["user_id"].ToString();

            // 引き継ぎコード情報を保存
            PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
            accountCode = resultObj["account_code"].ToString();
            PlayerPrefs.SetString("device_code", deviceCode);
        }
    }

    /// <summary>
    /// 引き継ぎコード発行
    /// </summary>
    /// <returns></returns>
    public IEnumerator sendGetInheritCode()
    {
        url = serverUrl + "InheritCode/entryInheritCode?user_id=" + userID;

        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
        {           
            // パース　// 通信成功
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            // user情報を保存
            getUserInheritCode = resultObj["inherit_code"].ToString();

            // 引き継ぎコード情報を保存

            PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
            accountCode = resultObj["account_code"].ToString();
            PlayerPrefs.SetString("properties_code", getUserInheritCode);

            // データディレクトリに発行された引き継ぎコードを保存

            GetUserData.saveAndroidUserData("/pokesakaProperties/data", propertiesFileName, getUserInheritCode);
        }

    }

    /// <summary>
    /// Takes the user id as a parameter instead of userID and builds a local url2, so the shared
    /// url field is left as it was. It still writes the shared www field. result is not set here;
    /// the value read below is whatever remains after networkErrorStartScene(www, false).
    /// </summary>
    public IEnumerator sendGetInheritCodeStartScene(string uid)
    {
        string url2 = serverUrl + "InheritCode/entryInheritCode?user_id=" + uid;
        www = new WWW(url2);
        yield return StartCoroutine(waitForResponse(www));
        yield return StartCoroutine(networkErrorStartScene(www, false));

        if (result == 1)
        {            
            Debug.Log("ゲット::::" + uid);

            // パース　// 通信成功
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            // user情報を保存
            getUserInheritCode = resultObj["inherit_code"].ToString();

            // 引き継ぎコード情報を保存

            PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
            accountCode = resultObj["account_code"].ToString();
            PlayerPrefs.SetString("properties_code", getUserInheritCode);

            // データディレクトリに発行された引き継ぎコードを保存

            GetUserData.saveAndroidUserData("/pokesakaProperties/data", propertiesFileName, getUserInheritCode);
        }

    }
    /// <summary>
    /// 引き継ぎコードの存在確認
    /// </summary>
    /// <returns></returns>
    public IEnumerator sendCheckInheritCode()
    {
        url = serverUrl + "InheritCode/checkUserInheritCode?inherit_code=" + existsUserInheritCode;
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
        {
            // パース　// 通信成功
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            // user情報を保存 既存のユーザーを引き継いだ場合は既存のIDを上書き保存
            PlayerPrefs.SetString("user_id", resultObj["user_id"].ToString());
            userID = resultObj["user_id"].ToString();

            // 引き継ぎコード情報を保存
            PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
            accountCode = resultObj["account_code"].ToString();

            // admin must already be loaded and contain server_time, or this line throws.
            PlayerPrefs.SetString("ShowPlayerList", admin["server_time"].ToString());
        }
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    /// <returns></returns>
    public IEnumerator sendResetGameData()
    {
        // platformがandroidであればスキップ
        bool isAndroid = false;
        // Android is detected by a substring of SystemInfo.operatingSystem.
        if (SystemInfo.operatingSystem.Contains("Android"))
            isAndroid = true;
        else
            isAndroid = false;

        if (!isAndroid)
        {
            // サーバーにアクセスし、以下のURLへアクセスする
            url = serverUrl + "device/resetDevice?user_id=" + dataControlScript.userID + "&device_code=" + deviceCode;

            yield return StartCoroutine(sendRequestsToServer());

        }
        else
        {
            result = 1;
            yield return null;
        }

    }

    public IEnumerator sendExecuteInheritCode2(string code, string pass)
    {
        url = serverUrl + "InheritCode/executeInheritCode2?user_id=" + userID +
            "&inherit_code=" + WWW.EscapeURL(code) + "&password=" + WWW.EscapeURL(pass) + "&device_code=" + deviceCode;

        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;
            PlayerPrefs.SetString("account_code", resultObj["account_code"].ToString());
            accountCode = resultObj["account_code"].ToString();
            PlayerPrefs.SetString("user_id", resultObj["user_id"].ToString());
            PlayerPrefs.SetString("device_code", deviceCode);
        }
    }

    /// <summary>
    /// コーチ入替(廃止）
    /// </summary>
    /// <param name="coach_id"></param>
    /// <returns></returns>
    public IEnumerator sendChangeCoach(int coach_id)
    {
        // サーバーにアクセスし、以下のURLへアクセスする
        url = serverUrl + "coach/changeCoach?user_id=" + userID + "&coach_id=" + coach_id;
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
        {
            // パース　// 通信成功
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            //使ったゲーム内コーチ一覧のレコードを削除
            dataControlScript.coachList["change_cnt"] = Int32.Parse(dataControlScript.coachList["change_cnt"].ToString()) - 1;
            Dictionary<string, object> coachList = dataControlScript.coachList["coach_list"] as Dictionary<string, object>;
            coach = coachList[coach_id.ToString()] as Dictionary<string, object>;
            
            ((Dictionary<string, object>)user)["fb_point"] = (Int32.Parse(((Dictionary<string, object>)user)["fb_point"].ToString()) - Int32.Parse(coach["need_fc"].ToString())).ToString();

            dataControlScript.coachList.Remove(coach_id.ToString());
        }
        yield return null;
    }

    /// <summary>
    /// コーチ入替(新コーチIdを渡してそれを更新する方式に変更）
    /// </summary>
    /// <param name="coach_id"></param>
    /// <returns></returns>
    public IEnumerator sendChangeNewCoach(string coach_id)
    {
        // サーバーにアクセスし、以下のURLへアクセスする
        url = serverUrl + "coach/changeNewCoach?user_id=" + userID + "&coach_id=" + coach_id;
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
        {
            // パース　// 通信成功
            Dictionary<string, object> resultObj = Json.Deserialize(www.text) as Dictionary<string, object>;

            //使ったゲーム内コーチ一覧のレコードを削除
            dataControlScript.coachList["change_cnt"] = Int32.Parse(dataControlScript.coachList["change_cnt"].ToString()) - 1;
            Dictionary<string, object> coachList = dataControlScript.coachList["coach_list"] as Dictionary<string, object>;
            coach = m_coach[coach_id] as Dictionary<string, object>;

        }
        yield return null;
    }


    /// <summary>
    /// UIテクスチャがキャシュされているかどうか
    /// </summary>
    public bool checkUIAtlasAssetBundle(string textureName, int version)
    {
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/Atlases" + uiAssetBundleVersion + "/" + textureName;
        return Caching.IsVersionCached(url, version);
    }


    /// <summary>
    /// キャラテクスチャがキャシュされているかどうか
    /// </summary>
    public bool checkCharacterAssetBundle(string textureName, int version)
    {
        // Builds the same path as the UI check but without the Atlases folder. The sound, scout,
        // uniform and combo checks below build the identical URL, so they differ only in the name
        // callers pass.
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + textureName;
        return Caching.IsVersionCached(url, version);
    }

    /// <summary>
    /// サウンドアセットバンドルがキャシュされているかどうか
    /// </summary>
    public bool checkSoundAssetBundle(string soundName, int version)
    {
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + soundName;
        return Caching.IsVersionCached(url, version);
    }

    /// <summary>
    /// スカウトマンの声のアセットバンドルがキャシュされているかどうか
    /// </summary>
    public bool checkoadScoutManAssetBundleAssetBundle(string soundName, int version)
    {
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + soundName;
        return Caching.IsVersionCached(url, version);
    }

    /// <summary>
    /// ユニフォームアセットバンドルがキャシュされているかどうか
    /// </summary>
    public bool checkUniformAssetBundle(string textureName, int version)
    {
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + textureName;
        return Caching.IsVersionCached(url, version);
    }

    public bool checkComboParamAssetBundle(string textureName, int version)
    {
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + textureName;
        return Caching.IsVersionCached(url, version);
    }

    /// <summary>
    /// アセットのダウンロード情報をサーバーから取得する（種類、必要なバージョン、アセットID）
    /// The answer is kept in useAssetData, and its text in assetCachedData.
    /// </summary>
    public IEnumerator sendGetAssetInfo(string assetType, int version, string assetId, bool multi)
    {
        url = serverUrl + "asset/getAssetInfo?user_id=" + userID + "&asset_type=" + assetType + "&version=" + version + "&assets_id=" + assetId;
        if (multi)
            yield return StartCoroutine(multiSendRequestsToServer());
        else
            yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            assetCachedData = www.text;
            useAssetData = Json.Deserialize(www.text) as Dictionary<string, object>;
        }
    }

    /// <summary>
    /// URLをアセットURLとの照合用にする: BOMとスキーム（"https://"など）を除き、正規表現として使えるようにする
    /// </summary>
    public static string getChkURLWithBOMSchema(string url)
    {
        return Regex.Escape(Regex.Replace(url.TrimStart('\uFEFF'), "^[A-Za-z]+://", string.Empty));
    }
    /// <summary>
    /// キャラのテクスチャやアイコンをサーバーから読み込む
    /// </summary>
    /// <param name="makeUIAtlas">UIAtlasを作るかどうか</param>
    public IEnumerator loadCharacterAssetBundle(string textureName, int version, bool makeUIAtlas)
    {
        // When makeUIAtlas is set, a copy of baseCharacterAtlas is created under resourceManager
        // before the download and named after textureName. Its material is set only after a
        // successful load.
        Transform instancedObj = null;
        if (makeUIAtlas)
        {
            instancedObj = Instantiate(baseCharacterAtlas) as Transform;
            instancedObj.transform.parent = resourceManager.transform;
            instancedObj.name = textureName;
        }
        // サーバーにアクセスし、以下のURLへアクセスする
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/" + textureName + "?time=" + WWW.EscapeURL(System.DateTime.Now.ToString());

        // An existing entry, such as "downloading" from a load still in progress, makes this call
        // return without downloading.
        if (!characterAssetBundle.ContainsKey(textureName))
        {
            //同時接続上限までdownloadを行う。

            bool successFlg = false;
            int errorCount = 0;
            // These locals hide the shared www and result fields, so this loader does not disturb
            // a request that is running at the same time.
            WWW www = null;
            int result = 0;
            // Raised once per download, not once per retry.
            nowDownLoadingCount++;
            while (!successFlg)
            {
                characterAssetBundle[textureName] = "downloading"; //null以外にしておく。同時ロードを防ぐ
                // LoadFromCacheOrDownload needs the cache to be ready, so the loop waits a frame
                // at a time.
                while (!Caching.ready)
                    yield return null;

                www = WWW.LoadFromCacheOrDownload(url, version);

                yield return StartCoroutine(waitForResponse(www));

                if (www == null || www.error != null)
                {
                    result = 0;
                    // With noImagePlayerAccept set, a failed load is not retried: the counters are
                    // decremented once, the popup is raised if not already open, and the loop
                    // ends. nowDownLoadingCount is clamped at zero; allDownLoadCount is
                    // not.
                    if (noImagePlayerAccept)
                    {
                        if (nowDownLoadingCount > 0)
                            nowDownLoadingCount--;
                        allDownLoadCount--;
                        if (!popUpNetworkError.gameObject.activeInHierarchy)
                            yield return StartCoroutine(GetComponent<UIControlScript>().openNetworkErrorPopUp("未アップですよ\n" + textureName));
                        break;
                    }
                    else
                    {
                        if (debugMode == true)
                            Debug.Log("error= " + www.error + " url=" + url);
						// The first two failures (errorCount 0 and 1) are retried silently. From
						// the third on, the popup is shown if it is closed, and the loop waits
						// until it closes before retrying.
						if (errorCount >= 2) {
							if (!popUpNetworkError.gameObject.activeInHierarchy)
								yield return StartCoroutine(GetComponent<UIControlScript>().openNetworkErrorPopUp(languageControlScript.getWord("721") + "\n" + textureName));
							while (popUpNetworkError.gameObject.activeInHierarchy)
								yield return null;
						}
                        errorCount++;
                    }
                }
                else
                {
                    result = 1;
                    successFlg = true;
                }
            }

            // The loop above exits with result 1 on success, or with result 0 when
            // noImagePlayerAccept ends it after a failure. Otherwise failures
            // are retried until one succeeds, with no upper bound.
            if (result == 1)
            {
                //アセットバンドルが作れた場合
                if (nowDownLoadingCount > 0)
                    nowDownLoadingCount--;
                // The texture is loaded from the bundle into a new material on the atlas copy
                // before the bundle is unloaded.
                characterAssetBundle[textureName] = www.assetBundle as AssetBundle;
                if (makeUIAtlas)
                {
                        Material material = new Material(Shader.Find("Unlit/Transparent Colored"));
                        material.mainTexture = www.assetBundle.Load(textureName, typeof(Texture)) as Texture;
                        instancedObj.GetComponent<UIAtlas>().spriteMaterial = material;
                }
                // Unload(false) frees the bundle but keeps objects already loaded from it, such as
                // the atlas texture. Removing the entry lets a later call load the same name
                // again.
                AssetBundle bundle = characterAssetBundle[textureName] as AssetBundle;
                if (bundle != null)
                {
                    bundle.Unload(false);
                    characterAssetBundle.Remove(textureName);
                    allDownLoadCount--;
                }
            }
        }
    }


    /// <summary>
    /// スカウトマン喋り等の共通のテクスチャやアイコンをサーバーから読み込む
    /// </summary>
    public IEnumerator loadUIAtlasAssetBundle(string textureName, int version)
    {
        // サーバーにアクセスし、以下のURLへアクセスする
        string url = assetBundleCharacterUrl + "characters" + bundleUnityVersion + "/Atlases" + uiAssetBundleVersion + "/" + textureName + "?time=" + WWW.EscapeURL(System.DateTime.Now.ToString());
        //同時接続上限までdownloadを行う。

        bool successFlg = false;
        int errorCount = 0;
        WWW www = null;
        int result = 0;
        nowDownLoadingCount++;
        while (!successFlg)
        {
            characterAssetBundle[textureName] = "downloading"; //null以外にしておく。同時ロードを防ぐ
            while (!Caching.ready)
                yield return null;
            www = WWW.LoadFromCacheOrDownload(url, version);
            yield return StartCoroutine(waitForResponse(www));
            if (www == null || www.error != null)
            {
                result = 0;
                    if (debugMode == true)
                        Debug.Log("error= " + www.error + " url=" + url);
					if (errorCount >= 2) {
						if (!popUpNetworkError.gameObject.activeInHierarchy)
							yield return StartCoroutine(GetComponent<UIControlScript>().openNetworkErrorPopUp(languageControlScript.getWord("721")));
						while (popUpNetworkError.gameObject.activeInHierarchy)
							yield return null;
					}
                errorCount++;
            }
            else
            {
                result = 1;
                successFlg = true;
            }
        }

        // The loop above only ends on success, so this branch always runs.
        if (result == 1)
        {
            //アセットバンドルが作れた場合
            if (nowDownLoadingCount > 0)
                nowDownLoadingCount--;
            characterAssetBundle[textureName] = www.assetBundle as AssetBundle;
            TextureHolder th = gameObject.GetComponent<TextureHolder>();
            // The texture goes into TextureHolder.UIAtlasTexture under textureName, so a
            // TextureHolder must be on this GameObject. A texture that is not a Texture2D is
            // stored as null.
            th.UIAtlasTexture[textureName] = www.assetBundle.Load(textureName, typeof(Texture)) as Texture2D;
            AssetBundle bundle = characterAssetBundle[textureName] as AssetBundle;
            if (bundle != null)
            {
                // As in loadCharacterAssetBundle, the loaded texture stays usable after the bundle
                // is unloaded and its entry is removed.
                bundle.Unload(false);
                characterAssetBundle.Remove(textureName);
                allDownLoadCount--;
            }
        }
    }
}
