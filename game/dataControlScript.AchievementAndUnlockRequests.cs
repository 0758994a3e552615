/*
 * Coroutines that send achievement, invite, coach and form requests to the server and fold the
 * replies into cached data. Each one sets the shared url field, yields a send coroutine, then
 * reads the shared result and www fields. Achievement replies are parsed into the achievement map,
 * which also drives the badge on the achievement button. Reward claims then keep requesting the
 * present list until it succeeds before opening a popup. Coach and form unlocks mark the cached
 * entry released and deduct its need_fc from the user's fb_point locally.
 */
using UnityEngine;
using System.Collections;
using System; // JSon parser
using System.Collections.Generic; // JSon parser
using MiniJSON_telredor; // JSon parser

[System.Serializable]
public partial class dataControlScript : DataControlBase
{

    // アチーブメント情報の解析
    public IEnumerator achievementParse(Dictionary<string, object> achievement_data)
    {
        // The flag is reset first so it reflects only this response; any claimable entry found
        // below sets it again.
        isAttentionAchiveResult = false;
        // Clearing before replacing also empties the old dictionary for anything else still
        // holding a reference to it.
        achievement.Clear();
        achievement = new Dictionary<string, object>();

        // The reply maps group_id to groups, each with an am_type map of details; am_max_cnt and
        // am_get_cnt are totals stored as ints.
        Dictionary<string, object> group_list = achievement_data["group_id"] as Dictionary<string, object>;
        achievement_max_cnt = Convert.ToInt32(achievement_data["am_max_cnt"]);
        achievement_get_cnt = Convert.ToInt32(achievement_data["am_get_cnt"]);

        foreach (string group_id in group_list.Keys)
        {
            // The result is achievement[group][am_type] = detail, copied as-is from the reply.
            Dictionary<string, object> am_list = new Dictionary<string, object>();
            Dictionary<string, object> group_data = group_list[group_id] as Dictionary<string, object>;
            Dictionary<string, object> am_type_list = group_data["am_type"] as Dictionary<string, object>;

            foreach (string am_type in am_type_list.Keys)
            {
                am_list[am_type] = am_type_list[am_type];
                Dictionary<string, object> am_detail = am_type_list[am_type] as Dictionary<string, object>;
                // Only details with a non-null now_data are checked; one counts as claimable when
                // now_cnt reaches now_data's cnt, e.g. now_cnt 5 and cnt 5 sets the flag, 4 and 5
                // does not.
                if (am_detail["now_data"] != null)
                {
                    Dictionary<string, object> now_data = am_detail["now_data"] as Dictionary<string, object>;
                    if (UnityScript.Lang.UnityBuiltins.parseInt(am_detail["now_cnt"].ToString()) >= UnityScript.Lang.UnityBuiltins.parseInt(now_data["cnt"].ToString()))
                    {
                        Debug.Log("あちいいいいいいいいいいいいいいいいいいう");
                        isAttentionAchiveResult = true;
                    }
                }
            }
            achievement[group_id] = am_list;
        }

        windowGeneratorScript wg = GetComponent<windowGeneratorScript>();
        // The badge is shown only when maintenance_detail has a non-null achievement entry that is
        // not 1 and something is claimable; every other case clears isAMAttention and hides the
        // badge if the button and child exist.
        if (maintenance_detail.ContainsKey("achievement"))
        {
            if (maintenance_detail["achievement"] != null && Convert.ToInt32(maintenance_detail["achievement"]) != 1 && isAttentionAchiveResult)
            {
                Debug.Log("あちいいいいいいいいいいいいいいいいいいう");
                isAMAttention = true;
                if (wg.achievementButton != null && wg.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
                {
                    wg.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(true);
                }
            }
            else
            {
                isAMAttention = false;
                if (wg.achievementButton != null && wg.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
                {
                    wg.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
                }
            }
        }
        else
        {
            isAMAttention = false;
            if (wg.achievementButton != null && wg.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab"))
            {
                wg.achievementButton.transform.Find("otherTopEventButton/otherInfoPrefab").gameObject.SetActive(false);
            }
        }

        // Counts are refreshed after parsing so they include the new attention state.
        GetComponent<otherControlScript>().getOtherInfoCount();
        yield return null;
    }

    // アチーブメント報酬受取
    public IEnumerator getAchievementPresent(GameObject button)
    {
        //ボタンの名前を_で分解して、アチーブメントのIDとアチーブメント詳細のIDを取得する
        var id = button.gameObject.name.ToString();
        // The button name needs at least three underscore-separated parts, otherwise indexing
        // throws; the first picks the group in achievement and the third the entry inside it.
        string[] id_split = id.Split(char.Parse("_"));
        var am_id = id_split[0];
        var am_type_id = id_split[1];
        var am_detail_id = id_split[2];

        // Item name and count are read before the request because achievementParse later replaces
        // the achievement map, while this local reference keeps the old entry.
        var now_data = (Dictionary<string, object>)((Dictionary<string, object>)((Dictionary<string, object>)achievement[am_id])[am_detail_id])["now_data"];
        var item_name = (string)GetComponent<widgetControlScript>().getItemName(UnityScript.Lang.UnityBuiltins.parseInt(now_data["item_type"].ToString()), UnityScript.Lang.UnityBuiltins.parseInt(now_data["item_id"].ToString()));
        var item_count = UnityScript.Lang.UnityBuiltins.parseInt(now_data["item_count"].ToString());
        // The request carries the am_id from now_data, not the first part of the button name.
        url = serverUrl + "Achievement/getAchievementItem?user_id=" + userID + "&am_id=" + now_data["am_id"].ToString();
        //ここに報酬取得のリクエストをフリック
        yield return StartCoroutine(multiSendRequestsToServer());

        // On success the reply is the refreshed achievement data, so it is parsed again to update
        // counts and the badge.
        if (result == 1)
        {
            var achievement_data = Json.Deserialize(www.text) as Dictionary<string, object>;
            yield return StartCoroutine(achievementParse(achievement_data));

            // Runs sendGetPresent once per frame and only stops when it leaves result at 1, then
            // hides the loading panel and refreshes the info count.
            while (true)
            {
                yield return StartCoroutine(sendGetPresent(true));
                if (result == 1)
                {
                    NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                    SendMessage("getOtherInfoCount", SendMessageOptions.RequireReceiver);
                    break;
                }
                yield return null;
            }

            achievementControlScript ac = GetComponent<achievementControlScript>();
            // Wraps the item name and count between words 734 and 735, e.g. an item with count 3
            // gives "…name×3…".
            ac.setAmGetPopup(languageControlScript.getWord("734") + item_name + "×" + item_count.ToString() + languageControlScript.getWord("735"));

            // The popup must be assigned before doTransition starts so the transition opens it.
            button.GetComponent<transitionButtonScript>().openPopUp = ac.amGetPopup.transform.gameObject;
            StartCoroutine(button.GetComponent<transitionButtonScript>().doTransition());
        }

    }

    // アチーブメント全部受取
    public IEnumerator getAchievementAll(GameObject button)
    {
        // Claims every reward in one request, then follows the same parse and present polling as a
        // single claim, but shows amAllGetPopup without item text.
        url = serverUrl + "Achievement/getAchievementAllItem?user_id=" + userID;

        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
        {
            var achievement_data = Json.Deserialize(www.text) as Dictionary<string, object>;
            yield return StartCoroutine(achievementParse(achievement_data));

            while (true)
            {
                yield return StartCoroutine(sendGetPresent(true));
                if (result == 1)
                {
                    NGUITools.SetActive(GetComponent<UIControlScript>().loadingPanel.gameObject, false);
                    SendMessage("getOtherInfoCount", SendMessageOptions.RequireReceiver);
                    break;
                }
                yield return null;
            }

            button.GetComponent<transitionButtonScript>().openPopUp = GetComponent<achievementControlScript>().amAllGetPopup.transform.gameObject;
            StartCoroutine(button.GetComponent<transitionButtonScript>().doTransition());
        }

    }

    // 招待リワード取得
    public IEnumerator getInviteItem()
    {
        url = serverUrl + "invite/getInviteItem?user_id=" + userID;

        yield return StartCoroutine(multiSendRequestsToServer());

        if (result == 1)
        {
            // The reply must be a JSON array; any other shape leaves invitedRewards null because
            // of the as cast.
            invitedRewards = Json.Deserialize(www.text) as List<object>;
        }

    }

    // コーチ解放
    public IEnumerator unlockCoach(string id)
    {
        // Uses sendRequestsToServer rather than the multi variant used by the achievement
        // requests.
        url = serverUrl + "coach/unlockCoach?user_id=" + userID + "&coach_id=" + id;

        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
        {
            // The coach id must already be in coachList's coach_list or the indexer throws.
            Dictionary<string, object> coach_list_val = coachList["coach_list"] as Dictionary<string, object>;
            Dictionary<string, object> this_coach_list = coach_list_val[id] as Dictionary<string, object>;
            this_coach_list["release_flg"] = "1";

            // fb_point is kept as a string; e.g. 500 with need_fc 200 becomes "300".
            int need_fc = UnityScript.Lang.UnityBuiltins.parseInt(this_coach_list["need_fc"].ToString());
            int fc_count = UnityScript.Lang.UnityBuiltins.parseInt(((System.Collections.Generic.Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString());

            ((Dictionary<string, object>)DataControlBase.user)["fb_point"] = (fc_count - need_fc).ToString();

            // These reassign the same dictionaries that were changed in place, so the cache
            // already held the update.
            coach_list_val[id] = this_coach_list;
            coachList["coach_list"] = coach_list_val;
        }
    }

    // フォーム全体リスト取得
    public IEnumerator getAllForm()
    {
        url = serverUrl + "form/getAllFormNew?user_id=" + userID;
        yield return StartCoroutine(sendRequestsToServer());
        if (result == 1)
        {

            // The empty dictionary is replaced at once by the deserialized reply.
            Dictionary<string, object> all_form = new Dictionary<string, object>();
            all_form = Json.Deserialize(www.text) as Dictionary<string, object>;
            List<object> form_list = all_form["form"] as List<object>;
            // Forms are merged into shop_form by form_id, so same ids are overwritten and other
            // cached forms stay; form_id must be a string for the cast.
            foreach (Dictionary<string, object> form_data in form_list)
            {
                shop_form[(string)form_data["form_id"]] = form_data;
            }
            // latest_date is merged per form type in the same way.
            Dictionary<string, object> tmp_dic_list = all_form["latest_date"] as Dictionary<string, object>;
            foreach (string form_type_id in tmp_dic_list.Keys)
            {
                latest_date[form_type_id] = tmp_dic_list[form_type_id];
            }
            
        }
    }

    // フォーム解放
    public IEnumerator unlockForm(string id)
    {
        url = serverUrl + "form/unlockFcForm?user_id=" + userID + "&form_id=" + id;

        yield return StartCoroutine(sendRequestsToServer());

        if (result == 1)
        {
            // The form must already be cached, e.g. by getAllForm, before it can be unlocked.
            Dictionary<string, object> form_list = shop_form[id] as Dictionary<string, object>;
            form_list["release_flg"] = "1";

            int need_fc = UnityScript.Lang.UnityBuiltins.parseInt(form_list["need_fc"].ToString());
            int fc_count = UnityScript.Lang.UnityBuiltins.parseInt(((Dictionary<string, object>)DataControlBase.user)["fb_point"].ToString());

            ((Dictionary<string, object>)DataControlBase.user)["fb_point"] = (fc_count - need_fc).ToString();

            // The purchase map is rebuilt from the reply list, which formParse handles first; only
            // entries whose nested form has this id are kept, keyed by form_unique_id.
            shop_form_purchaseIDs.Clear();
            List<object> all_form_list = Json.Deserialize(www.text) as List<object>;
            yield return StartCoroutine(formParse(all_form_list));

            foreach (Dictionary<string, object> form_data in all_form_list)
            {
                Dictionary<string, object> this_form = form_data["form"] as Dictionary<string, object>;
                if (this_form["form_id"].ToString() == id)
                {
                    shop_form_purchaseIDs[form_data["form_unique_id"].ToString()] = this_form;
                }
            }
        }
    }
}
