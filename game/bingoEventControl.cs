/*
 * Drives a bingo event screen. Init reads the shared bingo data held by dataControlScript and
 * fills in the banner, date label, reward rows, tile sprites and each mission's remaining count.
 * It also queues what to animate: newly finished tiles, completed lines and the rewards they
 * unlock. Update then steps through bingoState: 2 plays tile punches one at a time, 3 plays line
 * effects, 4 opens reward popups through UIControlScript, and 5 hides the touch blocker.
 * getItemPopUpCallBack moves to the next popup, and onEntryBingoButton registers entry, refetches
 * the data and reruns Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bingoEventControl : MonoBehaviour
{
	public GameObject gameController;

	public GameObject draggablePanel;

	public GameObject bannerPanel;

	public GameObject itemListPanel;

	public GameObject dateLabel;

	public GameObject nonEntryPanel;

	public GameObject dontTouchScreen;

	/// <summary>
	/// Indexed by mission_no - 1, so mission 13 is bingoTiles[12]; onTileButton loops over exactly
	/// 25 entries.
	/// </summary>
	public GameObject[] bingoTiles = new GameObject[25];

	/// <summary>
	/// Indexed by a value from bingo_numbers minus 1, so a value of 3 plays bingoEffecs[2].
	/// </summary>
	public GameObject[] bingoEffecs = new GameObject[12];

	public GameObject tipsNum;

	public GameObject tipsLabel;

	public GameObject tipsLinkButton;

	public string bingoID = string.Empty;

	public bool isEntry;

	/// <summary>
	/// Tiles whose missions are complete but not yet stamped. Init fills this list and Update works
	/// through it in state 2, advancing punchingAnimCurrentIndex.
	/// </summary>
	public List<GameObject> punchingAnimTargets = new List<GameObject>();

	public int punchingAnimCurrentIndex;

	/// <summary>
	/// Set only when Init queued at least one tile. It decides whether state 2 runs and which
	/// scroll offset the draggable panel gets.
	/// </summary>
	public bool punchingFlg;

	/// <summary>
	/// Line effects queued by Init from bingo_numbers and played one by one in state 3.
	/// </summary>
	public List<GameObject> bingoAnimTargets = new List<GameObject>();

	public int bingoAnimCurrentIndex;

	/// <summary>
	/// True when at least one value came from bingo_numbers. After punching it chooses state 3 over
	/// 5, and without it bingoGetItemFlg is cleared.
	/// </summary>
	public bool bingoFlg;

	/// <summary>
	/// A value of 0 makes onEntryBingoButton refetch through getRookieBingoData; any other value
	/// uses getBingoData.
	/// </summary>
	public int bingoType;

	/// <summary>
	/// The raw mission list from the data. onTileButton reads it by tile position, so its order has
	/// to match bingoTiles.
	/// </summary>
	public List<object> bingoMissions = new List<object>();

	/// <summary>
	/// Makes Init position the draggable panel only on its first run; later runs, such as the one
	/// after entry, keep the panel where it is.
	/// </summary>
	public bool isRepositionDraggablePanel;

	/// <summary>
	/// Reward popups created in Init for thresholds newly reached, opened in order in state 4.
	/// </summary>
	public List<GameObject> bingoGetItemTargets = new List<GameObject>();

	public int bingoGetItemCurrentIndex;

	public bool bingoGetItemFlg;

	/// <summary>
	/// Stops Update from opening a popup every frame. getItemPopUpCallBack clears it once the
	/// current popup is closed.
	/// </summary>
	public bool isGetItemPopupOpen;

	/// <summary>
	/// 0 means no entry (Update idles), 2 punch tiles, 3 line effects, 4 reward popups, 5 finished.
	/// </summary>
	public int bingoState;

	private GameObject oldButton;

	private string oldButtonName = string.Empty;

	//くじデータ
	public Dictionary<string, object> bingoMissionDataDic = new Dictionary<string, object>();
	/// <summary>
	/// Runs one step of the reveal sequence each frame. Each animation component exposes
	/// isAnimStart and isAnimEnd, so a coroutine is started once and the index moves on only after
	/// it reports the end.
	/// </summary>
	public virtual void Update()
	{
		// State 2 is only entered when punchingFlg is set, which requires at least one queued
		// tile, so index 0 is valid.
		if (bingoState == 2 && punchingFlg)
		{
			if (!((bingoPunchingAnim)(object)punchingAnimTargets[punchingAnimCurrentIndex].gameObject.GetComponent(typeof(bingoPunchingAnim))).isAnimStart)
			{
				StartCoroutine(((bingoPunchingAnim)(object)punchingAnimTargets[punchingAnimCurrentIndex].gameObject.GetComponent(typeof(bingoPunchingAnim))).startAnim());
			}
			if (((bingoPunchingAnim)(object)punchingAnimTargets[punchingAnimCurrentIndex].gameObject.GetComponent(typeof(bingoPunchingAnim))).isAnimEnd)
			{
				punchingAnimCurrentIndex++;
				// Once the last tile has punched, the sequence goes to the line effects if any
				// lines were made, otherwise it finishes.
				if (punchingAnimCurrentIndex >= punchingAnimTargets.Count)
				{
					if (bingoFlg)
					{
						bingoState = 3;
					}
					else
					{
						bingoState = 5;
					}
				}
			}
		}
		else if (bingoState == 3)
		{
			// Each line effect object is activated just before its animation starts and hidden
			// again when it ends, so only one shows at a time.
			if (!((bingoBingoLineEffect)(object)bingoAnimTargets[bingoAnimCurrentIndex].gameObject.GetComponent(typeof(bingoBingoLineEffect))).isAnimStart)
			{
				bingoAnimTargets[bingoAnimCurrentIndex].gameObject.SetActive(true);
				StartCoroutine(((bingoBingoLineEffect)(object)bingoAnimTargets[bingoAnimCurrentIndex].gameObject.GetComponent(typeof(bingoBingoLineEffect))).startAnim());
			}
			if (((bingoBingoLineEffect)(object)bingoAnimTargets[bingoAnimCurrentIndex].gameObject.GetComponent(typeof(bingoBingoLineEffect))).isAnimEnd)
			{
				bingoAnimTargets[bingoAnimCurrentIndex].gameObject.SetActive(false);
				bingoAnimCurrentIndex++;
				// After the last line, reward popups follow only if a threshold was crossed; state
				// 4 can only be reached this way.
				if (bingoAnimCurrentIndex >= bingoAnimTargets.Count)
				{
					if (bingoGetItemFlg)
					{
						bingoState = 4;
					}
					else
					{
						bingoState = 5;
					}
				}
			}
		}
		else if (bingoState == 4)
		{
			// Opens only the popup at bingoGetItemCurrentIndex. The flag stays set until
			// getItemPopUpCallBack has advanced the index, so each popup opens once.
			if (!isGetItemPopupOpen)
			{
				isGetItemPopupOpen = true;
				StartCoroutine(((UIControlScript)(object)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(bingoGetItemTargets[bingoGetItemCurrentIndex].gameObject, base.gameObject));
			}
		}
		else if (bingoState == 5)
		{
			// Releases input. This runs every frame while in state 5.
			dontTouchScreen.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Coroutine that rebuilds the whole screen from dataControlScript.bingoData. It shows the
	/// touch blocker first and only hides it in a final state, so input stays blocked through setup
	/// and animation.
	/// </summary>
	public virtual IEnumerator Init(GameObject gameControllerInstance, int bingo_type)
	{
		dontTouchScreen.gameObject.SetActive(true);
		gameController = gameControllerInstance;
		bingoType = bingo_type;
		// Reads the static data filled by the fetch calls that onEntryBingoButton also uses; the
		// keys bingo, bingo_mission, bingo_reward and user_bingo must all be present.
		Dictionary<string, object> bingoDatas = dataControlScript.bingoData;
		Dictionary<string, object> bingoEventData = (Dictionary<string, object>)bingoDatas["bingo"];
		List<object> bingoMissionData = (List<object>)bingoDatas["bingo_mission"];
		bingoMissionDataDic = new Dictionary<string, object>();
		bingoMissions = bingoMissionData;
		List<object> bingoItemsList = (List<object>)bingoDatas["bingo_reward"];
		Dictionary<string, object> userBingo = (Dictionary<string, object>)bingoDatas["user_bingo"];
		//20160723 ID追加
		bingoID = bingoEventData["bingo_id"].ToString();
		// The banner load is started as its own coroutine and not awaited, so setup goes on while
		// the image loads.
		StartCoroutine(((windowGeneratorScript)(object)gameController.GetComponent(typeof(windowGeneratorScript))).bannerReplace4(640, 206, bingoEventData["banner_id"].ToString(), (UISprite)(object)((Component)bannerPanel.transform.Find("animPanel/banner")).gameObject.GetComponent(typeof(UISprite)), true));
		//bingoEventData[banner_id] バナー、missions[mission_no]タイル番号
		for (int missionIndex = 0; missionIndex < bingoMissionData.Count; missionIndex++)
		{
			Dictionary<string, object> missionObject = (Dictionary<string, object>)bingoMissionData[missionIndex];
			// Every mission starts with its full max as the remaining count, or "0" when max is
			// null. The user loop below overwrites this for missions the user has progress on.
			// Values are stored as strings because onTileButton splices them into text.
			if (missionObject["max"] != null)
			{
				//ミッションカウント
				missionObject["now_mission_count"] = missionObject["max"].ToString();
			}
			else
			{
				missionObject["now_mission_count"] = "0";
			}
			// The dictionary is keyed by mission_no as a string and holds the same objects as
			// bingoMissions, so changes made through one are seen through the other.
			bingoMissionDataDic[missionObject["mission_no"].ToString()] = missionObject;
		}
		// Only bingo_type "1" shows a date range. The times are split on space, then '-' for the
		// date and ':' for the time, so they need a "year-month-day hour:minute" form. Month and
		// day are shown as given, while hour and minute go through parseInt and "00", so an hour
		// of "9" shows as "09".
		if (bingoEventData["bingo_type"].ToString() == "1")
		{
			string startDateStr = bingoEventData["start_time"].ToString();
			string[] startDateStrArr = startDateStr.Split(char.Parse(" "));
			string[] startDateStrArr2 = startDateStrArr[0].Split(char.Parse("-"));
			string startDateMounth = startDateStrArr2[1];
			string startDateDay = startDateStrArr2[2];
			string[] startDateStrArr3 = startDateStrArr[1].Split(char.Parse(":"));
			string startDateHour = startDateStrArr3[0];
			string startDateMinutes = startDateStrArr3[1];
			string endDateStr = bingoEventData["end_time"].ToString();
			string[] endDateStrArr = endDateStr.Split(char.Parse(" "));
			string[] endDateStrArr2 = endDateStrArr[0].Split(char.Parse("-"));
			string endDateMounth = endDateStrArr2[1];
			string endDateDay = endDateStrArr2[2];
			string[] endDateStrArr3 = endDateStrArr[1].Split(char.Parse(":"));
			string endDateHour = endDateStrArr3[0];
			string endDateMinutes = endDateStrArr3[1];
			((UILabel)(object)dateLabel.gameObject.GetComponent(typeof(UILabel))).text = "[FFDE00]" + startDateMounth + "[-]月[FFED00]" + startDateDay + "[-]日[FFED00]" + UnityBuiltins.parseInt(startDateHour).ToString("00") + ":" + UnityBuiltins.parseInt(startDateMinutes).ToString("00") + "[-] ~ [FFDE00]" + endDateMounth + "[-]月[FFDE00]" + endDateDay + "[-]日[FFDE00]" + UnityBuiltins.parseInt(endDateHour).ToString("00") + ":" + UnityBuiltins.parseInt(endDateMinutes).ToString("00") + "[-]";
		}
		else
		{
			//1664
			((UILabel)(object)dateLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1664");
		}
		// bingoCount is the number of lines the user has now, 0 when there is no user record or no
		// count. oldBingoCount is set later to the count before this visit's new lines.
		int oldBingoCount = 0;
		int bingoCount;
		if (userBingo != null)
		{
			if (userBingo["bingo_count"] != null)
			{
				bingoCount = UnityBuiltins.parseInt(userBingo["bingo_count"].ToString());
			}
			else
			{
				bingoCount = 0;
			}
		}
		else
		{
			bingoCount = 0;
		}
		// The reward rows are built before the entry check, so a user who has not entered still
		// sees them, with only thresholds of 0 or less marked as cleared.
		createAndReplaceItemList(bingoItemsList, bingoEventData, bingoCount);
		if (userBingo == null)
		{
			isEntry = false;
		}
		else
		{
			isEntry = true;
		}
		// The non-entry panel shows exactly when user_bingo is absent.
		nonEntryPanel.gameObject.SetActive(!isEntry);
		((UILabel)(object)tipsNum.gameObject.GetComponent(typeof(UILabel))).text = string.Empty;
		((UILabel)(object)tipsLabel.gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1665");
		((link_id)(object)tipsLinkButton.gameObject.GetComponent(typeof(link_id))).cgy = string.Empty;
		((link_id)(object)tipsLinkButton.gameObject.GetComponent(typeof(link_id))).link_url = string.Empty;
		((Collider)(BoxCollider)(object)tipsLinkButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		((UISprite)(object)((Component)tipsLinkButton.transform.Find("back")).GetComponent(typeof(UISprite))).spriteName = "OK_button_ef";
		//1614 OK
		((UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1614");
		((UIWidget)(UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.5f, 0.5f, 0.5f, 1f);
		// Before this branch the tip area is reset to its default text with a disabled, greyed
		// button, so no stale tip remains after a rerun.
		if (isEntry)
		{
			List<object> userMissionBingo = new List<object>();
			if (userBingo["mission"] != null)
			{
				userMissionBingo = (List<object>)userBingo["mission"];
			}
			for (int i = 0; i < userMissionBingo.Count; i++)
			{
				Dictionary<string, object> checkObj = (Dictionary<string, object>)userMissionBingo[i];
				int bingoTilesIndex = UnityBuiltins.parseInt(checkObj["mission_no"].ToString());
				// Mission 13 and missions with check_flg "2" get the stamped sprite. Everything
				// else, including check_flg "1" tiles waiting to be punched, starts with the
				// normal sprite.
				if (checkObj["mission_no"].ToString() == "13" || (checkObj["check_flg"] != null && checkObj["check_flg"].ToString() == "2"))
				{
					((UISprite)(object)((Component)bingoTiles[bingoTilesIndex - 1].transform.Find("tileImage")).gameObject.GetComponent(typeof(UISprite))).spriteName = "BingoCellBingo";
				}
				else
				{
					((UISprite)(object)((Component)bingoTiles[bingoTilesIndex - 1].transform.Find("tileImage")).gameObject.GetComponent(typeof(UISprite))).spriteName = "BingoCellNormal";
				}
			}

			punchingAnimTargets = new List<GameObject>();
			int userMissionCount = 0;
			// Remaining count is max minus value, floored at 0. For example, max 5 and value 3
			// store "2", and value 7 stores "0".
			for (int userMissionIndex = 0; userMissionIndex < userMissionBingo.Count; userMissionIndex++)
			{
				Dictionary<string, object> missionObj = (Dictionary<string, object>)userMissionBingo[userMissionIndex];
				// check_flg "1" marks a tile that is done on the server but not yet shown as
				// stamped. It is queued for punching only if its remaining count is 0 or less.
				if (missionObj["mission_no"].ToString() != "13" && missionObj["check_flg"] != null && missionObj["check_flg"].ToString() == "1")
				{
					int mission_no_num = UnityBuiltins.parseInt(missionObj["mission_no"].ToString());
					Dictionary<string, object> missionMasterObj = (Dictionary<string, object>)bingoMissionDataDic[missionObj["mission_no"].ToString()];
					int missionMax = 0;
					if (missionMasterObj["max"] != null)
					{
						missionMax = UnityBuiltins.parseInt(missionMasterObj["max"].ToString());
					}
					int missionValue = 0;
					if (missionObj["value"] != null)
					{
						missionValue = UnityBuiltins.parseInt(missionObj["value"].ToString());
					}
					int nowMissionCount;
					nowMissionCount = missionMax - missionValue;
					if (nowMissionCount <= 0)
					{
						nowMissionCount = 0;
					}
					missionMasterObj["now_mission_count"] = nowMissionCount.ToString();
					bingoMissionDataDic[missionObj["mission_no"].ToString()] = missionMasterObj;
					if (missionMax - missionValue <= 0)
					{
						punchingAnimTargets.Add(bingoTiles[mission_no_num - 1]);
						userMissionCount++;
					}
				}
				else
				{
					// Missions that are not being animated still get their remaining count
					// updated, so the tips stay correct.
					Dictionary<string, object> missionMasterObj = (Dictionary<string, object>)bingoMissionDataDic[missionObj["mission_no"].ToString()];
					int missionMax = 0;
					if (missionMasterObj["max"] != null)
					{
						missionMax = UnityBuiltins.parseInt(missionMasterObj["max"].ToString());
					}
					int missionValue = 0;
					if (missionObj["value"] != null)
					{
						missionValue = UnityBuiltins.parseInt(missionObj["value"].ToString());
					}
					int nowMissionCount;
					nowMissionCount = missionMax - missionValue;
					if (nowMissionCount <= 0)
					{
						nowMissionCount = 0;
					}
					missionMasterObj["now_mission_count"] = nowMissionCount.ToString();
					bingoMissionDataDic[missionObj["mission_no"].ToString()] = missionMasterObj;
				}
			}
			if (userMissionCount > 0)
			{
				punchingFlg = true;
			}
			// bingo_numbers is read from the top level of the data, not from user_bingo, and each
			// entry adds one line effect.
			List<object> userBingoNumbers = new List<object>();
			if (bingoDatas["bingo_numbers"] != null)
			{
				userBingoNumbers = (List<object>)bingoDatas["bingo_numbers"];
			}
			int bingoNumbersCount = 0;
			for (int number = 0; number < userBingoNumbers.Count; number++)
			{
				string numberStr = userBingoNumbers[number].ToString();
				int intNumber = UnityBuiltins.parseInt(numberStr);
				bingoAnimTargets.Add(bingoEffecs[intNumber - 1]);
				bingoFlg = true;
				bingoNumbersCount++;
			}
			// New lines are taken off the current total to find the count before this visit. For
			// example, 4 lines with 2 new gives oldBingoCount 2.
			if (bingoFlg)
			{
				oldBingoCount = bingoCount - bingoNumbersCount;
			}
			else
			{
				oldBingoCount = bingoCount;
			}
			Transform GetItemPrefab = ((loadControlScript)(object)gameController.gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("bingoGetItemPopUp");
			int itemGetCount = 0;
			for (int getItemListIndex = 0; getItemListIndex < bingoItemsList.Count; getItemListIndex++)
			{
				Dictionary<string, object> getItemObject = (Dictionary<string, object>)bingoItemsList[getItemListIndex];
				int getItemCount = UnityBuiltins.parseInt(getItemObject["num"].ToString());
				// A reward is newly earned when its threshold falls in (oldBingoCount,
				// bingoCount]. With old 2 and new 4, thresholds 3 and 4 qualify but 2 does not.
				if (oldBingoCount < getItemCount && bingoCount >= getItemCount)
				{
					// Popups are named getItemPopUp0, getItemPopUp1 and so on; an existing one
					// with the same name is destroyed first, so a rerun of Init replaces it rather
					// than stacking a copy.
					if ((bool)(UnityEngine.Object)((Component)((UIControlScript)(object)gameController.gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("otherPopUpPanel/getItemPopUp" + itemGetCount))
					{
						UnityEngine.Object.Destroy(((Component)((Component)((UIControlScript)(object)gameController.gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("otherPopUpPanel/getItemPopUp" + itemGetCount)).gameObject);
					}
					Transform instancedItemPopUp = (Transform)UnityEngine.Object.Instantiate(GetItemPrefab);
					((UnityEngine.Object)((Component)instancedItemPopUp).gameObject).name = "getItemPopUp" + itemGetCount;
					((Component)instancedItemPopUp).transform.parent = ((Component)((Component)((UIControlScript)(object)gameController.gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("otherPopUpPanel")).transform;
					((Component)instancedItemPopUp).transform.localPosition = new Vector3(0f, 0f, -390f);
					((Component)instancedItemPopUp).transform.localScale = new Vector3(0f, 0f, 1f);
					getItemPopUpReplace(((Component)((Component)instancedItemPopUp).transform.Find("bingoEventItem")).gameObject, getItemObject);
					bingoGetItemTargets.Add(((Component)instancedItemPopUp).gameObject);
					bingoGetItemFlg = true;
					itemGetCount++;
				}
			}
			// The popup sequence always starts from the first reward queued in this run.
			bingoGetItemCurrentIndex = 0;
			// Rewards are only announced after line effects, so with no new lines the popup
			// sequence is turned off.
			if (!bingoFlg)
			{
				bingoGetItemFlg = false;
			}

			// A position of 0 with clip y -18 suits a screen with nothing to animate, and 222 with
			// -240 suits a punching sequence. In both cases position plus clip y is -18, so the
			// visible region stays put while the content shifts by 222.
			if (!isRepositionDraggablePanel)
			{
				isRepositionDraggablePanel = true;
				if (!punchingFlg)
				{
					Vector3 panelPosition = draggablePanel.transform.localPosition;
					panelPosition.y = 0f;
					draggablePanel.transform.localPosition = panelPosition;
					Vector4 panelClipRange = ((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange;
					panelClipRange.y = -18f;
					((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange = panelClipRange;
				}
				else
				{
					Vector3 panelPosition = draggablePanel.transform.localPosition;
					panelPosition.y = 222f;
					draggablePanel.transform.localPosition = panelPosition;
					Vector4 panelClipRange = ((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange;
					panelClipRange.y = -240f;
					((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange = panelClipRange;
				}
			}
			if (punchingFlg)
			{
				// A one-second pause before the punching animations begin.
				yield return new WaitForSeconds(1f);
				bingoState = 2;
			}
			else
			{
				bingoState = 5;
				dontTouchScreen.gameObject.SetActive(false);
			}
		}
		else
		{
			// For a user who has not entered, the panel is placed the same way and the state is
			// set to 0, so Update does nothing.
			if (!isRepositionDraggablePanel)
			{
				isRepositionDraggablePanel = true;
				if (!punchingFlg)
				{
					Vector3 panelPosition = draggablePanel.transform.localPosition;
					panelPosition.y = 0f;
					draggablePanel.transform.localPosition = panelPosition;
					Vector4 panelClipRange = ((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange;
					panelClipRange.y = -18f;
					((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange = panelClipRange;
				}
				else
				{
					Vector3 panelPosition = draggablePanel.transform.localPosition;
					panelPosition.y = 222f;
					draggablePanel.transform.localPosition = panelPosition;
					Vector4 panelClipRange = ((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange;
					panelClipRange.y = -240f;
					((UIPanel)(object)draggablePanel.gameObject.GetComponent(typeof(UIPanel))).clipRange = panelClipRange;
				}
			}
			bingoState = 0;
			dontTouchScreen.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Reuses grid children named by zero-padded index ("000", "001", ...) so a re-run of Init
	/// refreshes the rows in place rather than duplicating them. The attention row takes the next
	/// index name and is reused the same way.
	/// </summary>
	public virtual void createAndReplaceItemList(List<object> list, Dictionary<string, object> eventObj, int bingoCount)
	{
		// Each reward row goes through listItemReplace, which also marks it cleared when the
		// user's line count reaches its threshold.
		Transform listItemPrefab = ((loadControlScript)(object)gameController.gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("bingoEventItem");

		int index = 0;
		// foreach casts each list element to a dictionary, so every element of bingo_reward must
		// be one.
		foreach (Dictionary<string, object> item in list)
		{
			Transform instancedListItem;
			if (!((Component)itemListPanel.transform.Find("grid/" + index.ToString("000"))))
			{
				instancedListItem = (Transform)UnityEngine.Object.Instantiate(listItemPrefab);
				((UnityEngine.Object)((Component)instancedListItem).gameObject).name = index.ToString("000");
				((Component)instancedListItem).transform.parent = ((Component)itemListPanel.transform.Find("grid")).transform;
				((Component)instancedListItem).transform.localPosition = new Vector3(0f, 0f, 0f);
				((Component)instancedListItem).transform.localScale = new Vector3(1f, 1f, 1f);
			}
			else
			{
				instancedListItem = ((Component)itemListPanel.transform.Find("grid/" + index.ToString("000"))).transform;
			}
			listItemReplace(((Component)instancedListItem).gameObject, item, bingoCount);
			index++;
		}

		// The attention row takes the next index after the rewards; with three rewards "000" to
		// "002", it becomes "003".
		Transform attentionPrefab = ((loadControlScript)(object)gameController.gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("cheerEventAttentionPrefab");
		Transform instancedAttention;
		if (!((Component)itemListPanel.transform.Find("grid/" + index.ToString("000"))))
		{
			instancedAttention = (Transform)UnityEngine.Object.Instantiate(attentionPrefab);
			((UnityEngine.Object)((Component)instancedAttention).gameObject).name = index.ToString("000");
			((Component)instancedAttention).transform.parent = ((Component)itemListPanel.transform.Find("grid")).transform;
			((Component)instancedAttention).transform.localPosition = new Vector3(0f, 0f, 0f);
			((Component)instancedAttention).transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			instancedAttention = ((Component)itemListPanel.transform.Find("grid/" + index.ToString("000"))).transform;
		}
		attentionReplace(((Component)instancedAttention).transform, eventObj);
	}

	/// <summary>
	/// Fills one reward row. Type "2" uses descPanel1 with a character portrait (returns 2). Other
	/// types use descPanel2, with item2 for the listed ids and types (returns 1) and item1
	/// otherwise (returns 0).
	/// </summary>
	public virtual int listItemReplace(GameObject target, Dictionary<string, object> itemObj, int bingoCount)
	{
		Transform item = null;
		int panelID = 0;
		if (itemObj["item_type"].ToString() != "2")
		{
			((Component)target.transform.Find("animPanel/descPanel1")).gameObject.SetActive(false);
			((Component)target.transform.Find("animPanel/descPanel2")).gameObject.SetActive(true);
			if (itemObj["item_id"].ToString() == "11" || itemObj["item_id"].ToString() == "12" || itemObj["item_id"].ToString() == "13" || itemObj["item_id"].ToString() == "14" || itemObj["item_type"].ToString() == "4" || itemObj["item_type"].ToString() == "5" || (itemObj["item_type"].ToString() == "1" && itemObj["item_id"].ToString() == "1"))
			{
				((Component)target.transform.Find("animPanel/descPanel2/item2")).gameObject.SetActive(true);
				((Component)target.transform.Find("animPanel/descPanel2/item1")).gameObject.SetActive(false);
				item = ((Component)target.transform.Find("animPanel/descPanel2/item2")).transform;
				panelID = 1;
			}
			else
			{
				((Component)target.transform.Find("animPanel/descPanel2/item2")).gameObject.SetActive(false);
				((Component)target.transform.Find("animPanel/descPanel2/item1")).gameObject.SetActive(true);
				item = ((Component)target.transform.Find("animPanel/descPanel2/item1")).transform;
				panelID = 0;
			}
		}
		else
		{
			((Component)target.transform.Find("animPanel/descPanel1")).gameObject.SetActive(true);
			((Component)target.transform.Find("animPanel/descPanel2")).gameObject.SetActive(false);
			item = ((Component)target.transform.Find("animPanel/descPanel1")).transform;
			panelID = 2;
		}

		if (itemObj["item_type"].ToString() == "2")
		{
			((UILabel)(object)((Component)((Component)item).transform.Find("name")).gameObject.GetComponent(typeof(UILabel))).text = itemObj["title"].ToString();
			// The description is split on spaces and fills title and desc only when there are
			// exactly two parts; otherwise both labels keep whatever they showed before.
			string[] attentionArr = itemObj["description"].ToString().Split(char.Parse(" "));
			if (attentionArr.Length == 2)
			{
				((UILabel)(object)((Component)((Component)item).transform.Find("title")).gameObject.GetComponent(typeof(UILabel))).text = attentionArr[0];
				((UILabel)(object)((Component)((Component)item).transform.Find("desc")).gameObject.GetComponent(typeof(UILabel))).text = attentionArr[1];
			}
			((spriteReplaceScript)(object)((Component)((Component)item).transform.Find("characterPanel")).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityBuiltins.parseInt(itemObj["item_id"].ToString());
			((spriteReplaceScript)(object)((Component)((Component)item).transform.Find("characterPanel")).gameObject.GetComponent(typeof(spriteReplaceScript))).characterReplace();
		}
		else
		{
			((UILabel)(object)((Component)((Component)item).transform.Find("name")).gameObject.GetComponent(typeof(UILabel))).text = itemObj["title"].ToString();
			((UISprite)(object)((Component)((Component)item).transform.Find("item")).gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)(object)gameController.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(itemObj["item_type"].ToString()), UnityBuiltins.parseInt(itemObj["item_id"].ToString()));
			((UISprite)(object)((Component)((Component)item).transform.Find("item")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}

		((UILabel)(object)((Component)((Component)item).transform.Find("count")).gameObject.GetComponent(typeof(UILabel))).text = "[ffc600]" + itemObj["item_count"].ToString();
		((UILabel)(object)((Component)((Component)item).transform.Find("bingoCount")).gameObject.GetComponent(typeof(UILabel))).text = "[ee1f80]" + itemObj["num"];
		bool isClear;
		// A row is cleared when its threshold num is at most bingoCount; for example, num 3 with 3
		// lines shows GetStamp and back2 and hides back.
		if (UnityBuiltins.parseInt(itemObj["num"].ToString()) <= bingoCount)
		{
			isClear = true;
		}
		else
		{
			isClear = false;
		}
		if (isClear)
		{
			((Component)((Component)item).transform.Find("GetStamp")).gameObject.SetActive(true);
			((Component)((Component)item).transform.Find("back2")).gameObject.SetActive(true);
			((Component)((Component)item).transform.Find("back")).gameObject.SetActive(false);
		}
		else
		{
			((Component)((Component)item).transform.Find("GetStamp")).gameObject.SetActive(false);
			((Component)((Component)item).transform.Find("back2")).gameObject.SetActive(false);
			((Component)((Component)item).transform.Find("back")).gameObject.SetActive(true);
		}
		return panelID;
	}

	/// <summary>
	/// Sizes the attention row to its text. The height grows by 22 for each line, and the bar sits
	/// 14 below the bottom of the background.
	/// </summary>
	public virtual void attentionReplace(Transform target, Dictionary<string, object> eventObj)
	{
		((UILabel)(object)((Component)((Component)target).transform.Find("animPanel/Label")).gameObject.GetComponent(typeof(UILabel))).text = eventObj["attention"].ToString();
		string attention = eventObj["attention"].ToString();
		// The split is on the two characters backslash and n as they appear in the data, not on
		// real newlines. Three parts give a back height of 94 + 3 × 22 = 160 and a bar y of -(160
		// + 14) = -174.
		string[] SearchWord = attention.Split(new string[1] { "\\n" }, StringSplitOptions.None);
		float num = SearchWord.Length;
		float backSizeY = 94f + num * 22f;
		Vector3 backScale = ((Component)((Component)target).transform.Find("animPanel/back")).transform.localScale;
		backScale.y = backSizeY;
		((Component)((Component)target).transform.Find("animPanel/back")).transform.localScale = backScale;
		//20160714カレンダーバー位置
		float barPositionY = (0f - (94f + num * 22f + 14f));
		Vector3 barPosition = ((Component)((Component)target).transform.Find("animPanel/bar")).transform.localPosition;
		barPosition.y = barPositionY;
		((Component)((Component)target).transform.Find("animPanel/bar")).transform.localPosition = barPosition;
	}

	/// <summary>
	/// Entry handler. Each server step checks dataControlScript.result == 1 and hides the blocker
	/// on failure. On success it scrolls, punches tile 13, then reruns Init with the new data.
	/// </summary>
	public virtual IEnumerator onEntryBingoButton(GameObject button)
	{
		dontTouchScreen.gameObject.SetActive(true);
		yield return StartCoroutine(((dataControlScript)(object)gameController.gameObject.GetComponent(typeof(dataControlScript))).entryBingo(bingoID));
		if (dataControlScript.result == 1)
		{
			if (bingoType == 0)
			{
				// Rookie data is used when bingoType is 0, matching the value passed to Init.
				yield return StartCoroutine(((dataControlScript)(object)gameController.gameObject.GetComponent(typeof(dataControlScript))).getRookieBingoData());
			}
			else
			{
				yield return StartCoroutine(((dataControlScript)(object)gameController.gameObject.GetComponent(typeof(dataControlScript))).getBingoData());
			}
			if (dataControlScript.result == 1)
			{
				nonEntryPanel.gameObject.SetActive(false);
				dontTouchScreen.gameObject.SetActive(true);
				yield return new WaitForSeconds(0.3f);
				// SpringPanel is added only if missing, so repeated entries don't stack
				// components.
				if (!(bool)(UnityEngine.Object)(SpringPanel)(object)draggablePanel.gameObject.GetComponent(typeof(SpringPanel)))
				{
					draggablePanel.gameObject.AddComponent(typeof(SpringPanel));
					((SpringPanel)(object)draggablePanel.gameObject.GetComponent(typeof(SpringPanel))).strength = 8f;
				}
				// Springs the panel to y 222, the same offset Init uses when punching, so the
				// rerun of Init, which no longer repositions the panel, finds it already in place.
				SpringPanel.Begin(draggablePanel.gameObject, new Vector3(0f, 222f, 0f), 8f);
				yield return new WaitForSeconds(1.2f);
				// Plays the punch on bingoTiles[12] (mission 13), which Init then always draws
				// with the stamped sprite.
				StartCoroutine(((bingoPunchingAnim)(object)bingoTiles[12].gameObject.GetComponent(typeof(bingoPunchingAnim))).startAnim());
				yield return new WaitForSeconds(0.8f);
				// Init is started without waiting for it; it shows the blocker again and runs its
				// own sequence.
				StartCoroutine(Init(gameController, bingoType));
			}
			else
			{
				dontTouchScreen.gameObject.SetActive(false);
			}
		}
		else
		{
			dontTouchScreen.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Highlights the tile whose name matches the button and hides the highlight on all others, so
	/// tile names must be unique.
	/// </summary>
	public virtual void onTileButton(GameObject button)
	{
		for (int tileIndex = 0; tileIndex < 25; tileIndex++)
		{
			if (((UnityEngine.Object)button).name == ((UnityEngine.Object)bingoTiles[tileIndex]).name)
			{
				((Component)bingoTiles[tileIndex].transform.Find("active")).gameObject.SetActive(true);
				((UISprite)(object)((Component)bingoTiles[tileIndex].transform.Find("active")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UILabel)(object)tipsNum.gameObject.GetComponent(typeof(UILabel))).text = "[FFDE00]" + (tileIndex + 1);
				// Reads the mission by tile position, then its remaining count by mission_no from
				// the dictionary Init filled.
				Dictionary<string, object> missionFortip = (Dictionary<string, object>)bingoMissions[tileIndex];
				Dictionary<string, object> missionMasterDataFortip = (Dictionary<string, object>)bingoMissionDataDic[missionFortip["mission_no"].ToString()];
				string nokoriFortip = missionMasterDataFortip["now_mission_count"].ToString();
				// Every "$$" in the tip text is replaced by the remaining count; with "2" left,
				// "$$ more" becomes "2 more".
				string tipsFortip = missionFortip["tips_comment"].ToString().Replace("$$", nokoriFortip);
				((UILabel)(object)tipsLabel.gameObject.GetComponent(typeof(UILabel))).text = tipsFortip;
				((link_id)(object)tipsLinkButton.gameObject.GetComponent(typeof(link_id))).cgy = missionFortip["link_id"].ToString();
				((link_id)(object)tipsLinkButton.gameObject.GetComponent(typeof(link_id))).link_url = missionFortip["url"].ToString();
				//1614 OK
				if (((UISprite)(object)((Component)bingoTiles[tileIndex].transform.Find("tileImage")).gameObject.GetComponent(typeof(UISprite))).spriteName == "BingoCellBingo")
				{
					((Collider)(BoxCollider)(object)tipsLinkButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
					((UISprite)(object)((Component)tipsLinkButton.transform.Find("back")).GetComponent(typeof(UISprite))).spriteName = "OK_button_ef";
					((UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1666");
					((UIWidget)(UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
				}
				else if (missionFortip["link_id"].ToString() == "-1")
				{
					((Collider)(BoxCollider)(object)tipsLinkButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
					((UISprite)(object)((Component)tipsLinkButton.transform.Find("back")).GetComponent(typeof(UISprite))).spriteName = "OK_button_ef";
					((UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1614");
					((UIWidget)(UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.5f, 0.5f, 0.5f, 1f);
				}
				else
				{
					((Collider)(BoxCollider)(object)tipsLinkButton.gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
					((UISprite)(object)((Component)tipsLinkButton.transform.Find("back")).gameObject.GetComponent(typeof(UISprite))).spriteName = "popup_long_ok_button";
					((UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1614");
					((UIWidget)(UILabel)(object)((Component)tipsLinkButton.transform.Find("announceLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1f, 1f, 1f, 1f);
				}
			}
			else
			{
				((Component)bingoTiles[tileIndex].transform.Find("active")).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fills a reward popup, choosing the panel the same way listItemReplace does. For type "2" it
	/// only sets player_id on the character panel.
	/// </summary>
	public virtual void getItemPopUpReplace(GameObject target, Dictionary<string, object> itemObj)
	{
		Transform item = null;
		int panelID = 0;
		if (itemObj["item_type"].ToString() != "2")
		{
			((Component)target.transform.Find("animPanel/descPanel1")).gameObject.SetActive(false);
			((Component)target.transform.Find("animPanel/descPanel2")).gameObject.SetActive(true);
			if (itemObj["item_id"].ToString() == "11" || itemObj["item_id"].ToString() == "12" || itemObj["item_id"].ToString() == "13" || itemObj["item_id"].ToString() == "14" || itemObj["item_type"].ToString() == "4" || itemObj["item_type"].ToString() == "5" || (itemObj["item_type"].ToString() == "1" && itemObj["item_id"].ToString() == "1"))
			{
				((Component)target.transform.Find("animPanel/descPanel2/item2")).gameObject.SetActive(true);
				((Component)target.transform.Find("animPanel/descPanel2/item1")).gameObject.SetActive(false);
				item = ((Component)target.transform.Find("animPanel/descPanel2/item2")).transform;
				panelID = 1;
			}
			else
			{
				((Component)target.transform.Find("animPanel/descPanel2/item2")).gameObject.SetActive(false);
				((Component)target.transform.Find("animPanel/descPanel2/item1")).gameObject.SetActive(true);
				item = ((Component)target.transform.Find("animPanel/descPanel2/item1")).transform;
				panelID = 0;
			}
		}
		else
		{
			((Component)target.transform.Find("animPanel/descPanel1")).gameObject.SetActive(true);
			((Component)target.transform.Find("animPanel/descPanel2")).gameObject.SetActive(false);
			item = ((Component)target.transform.Find("animPanel/descPanel1")).transform;
			panelID = 2;
		}
		if (itemObj["item_type"].ToString() == "2")
		{
			((spriteReplaceScript)(object)((Component)((Component)item).transform.Find("characterPanel")).gameObject.GetComponent(typeof(spriteReplaceScript))).player_id = UnityBuiltins.parseInt(itemObj["item_id"].ToString());
		}
		else
		{
			((UISprite)(object)((Component)((Component)item).transform.Find("item")).gameObject.GetComponent(typeof(UISprite))).spriteName = ((widgetControlScript)(object)gameController.gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(itemObj["item_type"].ToString()), UnityBuiltins.parseInt(itemObj["item_id"].ToString()));
			((UISprite)(object)((Component)((Component)item).transform.Find("item")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
		//1616 くじ目標達成  こちらのビンゴ目標達成
		((UILabel)(object)((Component)((Component)item).transform.Find("bingo")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1616") + "[ffc600]" + itemObj["title"].ToString() + " × " + itemObj["item_count"].ToString() + languageControlScript.getWord("1668");
	}

	/// <summary>
	/// Called when a reward popup's button is pressed. It waits for the button's transition, moves
	/// to the next reward, and after the last one sets state 5.
	/// </summary>
	public virtual IEnumerator getItemPopUpCallBack(GameObject button)
	{
		Debug.Log("callBack");
		yield return StartCoroutine(((transitionButtonScript)(object)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		bingoGetItemCurrentIndex++;
		if (bingoGetItemCurrentIndex >= bingoGetItemTargets.Count)
		{
			bingoState = 5;
		}
		// The half-second wait before clearing the flag spaces out the popups; Update opens the
		// next one only while the state is still 4.
		yield return new WaitForSeconds(0.5f);
		isGetItemPopupOpen = false;
	}
}
