/*
 * Handles button callbacks for the user-match screens: leaving the CT ceremony, opening and
 * refreshing the friend-match top panel, switching friend-match views and looking up a friend by
 * ID. Most handlers find panels by path under the userMatch transform and read shared data held as
 * static members of dataControlScript. Handlers that need server data first await a
 * dataControlScript coroutine and only then check dataControlScript.result before reading its
 * dictionaries. The matchTerm coroutines run after transitions and tear down scrollable grids one
 * per frame. The bookmark lookup stores the found friend in fields such as targetFriendID and
 * enemy_info for later use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Ends the ceremony effect: it re-enables the back button's collider and restores its label to
	/// opaque white, removes the button highlight effect, and then shows the rank info popup with
	/// its entry animation.
	/// </summary>
	public virtual void onCTCeremonyNextButton (GameObject button) {

        // The effect panel is looked up first because the backButtonPrefab highlight that gets
        // destroyed below lives under it.
        var frontCamPanel = userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel").transform;

        // ボタン有効化
        userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/frontCamPanel/matchHighlightTopPanel/backButton").gameObject.collider.enabled = true;
        userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab/frontCamPanel/matchHighlightTopPanel/backButton/Label").gameObject.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);

        // ボタンのエフェクト削除
        Destroy(frontCamPanel.Find("backButtonPrefab").gameObject);

        // CT結果ポップアップ開始
        userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/rankInfoPanel").gameObject.SetActive(true);
        // The popup is activated before effectAnimStart is called, so the animation runs on a
        // visible object.
        GetComponent<eventControlScript>().effectAnimStart(userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/rankInfoPanel"));
	}

	/// <summary>
	/// Leaves the ceremony by one of two paths. If a CT card button is remembered, it returns to
	/// the CT result panel and rebuilds that result for the card's ID. Otherwise it returns to the
	/// CT top panel and rebuilds the page. In both cases the ceremony prefab is destroyed only
	/// after the wipe has finished.
	/// </summary>
	public virtual IEnumerator onCTCeremonyBackButton (GameObject button) {

        Transform nextTransitionPanel;

        // CTCardButton being non-null is the only thing that decides whether the CT result panel
        // or the CT top panel is the destination.
        if (CTCardButton != null) {
            // CTカードボタンから遷移した場合はCTResultPrefabを生成しなおす
            nextTransitionPanel = userMatch.transform.Find("cupMatchPanel/CTResultPanel").transform;
    		// The destination is written into the button's first openUI slot before the wipe
    		// coroutine starts, so the wipe can read it.
    		button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = nextTransitionPanel.gameObject;
            yield return StartCoroutine_Auto(GetComponent<highlightControlScript>().wipe(button, false, 1));
            CTResultReplace(getIDFromButton(CTCardButton));
            // Clearing CTDataReady after rebuilding the result marks the CT data as needing to be
            // loaded again.
            CTDataReady = false;

        } else {
            // CTトップ画面に戻る場合はCTPrefabを生成しなおす
            nextTransitionPanel = userMatch.transform.Find("cupMatchPanel/CTTopPanel").transform;
    		button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = nextTransitionPanel.gameObject;
            yield return StartCoroutine_Auto(GetComponent<highlightControlScript>().wipe(button, false, 1));
            CTPageReplace();
        }
        // This runs after either branch's wipe has completed, so the ceremony stays visible until
        // it is covered.
        Destroy(userMatch.transform.Find("cupMatchPanel/CTCeremonyPanel/CTCeremonyPrefab").gameObject);

	}

	/// <summary>
	/// Waits one second so the outgoing transition can finish. It then destroys up to three list
	/// grids (prizes, friend list, cup top), yielding one frame after each.
	/// </summary>
	public virtual IEnumerator matchTerm () {
		yield return new WaitForSeconds(1);
		// Find returns null when the grid does not exist (for example, when it was already
		// destroyed), and Unity treats a null object as false, so a missing grid is skipped.
		if (userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid"))
			Destroy(userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid").gameObject);
		yield return null;
		if (userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid"))
			Destroy(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").gameObject);
		yield return null;
        if (userMatch.transform.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid"))
			Destroy(userMatch.transform.Find("cupMatchPanel/cupMatchTopPanel/draggablePanel/grid").gameObject);
		yield return null;
	}

	/// <summary>
	/// Works like matchTerm but leaves the cup top panel's grid in place and clears only the prizes
	/// grid and the friend list grid.
	/// </summary>
	public virtual IEnumerator menuButtonUserMatchTerm () {
		yield return new WaitForSeconds(1);
		if (userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid"))
			Destroy(userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid").gameObject);
		yield return null;
		if (userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid"))
			Destroy(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").gameObject);
		yield return null;
	}

	/// <summary>
	/// Opens the friend-match entry from the top panel. The blocker stays on from before the label
	/// update until matchTerm has finished, which takes at least one second plus one frame per
	/// grid.
	/// </summary>
	public virtual IEnumerator onFriendMatchTopPanelButton (GameObject button) {

		popUpBlocker.gameObject.SetActive(true);

		Dictionary<string, object> userMatchData = dataControlScript.userMatch;
		// friend_match_cnt is stored as an object, so it is turned into a string and parsed.
		// Parsing throws if the value is not an integer.
		int friend_count = int.Parse(userMatchData["friend_match_cnt"].ToString());
		// The count is placed between two localized words, for example word 676, then 3, then word
		// 677.
		userMatch.transform.Find("userMatchTopPanel/matchPanel/friendMatchButton/count").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("676") + friend_count + languageControlScript.getWord("677");

		yield return StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

		// cupバッジ表示切替
		GetComponent<UIControlScript>().cupBadgeOnOff();

		// データ掃除
		yield return StartCoroutine_Auto(matchTerm());

		// ブロッカー非表示
		popUpBlocker.gameObject.SetActive(false);

	}

    public virtual IEnumerator onFriendMatchRefreshButton (GameObject button) {

        // フレンド戦メンテナンス判定
        bool friendMatchMaintenance = false;
        // Maintenance is only considered when the details dictionary exists and has a friendMatch
        // entry. Without that entry the panel loads normally.
        if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("friendMatch")) {
            object friendMatchState = dataControlScript.maintenance_detail["friendMatch"];
            // The state counts as "not in maintenance" only when it is a non-string convertible
            // value equal to zero. For example, 0 or 0.0 gives false, while 1, the string "0", or
            // null gives true and shows popup 732.
            friendMatchMaintenance = !(friendMatchState is IConvertible && !(friendMatchState is string) && Convert.ToDouble(friendMatchState) == 0);
        }

        if (friendMatchMaintenance) {
            StartCoroutine(GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("732")));
            yield break;
        }

        // Both panels are loaded under friendMatchPanel before friendMatchTop is looked up,
        // because the lookup below needs the newly created friendMatchTopPanel.
        yield return StartCoroutine(GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("newFriendMatchTopPanel", "friendMatchTopPanel", friendMatchPanel, "USERMATCH"));
        yield return StartCoroutine(GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("friendMatchHeadderPanel", "friendMatchHeadderPanel", friendMatchPanel, "USERMATCH"));
        //リストの対戦変更ボタンにトランジション情報設定
        StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

        //userMatch上部にあるフレンド戦のトップパネルを取得
        friendMatchTop = userMatch.transform.Find("friendMatchPanel/friendMatchTopPanel");
        
        //フレンド戦の情報を取得してくる
        yield return StartCoroutine(GetComponent<dataControlScript>().getFriendList());        

        // Every label update and the final transition happen only on a successful friend-list
        // fetch. On any other result the loaded panels stay but are left unfilled.
        if (dataControlScript.result == 1) {
            matchStartFlg = false;

            Dictionary<string, object> userMatchData = dataControlScript.userMatch;
            string toFriendCount = dataControlScript.friendMatchData["to_friend_count"].ToString();
            string winCount = dataControlScript.friendMatchData["total_win_cnt"].ToString();
            string loseCount = dataControlScript.friendMatchData["total_lose_cnt"].ToString();
            string drawCount = dataControlScript.friendMatchData["total_draw_cnt"].ToString();

            // 戦績表示
            friendMatchTop.transform.Find("folowPanel/winLabel").gameObject.GetComponent<UILabel>().text = "[5bdeff]" + winCount + "[-]";
            friendMatchTop.transform.Find("folowPanel/loseLabel").gameObject.GetComponent<UILabel>().text = "[5bdeff]" + loseCount + "[-]";
            friendMatchTop.transform.Find("folowPanel/drawLabel").gameObject.GetComponent<UILabel>().text = "[5bdeff]" + drawCount + "[-]";

            string friendMatchCount = userMatchData["friend_match_cnt"].ToString();
            int followCount = dataControlScript.friendList.Count;
            // friend_count is not declared in this method, so the follow count is saved in the
            // class's own friend_count member for use elsewhere.
            friend_count = followCount;
            string userMatchID = userMatchData["user_match_id"].ToString();

            friendMatchTop.transform.Find("upperPanel/count").gameObject.GetComponent<UILabel>().text = friendMatchCount;

            // フォロー上限表示
            if (userMatchData.ContainsKey("friend_max_cnt") && userMatchData["friend_max_cnt"] != null) {
                // Parsing and then printing the value again normalizes it, so a stored value of "
                // 30 " is shown as "30". A non-integer value throws here.
                friendMatchTop.transform.Find("folowPanel/rightDigit").gameObject.GetComponent<UILabel>().text = int.Parse(userMatchData["friend_max_cnt"].ToString()).ToString();
                friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/friendListButton/followMaxNum").gameObject.GetComponent<UILabel>().text = int.Parse(userMatchData["friend_max_cnt"].ToString()).ToString();
                friend_max_count = int.Parse(userMatchData["friend_max_cnt"].ToString());
            } else {
                friendMatchTop.transform.Find("folowPanel/rightDigit").gameObject.GetComponent<UILabel>().text = "20";
                friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/friendListButton/followMaxNum").gameObject.GetComponent<UILabel>().text = "20";
                friend_max_count = 20;
            }

            friendMatchTop.transform.Find("folowPanel/leftDigit").gameObject.GetComponent<UILabel>().text = followCount.ToString();
            friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/friendListButton/followNum").gameObject.GetComponent<UILabel>().text = followCount.ToString();
            friendMatchTop.transform.Find("mainPanel/tabPanel/tab2Panel/MyFriendID/myID").gameObject.GetComponent<UILabel>().text = userMatchID;
            friendMatchTop.transform.Find("mainPanel/tabPanel/tab2Panel/MyFriendID/shareButtons").gameObject.GetComponent<shareButton>().setData(userMatchID, dataControlScript.friendMatchData["spread_text"].ToString());
            friendMatchTop.transform.Find("folowerPanel/folowerCount").gameObject.GetComponent<UILabel>().text = toFriendCount;

            // 注意書き切替
            if (dataControlScript.maintenance_detail != null && dataControlScript.maintenance_detail.ContainsKey("friend_match_player_change_maintenance") && dataControlScript.maintenance_detail["friend_match_player_change_maintenance"] != null && object.Equals(dataControlScript.maintenance_detail["friend_match_player_change_maintenance"], "0")) {
                friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/cautionPanel/Label3").gameObject.GetComponent<UILabel>().text = "・フレンド戦ではスタメンと控え選手の[ff0000]選手交代が発生[-]します。";
            } else {
                friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/cautionPanel/Label3").gameObject.GetComponent<UILabel>().text = "・フォローフレンドに試合を挑めるのは1日5回までです。";
            }

            // The tab buttons are initialized after all labels are filled and before the
            // transition reveals the panel.
            friendMatchTop.transform.Find("mainPanel/tabPanel").gameObject.GetComponent<frendMatchTabButton>().Init();

            StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
        }

    }

    /// <summary>
    /// Runs the transition, waits one second, then destroys the friend list grid if it exists, so
    /// the old list disappears only after the screen has changed.
    /// </summary>
    public virtual IEnumerator onFriendMatchChangeButton (GameObject button) {

        yield return StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

        yield return new WaitForSeconds(1);

        if (userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid"))
            Destroy(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").gameObject);
        yield return null;

    }

    public virtual IEnumerator onFriendMatchBookMarkButton (GameObject button) {

        // The ID comes from the serchFriendID field that the search input fills in.
        string friendUserMatchID = serchFriendID;

        Debug.Log("friendID::::" + friendUserMatchID);

        // This local dictionary hides the userMatch field for the rest of the method, so userMatch
        // here means the data, not the panel transform.
        Dictionary<string, object> userMatch = dataControlScript.userMatch;
        string userMatchID = userMatch["user_match_id"].ToString();

        // Empty input and the player's own ID are both rejected locally with an error popup from
        // the child "back" button's transition, without contacting the server.
        if (friendUserMatchID == string.Empty)
        {
            // ID未入力
            Transform openPopUp = button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
            openPopUp.transform.Find("Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("885");
            yield return StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition());
        }
        else if (friendUserMatchID == userMatchID)
        {
            //友だちも自分のはダメ！
            Transform openPopUp = button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
            openPopUp.transform.Find("Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("887");
            yield return StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition());
        }
        else {
            //条件クリア処理を続ける
            yield return StartCoroutine_Auto(GetComponent<dataControlScript>().getUserMatchPlayer(friendUserMatchID));

            if (dataControlScript.result == 1) {

                if (dataControlScript.searchFriend != null) {
                    Transform openPopUp = button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
                    Dictionary<string, object> friendList = dataControlScript.friendList;
                    Dictionary<string, object> userMatchData = dataControlScript.userMatch;
                    Dictionary<string, object> searchFriend = dataControlScript.searchFriend;
                    // These target fields keep the found friend's user ID, OS ID and team name for
                    // later actions after this popup.
                    targetFriendID = searchFriend["user_id"] as string;
                    targetOSID = searchFriend["os_id"].ToString();
		            targetFriendTeamName = searchFriend["team_name"].ToString();

                    Dictionary<string, object> enemy_info = new Dictionary<string, object>();
                    enemy_info["user_id"] = searchFriend["user_id"];
                    enemy_info["team_name"] = searchFriend["team_name"];
                    enemy_info["coach_id"] = searchFriend["coach_id"];
                    // The coach name is looked up in m_coach using the friend's coach_id. An ID
                    // that is not in that table throws here.
                    Dictionary<string, object> enemy_details = dataControlScript.m_coach[enemy_info["coach_id"].ToString()] as Dictionary<string, object>;
                    enemy_info["coach_name"] = enemy_details["coach_name"].ToString();
                    // The assembled opponent summary replaces the enemy_info field, and the popup
                    // below reads from the local copy.
                    this.enemy_info = enemy_info;

                    openPopUp.transform.Find("friendPanel/label").gameObject.GetComponent<UILabel>().text = "[ffb200]" + enemy_info["team_name"].ToString() + "[-]";
                    openPopUp.transform.Find("friendPanel/manager").gameObject.GetComponent<managerSpriteReplaceScript>().manager_id = int.Parse(enemy_info["coach_id"].ToString());

                    // Whether the found user is already a key in friendList decides between the
                    // bookmarked and not-bookmarked popup states.
                    if (friendList.ContainsKey(targetFriendID)) {
                        //ブックマーク済み
                        openPopUp.transform.Find("friendPanel/starPanel/star").gameObject.SetActive(true);
                        openPopUp.transform.Find("friendPanel/starPanel/starBase").gameObject.SetActive(false);
                        openPopUp.transform.Find("friendPanel/bookMarkButton/back").gameObject.GetComponent<UISprite>().spriteName = "alfawhite_list_bg_ef";
                        openPopUp.transform.Find("friendPanel/bookMarkButton/label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("888");
                        openPopUp.transform.Find("friendPanel/bookMarkButton/label").gameObject.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 0.5f);
                        // For a friend who is already bookmarked, the bookmark button gets the
                        // dimmed sprite and a half-transparent label, and its UIButtonMessage is
                        // disabled so pressing it sends nothing.
                        openPopUp.transform.Find("friendPanel/bookMarkButton").gameObject.GetComponent<UIButtonMessage>().enabled = false;

                        openPopUp.transform.Find("label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("889") + userMatchData["friend_match_cnt"] + languageControlScript.getWord("890");

                    } else {
                        //ブックマークされていないとき
                        openPopUp.transform.Find("friendPanel/starPanel/star").gameObject.SetActive(false);
                        openPopUp.transform.Find("friendPanel/starPanel/starBase").gameObject.SetActive(true);
                        openPopUp.transform.Find("friendPanel/bookMarkButton/back").gameObject.GetComponent<UISprite>().spriteName = "alfawhite_list_bg";
                        openPopUp.transform.Find("friendPanel/bookMarkButton/label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("891");
                        openPopUp.transform.Find("friendPanel/bookMarkButton/label").gameObject.GetComponent<UILabel>().color = new Color(1f, 1f, 1f, 1f);
                        openPopUp.transform.Find("friendPanel/bookMarkButton").gameObject.GetComponent<UIButtonMessage>().enabled = true;

                        // Both states start with word 889 and the friend_match_cnt count. Only the
                        // word that follows differs, 890 or 1592.
                        openPopUp.transform.Find("label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("889") + userMatchData["friend_match_cnt"] + languageControlScript.getWord("1592");
                    }

                    // ポップアップ表示
                    yield return StartCoroutine_Auto(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

                } else {
                    // A successful call with no searchFriend means no user has that ID, so the
                    // not-found popup from the "back" button is shown. A call that fails shows
                    // nothing.
                    Transform openPopUp = button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
                    openPopUp.transform.Find("Label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("290");
                    yield return StartCoroutine_Auto(button.transform.Find("back").gameObject.GetComponent<transitionButtonScript>().doTransition());
                    Debug.Log(languageControlScript.getWord("886"));
                }
            }
        }

    }

    // うるう年の判定 (うるう年: true)
    public virtual bool leapYear (int y) {
        // The && is evaluated before ||, so a year is a leap year when it is divisible by 400, or
        // divisible by 4 but not by 100. For example, 400 gives true, 100 gives false and 8 gives
        // true.
        var date = y % 400 == 0 || y % 4 == 0 && y % 100 != 0;
        return (date);
    }

    // 参加中大会なしポップアップの初日を設定
    public virtual void setTodaysDateIndex (int index) {
        // Only stores the index. Whatever reads todaysDateIndex decides which day it marks as the
        // first.
        todaysDateIndex = index;
    }
}
