/*
 * Runs the friend-match screens of the user-match UI: it shows the friend list with one card per
 * friend, arms the start-match and delete popups, and plays a friend match through to its
 * highlight and result screens. Each handler is a coroutine started by a button. They share fields
 * on the class: targetFriendID, targetOSID, targetFriendTeamName, enemy_info, friend_cancelType
 * and matchStartFlg. A card or result-panel button stores the chosen friend in those fields, and
 * the popup's confirm handler reads them later, so the arming handler has to run before its
 * confirm. Server calls go through dataControlScript, and most later steps run only when
 * dataControlScript.result is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Loads the friend list panel and its header under friendMatchPanel, fetches the friend list,
	/// then builds or reuses one card per friend in the grid before running the button's
	/// transition.
	/// </summary>
	public virtual IEnumerator onFriendListButton(GameObject button)
	{
		// Both loads are awaited one after the other, so the
		// "friendMatchPanel/userMatchFriendListPanel/..." paths found below already exist.
		yield return StartCoroutine(base.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("userMatchFriendListPanel", "userMatchFriendListPanel", friendMatchPanel, "USERMATCH"));
		yield return StartCoroutine(base.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("friendListHeadderPanel", "friendListHeadderPanel", friendMatchPanel, "USERMATCH"));
		// Started without waiting, so it runs alongside the friend list request.
		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		yield return StartCoroutine(base.gameObject.GetComponent<dataControlScript>().getFriendList());
		// If the fetch fails, no card is touched and the transition does not run.
		if (dataControlScript.result == 1)
		{
			// Cleared so that onStartFriendMatch rebuilds enemy_info from the friend list or the
			// search result.
			matchStartFlg = false;
			Transform parent = userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel").transform;
			// The grid is created on the first open only and then reused, so cards from earlier
			// opens are still in it.
			if (!parent.transform.Find("grid"))
			{
				Transform instancedGrid = UnityEngine.Object.Instantiate(GridPrefab) as Transform;
				instancedGrid.gameObject.name = "grid";
				instancedGrid.transform.parent = parent.transform;
				instancedGrid.transform.localPosition = new Vector3(0f, 230f, 0f);
				instancedGrid.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			// The label under animPanel is shown only when the list has zero entries and is hidden
			// otherwise.
			if (dataControlScript.friendList.Count == 0)
			{
				userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/animPanel/label").gameObject.SetActive(true);
			}
			else
			{
				userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/animPanel/label").gameObject.SetActive(false);
			}
			// Cards whose names are no longer keys in friendList are only deactivated, not
			// destroyed, so the grid can hold inactive children.
			foreach (Transform card in parent.transform.Find("grid"))
			{
				if (!dataControlScript.friendList.ContainsKey(card.gameObject.name))
				{
					card.gameObject.SetActive(false);
				}
			}
			foreach (string key in dataControlScript.friendList.Keys)
			{
				// If a card for this key is already there, it is reactivated and skipped, so its
				// name and score labels keep the text set when it was created.
				if (userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/" + key))
				{
					userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/" + key).gameObject.SetActive(true);
					continue;
				}
				Dictionary<string, object> friendObj = (Dictionary<string, object>)dataControlScript.friendList[key];
				Transform instancedFriend = UnityEngine.Object.Instantiate(frendCardPrefab) as Transform;
				// The card is named after the friend key. The path lookups "grid/" + key and the
				// handlers that read the card's gameObject.name depend on this.
				instancedFriend.gameObject.name = key;
				instancedFriend.transform.parent = parent.transform.Find("grid").transform;
				instancedFriend.transform.localPosition = new Vector3(0f, 0f, 0f);
				instancedFriend.transform.localScale = new Vector3(1f, 1f, 1f);
				instancedFriend.transform.Find("animPanel/descPanel/namePanel/name").gameObject.GetComponent<UILabel>().text = friendObj["team_name"].ToString();
				// The win, lose and draw counts sit inside a colour tag pair that UILabel reads as
				// markup, e.g. a count of 5 is written between "[62dcc8]" and "[-]".
				instancedFriend.transform.Find("animPanel/descPanel/scorePanel/win/label").gameObject.GetComponent<UILabel>().text = "[62dcc8]" + friendObj["win_cnt"].ToString() + "[-]";
				instancedFriend.transform.Find("animPanel/descPanel/scorePanel/lose/label").gameObject.GetComponent<UILabel>().text = "[62dcc8]" + friendObj["lose_cnt"].ToString() + "[-]";
				instancedFriend.transform.Find("animPanel/descPanel/scorePanel/draw/label").gameObject.GetComponent<UILabel>().text = "[62dcc8]" + friendObj["draw_cnt"].ToString() + "[-]";
				// Both card buttons send their messages to this object. Their openPopUp is set to
				// the confirm popups that onFriendCardStartMatchButton and onRescissionButton fill
				// in.
				instancedFriend.transform.Find("animPanel/startButton").gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
				instancedFriend.transform.Find("animPanel/startButton").gameObject.GetComponent<transitionButtonScript>().openPopUp = userMatch.transform.Find("userMatchPopUpPanel/userMatchPopUpCheckFrendMatch").gameObject;
				instancedFriend.transform.Find("animPanel/rescissionButton").gameObject.GetComponent<UIButtonMessage>().target = base.gameObject;
				instancedFriend.transform.Find("animPanel/rescissionButton").gameObject.GetComponent<transitionButtonScript>().openPopUp = userMatch.transform.Find("userMatchPopUpPanel/userMatchPopUpDeleteCheck").gameObject;
			}
			// This second pass covers every key, new or reused. It sets the manager sprite and id
			// from coach_id and the coach name looked up in m_coach.
			foreach (string key2 in dataControlScript.friendList.Keys)
			{
				Dictionary<string, object> friendObj2 = (Dictionary<string, object>)dataControlScript.friendList[key2];
				Transform tag_friendCard = userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/" + key2).transform;
				base.gameObject.GetComponent<widgetControlScript>().managerSpriteReplace(friendObj2["coach_id"].ToString(), tag_friendCard.transform.Find("animPanel/display/manager").gameObject);
				tag_friendCard.transform.Find("animPanel/display/manager").gameObject.GetComponent<managerSpriteReplaceScript>().manager_id = UnityBuiltins.parseInt(friendObj2["coach_id"].ToString());
				Dictionary<string, object> coachObj = (Dictionary<string, object>)dataControlScript.m_coach[friendObj2["coach_id"].ToString()];
				tag_friendCard.transform.Find("animPanel/display/nameLabel").gameObject.GetComponent<UILabel>().text = coachObj["coach_name"].ToString();
			}
			// Tells the UIGrid to lay out its active children again after cards were hidden, shown
			// or added.
			parent.transform.Find("grid").gameObject.GetComponent<UIGrid>().repositionNow = true;
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	/// <summary>
	/// Arms the start-match popup for the friend whose card was pressed. When no friend matches are
	/// left (friend_match_cnt is 0 or less), it opens an info popup with word "280" instead.
	/// </summary>
	public virtual IEnumerator onFriendCardStartMatchButton(GameObject button)
	{
		Dictionary<string, object> userObj = dataControlScript.userMatch;
		int friend_match_cnt = UnityBuiltins.parseInt(userObj["friend_match_cnt"].ToString());
		if (friend_match_cnt > 0)
		{
			// The button's grandparent is the card, and the card's name is the friend key given to
			// it in onFriendListButton.
			Transform parent = button.transform.parent.parent.transform;
			Transform tag = button.gameObject.GetComponent<transitionButtonScript>().openPopUp.transform;
			string key = parent.gameObject.name;
			Dictionary<string, object> friendObj = (Dictionary<string, object>)dataControlScript.friendList[key];
			// enemy_info gets a new dictionary that copies the friend's id, team name, counts and
			// coach id, plus the coach name from m_coach.
			Dictionary<string, object> enemyObj = new Dictionary<string, object>();
			enemyObj["user_id"] = friendObj["user_id"];
			enemyObj["team_name"] = friendObj["team_name"];
			enemyObj["total_cnt"] = friendObj["total_cnt"];
			enemyObj["win_cnt"] = friendObj["win_cnt"];
			enemyObj["lose_cnt"] = friendObj["lose_cnt"];
			enemyObj["draw_cnt"] = friendObj["draw_cnt"];
			enemyObj["coach_id"] = friendObj["coach_id"];
			Dictionary<string, object> coachObj = (Dictionary<string, object>)dataControlScript.m_coach[enemyObj["coach_id"].ToString()];
			enemyObj["coach_name"] = coachObj["coach_name"].ToString();
			enemy_info = enemyObj;
			targetFriendID = key;
			targetOSID = friendObj["friend_os_id"].ToString();
			targetFriendTeamName = (string)friendObj["team_name"];
			// The popup text is the team name, word "898", the number of friend matches left and
			// word "677", joined in that order.
			tag.Find("Label2").gameObject.GetComponent<UILabel>().text = "[FFB200]" + enemy_info["team_name"].ToString() + languageControlScript.getWord("898") + dataControlScript.userMatch["friend_match_cnt"].ToString() + languageControlScript.getWord("677");
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
		else
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("280")));
		}
	}

	/// <summary>
	/// Arms the delete popup from a list card. friend_cancelType 0 tells onDeleteFriendButton to
	/// hide that card from the grid.
	/// </summary>
	public virtual IEnumerator onRescissionButton(GameObject button)
	{
		Transform parent = button.transform.parent.parent.transform;
		GameObject popup = button.gameObject.GetComponent<transitionButtonScript>().openPopUp;
		Transform tag = popup.transform;
		string key = parent.gameObject.name;
		Dictionary<string, object> friendObj = (Dictionary<string, object>)dataControlScript.friendList[key];
		targetFriendID = key;
		targetOSID = friendObj["friend_os_id"].ToString();
		tag.Find("Label").gameObject.GetComponent<UILabel>().text = friendObj["team_name"].ToString() + languageControlScript.getWord("894");
		friend_cancelType = 0;
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}

	/// <summary>
	/// Arms the delete popup from the result panel. It uses the targetFriendID already stored and
	/// sets friend_cancelType 1, which makes onDeleteFriendButton grey out the result panel's
	/// delete button.
	/// </summary>
	public virtual IEnumerator onRescissionButton2(GameObject button)
	{
		GameObject popup = button.gameObject.GetComponent<transitionButtonScript>().openPopUp;
		Transform tag = popup.transform;
		Dictionary<string, object> friendObj = (Dictionary<string, object>)dataControlScript.friendList[targetFriendID];
		tag.Find("Label").gameObject.GetComponent<UILabel>().text = friendObj["team_name"].ToString() + languageControlScript.getWord("894");
		friend_cancelType = 1;
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}

	public virtual IEnumerator onRegisterFriendButton(GameObject button)
	{
		// Registers the stored targetFriendID and targetOSID as a friend. The transition runs only
		// on success.
		yield return StartCoroutine(base.gameObject.GetComponent<dataControlScript>().addFriendList(targetFriendID, false, targetOSID));
		if (dataControlScript.result == 1)
		{
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	public virtual IEnumerator onDeleteFriendButton(GameObject button)
	{
		// After a successful delete, the branch on friend_cancelType updates either the list grid
		// (0) or the result panel (any other value).
		yield return StartCoroutine(base.gameObject.GetComponent<dataControlScript>().deleteFriendList(targetFriendID, targetOSID));
		if (dataControlScript.result == 1)
		{
			if (friend_cancelType == 0)
			{
				Transform parent = userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").transform;
				Transform tag_friendCard = userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid/" + targetFriendID).transform;
				tag_friendCard.gameObject.SetActive(false);
				// Waits one frame after hiding the card, then asks the grid to reposition.
				yield return null;
				parent.gameObject.GetComponent<UIGrid>().repositionNow = true;
				// Shows the empty-list label when friendList holds no entries after the delete.
				if (dataControlScript.friendList.Count == 0)
				{
					userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/animPanel/label").gameObject.SetActive(true);
				}
			}
			else
			{
				Transform parent2 = userMatch.transform.Find("friendMatchPanel/friendMatchResultPanel/friendCardPanel").transform;
				// Changes the sprite and greys the label and icon to 0.68 per channel. It then
				// turns off the button's message and sound components so the button cannot be used
				// again.
				parent2.transform.Find("animPanel/rescissionButton/back").gameObject.GetComponent<UISprite>().spriteName = "delete_button_ef";
				parent2.transform.Find("animPanel/rescissionButton/label").gameObject.GetComponent<UILabel>().color = new Color(0.68f, 0.68f, 0.68f, 1f);
				parent2.transform.Find("animPanel/rescissionButton/iconPanel/icon").gameObject.GetComponent<UISprite>().color = new Color(0.68f, 0.68f, 0.68f, 1f);
				parent2.transform.Find("animPanel/rescissionButton").gameObject.GetComponent<UIButtonMessage>().enabled = false;
				parent2.transform.Find("animPanel/rescissionButton").gameObject.GetComponent<UIButtonSound>().enabled = false;
				parent2.transform.Find("animPanel/descPanel/namePanel/starPanel/star").gameObject.SetActive(false);
			}
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
		}
	}

	public virtual IEnumerator onDeletedOKButton(GameObject button)
	{
		// The friend count shown on the top panel's friendListButton is lowered by one, but only
		// when that digit panel exists.
		friend_count--;
		if (userMatch.transform.Find("friendMatchPanel/friendMatchTopPanel/friendListButton/doubleDigitPanelLeft"))
		{
			friendMatchTop.transform.Find("friendListButton/doubleDigitPanelLeft").gameObject.GetComponent<threeDigitReplaceScript>().setNum2(friend_count);
		}
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}

	/// <summary>
	/// Plays a friend match against targetFriendID. It checks the remaining match count first, then
	/// sends the match, lowers the local count, starts the highlight and fetches the player data in
	/// the background.
	/// </summary>
	public virtual IEnumerator onStartFriendMatch(GameObject button)
	{
		Dictionary<string, object> userObj = dataControlScript.userMatch;
		int friend_match_cnt = UnityBuiltins.parseInt(userObj["friend_match_cnt"].ToString());
		if (friend_match_cnt > 0)
		{
			// When matchStartFlg is set, enemy_info is left as it already is.
			if (!matchStartFlg)
			{
				Dictionary<string, object> enemyObj = new Dictionary<string, object>();
				// A friend in the list provides real counts. Otherwise the opponent comes from
				// searchFriend, and its total, win, lose and draw counts are set to the string
				// "0".
				if (dataControlScript.friendList.ContainsKey(targetFriendID))
				{
					Dictionary<string, object> friendObj = (Dictionary<string, object>)dataControlScript.friendList[targetFriendID];
					enemyObj["user_id"] = friendObj["user_id"];
					enemyObj["team_name"] = friendObj["team_name"];
					enemyObj["total_cnt"] = friendObj["total_cnt"];
					enemyObj["win_cnt"] = friendObj["win_cnt"];
					enemyObj["lose_cnt"] = friendObj["lose_cnt"];
					enemyObj["draw_cnt"] = friendObj["draw_cnt"];
					enemyObj["coach_id"] = friendObj["coach_id"];
					Dictionary<string, object> coachObj = (Dictionary<string, object>)dataControlScript.m_coach[enemyObj["coach_id"].ToString()];
					enemyObj["coach_name"] = coachObj["coach_name"].ToString();
				}
				else
				{
					Dictionary<string, object> friendObj2 = dataControlScript.searchFriend;
					enemyObj["user_id"] = friendObj2["user_id"];
					enemyObj["team_name"] = friendObj2["team_name"];
					enemyObj["total_cnt"] = "0";
					enemyObj["win_cnt"] = "0";
					enemyObj["lose_cnt"] = "0";
					enemyObj["draw_cnt"] = "0";
					enemyObj["coach_id"] = friendObj2["coach_id"];
					Dictionary<string, object> coachObj2 = (Dictionary<string, object>)dataControlScript.m_coach[enemyObj["coach_id"].ToString()];
					enemyObj["coach_name"] = coachObj2["coach_name"].ToString();
				}
				enemy_info = enemyObj;
			}
			yield return StartCoroutine(base.gameObject.GetComponent<dataControlScript>().sendExecuteUserMatch(targetFriendID, targetOSID));
			if (dataControlScript.result == 1)
			{
				// The count is stored as a string, so it is parsed, lowered and written back, e.g.
				// "3" becomes "2".
				int cnt = UnityBuiltins.parseInt(dataControlScript.userMatch["friend_match_cnt"].ToString());
				dataControlScript.userMatch["friend_match_cnt"] = (cnt - 1).ToString();
				yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
				// Starts the highlight without waiting, with the user's team name against
				// targetFriendTeamName and mode 4.
				StartCoroutine(base.gameObject.GetComponent<highlightControlScript>().highlightInit(UIControl.challengePanel.gameObject, ((Dictionary<string, object>)DataControlBase.user)["team_name"].ToString(), targetFriendTeamName, 4));
				// receivedPlayer becomes true only if this fetch succeeds.
				// onFriendMatchHighLightBackButton reads it to decide whether to fetch again.
				dataControlScript.receivedPlayer = false;
				yield return StartCoroutine(dataControl.sendGetPlayer(false));
				if (dataControlScript.result == 1)
				{
					dataControlScript.receivedPlayer = true;
				}
			}
		}
		else
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("280")));
		}
	}

	/// <summary>
	/// Leaves the highlight for the friend match result panel. It first makes sure the player data
	/// has arrived.
	/// </summary>
	public virtual IEnumerator onFriendMatchHighLightBackButton(GameObject button)
	{
		if (!dataControlScript.receivedPlayer)
		{
			// Calls sendGetPlayer(true) again each frame until the result is 1. There is no other
			// way out of this loop.
			while (true)
			{
				yield return StartCoroutine(dataControl.sendGetPlayer(true));
				if (dataControlScript.result == 1)
				{
					break;
				}
				yield return null;
			}
		}
		yield return StartCoroutine(base.gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("friendMatchResultPanel", "friendMatchResultPanel", friendMatchPanel, "USERMATCH"));
		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		// openUI is replaced with three entries before the wipe: the result panel, the status
		// panel and the bottom menu panel.
		button.gameObject.GetComponent<transitionButtonScript>().openUI = new GameObject[3];
		button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("friendMatchPanel/friendMatchResultPanel").gameObject;
		button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = UIControl.statusPanel.gameObject;
		button.gameObject.GetComponent<transitionButtonScript>().openUI[2] = UIControl.menuBottomPanel.gameObject;
		yield return StartCoroutine(base.gameObject.GetComponent<highlightControlScript>().wipe(button, false, 1));
		// Fills in the result panel after the wipe has finished.
		friendMatchResultReplace();
	}
}
