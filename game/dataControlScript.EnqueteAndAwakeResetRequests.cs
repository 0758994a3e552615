using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public partial class dataControlScript : DataControlBase {

	public IEnumerator getEnqueteQuestion(string choice_id) 
	{
		// Each row is stored under its question_no as a string, so a later row with the same
		// number replaces an earlier one.
		enqueteQuestionData = new Dictionary<string, object>();
		url = serverUrl + "choice/getQuestionNew?user_id=" + userID + "&choice_id=" + choice_id;
		yield return StartCoroutine(multiSendRequestsToServer());
		
		if (result == 1) {
			var json_dic = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
			List<object> rows = (List<object>) json_dic["choice_question_list"];
			// Every entry of choice_question_list must be a dictionary, or this cast throws.
			foreach (Dictionary<string, object> bday in rows) {
				enqueteQuestionData[bday["question_no"].ToString()] = bday;
			}
		} else {
			// A failed request hides the loading panel of the UIControlScript on the same
			// GameObject; the other requests here leave it as it is.
			NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
		}
	}
	
	public IEnumerator getEnqueteResult(string choice_id, string choice_type) 
	{
		enqueteResultData = new Dictionary<string, object>();
		// Only the exact string "1" picks the ranking endpoint; any other value, null included,
		// falls through to the calcio result endpoint.
		if (choice_type == "1") {
			url = serverUrl + "choice/getRankingResultNew?user_id=" + userID + "&choice_id=" + choice_id;
		} else {
			url = serverUrl + "choice/getCalcioResultNew?user_id=" + userID + "&choice_id=" + choice_id;
		}
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1) {
			enqueteResultData = MiniJSON_pksc.Json.Deserialize( www.text ) as Dictionary<string, object>;
		}
	}
	
	public IEnumerator getDetail(string choice_id) 
	{
		enqueteDetailData = new Dictionary<string, object>();
		url = serverUrl + "choice/getCalcioDetail?user_id=" + userID + "&choice_id=" + choice_id;
		yield return StartCoroutine(sendRequestsToServer());
		
		if (result == 1) {
			enqueteDetailData = MiniJSON_pksc.Json.Deserialize( www.text ) as Dictionary<string, object>;
		}
	}

    public IEnumerator send_enquetes(string choice_id, string answer_nos)
    {
        // This clears the question data loaded by getEnqueteQuestion, and the vote response itself
        // is never parsed.
        enqueteQuestionData = new Dictionary<string, object>();
        url = serverUrl + "choice/vote?user_id=" + userID + "&choice_id=" + choice_id + "&answer_nos=" + answer_nos;
        yield return StartCoroutine(sendRequestsToServer());
    }

    public IEnumerator FggCheckSendPresentReward() {
		// The request runs only when all three keys are stored; if any one is missing the
		// coroutine ends at once without sending anything.
		if (PlayerPrefs.HasKey("qr_serial_code") && PlayerPrefs.HasKey("customURLLunchQR") && PlayerPrefs.HasKey("ttrEnd")) {
			string serverType = "FggReward/getReward"; // 正式サーバ
			// A non-empty qrcampapi entry in admin replaces the endpoint path, so the same code
			// can point at another route.
			if (admin.ContainsKey("qrcampapi") && admin["qrcampapi"] != null && admin["qrcampapi"].ToString() != string.Empty) {
				serverType = admin["qrcampapi"].ToString();
			}
			string qr_serial_code = PlayerPrefs.GetString("qr_serial_code");
			url = serverUrl + serverType + "?user_id=" + userID + "&serial_code=" + qr_serial_code;
			yield return StartCoroutine(multiSendRequestsToServer());
			if (result == 1) {
				// Removing this key makes the check above fail on every later call, so a
				// successful reward is requested once; after a failure all keys remain and the
				// next call sends it again.
				PlayerPrefs.DeleteKey("customURLLunchQR");
			}
		}
	}

    public IEnumerator reset_fullawake_player_first_one(string player_unique_id)
    {
        // Calls the resetOneAwakePlayerAfter endpoint with item_id 17, while
        // reset_fullawake_player_one calls resetOneAwakePlayer with the same item, and each
        // response is kept in its own field.
        preAwakeResetDataOne = new Dictionary<string, object>();
        url = serverUrl + "Player/resetOneAwakePlayerAfter?user_id=" + userID + "&player_unique_id=" + player_unique_id + "&item_id=17";
        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {
            preAwakeResetDataOne = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
            Debug.Log("success1");
        }
        Debug.Log("success2");
    }

    public IEnumerator reset_fullawake_player_one(string player_unique_id)
    {
        ExecAwakeResetDataOne = new Dictionary<string, object>();
        url = serverUrl + "Player/resetOneAwakePlayer?user_id=" + userID + "&player_unique_id=" + player_unique_id + "&item_id=17";
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1) {
           ExecAwakeResetDataOne = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
        }
    }

    public IEnumerator reset_fullawake_player_all(string player_unique_id)
    {
        preAwakeResetDataAll = new Dictionary<string, object>();
        url = serverUrl + "Player/resetFullAwakePlayerAfter?user_id=" + userID + "&player_unique_id=" + player_unique_id;
        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1) {
            preAwakeResetDataAll = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
        }
    }

    public IEnumerator reset_fullawake_player_all_curse(string player_unique_id, int resetType, int skill_id)
    {
        ExecAwakeResetDataAll = new Dictionary<string, object>();
        // skill_id is added to the query only when resetType is 2; any other type sends just
        // item_id 16 and the type.
        if (resetType != 2) {
            url = serverUrl + "Player/resetOneAwakePlayer?user_id=" + userID + "&player_unique_id=" + player_unique_id + "&item_id=16&type=" + resetType;
        } else {
            url = serverUrl + "Player/resetOneAwakePlayer?user_id=" + userID + "&player_unique_id=" + player_unique_id + "&item_id=16&type=" + resetType + "&skill_id=" + skill_id;
        }

        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1) {
           ExecAwakeResetDataAll = MiniJSON_pksc.Json.Deserialize(www.text) as Dictionary<string, object>;
        }
    }

}
