/*
 * Drives the screens of a friend-league mode from a component that shares its GameObject with the
 * data, UI, game and load controllers. It opens the league's top panel after a maintenance and
 * server check, enters and leaves match highlights, moves on to the next game, the ceremony or a
 * results graph, and opens the edit-setting panel. Most methods are button coroutines that follow
 * one pattern: point the button's transitionInfos.openUI at a UI path, start SetTransitionAll,
 * read the opened object back from transitionButtonScript.openUI[0], then initialise the component
 * on it. Server results are read after each request from static fields of dataControlScript, such
 * as result, maintenance_detail, userFriendLeague and friendLeagueOpeningData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;

[Serializable]
public partial class pokeLeaguerControlScript : MonoBehaviour
{
	/// <summary>
	/// Sibling controllers cached by Start from this same GameObject; each stays null if the object
	/// lacks that component, and the handlers below use them without a check.
	/// </summary>
	private dataControlScript dataControl;

	private UIControlScript UIControl;

	private gameControlScript gameControl;

	private loadControlScript loadControl;

	public GameObject pokeleaguerItemPrefab;

	/// <summary>
	/// Unity calls this before the first frame update, so the cached references are set before any
	/// button coroutine runs.
	/// </summary>
	public virtual void Start()
	{
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		dataControl = (dataControlScript)gameObject.GetComponent(typeof(dataControlScript));
		gameControl = (gameControlScript)gameObject.GetComponent(typeof(gameControlScript));
		loadControl = (loadControlScript)gameObject.GetComponent(typeof(loadControlScript));
	}

	/// <summary>
	/// Opens the league top panel only when maintenance_detail["pokeleaguerMainte"] is "0" both
	/// before and after sendGetUserFriendLeague and the request returns result 1. Any other case
	/// shows the same info popup. The banner is shown only for a mission whose view_end_date is
	/// still ahead of the shifted clock.
	/// </summary>
	public virtual IEnumerator onPokeLeaguerButton(GameObject button)
	{
		if (dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") && dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString() == "0")
		{
			// Awaited, so result, maintenance_detail and userFriendLeague hold this request's
			// values when the check below reads them.
			yield return StartCoroutine(dataControl.sendGetUserFriendLeague());
			// The maintenance key is checked again on the values present after the request, not
			// only on those checked before it.
			if (dataControlScript.result == 1 && dataControlScript.maintenance_detail.ContainsKey("pokeleaguerMainte") && dataControlScript.maintenance_detail["pokeleaguerMainte"].ToString() == "0")
			{
				// These loads are started without being awaited. The Find for pokeLeaguerTopPanel
				// below expects that object to already sit under pokeLeaguerPanel when it runs.
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("pokeLeaguerTopPanel", "pokeLeaguerTopPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("pokeLeaguerHoldSettingPanel", "pokeLeaguerHoldSettingPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
				// The three limit popups are parented under userMatchPopUpPanel, not under
				// pokeLeaguerPanel like the two panels above.
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLCostLimit", "userMatchPopUpSetPLCostLimit", UIControl.userMatchPanel.transform.Find("userMatchPopUpPanel").transform, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLPlayerPowerLimit", "userMatchPopUpSetPLPlayerPowerLimit", UIControl.userMatchPanel.transform.Find("userMatchPopUpPanel").transform, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLPlayerRareLimit", "userMatchPopUpSetPLPlayerRareLimit", UIControl.userMatchPanel.transform.Find("userMatchPopUpPanel").transform, "POKELEAGUER"));
				// The transition is set up before activeWindow and long before doTransition, which
				// runs only after the banner work finishes.
				StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
				StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
				// Init receives the whole userFriendLeague dictionary, so the top panel is filled
				// from the same response checked above.
				GameObject pokeLeaguerTopPanel = UIControl.pokeLeaguerPanel.Find("pokeLeaguerTopPanel").gameObject;
				((PokeLeaguerTop)pokeLeaguerTopPanel.gameObject.GetComponent(typeof(PokeLeaguerTop))).Init(dataControlScript.userFriendLeague);
				// The key must exist and its value must be non-null. Otherwise the else branch
				// hides bannerPanel.
				if (dataControlScript.userFriendLeague.ContainsKey("mission") && !RuntimeServices.EqualityOperator(dataControlScript.userFriendLeague["mission"], null))
				{
					object obj = dataControlScript.userFriendLeague["mission"];
					if (!(obj is Dictionary<string, object>))
					{
						// The Boo runtime converts the value when the parsed response did not
						// already produce a Dictionary<string, object>.
						obj = RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>));
					}
					Dictionary<string, object> mission = (Dictionary<string, object>)obj;
					string viewEndDateStr = mission["view_end_date"].ToString();
					// view_end_date is read as a date part and a time part split by one space. The
					// date part is split on '-' into year, month and day, and the time part on ':'
					// into hour, minute and second. A value without a space makes dates0[1] out of
					// range.
					string[] dates0 = viewEndDateStr.Split(char.Parse(" "));
					string[] dates1 = dates0[0].Split(char.Parse("-"));
					string[] dates2 = dates0[1].Split(char.Parse(":"));
					// Each part goes through parseInt before DateTime is built. Parts out of
					// range, such as month 13, make the DateTime constructor throw.
					DateTime viewEndDateObj = new DateTime(UnityBuiltins.parseInt(dates1[0]), UnityBuiltins.parseInt(dates1[1]), UnityBuiltins.parseInt(dates1[2]), UnityBuiltins.parseInt(dates2[0]), UnityBuiltins.parseInt(dates2[1]), UnityBuiltins.parseInt(dates2[2]));
					// timeShift is added in seconds to the local clock. For example, timeShift
					// 3600 makes "now" one hour later, so the banner disappears one hour earlier
					// by local time.
					DateTime nowDate = DateTime.Now.AddSeconds(gameControlScript.timeShift);
					// Strictly greater: an end time equal to the shifted now already hides the
					// banner.
					if (viewEndDateObj > nowDate)
					{
						((GameObject)pokeLeaguerTopPanel.transform.Find("bannerPanel").gameObject).SetActive(true);
						// The sprite is the inner "banner" object nested under a parent that is
						// also named "banner".
						Transform banner = pokeLeaguerTopPanel.transform.Find("bannerPanel/animPanel/banner/banner").transform;
						Dictionary<string, object> imageObj = new Dictionary<string, object>();
						// Only image_num1 from the mission is passed, stored under the key
						// image_num that bannerReplaceNew receives.
						imageObj["image_num"] = mission["image_num1"];
						// Awaited with a 600 by 140 size. spriteName is assigned only after the
						// replacement coroutine finishes.
						yield return StartCoroutine(((windowGeneratorScript)gameObject.GetComponent(typeof(windowGeneratorScript))).bannerReplaceNew(600, 140, imageObj, (UISprite)banner.gameObject.GetComponent(typeof(UISprite)), true));
						((UISprite)banner.gameObject.GetComponent(typeof(UISprite))).spriteName = "banner550";
					}
					else
					{
						((GameObject)pokeLeaguerTopPanel.transform.Find("bannerPanel").gameObject).SetActive(false);
					}
				}
				else
				{
					((GameObject)pokeLeaguerTopPanel.transform.Find("bannerPanel").gameObject).SetActive(false);
				}
				// result is a static field read again after the awaited banner load. doTransition
				// runs only if it is still 1; otherwise the first opened UI and the loading panel
				// are hidden.
				if (dataControlScript.result == 1)
				{
					StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				}
				else
				{
					((GameObject)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].gameObject).SetActive(false);
					// Turns off the loading panel the transition would have shown, so the screen
					// is not left covered.
					NGUITools.SetActive(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).loadingPanel.gameObject, false);
				}
			}
			else
			{
				// Reached when the maintenance value read after the request is not "0" or the
				// request result is not 1.
				StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1284")));
			}
		}
		else
		{
			// Reached when the key is missing or not "0" before any request is sent.
			StartCoroutine(((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1284")));
		}
	}

	/// <summary>
	/// Sets game speed through toggleGameQuick(1f) and refreshes the timeScale label, then sends
	/// the button's transition to pokeLeaguerOpening. It clears both league graphs before waiting
	/// for callHighlightinit, so a later results graph starts from a reset state.
	/// </summary>
	public virtual IEnumerator opHighlightInit(GameObject button)
	{
		((eventControlScript)gameObject.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
		((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace((GameObject)UIControl.pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1] { "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening" };
		// Started but not awaited; callHighlightinit reads the opened panel from
		// transitionButtonScript afterwards.
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((Player6Graph)((GameObject)UIControl.pokeLeaguerPanel.Find("pokeLeaguer6Graph").gameObject).GetComponent(typeof(Player6Graph))).resetGraph();
		((Player4Graph)((GameObject)UIControl.pokeLeaguerPanel.Find("pokeLeaguer4Graph").gameObject).GetComponent(typeof(Player4Graph))).resetGraph();
		yield return StartCoroutine(callHighlightinit(button));
	}

	/// <summary>
	/// Runs the wipe in mode 2 to completion, then initialises pokeLeaguerOpControl on the first
	/// opened UI, passing the button and this controller's GameObject.
	/// </summary>
	public virtual IEnumerator callHighlightinit(GameObject button)
	{
		yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 2));
		Debug.Log("wipe!!!!");
		// transitionButtonScript.openUI holds objects cast to GameObject, while
		// transitionInfos.openUI holds path strings. This reads the object the transition opened.
		GameObject opHighlightPanel = (GameObject)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
		yield return StartCoroutine(((pokeLeaguerOpControl)opHighlightPanel.gameObject.GetComponent(typeof(pokeLeaguerOpControl))).Init(button, gameObject));
	}

	/// <summary>
	/// Points pokeLeaguerPanel's transition at matchHighlightPanel and requests highlight data. On
	/// result 1 it starts the highlight for the entry at friendLeagueHighlightCurrentIndex, then
	/// reloads player data. Result -10, result -1 and any other failure each show a different
	/// popup.
	/// </summary>
	public virtual IEnumerator getHighLight()
	{
		((transitionInfos)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).openUI = new string[1] { "mainPanel/matchHighlightPanel" };
		StartCoroutine(((transitionInfos)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// Looked up by name in the scene each call rather than taken from this object; a missing
		// "gameController" object makes the .gameObject access throw.
		GameObject gameController = GameObject.Find("gameController").gameObject;
		yield return StartCoroutine(((dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript))).sendGetPokeLiguerHihglight());
		if (dataControlScript.result == 1)
		{
			// Indexes friendLeagueBeforeHighlight by the stored current index; an index outside
			// the list throws.
			object obj = dataControlScript.friendLeagueBeforeHighlight[dataControlScript.friendLeagueHighlightCurrentIndex];
			if (!(obj is Dictionary<string, object>))
			{
				obj = RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> friendLeagueBeforeData = (Dictionary<string, object>)obj;
			// The entry must hold "user" and "enemy" dictionaries; their team_name values become
			// the two sides of the highlight.
			object obj2 = friendLeagueBeforeData["user"];
			if (!(obj2 is Dictionary<string, object>))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> userObj = (Dictionary<string, object>)obj2;
			object obj3 = friendLeagueBeforeData["enemy"];
			if (!(obj3 is Dictionary<string, object>))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> enemyObj = (Dictionary<string, object>)obj3;
			((eventControlScript)gameController.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
			((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace((GameObject)UIControl.pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
			// Started without waiting, with challengePanel and the number 8, so the player request
			// below runs while the highlight is being set up.
			StartCoroutine(((highlightControlScript)gameController.gameObject.GetComponent(typeof(highlightControlScript))).highlightInit(((GameObject)UIControl.challengePanel.gameObject), userObj["team_name"].ToString(), enemyObj["team_name"].ToString(), 8));
			// Cleared before the request and set again only on result 1, so a failed reload leaves
			// receivedPlayer false for any code that polls it.
			dataControlScript.receivedPlayer = false;
			yield return StartCoroutine(dataControl.sendGetPlayer(false));
			if (dataControlScript.result == 1)
			{
				dataControlScript.receivedPlayer = true;
			}
		}
		else if (dataControlScript.result == -10)
		{
			// Result -10 from the highlight request.
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("837")));
		}
		else if (dataControlScript.result == -1)
		{
			// Result -1 from the highlight request.
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("838")));
		}
		else
		{
			// Any other non-1 result.
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("839")));
		}
	}

	/// <summary>
	/// Turns off the button's collider before the transition so repeated taps do not start it
	/// twice. Nothing in this method turns it back on.
	/// </summary>
	public virtual IEnumerator onPokeLigaHighlightBack(GameObject button)
	{
		((BoxCollider)button.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		yield return StartCoroutine(callPokeLigaHighlightBack(button));
	}

	/// <summary>
	/// Same collider guard as above, for the return path to the top panel.
	/// </summary>
	public virtual IEnumerator onPokeLigaInDividualHighlightBack(GameObject button)
	{
		((BoxCollider)button.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		yield return StartCoroutine(callInDividuaPokeLigaHighlightBack(button));
	}

	/// <summary>
	/// With useWaitForResponse set, the awaited transition finishes before openUI[0] is read.
	/// pokeLeaguerResultPanel.Init then completes before the mode-1 wipe runs.
	/// </summary>
	public virtual IEnumerator callPokeLigaHighlightBack(GameObject button)
	{
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1] { "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerResultPanel" };
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		GameObject pokeLeaguerResult = (GameObject)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
		yield return StartCoroutine(((pokeLeaguerResultPanel)pokeLeaguerResult.gameObject.GetComponent(typeof(pokeLeaguerResultPanel))).Init());
		yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 1));
	}

	/// <summary>
	/// Opens two targets at once, the league top panel and the bottom menu. It then wipes in mode 1
	/// with no panel initialisation.
	/// </summary>
	public virtual IEnumerator callInDividuaPokeLigaHighlightBack(GameObject button)
	{
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2] { "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerTopPanel", "mainPanel/menuBottomPanel" };
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 1));
	}

	/// <summary>
	/// Chooses between the ceremony and the next game by comparing highlightCheckCount with one
	/// less than the member count. For example, with 4 members the limit is 3: a count of 3 or more
	/// goes to the ceremony, and 0 to 2 go to the next game.
	/// </summary>
	public virtual IEnumerator onGameEndToNextButton(GameObject button)
	{
		((eventControlScript)gameObject.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
		((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace((GameObject)UIControl.pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		// Keys are read with the indexer, so a friendLeagueOpeningData without any of the three
		// keys throws KeyNotFoundException.
		Dictionary<string, object> leaguerOpData = dataControlScript.friendLeagueOpeningData;
		object obj = leaguerOpData["my_schedule_number"];
		if (!(obj is List<object>))
		{
			obj = RuntimeServices.Coerce(obj, typeof(List<object>));
		}
		List<object> mySchedule = (List<object>)obj;
		object obj2 = leaguerOpData["friend_league_action_schedule"];
		if (!(obj2 is List<object>))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(List<object>));
		}
		List<object> friendnLeaguerSchedule = (List<object>)obj2;
		object obj3 = leaguerOpData["friend_league_members"];
		if (!(obj3 is List<object>))
		{
			obj3 = RuntimeServices.Coerce(obj3, typeof(List<object>));
		}
		List<object> menberList = (List<object>)obj3;
		// Debug logs of the checked count and the limit, each prefixed by a word from the language
		// table.
		NDebug.NDebugLog(RuntimeServices.op_Addition(languageControlScript.getWord("1285"), (object)dataControlScript.highlightCheckCount));
		NDebug.NDebugLog(RuntimeServices.op_Addition(languageControlScript.getWord("1286"), (menberList.Count-1).ToString()));
		// Uses >= rather than ==, so a count past the limit still reaches the ceremony.
		if (dataControlScript.highlightCheckCount >= menberList.Count-1)
		{
			((transitionInfos)((GameObject)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).openUI = new string[1] { "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening" };
			// Started on pokeLeaguerPanel's own transition, not the button's, and not awaited
			// before the ceremony setup.
			StartCoroutine(((transitionInfos)((GameObject)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).SetTransitionAll());
			yield return StartCoroutine(onPokeLeaguerCeremonyInit());
		}
		else
		{
			// Fewer highlights than the limit have been checked, so the flow returns to the
			// opening screen for the next game.
			yield return StartCoroutine(callameEndToNextButton(button));
		}
	}

	/// <summary>
	/// Order matters here: the awaited transition exposes the opening panel, afterInit prepares it,
	/// the mode-2 wipe plays, and afterGame runs last.
	/// </summary>
	public virtual IEnumerator callameEndToNextButton(GameObject button)
	{
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1] { "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening" };
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		GameObject opHighlightPanel = (GameObject)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
		((pokeLeaguerOpControl)opHighlightPanel.gameObject.GetComponent(typeof(pokeLeaguerOpControl))).afterInit();
		yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 2));
		yield return StartCoroutine(((pokeLeaguerOpControl)opHighlightPanel.gameObject.GetComponent(typeof(pokeLeaguerOpControl))).afterGame());
	}

	/// <summary>
	/// Sets form tab 5 and removes any panel loaded under the EDITSETTINGPANEL tag. It loads either
	/// the normal or the strategy edit-setting prefab, then marks the edit controller as entered
	/// from the hold flow.
	/// </summary>
	public virtual IEnumerator onEditSettingButtonLiga(GameObject button)
	{
		editControlScript.currentFormTab = 5;
		string editSettingPanelPrefabName = "newEditSettingPanel";
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDITSETTINGPANEL");
		bool editSettingStrategyFlg = false;
		// The strategy variant is considered only when player_change_maintenance equals "0" and
		// player_change_target_decks is present, non-null and not empty.
		if (dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], null) && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], null) && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
		{
			// Commas are put around the list and around the tab so a lookup matches a whole entry
			// only: with "3,15" the text becomes ",3,15," and ",5," does not match 15.
			string player_change_target_decks = RuntimeServices.op_Addition(RuntimeServices.op_Addition(",", dataControlScript.maintenance_detail["player_change_target_decks"].ToString()), ",");
			if (player_change_target_decks.IndexOf("," + editControlScript.currentFormTab.ToString() + ",") != -1)
			{
				// The matched tab loads the other prefab and passes true to
				// editSettingPanelCreateInit below.
				editSettingPanelPrefabName = "new2EditSettingPanel";
				editSettingStrategyFlg = true;
			}
		}
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editFormationTabReplace2();
		// Awaited because editSettingPanelCreateInit and editSettingInit work on the panel this
		// creates under editFormationPanel.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editSettingPanelCreateInit(editSettingStrategyFlg);
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		StartCoroutine(((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editSettingInit());
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerHold = true;
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerParticipate = false;
	}

	/// <summary>
	/// Same flow as onEditSettingButtonLiga, except the old panel is removed before the tab is set
	/// and the origin flags are reversed: participate true, hold false.
	/// </summary>
	public virtual IEnumerator onEditSettingButtonLigaParticipate(GameObject button)
	{
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDITSETTINGPANEL");
		editControlScript.currentFormTab = 5;
		string editSettingPanelPrefabName = "newEditSettingPanel";
		bool editSettingStrategyFlg = false;
		if (dataControlScript.maintenance_detail.ContainsKey("player_change_maintenance") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], null) && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_maintenance"], "0") && dataControlScript.maintenance_detail.ContainsKey("player_change_target_decks") && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], null) && !RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["player_change_target_decks"], string.Empty))
		{
			// Wraps the list in commas as in the hold handler, so only a whole "5" entry selects
			// the strategy prefab.
			string player_change_target_decks = RuntimeServices.op_Addition(RuntimeServices.op_Addition(",", dataControlScript.maintenance_detail["player_change_target_decks"].ToString()), ",");
			if (player_change_target_decks.IndexOf("," + editControlScript.currentFormTab.ToString() + ",") != -1)
			{
				editSettingPanelPrefabName = "new2EditSettingPanel";
				editSettingStrategyFlg = true;
			}
		}
		editControlScript.currentFormTab = 5;
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editFormationTabReplace2();
		// Awaited for the same reason as in the hold handler: the init calls below need the
		// created panel.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault(editSettingPanelPrefabName, "editSettingPanel", UIControl.editPanel.transform.Find("editFormationPanel").transform, "EDITSETTINGPANEL"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editSettingPanelCreateInit(editSettingStrategyFlg);
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		StartCoroutine(((editControlScript)gameObject.GetComponent(typeof(editControlScript))).editSettingInit());
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerHold = false;
		((editControlScript)gameObject.GetComponent(typeof(editControlScript))).isFromLeaguerParticipate = true;
	}

	/// <summary>
	/// Delegates to callResultGraph and finishes only when the chosen graph's start coroutine
	/// finishes.
	/// </summary>
	public virtual IEnumerator resultGraph()
	{
		yield return StartCoroutine(callResultGraph());
	}

	/// <summary>
	/// Picks the 4-player graph when friend_league_members has exactly 4 entries and the 6-player
	/// graph for any other count. It then initialises the graph, wipes in mode 2 and waits for the
	/// graph's start coroutine.
	/// </summary>
	public virtual IEnumerator callResultGraph()
	{
		((transitionInfos)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).openUI = new string[1];
		Dictionary<string, object> leaguerOpData = dataControlScript.friendLeagueOpeningData;
		object obj = leaguerOpData["my_schedule_number"];
		if (!(obj is List<object>))
		{
			obj = RuntimeServices.Coerce(obj, typeof(List<object>));
		}
		List<object> mySchedule = (List<object>)obj;
		object obj2 = leaguerOpData["friend_league_action_schedule"];
		if (!(obj2 is List<object>))
		{
			obj2 = RuntimeServices.Coerce(obj2, typeof(List<object>));
		}
		List<object> friendnLeaguerSchedule = (List<object>)obj2;
		object obj3 = leaguerOpData["friend_league_members"];
		if (!(obj3 is List<object>))
		{
			obj3 = RuntimeServices.Coerce(obj3, typeof(List<object>));
		}
		List<object> menberList = (List<object>)obj3;
		// Only a count of exactly 4 takes this branch; 3, 5 or 6 members all fall through to the
		// 6-player graph.
		if (menberList.Count == 4)
		{
			((Transform)UIControl.pokeLeaguerPanel.transform).GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer4Graph";
			StartCoroutine(((transitionInfos)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).SetTransitionAll());
			// Reads the opened graph object from transitionButtonScript.openUI[0] right after
			// starting the transition, without waiting for it.
			GameObject graph4 = (GameObject)((transitionButtonScript)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionButtonScript))).openUI[0];
			((Player4Graph)graph4.gameObject.GetComponent(typeof(Player4Graph))).Init();
			// The wipe runs after Init and before start, so the graph is already prepared when the
			// wipe ends.
			yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(UIControl.pokeLeaguerPanel.gameObject, true, 2));
			yield return StartCoroutine(((Player4Graph)graph4.gameObject.GetComponent(typeof(Player4Graph))).start());
		}
		else
		{
			((Transform)UIControl.pokeLeaguerPanel.transform).GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer6Graph";
			StartCoroutine(((transitionInfos)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionInfos))).SetTransitionAll());
			// Same lookup as the 4-player branch, for the 6-player graph object.
			GameObject graph6 = (GameObject)((transitionButtonScript)((GameObject)UIControl.pokeLeaguerPanel.gameObject).GetComponent(typeof(transitionButtonScript))).openUI[0];
			((Player6Graph)graph6.gameObject.GetComponent(typeof(Player6Graph))).Init();
			// Same order as the 4-player branch: Init, mode-2 wipe, then the awaited start.
			yield return StartCoroutine(((highlightControlScript)gameObject.GetComponent(typeof(highlightControlScript))).wipe(UIControl.pokeLeaguerPanel.gameObject, true, 2));
			yield return StartCoroutine(((Player6Graph)graph6.gameObject.GetComponent(typeof(Player6Graph))).start());
		}
	}
}
