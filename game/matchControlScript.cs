/*
 * Runs the friend-match part of the user-match screen: opening the friend-match top panel,
 * searching for a player by match ID, following (bookmarking), copying the player's own match ID,
 * and going back to the user-match top. Awake caches sibling components and panel transforms that
 * every handler uses, so handlers can only run after Awake. The button handlers are mostly
 * coroutines. They ask dataControlScript for data, then read its static fields (result, userMatch,
 * friendList, friendMatchData, searchFriend) right after the yield. setFrendID writes the static
 * search ID that onFriendSearchButton reads. A successful search stores the found player in the
 * target fields and enemy_info.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using boo = global::Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public partial class matchControlScript : MonoBehaviour
{
	public Transform frendCardPrefab;
	public Transform GridPrefab;
	public Transform entryCardPrefab;
	public Transform cupGridPrefab;
	public Transform prizeGridPrefab;
	public Transform prizeCardPrefab;
	public Transform prizePanelPrefab;
	public Transform cup_enemyMatchCardPrefab;
	public Transform cup_enemyMatchCardPrefab2;
	public Transform CPMatchTablePrefab;
	public Transform CPMatchTableGrid;
	public Transform CTCeremonyPrefab;
	public Transform prizeType1;
	public Transform prizeType2;
	private Transform userMatch;
	private Transform friendMatchPanel;
	private Transform friendMatchTop;
	private Transform cupMatchPanel;
	private Transform cupMatchTop;
	private dataControlScript dataControl;
	private UIControlScript UIControl;
	private windowGeneratorScript windowGenerator;
	private gameControlScript gameControl;
	private scheduleControlScript scheduleControl;
	/// <summary>
	/// Static, so one value is shared by every instance. setFrendID writes it and
	/// onFriendSearchButton reads it. An empty string means no ID was entered and leads to an error
	/// popup.
	/// </summary>
	[NonSerialized]
	public static string serchFriendID = string.Empty;
	/// <summary>
	/// targetFriendID, targetOSID and targetFriendTeamName are filled by onFriendSearchButton from
	/// the found player's user_id, os_id and team_name.
	/// </summary>
	private string targetFriendID;
	private string targetOSID = string.Empty;
	private string targetFriendTeamName;
	private string targetCup_id;
	[NonSerialized]
	public static float listSize = 520f;
	/// <summary>
	/// Found in Awake. onBackToUserMatchTop shows it while its transition and matchTerm run, then
	/// hides it again.
	/// </summary>
	private GameObject popUpBlocker;
	private int last_user_point = -1;
	private string last_enemy_name = string.Empty;
	private int last_enemy_point = -1;
	/// <summary>
	/// Starts as an empty dictionary in Awake. A successful search replaces it with a new
	/// dictionary holding user_id, team_name, coach_id and coach_name.
	/// </summary>
	private Dictionary<string, object> enemy_info;
	private int friend_cancelType;
	private bool matchStartFlg;
	/// <summary>
	/// Set from friendList.Count each time onFrendMatchButton loads the friend list successfully.
	/// </summary>
	private int friend_count;
	private Transform CPTop;
	private Transform CTTop;
	private Transform CPCenterCardPanel;
	private Transform CTCenterCardPanel;
	/// <summary>
	/// Defaults to 20. onFrendMatchButton replaces it with the server's friend_max_cnt when that is
	/// present, and onBookmarkButton compares the friend list size against it.
	/// </summary>
	private int friend_max_count = 20;
	public int CPCurrentListIndex;
	public int CTCurrentListIndex;
	public int CTHighLightButtonNum;
	public int CPHighlightID;
	public int CTHighlightID;
	public int CPOpenHighlightIndex;
	public bool CPRankingCheckFlag;
	public bool CTTournamentCheckFlag;
	public int CPReloadedRankingIndex;
	public int CTReloadedRankingIndex;
	public int cupMatchMode;
	public bool CTCheckFlag;
	private bool CPDataReady;
	private bool CTDataReady;
	private int cupMatchBlockType = -1;
	private bool isWatchCupMatchFinalMatch;
	public bool CPRankingCheck;
	public bool CTRankingCheck;
	private bool CTFlag;
	public int openCPHighlightIndex;
	public int opneCTHighlightIndex;
	private int todaysDateIndex;
	private int[] numOfDays = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
	private Transform cupInfoLabel;
	private Transform cupInfoLabel2;
	private GameObject CPCardButton;
	private GameObject CTCardButton;
	private string currentGroupID;
	private int CTBlockType;
	private bool noTournament;
	private string noTournamentDummyID;
	public bool isWatchCTFinalMatch;
	private string currentCupPanelName;
	private bool primaryResultFlag;
	private int primaryResultRank = -1;
	private bool best4replaceFlg;
	/// <summary>
	/// Order matters here. UIControl must be fetched before userMatch, because userMatch comes from
	/// UIControl.userMatchPanel. A missing child makes Find return null, so the following
	/// .transform throws.
	/// </summary>
	public virtual void Awake()
	{
		UIControl = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript)));
		userMatch = UIControl.userMatchPanel;
		friendMatchPanel = (userMatch.transform.Find("friendMatchPanel")).transform;
		cupMatchPanel = (userMatch.transform.Find("cupMatchPanel")).transform;
		dataControl = ((dataControlScript)gameObject.GetComponent(typeof(dataControlScript)));
		windowGenerator = ((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript)));
		gameControl = ((gameControlScript)gameObject.GetComponent(typeof(gameControlScript)));
		scheduleControl = ((scheduleControlScript)gameObject.GetComponent(typeof(scheduleControlScript)));
		// The blocker is looked up relative to the parent of the main panel, not under userMatch.
		popUpBlocker = (UIControl.mainPanel.parent.Find("subPanel/popUpBlocker2")).gameObject;
		enemy_info = new Dictionary<string, object>();
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Exporting happens only on iPhone or Android. There, the player's own user_match_id is passed
	/// to rImportExportPlugin.ExportString and a confirmation popup follows. Every other platform
	/// only shows a different popup and exports nothing.
	/// </summary>
	public virtual void onMatchIDCopyButton(GameObject button)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			Dictionary<string, object> userObj = dataControlScript.userMatch;
			string shareText = userObj["user_match_id"].ToString();
			rImportExportPlugin.ExportString(shareText);
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("883")));
		}
		else
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("884")));
		}
	}

	public virtual IEnumerator onFrendMatchButton(GameObject button)
	{
		// Maintenance is on only when maintenance_detail exists, has a friendMatch key, and that
		// value is not equal to 0. A null dictionary or a missing key leaves the screen open.
		bool friendMatchMainte = false;
		if (!boo.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null))
		{
			if (dataControlScript.maintenance_detail.ContainsKey("friendMatch"))
			{
				if (boo.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["friendMatch"], 0))
				{
					friendMatchMainte = false;
				}
				else
				{
					friendMatchMainte = true;
				}
			}
		}
		if (friendMatchMainte == false)
		{
			// Both panels are loaded and awaited one after the other before Find looks up
			// friendMatchTopPanel below. Without the waits that lookup could return null.
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("newFriendMatchTopPanel", "friendMatchTopPanel", friendMatchPanel, "USERMATCH"));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("friendMatchHeadderPanel", "friendMatchHeadderPanel", friendMatchPanel, "USERMATCH"));
			// The transition effect is started without waiting, while the friend list is fetched.
			StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			friendMatchTop = (userMatch.transform.Find("friendMatchPanel/friendMatchTopPanel")).transform;
			// getFriendList fills friendList and friendMatchData. Only result 1 goes on to fill
			// the labels and run the screen transition. Any other result leaves the loaded panels
			// unfilled and does not transition.
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getFriendList());
			if (dataControlScript.result == 1)
			{
				matchStartFlg = false;
				Dictionary<string, object> userObj = dataControlScript.userMatch;
				// The win, lose and draw counts are wrapped in a colour tag so the label shows
				// them tinted.
				string folowerCount = dataControlScript.friendMatchData["to_friend_count"].ToString();
				string total_win_cnt = dataControlScript.friendMatchData["total_win_cnt"].ToString();
				string total_lose_cnt = dataControlScript.friendMatchData["total_lose_cnt"].ToString();
				string total_draw_cnt = dataControlScript.friendMatchData["total_draw_cnt"].ToString();
				((UILabel)((Transform)friendMatchTop.transform.Find("folowPanel/winLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[5bdeff]" + total_win_cnt + "[-]";
				((UILabel)((Transform)friendMatchTop.transform.Find("folowPanel/loseLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[5bdeff]" + total_lose_cnt + "[-]";
				((UILabel)((Transform)friendMatchTop.transform.Find("folowPanel/drawLabel")).gameObject.GetComponent(typeof(UILabel))).text = "[5bdeff]" + total_draw_cnt + "[-]";
				string friend_match_cnt = userObj["friend_match_cnt"].ToString();
				int friend_cnt = UnityBuiltins.parseInt(dataControlScript.friendList.Count);
				friend_count = (int)friend_cnt;
				string my_friendID = userObj["user_match_id"].ToString();
				((UILabel)((Transform)friendMatchTop.transform.Find("upperPanel/count")).gameObject.GetComponent(typeof(UILabel))).text = (string)friend_match_cnt;
				// A present, non-null friend_max_cnt is parsed and shown in both max labels and
				// stored in friend_max_count. For example, "30" gives labels "30" and a limit of
				// 30. Otherwise 20 is used in all three places.
				if (userObj.ContainsKey("friend_max_cnt") && !boo.RuntimeServices.EqualityOperator(userObj["friend_max_cnt"], null))
				{
					((UILabel)((Transform)friendMatchTop.transform.Find("folowPanel/rightDigit")).gameObject.GetComponent(typeof(UILabel))).text = UnityBuiltins.parseInt(userObj["friend_max_cnt"].ToString()).ToString();
					((UILabel)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/friendListButton/followMaxNum")).gameObject.GetComponent(typeof(UILabel))).text = UnityBuiltins.parseInt(userObj["friend_max_cnt"].ToString()).ToString();
					friend_max_count = UnityBuiltins.parseInt(userObj["friend_max_cnt"].ToString());
				}
				else
				{
					((UILabel)((Transform)friendMatchTop.transform.Find("folowPanel/rightDigit")).gameObject.GetComponent(typeof(UILabel))).text = "20";
					((UILabel)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/friendListButton/followMaxNum")).gameObject.GetComponent(typeof(UILabel))).text = "20";
					friend_max_count = 20;
				}
				((UILabel)((Transform)friendMatchTop.transform.Find("folowPanel/leftDigit")).gameObject.GetComponent(typeof(UILabel))).text = friend_cnt.ToString();
				((UILabel)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/friendListButton/followNum")).gameObject.GetComponent(typeof(UILabel))).text = friend_cnt.ToString();
				((UILabel)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab2Panel/MyFriendID/myID")).gameObject.GetComponent(typeof(UILabel))).text = (string)my_friendID;
				((shareButton)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab2Panel/MyFriendID/shareButtons")).gameObject.GetComponent(typeof(shareButton))).setData((string)my_friendID, dataControlScript.friendMatchData["spread_text"].ToString());
				((UILabel)((Transform)friendMatchTop.transform.Find("folowerPanel/folowerCount")).gameObject.GetComponent(typeof(UILabel))).text = (string)folowerCount;
				// The first caution text is used only when the
				// friend_match_player_change_maintenance entry exists, is non-null and equals the
				// string "0". A missing dictionary, a missing key or any other value selects the
				// second text.
				if (!boo.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail, null) && dataControlScript.maintenance_detail.ContainsKey("friend_match_player_change_maintenance") && !boo.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["friend_match_player_change_maintenance"], null) && boo.RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["friend_match_player_change_maintenance"], "0"))
				{
					((UILabel)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/cautionPanel/Label3")).gameObject.GetComponent(typeof(UILabel))).text = "・フレンド戦ではスタメンと控え選手の[ff0000]選手交代が発生[-]します。";
				}
				else
				{
					((UILabel)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel/tab1Panel/searchID/cautionPanel/Label3")).gameObject.GetComponent(typeof(UILabel))).text = "・フォローフレンドに試合を挑めるのは1日5回までです。";
				}
				((frendMatchTabButton)((Transform)friendMatchTop.transform.Find("mainPanel/tabPanel")).gameObject.GetComponent(typeof(frendMatchTabButton))).Init();
				// The button's own transition runs only on the success path, after every label has
				// been filled.
				StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}
		else
		{
			// Under maintenance no panels are loaded; only an info popup is shown.
			StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("732")));
		}
	}

	/// <summary>
	/// Rewrites the friend match count on the user-match top button, placing the count between two
	/// language words, before the transition shows that panel. After the transition it refreshes
	/// the cup badge and waits for matchTerm, so the blocker stays up until both finish.
	/// </summary>
	public virtual IEnumerator onBackToUserMatchTop(GameObject button)
	{
		popUpBlocker.gameObject.SetActive(true);
		Dictionary<string, object> userMatchObj = dataControlScript.userMatch;
		int count = (int)UnityBuiltins.parseInt(userMatchObj["friend_match_cnt"].ToString());
		((UILabel)((Transform)userMatch.transform.Find("userMatchTopPanel/matchPanel/friendMatchButton/count")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("676") + count + languageControlScript.getWord("677");
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).cupBadgeOnOff();
		yield return StartCoroutine(matchTerm());
		popUpBlocker.gameObject.SetActive(false);
	}

	/// <summary>
	/// Waits for the transition and one more second, then removes the friend list grid so the next
	/// visit can build a fresh one.
	/// </summary>
	public virtual IEnumerator onBackToFriendMatchTop(GameObject button)
	{
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		yield return new WaitForSeconds(1f);
		// Casting the Transform to bool uses Unity's object truthiness, which is false when Find
		// returned null. Destroy only takes effect at the end of the frame, and the final yield
		// lets that frame pass.
		if ((bool)(userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid")))
		{
			UnityEngine.Object.Destroy(((Transform)userMatch.transform.Find("friendMatchPanel/userMatchFriendListPanel/draggablePanel/grid")).gameObject);
		}
		yield return null;
	}

	/// <summary>
	/// Three outcomes are possible before any server call. An empty ID shows error 885 and matching
	/// the player's own ID shows error 887; both use the popup of the button's "back" child. Any
	/// other ID is sent to the server.
	/// </summary>
	public virtual IEnumerator onFriendSearchButton(GameObject button)
	{
		Debug.Log("friendID::::" + serchFriendID);
		Dictionary<string, object> userObj = dataControlScript.userMatch;
		string my_friendID = userObj["user_match_id"].ToString();
		// Only an exactly empty string counts as missing; whitespace is passed on to the search.
		if (serchFriendID == string.Empty)
		{
			Transform error1Tag = ((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
			((UILabel)((Transform)error1Tag.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("885");
			yield return StartCoroutine(((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
		else
		{
			if (serchFriendID == my_friendID)
			{
				Transform error1Tag = ((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
				((UILabel)((Transform)error1Tag.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("887");
				yield return StartCoroutine(((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
			else
			{
				// getUserMatchPlayer fills searchFriend. Result 1 with a non-null searchFriend
				// opens the player popup, and result 1 with a null searchFriend shows error 290.
				// Any other result shows nothing here.
				yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getUserMatchPlayer(serchFriendID));
				if (dataControlScript.result == 1)
				{
					if (!boo.RuntimeServices.EqualityOperator(dataControlScript.searchFriend, null))
					{
						// The popup opened by this button's own transition is filled in first and
						// displayed at the end.
						Transform target = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
						Dictionary<string, object> listObj = dataControlScript.friendList;
						Dictionary<string, object> myState = dataControlScript.userMatch;
						Dictionary<string, object> friendObj = dataControlScript.searchFriend;
						// user_id is coerced to string because it is then used as a key into
						// friendList to tell whether the player is already followed.
						targetFriendID = (string)boo.RuntimeServices.Coerce(friendObj["user_id"], typeof(string));
						targetOSID = friendObj["os_id"].ToString();
						targetFriendTeamName = friendObj["team_name"].ToString();
						Dictionary<string, object> enemyObj = new Dictionary<string, object>();
						enemyObj["user_id"] = friendObj["user_id"];
						enemyObj["team_name"] = friendObj["team_name"];
						enemyObj["coach_id"] = friendObj["coach_id"];
						// The coach name comes from m_coach, keyed by the coach_id as a string. A
						// coach_id missing from m_coach throws KeyNotFoundException.
						Dictionary<string, object> coachObj = (Dictionary<string, object>)boo.RuntimeServices.Coerce(dataControlScript.m_coach[enemyObj["coach_id"].ToString()], typeof(Dictionary<string, object>));
						enemyObj["coach_name"] = coachObj["coach_name"].ToString();
						enemy_info = enemyObj;
						((UILabel)((Transform)target.transform.Find("friendPanel/label")).gameObject.GetComponent(typeof(UILabel))).text = "[ffb200]" + enemyObj["team_name"].ToString() + "[-]";
						((managerSpriteReplaceScript)((Transform)target.transform.Find("friendPanel/manager")).gameObject.GetComponent(typeof(managerSpriteReplaceScript))).manager_id = UnityBuiltins.parseInt(enemyObj["coach_id"].ToString());
						// An already-followed player gets the filled star, a dimmed label (alpha
						// 0.5) and a disabled bookmark button, so they cannot be followed twice.
						// Otherwise the empty star shows and the button is enabled at full alpha.
						// Both cases show friend_match_cnt between language words, with a
						// different closing word in each.
						if (listObj.ContainsKey(targetFriendID))
						{
							((Transform)target.transform.Find("friendPanel/starPanel/star")).gameObject.SetActive(true);
							((Transform)target.transform.Find("friendPanel/starPanel/starBase")).gameObject.SetActive(false);
							((UISprite)((Transform)target.transform.Find("friendPanel/bookMarkButton/back")).gameObject.GetComponent(typeof(UISprite))).spriteName = "alfawhite_list_bg_ef";
							((UILabel)((Transform)target.transform.Find("friendPanel/bookMarkButton/label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("888");
							((UIWidget)(UILabel)((Transform)target.transform.Find("friendPanel/bookMarkButton/label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 0.5f);
							((UIButtonMessage)(UIButtonMessage)((Transform)target.transform.Find("friendPanel/bookMarkButton")).gameObject.GetComponent(typeof(UIButtonMessage))).enabled = false;
							((UILabel)((Transform)target.transform.Find("label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("889") + myState["friend_match_cnt"] + languageControlScript.getWord("890");
						}
						else
						{
							((Transform)target.transform.Find("friendPanel/starPanel/star")).gameObject.SetActive(false);
							((Transform)target.transform.Find("friendPanel/starPanel/starBase")).gameObject.SetActive(true);
							((UISprite)((Transform)target.transform.Find("friendPanel/bookMarkButton/back")).gameObject.GetComponent(typeof(UISprite))).spriteName = "alfawhite_list_bg";
							((UILabel)((Transform)target.transform.Find("friendPanel/bookMarkButton/label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("891");
							((UIWidget)(UILabel)((Transform)target.transform.Find("friendPanel/bookMarkButton/label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
							((UIButtonMessage)(UIButtonMessage)((Transform)target.transform.Find("friendPanel/bookMarkButton")).gameObject.GetComponent(typeof(UIButtonMessage))).enabled = true;
							((UILabel)((Transform)target.transform.Find("label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("889") + myState["friend_match_cnt"] + languageControlScript.getWord("1592");
						}
						yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
					}
					else
					{
						Transform error2Tag = ((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform;
						((UILabel)((Transform)error2Tag.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("290");
						yield return StartCoroutine(((transitionButtonScript)button.transform.Find("back").gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
						Debug.Log(languageControlScript.getWord("886"));
					}
				}
			}
		}
	}

	/// <summary>
	/// Following goes ahead only while the list holds fewer players than friend_max_count. For
	/// example, 19 of 20 runs the transition, while 20 of 20 shows the limit popup instead.
	/// </summary>
	public virtual IEnumerator onBookmarkButton(GameObject button)
	{
		if (dataControlScript.friendList.Count < friend_max_count)
		{
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
		else
		{
			yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("892")));
		}
	}

	/// <summary>
	/// Writes the static field, so the ID applies to every instance until it is overwritten.
	/// </summary>
	public virtual void setFrendID(string id)
	{
		serchFriendID = id;
	}

	/// <summary>
	/// Reassigns the same defaults as the field initializers, which have already run before this
	/// body, so the values are unchanged.
	/// </summary>
	public matchControlScript()
	{
		numOfDays = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
		targetOSID = string.Empty;
		last_user_point = -1;
		last_enemy_name = string.Empty;
		last_enemy_point = -1;
		friend_max_count = 20;
		cupMatchBlockType = -1;
		primaryResultRank = -1;
	}
}
