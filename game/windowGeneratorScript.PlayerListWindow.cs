/*
 * Builds the player list screens as grids of player cards: makePlayerListWindow lays out one card
 * per shown player in rows of four, creating cards from a prefab when needed, while
 * makePlayerNewListWindow fills a fixed set of twelve card panels for one page. Both sort
 * dataControlScript.playerList with sortPlayerList, filter it by position group and by the awake
 * mode in awakeWindowStatus, and flag players as new when they were created after the date stored
 * under the "ShowPlayerList" preference and within the last three days. Both also store the newest
 * creation date they saw in editControlScript.mostNewDate when it is later than that stored date.
 * makePlayerListWindowOne sets up one card's click handler, deck, leader and lock markers, text
 * and sprite. It reads playerListWindowStatus, which both list builders set, and uses
 * containsWholeId to test deck membership.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class windowGeneratorScript : MonoBehaviour
{
	/// <summary>
	/// Reuses any grid children already named by shown position ("0000", "0001", and so on) and
	/// creates only the missing ones. Leftover cards at or past the new shown count are then passed
	/// to listCardReplace with false. posStatus selects the position group ("ALL", "FW", "MF",
	/// "DF", "GK"); any other value shows nobody.
	/// </summary>
	public virtual void makePlayerListWindow(Transform panel, UIDraggableCamera camera, string posStatus, int awakeWindowStatus, int sortType, bool isCameraReset)
	{
		Transform cardPrefab = ((loadControlScript)base.gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("playerListCard2Prefab");
		// Stored before any card is filled so that card code reading playerListWindowStatus sees
		// the current mode (0 is plain, 1 and 2 are awake modes).
		playerListWindowStatus = awakeWindowStatus;
		if (isCameraReset)
		{
			camera.SendMessage("resetCamera", SendMessageOptions.RequireReceiver);
		}
		Dictionary<string, object> playerData = null;
		// Sorting happens before the loop because the loop index i is the list position that
		// listCardReplace receives for each card.
		sortPlayerList(sortType);
		bool isShown = false;
		int shownCount = 0;
		List<object> newCardPanels = new List<object>();
		// The reference time includes the game's time shift, so the three-day "new" window is
		// measured on the shifted clock and not on the raw device clock.
		DateTime now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
		bool hasNewInFirstRow = false;
		DateTime newestCreateDate = new DateTime(1900, 1, 1, 0, 0, 0);
		bool hasShownDate = false;
		DateTime lastShownDate;
		// The stored value is expected to be "year-month-day hour:minute:second", split on the
		// space, the dashes and the colons. Without the key, the 1900 fallback makes every dated
		// player count as newer than the last viewing.
		if (PlayerPrefs.HasKey("ShowPlayerList"))
		{
			string shownDateText = PlayerPrefs.GetString("ShowPlayerList");
			string[] dateTimeParts = shownDateText.Split(char.Parse(" "));
			string[] dateParts = dateTimeParts[0].Split(char.Parse("-"));
			string[] timeParts = dateTimeParts[1].Split(char.Parse(":"));
			DateTime parsedDate = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
			lastShownDate = parsedDate;
			hasShownDate = true;
		}
		else
		{
			DateTime parsedDate = new DateTime(1900, 1, 1, 0, 0, 0);
			lastShownDate = parsedDate;
		}
		int i;
		// Each pass decides whether playerList[i] is shown. isShown starts from the position
		// filter, and the awake mode can then only turn it off, never on.
		for (i = 0; i < dataControlScript.playerList.Count; i++)
		{
			DateTime createDate = default(DateTime);
			DateTime newUntil = default(DateTime);
			object value = dataControlScript.playerList[i];
			if (!(value is Dictionary<string, object>))
			{
				value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
			}
			object selectedValue;
			playerData = (Dictionary<string, object>)value;
			// Players without a create_date keep default(DateTime) for both dates, so they are
			// never flagged new and never raise newestCreateDate.
			if (!RuntimeServices.EqualityOperator(playerData["create_date"], null) && playerData["create_date"].ToString() != string.Empty)
			{
				string createDateText = playerData["create_date"].ToString();
				string[] dateTimeParts = createDateText.Split(char.Parse(" "));
				string[] dateParts = dateTimeParts[0].Split(char.Parse("-"));
				string[] timeParts = dateTimeParts[1].Split(char.Parse(":"));
				DateTime parsedDate = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
				createDate = parsedDate;
				// The "new" window lasts three days from creation: a player created two days
				// before now has newUntil one day ahead and still passes newUntil >= now.
				newUntil = createDate.AddDays(3);
			}
			value = playerData["player_unique_id"];
			if (!(value is string))
			{
				value = RuntimeServices.Coerce(value, typeof(string));
			}
			NDebug.NDebugLog((string)value);
			value = playerData["m_player"];
			if (!(value is Dictionary<string, object>))
			{
				value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> masterPlayer = (Dictionary<string, object>)value;
			isShown = false;
			// position_id is compared as a string: FW is "1", MF is "2" or "3", DF is "4" or "5",
			// GK is "6".
			if (posStatus == "ALL")
			{
				isShown = true;
			}
			else if (posStatus == "FW")
			{
				if (RuntimeServices.EqualityOperator(masterPlayer["position_id"], "1"))
				{
					isShown = true;
				}
			}
			else if (posStatus == "MF")
			{
				if (RuntimeServices.EqualityOperator(masterPlayer["position_id"], "2") || RuntimeServices.EqualityOperator(masterPlayer["position_id"], "3"))
				{
					isShown = true;
				}
			}
			else if (posStatus == "DF")
			{
				if (RuntimeServices.EqualityOperator(masterPlayer["position_id"], "4") || RuntimeServices.EqualityOperator(masterPlayer["position_id"], "5"))
				{
					isShown = true;
				}
			}
			else if (posStatus == "GK" && RuntimeServices.EqualityOperator(masterPlayer["position_id"], "6"))
			{
				isShown = true;
			}
			// Awake mode 1 hides players whose awake_cnt has reached their master max_awake_cnt,
			// for example awake_cnt 3 with max_awake_cnt 3.
			if (awakeWindowStatus == 1)
			{
				if (UnityBuiltins.parseInt(playerData["awake_cnt"].ToString()) >= UnityBuiltins.parseInt(masterPlayer["max_awake_cnt"].ToString()))
				{
					isShown = false;
				}
			}
			else if (awakeWindowStatus == 2)
			{
				// Awake mode 2 hides the player already picked as selectedAwakePlayer[0] and keeps
				// only players whose master rare_name equals that picked player's rare_name.
				if (RuntimeServices.EqualityOperator(playerData["player_unique_id"], ((awakeControlScript)base.gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0]))
				{
					isShown = false;
				}
				else
				{
					selectedValue = DataControlBase.player[((awakeControlScript)base.gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0]];
					if (!(selectedValue is Dictionary<string, object>))
					{
						selectedValue = RuntimeServices.Coerce(selectedValue, typeof(Dictionary<string, object>));
					}
					object selectedMasterValue;
					Dictionary<string, object> selectedPlayer = (Dictionary<string, object>)selectedValue;
					selectedMasterValue = selectedPlayer["m_player"];
					if (!(selectedMasterValue is Dictionary<string, object>))
					{
						selectedMasterValue = RuntimeServices.Coerce(selectedMasterValue, typeof(Dictionary<string, object>));
					}
					Dictionary<string, object> selectedMaster = (Dictionary<string, object>)selectedMasterValue;
					if (!RuntimeServices.EqualityOperator(masterPlayer["rare_name"], selectedMaster["rare_name"]))
					{
						isShown = false;
					}
				}
			}
			if (isShown)
			{
				// A card missing at this shown position is instantiated under "grid", named with
				// the four-digit shown count, and wired to this object and the drag camera. An
				// existing card instead has its attention badge hidden, so a badge left from an
				// earlier build does not carry over.
				if (!panel.transform.Find(RuntimeServices.op_Addition("grid/", shownCount.ToString("0000"))))
				{
					Transform card = UnityEngine.Object.Instantiate(cardPrefab) as Transform;
					card.transform.parent = panel.transform.Find("grid").transform;
					// The grid has four columns, 143 units apart starting at x 213, and rows 213
					// units apart starting at y -201. For shown count 5: column 1 gives x 356, row
					// 1 gives y -414.
					int posX = 213 + 143 * (shownCount % 4);
					int posY = -201 - 213 * Mathf.FloorToInt(shownCount / 4);
					card.transform.localPosition = new Vector3(posX, posY, 0f);
					card.transform.localScale = new Vector3(1f, 1f, 1f);
					card.gameObject.name = shownCount.ToString("0000");
					card = card.transform.Find("activeControlPanel").transform;
					((UIButtonMessage)card.gameObject.GetComponent(typeof(UIButtonMessage))).target = base.gameObject;
					((UIDragCamera)card.gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = camera;
					((UIDragCamera)card.transform.Find("upperPanel/playerListLockPrefab").gameObject.GetComponent(typeof(UIDragCamera))).draggableCamera = camera;
				}
				else
				{
					panel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("grid/", shownCount.ToString("0000")), "/activeControlPanel/attentionPanel")).gameObject.SetActive(false);
				}
				// Existing cards are moved to the same slot formula, because the filter or sort
				// may have changed which player occupies each position.
				Transform cardTransform = panel.transform.Find(RuntimeServices.op_Addition("grid/", shownCount.ToString("0000"))).transform;
				int cardX = 213 + 143 * (shownCount % 4);
				int cardY = -201 - 213 * Mathf.FloorToInt(shownCount / 4);
				cardTransform.transform.localPosition = new Vector3(cardX, cardY, 0f);
				((playerListReplaceScript)cardTransform.gameObject.GetComponent(typeof(playerListReplaceScript))).listCardReplace(i, true);
				((playerListReplaceScript)cardTransform.gameObject.GetComponent(typeof(playerListReplaceScript))).dragCam = camera.transform;
				// A card is flagged new only when it has a create date, that date is after the
				// last viewing, and its three-day window has not ended.
				if (!RuntimeServices.EqualityOperator(playerData["create_date"], null) && playerData["create_date"].ToString() != string.Empty && createDate > lastShownDate && newUntil >= now)
				{
					newCardPanels.Add(panel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("grid/", shownCount.ToString("0000")), "/activeControlPanel")).transform);
					// Shown counts 0 to 3 are the first row; a new card there later shifts the
					// whole grid.
					if (shownCount < 4)
					{
						hasNewInFirstRow = true;
					}
				}
				shownCount++;
			}
			// This runs for every player, including filtered-out ones, so mostNewDate reflects the
			// whole list and not just the shown cards.
			if (createDate >= newestCreateDate)
			{
				newestCreateDate = createDate;
			}
		}
		NDebug.NDebugLog(RuntimeServices.op_Addition("old:::::", lastShownDate.ToString()));
		// The newest date is published only when it is later than the last viewing. Any code that
		// persists it as the next "ShowPlayerList" value would then receive a later date.
		if (newestCreateDate > lastShownDate)
		{
			editControlScript.mostNewDate = newestCreateDate;
			NDebug.NDebugLog(RuntimeServices.op_Addition("most:::::", newestCreateDate.ToString()));
			editControlScript.isMostNewDateCache = true;
		}
		// Cards are matched by their numeric object name. Cards named at or past shownCount belong
		// to players no longer shown and receive listCardReplace with false. After the loop, i
		// equals playerList.Count.
		Component[] replaceScripts = panel.gameObject.GetComponentsInChildren(typeof(playerListReplaceScript));
		for (int j = 0; j < replaceScripts.Length; j++)
		{
			if (UnityBuiltins.parseInt(((playerListReplaceScript)replaceScripts[j]).gameObject.name) >= shownCount)
			{
				((playerListReplaceScript)((playerListReplaceScript)replaceScripts[j]).gameObject.GetComponent(typeof(playerListReplaceScript))).listCardReplace(i, false);
			}
		}
		// Attention badges are switched on only after every card has been placed and refreshed.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(newCardPanels);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform newCardPanel = (Transform)current;
			newCardPanel.transform.Find("attentionPanel").gameObject.SetActive(true);
			UnityRuntimeServices.Update(enumerator, newCardPanel);
		}
		// When any first-row card is new, the grid is set to y -8; otherwise it returns to 0, so
		// an offset from an earlier build does not persist.
		if (hasNewInFirstRow)
		{
			Vector3 gridPosition = panel.transform.Find("grid").transform.localPosition;
			gridPosition.y = -8f;
			panel.transform.Find("grid").transform.localPosition = gridPosition;
		}
		else
		{
			Vector3 gridPosition = panel.transform.Find("grid").transform.localPosition;
			gridPosition.y = 0f;
			panel.transform.Find("grid").transform.localPosition = gridPosition;
		}
	}

	/// <summary>
	/// Shows one page of twelve players on existing panels named "grid/001" to "grid/012". pageNum
	/// is 1-based; page 1 covers filtered indexes 0 to 11.
	/// </summary>
	public virtual void makePlayerNewListWindow(Transform panel, string posStatus, int awakeWindowStatus, int sortType, int pageNum)
	{
		playerListWindowStatus = awakeWindowStatus;
		Dictionary<string, object> pagePlayer = null;
		sortPlayerList(sortType);
		bool isShown = false;
		int newCount = 0;
		List<object> newCardPanels = new List<object>();
		DateTime now = DateTime.Now.AddSeconds(gameControlScript.timeShift);
		bool hasNewInFirstRow = false;
		DateTime newestCreateDate = new DateTime(1900, 1, 1, 0, 0, 0);
		bool hasShownDate = false;
		DateTime lastShownDate;
		if (PlayerPrefs.HasKey("ShowPlayerList"))
		{
			string shownDateText = PlayerPrefs.GetString("ShowPlayerList");
			string[] dateTimeParts = shownDateText.Split(char.Parse(" "));
			string[] dateParts = dateTimeParts[0].Split(char.Parse("-"));
			string[] timeParts = dateTimeParts[1].Split(char.Parse(":"));
			DateTime parsedDate = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
			lastShownDate = parsedDate;
			hasShownDate = true;
		}
		else
		{
			DateTime parsedDate = new DateTime(1900, 1, 1, 0, 0, 0);
			lastShownDate = parsedDate;
		}
		// Filtering runs over the whole sorted list first, so page boundaries count only players
		// that pass the position and awake filters.
		List<object> filteredPlayers = new List<object>();
		for (int i = 0; i < dataControlScript.playerList.Count; i++)
		{
			object value = dataControlScript.playerList[i];
			if (!(value is Dictionary<string, object>))
			{
				value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> playerData = (Dictionary<string, object>)value;
			value = playerData["m_player"];
			if (!(value is Dictionary<string, object>))
			{
				value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> masterPlayer = (Dictionary<string, object>)value;
			isShown = false;
			if (posStatus == "ALL")
			{
				isShown = true;
				UnityEngine.Debug.Log("ALL");
			}
			else if (posStatus == "FW")
			{
				if (RuntimeServices.EqualityOperator(masterPlayer["position_id"], "1"))
				{
					isShown = true;
					UnityEngine.Debug.Log("FW");
				}
			}
			else if (posStatus == "MF")
			{
				if (RuntimeServices.EqualityOperator(masterPlayer["position_id"], "2") || RuntimeServices.EqualityOperator(masterPlayer["position_id"], "3"))
				{
					isShown = true;
					UnityEngine.Debug.Log("MF");
				}
			}
			else if (posStatus == "DF")
			{
				if (RuntimeServices.EqualityOperator(masterPlayer["position_id"], "4") || RuntimeServices.EqualityOperator(masterPlayer["position_id"], "5"))
				{
					isShown = true;
					UnityEngine.Debug.Log("DF");
				}
			}
			else if (posStatus == "GK" && RuntimeServices.EqualityOperator(masterPlayer["position_id"], "6"))
			{
				isShown = true;
				UnityEngine.Debug.Log("GK");
			}
			if (awakeWindowStatus == 1)
			{
				if (UnityBuiltins.parseInt(playerData["awake_cnt"].ToString()) >= UnityBuiltins.parseInt(masterPlayer["max_awake_cnt"].ToString()))
				{
					isShown = false;
				}
			}
			else if (awakeWindowStatus == 2)
			{
				if (RuntimeServices.EqualityOperator(playerData["player_unique_id"], ((awakeControlScript)base.gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0]))
				{
					isShown = false;
				}
				else
				{
					object selectedValue = DataControlBase.player[((awakeControlScript)base.gameObject.GetComponent(typeof(awakeControlScript))).selectedAwakePlayer[0]];
					if (!(selectedValue is Dictionary<string, object>))
					{
						selectedValue = RuntimeServices.Coerce(selectedValue, typeof(Dictionary<string, object>));
					}
					Dictionary<string, object> selectedPlayer = (Dictionary<string, object>)selectedValue;
					value = selectedPlayer["m_player"];
					if (!(value is Dictionary<string, object>))
					{
						value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
					}
					Dictionary<string, object> selectedMaster = (Dictionary<string, object>)value;
					if (!RuntimeServices.EqualityOperator(masterPlayer["rare_name"], selectedMaster["rare_name"]))
					{
						isShown = false;
					}
				}
			}
			if (isShown)
			{
				filteredPlayers.Add(playerData);
			}
		}
		UnityEngine.Debug.Log(languageControlScript.getWord("1289") + filteredPlayers.Count);
		// The page end is clamped to the filtered count. With 20 filtered players and pageNum 2,
		// the loop covers indexes 12 to 19 and fills panels 001 to 008.
		int pageEnd = 12 + (pageNum - 1) * 12;
		int pageEndCheck = pageEnd;
		int playerCount = filteredPlayers.Count;
		if (pageEndCheck >= playerCount)
		{
			pageEnd = filteredPlayers.Count;
		}
		int panelIndex = 1;
		// panelIndex counts panels from 1 on every page, independently of j, which indexes into
		// filteredPlayers.
		for (int j = (pageNum - 1) * 12; j < pageEnd; j++)
		{
			DateTime createDate = default(DateTime);
			DateTime newUntil = default(DateTime);
			object value = filteredPlayers[j];
			if (!(value is Dictionary<string, object>))
			{
				value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
			}
			object masterValue;
			pagePlayer = (Dictionary<string, object>)value;
			if (!RuntimeServices.EqualityOperator(pagePlayer["create_date"], null) && pagePlayer["create_date"].ToString() != string.Empty)
			{
				string createDateText = pagePlayer["create_date"].ToString();
				string[] dateTimeParts = createDateText.Split(char.Parse(" "));
				string[] dateParts = dateTimeParts[0].Split(char.Parse("-"));
				string[] timeParts = dateTimeParts[1].Split(char.Parse(":"));
				DateTime parsedDate = new DateTime(UnityBuiltins.parseInt(dateParts[0]), UnityBuiltins.parseInt(dateParts[1]), UnityBuiltins.parseInt(dateParts[2]), UnityBuiltins.parseInt(timeParts[0]), UnityBuiltins.parseInt(timeParts[1]), UnityBuiltins.parseInt(timeParts[2]));
				createDate = parsedDate;
				newUntil = createDate.AddDays(3);
			}
			masterValue = pagePlayer["m_player"];
			if (!(masterValue is Dictionary<string, object>))
			{
				masterValue = RuntimeServices.Coerce(masterValue, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> pageMaster = (Dictionary<string, object>)masterValue;
			// The panel is activated before filling, because panels beyond the last page entry may
			// have been hidden by an earlier call.
			Transform cardPanel = panel.transform.Find(RuntimeServices.op_Addition("grid/", panelIndex.ToString("000"))).transform;
			cardPanel.gameObject.SetActive(true);
			makePlayerNewListWindowOne(cardPanel.transform.Find("activeControlPanel").transform, pagePlayer);
			// The badge is hidden before the "new" test, so a badge left from an earlier page does
			// not stay visible.
			panel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("grid/", panelIndex.ToString("000")), "/activeControlPanel/attentionPanel")).gameObject.SetActive(false);
			if (!RuntimeServices.EqualityOperator(pagePlayer["create_date"], null) && pagePlayer["create_date"].ToString() != string.Empty && createDate > lastShownDate && newUntil >= now)
			{
				UnityEngine.Debug.Log("NewPlayer");
				newCardPanels.Add(panel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("grid/", panelIndex.ToString("000")), "/activeControlPanel")).transform);
				if (newCount < 4)
				{
					hasNewInFirstRow = true;
				}
			}
			// Unlike the full list, the newest date here is tracked only over the players on the
			// current page.
			if (createDate >= newestCreateDate)
			{
				newestCreateDate = createDate;
			}
			panelIndex++;
		}
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(newCardPanels);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is Transform))
			{
				current = RuntimeServices.Coerce(current, typeof(Transform));
			}
			Transform newCardPanel = (Transform)current;
			// In both awake modes, the badge's local z is reset to 0 before it is shown.
			if (awakeWindowStatus == 1 || awakeWindowStatus == 2)
			{
				Vector3 attentionPosition = newCardPanel.transform.Find("attentionPanel").transform.localPosition;
				attentionPosition.z = 0f;
				newCardPanel.transform.Find("attentionPanel").transform.localPosition = attentionPosition;
				UnityRuntimeServices.Update(enumerator, newCardPanel);
			}
			newCardPanel.transform.Find("attentionPanel").gameObject.SetActive(true);
			UnityRuntimeServices.Update(enumerator, newCardPanel);
		}
		UnityEngine.Debug.Log(RuntimeServices.op_Addition("panelIndex", panelIndex));
		// Panels from panelIndex up to 012 have no player on this page and are hidden. A full page
		// leaves panelIndex at 13 and hides none.
		for (int k = panelIndex; k < 13; k++)
		{
			Transform unusedPanel = panel.transform.Find(RuntimeServices.op_Addition("grid/", k.ToString("000"))).transform;
			unusedPanel.gameObject.SetActive(false);
		}
		NDebug.NDebugLog(RuntimeServices.op_Addition("old:::::", lastShownDate.ToString()));
		if (newestCreateDate > lastShownDate)
		{
			editControlScript.mostNewDate = newestCreateDate;
			NDebug.NDebugLog(RuntimeServices.op_Addition("most:::::", newestCreateDate.ToString()));
			editControlScript.isMostNewDateCache = true;
		}
	}

	/// <summary>
	/// Fills the card for dataControlScript.playerList[index]. Clicks call onPlayerListCard in mode
	/// 0 and onAwakePlayerListCard in both awake modes. A player is locked when it sits in any deck
	/// or is the user's leader; the lock marker appears only in awake mode 2.
	/// </summary>
	public virtual void makePlayerListWindowOne(Transform instancedWindow, int index)
	{
		object value = dataControlScript.playerList[index];
		if (!(value is Dictionary<string, object>))
		{
			value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
		}
		Dictionary<string, object> playerData = (Dictionary<string, object>)value;
		((UIButtonMessage)instancedWindow.gameObject.GetComponent(typeof(UIButtonMessage))).target = base.gameObject;
		if (playerListWindowStatus == 0)
		{
			((UIButtonMessage)instancedWindow.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onPlayerListCard";
		}
		else
		{
			((UIButtonMessage)instancedWindow.gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onAwakePlayerListCard";
		}
		bool isLocked = false;
		int deckCount = 0;
		// All six deck markers, suffixed 0 to 5, are hidden first, so markers for decks no longer
		// present in DataControlBase.deck do not stay on.
		for (int i = 0; i < 6; i++)
		{
			Transform deckInfo = instancedWindow.transform.Find(RuntimeServices.op_Addition("upperPanel/playerListDeckInfoPrefab", i.ToString())).transform;
			deckInfo.gameObject.SetActive(false);
		}
		bool inAnyDeck = false;
		// Each deck's marker is switched on or off by membership. The marker suffix is deck_id
		// minus 1, so deck_id 1 uses playerListDeckInfoPrefab0.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(DataControlBase.deck.Values);
		while (enumerator.MoveNext())
		{
			object deckValue = enumerator.Current;
			if (!(deckValue is Dictionary<string, object>))
			{
				deckValue = RuntimeServices.Coerce(deckValue, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> deck = (Dictionary<string, object>)deckValue;
			// Membership is a whole-id test of the player id within set_player_ids, so an id
			// contained inside a longer id does not count as a match.
			if (containsWholeId(deck["set_player_ids"].ToString(), playerData["player_unique_id"].ToString()))
			{
				int deckIndex = UnityBuiltins.parseInt(deck["deck_id"].ToString());
				UnityRuntimeServices.Update(enumerator, deck);
				deckIndex--;
				Transform deckInfo = instancedWindow.transform.Find(RuntimeServices.op_Addition("upperPanel/playerListDeckInfoPrefab", deckIndex)).transform;
				deckInfo.gameObject.SetActive(true);
				isLocked = true;
				deckCount++;
				inAnyDeck = true;
			}
			else
			{
				int deckIndex = UnityBuiltins.parseInt(deck["deck_id"].ToString());
				UnityRuntimeServices.Update(enumerator, deck);
				deckIndex--;
				Transform deckInfo = instancedWindow.transform.Find(RuntimeServices.op_Addition("upperPanel/playerListDeckInfoPrefab", deckIndex)).transform;
				deckInfo.gameObject.SetActive(false);
			}
		}
		// The "back" element appears only when the player belongs to at least one deck.
		if (inAnyDeck)
		{
			instancedWindow.transform.Find("upperPanel/back").gameObject.SetActive(true);
		}
		else
		{
			instancedWindow.transform.Find("upperPanel/back").gameObject.SetActive(false);
		}
		Transform marker = instancedWindow.transform.Find("upperPanel/LEADER").transform;
		// The leader is found by comparing this player's unique id with the user's
		// leader_player_unique_id.
		if (RuntimeServices.EqualityOperator(playerData["player_unique_id"], ((Dictionary<string, object>)DataControlBase.user)["leader_player_unique_id"]))
		{
			marker.gameObject.SetActive(true);
			isLocked = true;
		}
		else
		{
			marker.gameObject.SetActive(false);
		}
		marker = instancedWindow.transform.Find("upperPanel/playerListLockPrefab").transform;
		// The lock marker is placed at z -40 with unit scale, and only when mode 2 is active and
		// the player is in a deck or is the leader.
		if (playerListWindowStatus == 2 && isLocked != false)
		{
			marker.gameObject.SetActive(true);
			marker.transform.localPosition = new Vector3(0f, 0f, -40f);
			marker.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			marker.gameObject.SetActive(false);
		}
		// The unique id is passed as text for the card's children, and player_id is passed to
		// spriteReplace.
		widgetControlScript widgetText = widgetControl;
		value = playerData["player_unique_id"];
		if (!(value is string))
		{
			value = RuntimeServices.Coerce(value, typeof(string));
		}
		widgetText.setTextInChildren((string)value, instancedWindow.gameObject);
		widgetControlScript widgetSprite = widgetControl;
		value = playerData["player_id"];
		if (!(value is string))
		{
			value = RuntimeServices.Coerce(value, typeof(string));
		}
		widgetSprite.spriteReplace((string)value, instancedWindow.gameObject, 1);
	}

	/// <summary>
	/// Reports whether id occurs in list as a whole token, with no letter or digit directly before
	/// or after it. For example, "12" matches in "12,123" but "23" does not match in "123,45".
	/// </summary>
	private static bool containsWholeId(string list, string id)
	{
		// Ordinal comparison keeps the search a plain character match, independent of culture.
		int pos = list.IndexOf(id, StringComparison.Ordinal);
		while (pos != -1)
		{
			int end = pos + id.Length;
			// A hit counts only if it starts the string or follows a non-alphanumeric character,
			// and ends the string or precedes one. Otherwise the search continues from the next
			// character.
			if ((pos == 0 || !char.IsLetterOrDigit(list[pos - 1])) && (end >= list.Length || !char.IsLetterOrDigit(list[end])))
			{
				return true;
			}
			// IndexOf throws when the start index is past the end of the string, so the search
			// stops before requesting such a start.
			if (pos + 1 > list.Length)
			{
				break;
			}
			pos = list.IndexOf(id, pos + 1, StringComparison.Ordinal);
		}
		return false;
	}
}
