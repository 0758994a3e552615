/*
 * Reads the server's admin settings, and runs the request chains that depend on them.
 * checkMaintenance parses the JSON in the shared www field into admin and may exempt listed users
 * from maintenance. It can also stop startup for maintenance, a required update or a cache reset.
 * The multiSendRequests variants show the loading panel and run sendAdminBackGround, then go on
 * only when the shared result field is 1; they differ in the follow-up call and in when they hide
 * the panel. The load methods extend this.url, start a WWW in www, wait on it, then pass it to
 * networkError.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;
using MiniJSON_pksc;

public partial class dataControlScript : DataControlBase
{
    public IEnumerator checkMaintenance() 
    {
        // The body may be wrapped: if key "0" exists, the settings sit under it and server_time is
        // copied from the outer level; otherwise the whole response is the settings.
        // maintenance_detail is only refreshed in the unwrapped branch.
        var response = Json.Deserialize(this.www.text) as Dictionary<string, object>;
        if (response.ContainsKey("0")) {
            admin = response["0"] as Dictionary<string, object>;
            // Dictionary.Add throws if the inner settings already contain server_time.
            admin.Add("server_time", response["server_time"]);
        } else {
            admin = response;
            maintenance_detail = admin["maintenance_detail"] as Dictionary<string, object>;
            // In debug mode the four feature maintenance flags are zeroed so those features stay
            // open.
            if (debugMode) {
                maintenance_detail["league"] = 0;
                maintenance_detail["tour"] = 0;
                maintenance_detail["inherit_code"] = 0;
                maintenance_detail["userMatch"] = 0;
            }
        }
        superUserDebbugger = false;
        // maintenance_free_user is a comma-separated list of user ids, compared exactly with the
        // stored user_id. For example, "12,34" with user_id "34" sets superUserDebbugger, but "12,
        // 34" would not match because entries are not trimmed.
        if (admin.ContainsKey("maintenance_free_user") && admin["maintenance_free_user"] != null && admin["maintenance_free_user"].ToString() != string.Empty && PlayerPrefs.HasKey("user_id")) {
            var userId = PlayerPrefs.GetString("user_id");
            var freeUserList = admin["maintenance_free_user"].ToString();
            var freeUsers = freeUserList.Split(char.Parse(","));
            foreach (var freeUser in freeUsers) {
                if (userId == freeUser) superUserDebbugger = true;
            }
        }

        specialFlag = specialFlgCheck();

        if (admin.ContainsKey(specialFlagStringKindle)) specialFlagKindle = UnityBuiltins.parseInt(admin[specialFlagStringKindle].ToString());

        // For listed users, the global flag and the four feature flags are cleared. Everyone else
        // sees maintenance_word, then scene 0 loads and the endless yield keeps the caller from
        // ever resuming.
        if (admin["maintenance_flg"].ToString() == "1" && !debugMode) {
            if (superUserDebbugger) {
                admin["maintenance_flg"] = 0;
                maintenance_detail["league"] = 0;
                maintenance_detail["tour"] = 0;
                maintenance_detail["inherit_code"] = 0;
                maintenance_detail["userMatch"] = 0;
            } else {
                yield return StartCoroutine(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(admin["maintenance_word"].ToString()));
                Application.LoadLevelAsync(0);
                while (true) yield return null;
            }
        }
        // For listed users, spUserMaintenace_flgs names the maintenance_detail keys to unlock;
        // names not already in the dictionary are skipped.
        if (superUserDebbugger && admin.ContainsKey("spUserMaintenace_flgs") && admin["spUserMaintenace_flgs"] != null && admin["spUserMaintenace_flgs"].ToString() != string.Empty) {
            var spUserFlags = admin["spUserMaintenace_flgs"].ToString();
            var keys = spUserFlags.Split(char.Parse(","));
            foreach (var key in keys) {
                NDebug.NDebugLog("keys::::::" + key);
                if (maintenance_detail.ContainsKey(key)) {
                    NDebug.NDebugLog("Unlock::::" + key);
                    maintenance_detail[key] = 0;
                }
            }
        }
        float appVersion;
        // In guideScene, old_app_version is the version to compare against, and storeUrl is
        // switched to a different store page.
        if (Application.loadedLevelName == "guideScene" && admin.ContainsKey("old_app_version")) {
            appVersion = UnityBuiltins.parseFloat(admin["old_app_version"].ToString());
            storeUrl = "https://play.google.com/store/apps/details?id=jp.obnovex.awakereset";
        }
        else
        {
            appVersion = UnityBuiltins.parseFloat(admin["app_version"].ToString());
        }
        // On Android, isRestore is set when the restore target equals bundle_identifier or appears
        // as a whole entry in restore_identifiers. A trailing comma is appended and ","+id+"," is
        // searched. For example, ",a.b,c.d" becomes ",a.b,c.d," and finds ",c.d,"; a first entry
        // matches only if the stored string starts with a comma. An empty bundle_identifier never
        // sets it.
        if (SystemInfo.operatingSystem.Contains("Android") && admin.ContainsKey("restore_target") && admin["restore_target"] != null) {
            var identifiers = restore_identifiers + ",";
            restore_target_identifier = admin["restore_target"].ToString();
            if (bundle_identifier != string.Empty) if (restore_target_identifier == bundle_identifier || identifiers.IndexOf("," + bundle_identifier + ",") != -1) isRestore = true;
        }
        // Versions compare as floats, so "1.3" against 1.2 forces an update, while "1.10" parses
        // to 1.1 and does not. A restore build skips the update. The update path shows word 724 or
        // 725, opens storeUrl and loads scene 0.
        if (appVersion > bundleVersion && !isRestore) {
            if (SystemInfo.operatingSystem.Contains("Android")) {
                yield return StartCoroutine(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("724")));
            } else {
                yield return StartCoroutine(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("725")));
            }
            Application.OpenURL(storeUrl);
            Application.LoadLevelAsync(0);
            while (true) yield return null;
        }
        // On first sight, the server's bundle_crear_counter is only stored. Later, a higher server
        // value shows word 726, clears the cache, stores the new value and loads scene 1; this
        // coroutine then keeps running.
        if (admin.ContainsKey("bundle_crear_counter")) {
            if (PlayerPrefs.HasKey("bundle_crear_counter")) {
                if (PlayerPrefs.GetInt("bundle_crear_counter") < UnityBuiltins.parseInt(admin["bundle_crear_counter"].ToString())) {
                    yield return StartCoroutine(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(languageControlScript.getWord("726")));
                    Caching.CleanCache();
                    PlayerPrefs.SetInt("bundle_crear_counter", UnityBuiltins.parseInt(admin["bundle_crear_counter"].ToString()));
                    Application.LoadLevelAsync(1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("bundle_crear_counter", UnityBuiltins.parseInt(admin["bundle_crear_counter"].ToString()));
            }
        }
        // A non-empty assetbundle_url replaces all three asset bundle base URLs.
        if (admin.ContainsKey("assetbundle_url") && admin["assetbundle_url"].ToString() != string.Empty) {
                assetBundleUrl = admin["assetbundle_url"].ToString();
                assetBundleEventUrl = assetBundleUrl;
                assetBundleCharacterUrl = assetBundleUrl;
        }
        yield return null;
    }

    public IEnumerator Start()
    {
        // Starts the full chain, including the admin check.
        yield return StartCoroutine(multiSendRequestsToServer(true));
    }

    //title=メンテナンスチェック
    //return=:coroutine
    public IEnumerator multiSendRequestsToServer(bool useAdmin)
    {
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, true);
        // Without the admin check, result is preset to 1 so sendRequests still runs.
        if((useAdmin)){
            yield return StartCoroutine(sendAdminBackGround());
        }else{
            result = 1;
        }
        if (result == 1)
        {
            yield return StartCoroutine(sendRequests());
            // The panel stays visible when sendRequests leaves result at 1 or -1; only other codes
            // hide it here.
            if (result != 1 && result != -1)
            {
                NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
        }
        yield break;
    }
    //title=メンテナンスチェック
    public IEnumerator multiSendRequestsToServerLoadingPanelDisable()
    {
        // Unlike multiSendRequestsToServer, this hides the panel at the end whatever the result.
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, true);
        yield return StartCoroutine(sendAdminBackGround());
        if (result == 1)
        {
            yield return StartCoroutine(sendRequests());
        }
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
        yield break;
    }
    //title=メンテナンスチェック
    public IEnumerator multiSendRequestsToServerLoadingPanelDisableNoParam()
    {
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, true);
        yield return StartCoroutine(sendAdminBackGround());
        if (result == 1)
        {
            yield return StartCoroutine(sendRequestsNoParam());
        }
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
        yield break;
    }
    //title=アセットバンドル再ダウンロード
    public IEnumerator multiSendRequestsToServerReAssetBandle(int assetVersion)
    {
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, true);
        yield return StartCoroutine(sendAdminBackGround());
        if (result == 1)
        {
            yield return StartCoroutine(sendAssetBundle(assetVersion));
            // On success the panel stays visible; only a failed download hides it.
            if (result != 1)
            {
                NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
            }
        }
        else
        {
            NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
        }
        yield break;
    }
    //title=メンテナンスチェック
    public IEnumerator multiSendRequestsToServerLoadingPanelDisableReAssetBandle(int assetVersion)
    {
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, true);
        yield return StartCoroutine(sendAdminBackGround());
        if (result == 1)
        {
            yield return StartCoroutine(sendAssetBundle(assetVersion));
        }
        NGUITools.SetActive(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).loadingPanel.gameObject, false);
        yield break;
    }

    //title=アセットバンドルダウンロード
    public IEnumerator sendAssetBundle(int assetVersion)
    {
        if(debugMode)Debug.Log("url="+this.url);
        // Unity's cache is keyed by url and assetVersion, so the same version loads from the cache
        // and a new version downloads again.
        www = WWW.LoadFromCacheOrDownload(this.url, assetVersion);
        yield return StartCoroutine(waitForResponse(www));
        // Success sets result to 1. On failure, result is left to networkError.
        if (www != null && www.error == null)
        {
            result = 1;
        }
        else
        {
            yield return StartCoroutine(networkError(www, true));
        }
        yield break;
    }

    //title=通信処理
    public IEnumerator loadFromCacheOrDownload()
    {
        // this.url is changed in place, so calling twice without resetting it appends account_code
        // twice. inherit_debug is appended as the bool's text.
        this.url += "&account_code=" + accountCode;
        if (inheritDebugMode) this.url += "&inherit_debug=" + inheritDebugMode;
        if (debugMode) Debug.Log("url=" + this.url);
        www = new WWW(this.url);
        yield return StartCoroutine(waitForResponse(www));
        // The only difference from loadFromDownload is the false second argument to networkError.
        yield return StartCoroutine(networkError(www, false));
    }

    //title=通信処理
    public IEnumerator loadFromDownload()
    {
        this.url += "&account_code=" + accountCode;
        if (inheritDebugMode) this.url += "&inherit_debug=" + inheritDebugMode;
        if (debugMode) Debug.Log("url=" + this.url);
        www = new WWW(this.url);
        yield return StartCoroutine(waitForResponse(www));
        yield return StartCoroutine(networkError(www, true));
    }

    //title=通信処理
    public IEnumerator loadFromDownloadNetworkErrorPopUpNuGenerator()
    {
        // Nothing comes before account_code here, so this.url must already end with a separator
        // such as "?" or "&".
        this.url += "account_code=" + accountCode;
        if (inheritDebugMode) this.url += "&inherit_debug=" + inheritDebugMode;
        if (debugMode) Debug.Log("url=" + this.url);
        www = new WWW(this.url);
        yield return StartCoroutine(waitForResponse(www));
        yield return StartCoroutine(networkError(www,true));
    }

    //title=通信待機処理
    public IEnumerator waitForResponse(WWW www2, bool popUpFlag)
    {
        // Yielding the WWW suspends until the request finishes.
        yield return www2;
        var response = Json.Deserialize(www2.text) as Dictionary<string, object>;
        // Each response replaces admin, using the same unwrapping as checkMaintenance.
        if (response.ContainsKey("0")) {
          admin = response["0"] as Dictionary<string, object>;
          admin.Add("server_time", response["server_time"]);
        }else{
          admin = response;
        }

        // There is no free-user exemption here: maintenance shows the word, loads scene 0 and ends
        // this coroutine, and its caller resumes.
        if (admin["maintenance_flg"].ToString() == "1") {
          yield return StartCoroutine(((UIControlScript)(this.gameObject.GetComponent(typeof(UIControlScript)))).openInfoPopUp(admin["maintenance_word"].ToString()));
          Application.LoadLevelAsync(0);
          yield break;
        }
    }

}
