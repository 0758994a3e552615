/*
 * Builds the friend-match result screen from the latest match detail and the opponent data in
 * `enemy_info`. It adds the outcome to the opponent's win/lose/draw tallies, then writes those
 * tallies into shared data: the `dataControlScript.friendList` entry, or
 * `dataControlScript.searchFriend` when the opponent is not a friend. The last score is also saved
 * to fields and PlayerPrefs. Button coroutines handle leaving the result screen, starting a
 * rematch while matches remain, and opening the cup-match top. The cup-match path loads its
 * panels, checks maintenance, fetches cup info, makes sure a grid exists, adds one entry card per
 * cup and only then repositions the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Reads `dataControlScript.highlight["detail"]`, `enemy_info`, `targetFriendID` and
	/// `targetFriendTeamName`, so these must be set for the finished match before it is called.
	/// </summary>
	public virtual void friendMatchResultReplace()
	{
		var friendMatchResultPanel = userMatch.transform.Find("friendMatchPanel/friendMatchResultPanel").transform;
		object obj = dataControlScript.highlight["detail"];
		// The value may arrive as another object type, so it is coerced through the Boo runtime.
		// If coercion cannot produce a `Dictionary<string, object>`, the cast on the next line
		// throws.
		if (!(obj is Dictionary<string, object>)) obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>));
		var detail = (Dictionary<string, object>) obj;
		((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/playerNameLabel").gameObject.GetComponent(typeof(UILabel))).text = ((Dictionary<string, object>) DataControlBase.user)["team_name"].ToString();
		((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/enemyNameLabel").gameObject.GetComponent(typeof(UILabel))).text = targetFriendTeamName;
		((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/playerPointLabel").gameObject.GetComponent(typeof(UILabel))).text = detail["user_goal_count"].ToString();
		((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/enemyPointLabel").gameObject.GetComponent(typeof(UILabel))).text = detail["enemy_goal_count"].ToString();
		// Each tally starts as the opponent's stored value, and only the one matching this result
		// is raised. For example, with `user_goal_count` 3, `enemy_goal_count` 1 and `win_cnt`
		// "4`", `win_cnt` becomes "5" and the other two are written back unchanged.
		string win_cnt = enemy_info["win_cnt"].ToString();
		string lose_cnt = enemy_info["lose_cnt"].ToString();
		string draw_cnt = enemy_info["draw_cnt"].ToString();

		// Goal counts are parsed to integers before comparing them. Equal counts fall through to
		// the draw branch.
		if (UnityScript.Lang.UnityBuiltins.parseInt(detail["user_goal_count"].ToString()) > UnityScript.Lang.UnityBuiltins.parseInt(detail["enemy_goal_count"].ToString()))
		{
			((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/userStateLabel").gameObject.GetComponent(typeof(UILabel))).text = "[ffa900]WIN";
			win_cnt = (UnityScript.Lang.UnityBuiltins.parseInt(enemy_info["win_cnt"].ToString()) + 1).ToString();
		}
		else if (UnityScript.Lang.UnityBuiltins.parseInt(detail["user_goal_count"].ToString()) < UnityScript.Lang.UnityBuiltins.parseInt(detail["enemy_goal_count"].ToString()))
		{
			((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/userStateLabel").gameObject.GetComponent(typeof(UILabel))).text = "[1d7abb]LOSE";
			lose_cnt = (UnityScript.Lang.UnityBuiltins.parseInt(enemy_info["lose_cnt"].ToString()) + 1).ToString();
		}
		else
		{
			((UILabel) friendMatchResultPanel.transform.Find("resultWindowPrefab/userStateLabel").gameObject.GetComponent(typeof(UILabel))).text = "[ffffff]DRAW";
			draw_cnt = (UnityScript.Lang.UnityBuiltins.parseInt(enemy_info["draw_cnt"].ToString()) + 1).ToString();
		}
		// The tallies are stored back as strings, because every later read calls `ToString` and
		// parses the result again.
		enemy_info["win_cnt"] = win_cnt;
		enemy_info["lose_cnt"] = lose_cnt;
		enemy_info["draw_cnt"] = draw_cnt;

		Dictionary<string, object> cardObj;
		// A friend's record lives in `friendList` under `targetFriendID`. Otherwise the tallies go
		// into the single `searchFriend` dictionary.
		if (dataControlScript.friendList.ContainsKey(targetFriendID))
		{
			object obj1 = dataControlScript.friendList[targetFriendID];
			if (!(obj1 is Dictionary<string, object>)) obj1 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj1, typeof(Dictionary<string, object>));
			cardObj = (Dictionary<string, object>) obj1;
			cardObj["win_cnt"] = win_cnt;
			cardObj["lose_cnt"] = lose_cnt;
			cardObj["draw_cnt"] = draw_cnt;
			dataControlScript.friendList[targetFriendID] = cardObj;
		}
		else
		{
			cardObj = dataControlScript.searchFriend;
			cardObj["win_cnt"] = win_cnt;
			cardObj["lose_cnt"] = lose_cnt;
			cardObj["draw_cnt"] = draw_cnt;
			dataControlScript.searchFriend[targetFriendID] = cardObj;
		}
		var friendCardPanel = friendMatchResultPanel.transform.Find("friendCardPanel").transform;
		// This test runs after the stored tallies are updated, so a non-friend still gets its
		// counts saved. Only the card shows "-". The card also greys out and disables the
		// rescission button and hides the star.
		if (!dataControlScript.friendList.ContainsKey(targetFriendID))
		{
			win_cnt = "-";
			lose_cnt = "-";
			draw_cnt = "-";
			((UISprite) friendCardPanel.transform.Find("animPanel/rescissionButton/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "delete_button_ef";
			((UIWidget) ((UILabel) friendCardPanel.transform.Find("animPanel/rescissionButton/label").gameObject.GetComponent(typeof(UILabel)))).color = new Color(0.68f, 0.68f, 0.68f, 1f);
			((UIWidget) ((UISprite) friendCardPanel.transform.Find("animPanel/rescissionButton/iconPanel/icon").gameObject.GetComponent(typeof(UISprite)))).color = new Color(0.68f, 0.68f, 0.68f, 1f);
			((UnityEngine.Behaviour) ((UIButtonMessage) friendCardPanel.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonMessage)))).enabled = false;
			((UnityEngine.Behaviour) ((UIButtonSound) friendCardPanel.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonSound)))).enabled = false;
			friendCardPanel.transform.Find("animPanel/descPanel/namePanel/starPanel/star").gameObject.SetActive(false);
		}
		else
		{
			((UISprite) friendCardPanel.transform.Find("animPanel/rescissionButton/back").gameObject.GetComponent(typeof(UISprite))).spriteName = "delete_button";
			((UIWidget) ((UILabel) friendCardPanel.transform.Find("animPanel/rescissionButton/label").gameObject.GetComponent(typeof(UILabel)))).color = new Color(1f, 1f, 1f, 1f);
			((UIWidget) ((UISprite) friendCardPanel.transform.Find("animPanel/rescissionButton/iconPanel/icon").gameObject.GetComponent(typeof(UISprite)))).color = new Color(1f, 1f, 1f, 1f);
			((UnityEngine.Behaviour) ((UIButtonMessage) friendCardPanel.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonMessage)))).enabled = true;
			((UnityEngine.Behaviour) ((UIButtonSound) friendCardPanel.transform.Find("animPanel/rescissionButton").gameObject.GetComponent(typeof(UIButtonSound)))).enabled = true;
			friendCardPanel.transform.Find("animPanel/descPanel/namePanel/starPanel/star").gameObject.SetActive(true);
		}
		((UILabel) friendCardPanel.transform.Find("animPanel/descPanel/namePanel/name").gameObject.GetComponent(typeof(UILabel))).text = targetFriendTeamName;
		((UILabel) friendCardPanel.transform.Find("animPanel/descPanel/scorePanel/win/label").gameObject.GetComponent(typeof(UILabel))).text = "[62dcc8]" + win_cnt + "[-]";
		((UILabel) friendCardPanel.transform.Find("animPanel/descPanel/scorePanel/lose/label").gameObject.GetComponent(typeof(UILabel))).text = "[62dcc8]" + lose_cnt + "[-]";
		((UILabel) friendCardPanel.transform.Find("animPanel/descPanel/scorePanel/draw/label").gameObject.GetComponent(typeof(UILabel))).text = "[62dcc8]" + draw_cnt + "[-]";
		((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).managerSpriteReplace(enemy_info["coach_id"].ToString(), friendCardPanel.transform.Find("animPanel/display/manager").gameObject);
		((managerSpriteReplaceScript) friendCardPanel.transform.Find("animPanel/display/manager").gameObject.GetComponent(typeof(managerSpriteReplaceScript))).manager_id = UnityScript.Lang.UnityBuiltins.parseInt(enemy_info["coach_id"].ToString());
		((UILabel) friendCardPanel.transform.Find("animPanel/display/nameLabel").gameObject.GetComponent(typeof(UILabel))).text = enemy_info["coach_name"].ToString();
		// The score is kept both in fields and in PlayerPrefs under fixed keys, so it outlives the
		// scene. `Save` writes the prefs to storage at once instead of waiting for the application
		// to quit.
		last_user_point = UnityScript.Lang.UnityBuiltins.parseInt(detail["user_goal_count"].ToString());
		last_enemy_name = targetFriendTeamName;
		last_enemy_point = UnityScript.Lang.UnityBuiltins.parseInt(detail["enemy_goal_count"].ToString());
		PlayerPrefs.SetInt("LastFriendMatch_user_point", UnityScript.Lang.UnityBuiltins.parseInt(detail["user_goal_count"].ToString()));
		PlayerPrefs.SetString("LastFriendMatch_enemy_name", targetFriendTeamName);
		PlayerPrefs.SetInt("LastFriendMatch_enemy_point", UnityScript.Lang.UnityBuiltins.parseInt(detail["enemy_goal_count"].ToString()));
		PlayerPrefs.Save();
		matchStartFlg = true;
	}

	/// <summary>
	/// Refreshes the remaining friend-match count on the top panel. It then destroys the friend
	/// list grid when one exists.
	/// </summary>
	public virtual IEnumerator onFriendMatchResultBackButton(GameObject button)
	{
		((UILabel) friendMatchTop.transform.Find("upperPanel/count").gameObject.GetComponent(typeof(UILabel))).text = dataControlScript.userMatch["friend_match_cnt"].ToString();
		if (userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid")) UnityEngine.Object.Destroy(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid").gameObject);
		// `Destroy` takes effect only at the end of the frame. Waiting one frame lets the grid
		// disappear before the transition starts.
		yield return null;
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	public virtual IEnumerator onReStartFriendMatchButton(GameObject button)
	{
		var userObj = dataControlScript.userMatch;
		// A count of zero or below opens an info popup instead of the rematch confirmation.
		var friend_match_cnt = UnityScript.Lang.UnityBuiltins.parseInt(userObj["friend_match_cnt"].ToString());
		if (friend_match_cnt > 0)
		{
			// The confirmation popup is the `openPopUp` that belongs to the button's transition
			// script. Its label is filled with the opponent team name and the remaining count
			// before the transition opens it.
			Transform target = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
			((UILabel)target.transform.Find("Label2").gameObject.GetComponent(typeof(UILabel))).text = "[FFB200]" + enemy_info["team_name"].ToString() + languageControlScript.getWord("898") + dataControlScript.userMatch["friend_match_cnt"].ToString() + languageControlScript.getWord("677");
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
		else StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("280")));
	}

	public virtual IEnumerator onCupMatchButton(GameObject button)
	{
		// The two panels load one after the other. `cupMatchTop` can only be looked up after the
		// top panel has been created under `cupMatchPanel`.
		yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("cupMatchTopPanel", "cupMatchTopPanel", cupMatchPanel, "USERMATCH"));
		yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("cupMatchHedderPanel", "cupMatchHedderPanel", cupMatchPanel, "USERMATCH"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		cupMatchTop = userMatch.transform.Find("cupMatchPanel/cupMatchTopPanel").transform;
		var cupMatchMainte = false;
		// Cup match counts as under maintenance only when `maintenance_detail` exists, has a
		// "cupMatch" key and that value equals 1 or 2. A null dictionary or a missing key leaves
		// it open.
		if ((dataControlScript.maintenance_detail != null) && dataControlScript.maintenance_detail.ContainsKey("cupMatch"))
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 1) || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["cupMatch"], 2)) cupMatchMainte = true;
			else cupMatchMainte = false;
		if (!cupMatchMainte)
		{
			// Waits for the cup info request to finish. It then reads the static `result` and
			// `cupInfo`, which that request fills.
			yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getCupInfomation());
			// Only a result of 1 continues. Any other result ends the coroutine here with no
			// popup. An empty `cupInfo` shows an info popup instead.
			if (dataControlScript.result == 1)
				if (dataControlScript.cupInfo.Count != 0)
				{
					// The grid must exist before cards are created, because
					// `createCupMatchEntryCard` is handed the transform found at
					// "draggablePanel/grid".
					cupMatchGridCheck();
					createCupMatchEntryCard(cupMatchTop.transform.Find("draggablePanel/grid").transform);
					cupMatchEntryCardReplace();
					yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
					((UIGrid) cupMatchTop.transform.Find("draggablePanel/grid").gameObject.GetComponent(typeof(UIGrid))).repositionNow = true;
					// The attention flag is cleared only after the cache update. The menu badge is
					// refreshed last so it reflects the cleared flag.
					if (dataControlScript.isCupAttention)
					{
						((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).latestCache("cup");
						dataControlScript.isCupAttention = false;
						((UIControlScript)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript)))).menuButtonBadgeOnOf();
					}
				}
				else StartCoroutine(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("899")));
		}
		else StartCoroutine(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("733")));
	}

	/// <summary>
	/// Instantiates the grid only when none exists, so opening the cup top again keeps the existing
	/// grid and its cards.
	/// </summary>
	public virtual void cupMatchGridCheck()
	{
		if (!cupMatchTop.transform.Find("draggablePanel/grid"))
		{
			Transform grid = UnityEngine.Object.Instantiate(cupGridPrefab) as Transform;
			grid.gameObject.name = "grid";
			// Parenting happens before the local position and scale are set, so (0, 300, 0) is
			// relative to the draggable panel.
			grid.transform.parent = cupMatchTop.transform.Find("draggablePanel").transform;
			grid.transform.localPosition = new Vector3(0, 300, 0);
			grid.transform.localScale = new Vector3(1, 1, 1);
		}
	}

	/// <summary>
	/// One card per key in `cupInfo`. A card is named with a prefix from 0 to 3, then an
	/// underscore, then the cup key.
	/// </summary>
	public virtual void createCupMatchEntryCard(Transform parent)
	{
		var cupInfo = dataControlScript.cupInfo;
		foreach (string cup in cupInfo.Keys)
		{
			var suffCard = true;
			// Any existing card with prefix 0 to 3 is renamed to the "1_" prefix instead of being
			// duplicated. For example, with key "a", a card named "3_a" becomes "1_a". A card
			// already named "1_a" keeps its name.
			for (var i = 0; i < 4; i++) if (parent.transform.Find(i + "_" + cup))
			{
				suffCard = false;
				((parent.transform.Find(i + "_" + cup).gameObject)).name = "1_" + cup;
			}
			// A new card is created only when no prefixed card for this cup was found. This stops
			// repeated openings from adding duplicates.
			if (suffCard)
			{
				Transform entryCard = UnityEngine.Object.Instantiate(entryCardPrefab) as Transform;
				((entryCard.gameObject)).name = "1_" + cup;
				// The parent is set first, so the zero position and unit scale apply in the grid's
				// local space.
				entryCard.transform.parent = parent;
				entryCard.transform.localPosition = new Vector3(0, 0, 0);
				entryCard.transform.localScale = new Vector3(1, 1, 1);
			}
		}
	}
}
