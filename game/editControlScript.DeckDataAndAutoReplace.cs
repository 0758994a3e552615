/*
 * Loads, checks, scores and auto-fills the 16-slot player deck of the formation tab being edited.
 * editDataInit reads the tab's deck into deckData and playerUniqueIDs, totals the cost, then runs
 * checkDeck, which triggers an auto-fill when a slot points at no player. Power scoring depends on
 * m_formData, which getFormationData must set first: getAreaID maps a slot's position to one of 13
 * areas, and getTotalParamInFormation weights a player by skill and fit for that area.
 * autoReplaceDeck clears the slots that do not match the coach and refills each empty one
 * greedily, using checkAlreadyExistInList and keepPlayerIDs to avoid duplicates.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class editControlScript : EditControlBase {
	/// <summary>
	/// Runs only when both selectedPlayer entries are set. The right player's ID goes into the left
	/// card's slot and the two card labels swap. This is refused when another slot already holds
	/// the right player's base ID, which would put two copies of that base player in the deck.
	/// </summary>
	public virtual IEnumerator onPlayerReplaceListSwap(GameObject button) {
		if(selectedPlayer[0] != null && selectedPlayer[1] != null) {
			var playerObj = (Dictionary<string, object>)DataControlBase.player[((labelReplaceScript)selectedPlayer[0].transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString()];
			var m_playerObjL = (Dictionary<string, object>)playerObj["m_player"];
			playerObj = (Dictionary<string, object>)DataControlBase.player[((labelReplaceScript)selectedPlayer[1].transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString()];
			var m_playerObjR = (Dictionary<string, object>)playerObj["m_player"];
			var alreadyExistID = false;
			// Scans all 16 slots. When left and right share a base ID, the swap cannot create a
			// new duplicate, so the check never fires.
			for(var k = 0; k < 16; k++) {
				var playerUniqueID = (string)playerUniqueIDs[k];
				playerObj = (Dictionary<string, object>)DataControlBase.player[playerUniqueID];
				var m_playerObj = (Dictionary<string, object>)playerObj["m_player"];
				if(object.Equals(m_playerObj["player_base_id"], m_playerObjR["player_base_id"]) && !object.Equals(m_playerObjL["player_base_id"], m_playerObjR["player_base_id"])) {
					alreadyExistID = true;
					break;
				}
			}
			if(alreadyExistID == false) {
				// The slot index is the selected card's object name with its first character
				// dropped; a name whose remainder is "3" writes playerUniqueIDs[3].
				playerUniqueIDs[int.Parse(selectedPlayer[0].name.Substring(1))] = ((labelReplaceScript)selectedPlayer[1].transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id;
				var idL = ((labelReplaceScript)selectedPlayer[0].transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString();
				var idR = ((labelReplaceScript)selectedPlayer[1].transform.Find("playerUniqueID").gameObject.GetComponent(typeof(labelReplaceScript))).id.ToString();
				// Each card gets the other card's ID text before it is redrawn, so the two cards
				// trade displays.
				widgetControl.setTextInChildren(idR, selectedPlayer[0]);
				playerReplaceListReplace(selectedPlayer[0].transform);
				widgetControl.setTextInChildren(idL, selectedPlayer[1]);
				playerReplaceListReplace(selectedPlayer[1].transform);
				playerCardInit();
				subChangeInfoReplace();
				subEditFlag = true;
			}else {
				// On conflict, no data changes; only the button's transition runs.
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}
	}
	/// <summary>
	/// Deck entries are keyed by the 1-based tab number as a string. The deck's set_player_ids
	/// field is a comma-separated list that fills playerUniqueIDs by position.
	/// </summary>
	public virtual IEnumerator editDataInit() {
		deckData = (Dictionary<string, object>)DataControlBase.deck[currentFormTab.ToString()];
		playerUniqueIDs = (UnityScript.Lang.Array)(System.Array)deckData["set_player_ids"].ToString().Split(char.Parse(","));
		foreach(Dictionary<string, object> deckObj in DataControlBase.deck.Values) {
			// deck_id is 1-based, so deck "2" fills currentFormUniqueIDs[1]; checkDeck later reads
			// it back with currentFormTab - 1.
			var index = int.Parse(deckObj["deck_id"].ToString()) -1;
			currentFormUniqueIDs[index] = (string)deckObj["form_unique_id"];
		}
		// Cost is totalled before validation, so totalCost holds a value even when checkDeck later
		// waits on a popup.
		getTotalCost();
		yield return StartCoroutine(checkDeck());
	}
	/// <summary>
	/// Sets m_formData, which getAreaID reads. Call this before any power scoring or auto-fill for
	/// the formation.
	/// </summary>
	public virtual void getFormationData(string formUniqueID) {
		formData = (Dictionary<string, object>)dataControlScript.form[formUniqueID];
		m_formData = (Dictionary<string, object>)formData["form"];
	}
	/// <summary>
	/// Expects every one of the 16 slots to hold an ID, because each is converted to a string. A
	/// slot counts as broken when its lookup does not give a player dictionary.
	/// </summary>
	public virtual IEnumerator checkDeck() {
		var deckBrokenFlag = false;
		for(int i = 0; i < 16; i++) {
			var playerObj = DataControlBase.player[playerUniqueIDs[i].ToString()] as Dictionary<string, object>;
			if(playerObj == null) {
				deckBrokenFlag = true;
			}
		}
		if(deckBrokenFlag) {
			// The popup is awaited. Then the current tab's formation is loaded so the auto-fill
			// can score slot positions.
			yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("745")));
			getFormationData(currentFormUniqueIDs[currentFormTab -1]);
			// The generator is started but not awaited, so getTotalCost runs once the generator
			// reaches its first yield.
			StartCoroutine(new AutoReplaceDeckGenerator(this).GetEnumerator());
			getTotalCost();
		}
		yield return null;
	}
	/// <summary>
	/// Covers all 16 slots and skips empty slots and unknown players. Cost comes from the master
	/// table DataControlBase.m_player, keyed by the player's player_id.
	/// </summary>
	public virtual void getTotalCost() {
		totalCost = 0;
		for(int i = 0; i < 16; i++) {
			var playerObj = playerUniqueIDs[i] != null ? DataControlBase.player[playerUniqueIDs[i].ToString()] as Dictionary<string, object> : null;
			if(playerObj != null) {
				var m_playerObj = (Dictionary<string, object>)DataControlBase.m_player[playerObj["player_id"].ToString()];
				totalCost += int.Parse(m_playerObj["cost"].ToString());
			}
		}
	}
	/// <summary>
	/// Only the first 11 slots count toward power. Empty slots score 0 through
	/// getTotalParamInFormation.
	/// </summary>
	public virtual void getTotalPower() {
		totalPower = 0;
		for(int i = 0; i < 11; i++) {
			var playerObj = playerUniqueIDs[i] != null ? DataControlBase.player[playerUniqueIDs[i].ToString()] as Dictionary<string, object> : null;
			totalPower += getTotalParamInFormation(playerObj, i);
		}
		// Divided by 10 and rounded; slot scores summing to 18000 give 1800, the first starred
		// rank in setTotalPower.
		totalPower = (int)Mathf.RoundToInt(totalPower /10);
	}
	/// <summary>
	/// Scores a player for slot index. Result = total_param × skill factor × fit factor, rounded; a
	/// null player scores 0. getAreaID must return 1–13 here, since the area picks a digit
	/// position.
	/// </summary>
	public virtual int getTotalParamInFormation(Dictionary<string, object> playerObj, int index) {
		int calcParam;
		if(playerObj != null){
			var areaID = getAreaID(index);
			string fitAreaIDStr = playerObj["fit_area_id"].ToString();
			int totalParam = Convert.ToInt32(playerObj["total_param"]);
			// fit_area_id is treated as 13 digits, one per area, with leading zeros dropped in
			// storage. "1234" is padded to "0000000001234".
			while(fitAreaIDStr.Length < 13) {
				fitAreaIDStr = ("0" + fitAreaIDStr);
			}
			// Area n reads the nth digit (0–9). In the padded "0000000001234", area 13 reads 4 and
			// area 1 reads 0.
			var fitAreaID = int.Parse(fitAreaIDStr.Substring(areaID -1, 1));
			if(areaID != 13) {
				// Skill factor is 0.7 + skill × 0.003, so skill 100 gives 1.0. Fit factor is 0.5 +
				// fit/18, so fit 9 gives 1.0. With total 1000, skill 50 and fit 9: 1000 × 0.85 ×
				// 1.0 = 850.
				calcParam = (int)Mathf.RoundToInt((float)(totalParam * (0.7f + int.Parse(playerObj["skill_point"].ToString()) * 0.3f /100) * (0.5f + 0.5f*fitAreaID / 9)));
			}else {
				// Area 13 weighs fit more heavily: 0.2 + 0.8 × fit/9. Fit 0 gives 0.2, so the same
				// player scores 1000 × 0.85 × 0.2 = 170.
				calcParam = (int)Mathf.RoundToInt((float)(totalParam * (0.7f + int.Parse(playerObj["skill_point"].ToString()) * 0.3f /100) * (0.2f + 0.8f*fitAreaID / 9)));
			}
		}else {
			calcParam = 0;
		}
		return calcParam;
	}
	/// <summary>
	/// Maps totalPower to rank sprites. Each range includes its lower bound and excludes its upper
	/// bound, and the ranges do not overlap, so at most one branch sets the names.
	/// </summary>
	public virtual void setTotalPower() {
		string rankSpriteNameBase = string.Empty;
		string rankSpriteNamePlus = string.Empty;
		string rankStarSpriteName = string.Empty;
		((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankPlusSprite")).gameObject.SetActive(false);
		((UILabel)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/powerNumLabel")).GetComponent(typeof(UILabel))).text = totalPower.ToString();
		// Below 1800, ranks run G to B, each with a plus step, and both star sprites are hidden.
		// Example: 1000 falls in 900–1050, which gives D plus. Values under 500, including
		// negatives, give G.
		if(totalPower < 1800) {
			((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankStar1Sprite")).gameObject.SetActive(false);
			((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankStar2Sprite")).gameObject.SetActive(false);
			if(totalPower < 500) {
				rankSpriteNameBase = "edit_G";
			}if(500 <= totalPower && totalPower <550) {
				rankSpriteNameBase = "edit_G";
				rankSpriteNamePlus = "edit_Gplus";
			}if(550 <= totalPower && totalPower <600) {
				rankSpriteNameBase = "edit_F";
			}if(600 <= totalPower && totalPower <650) {
				rankSpriteNameBase = "edit_F";
				rankSpriteNamePlus = "edit_Fplus";
			}if(650 <= totalPower && totalPower <700) {
				rankSpriteNameBase = "edit_E";
			}if(700 <= totalPower && totalPower <800) {
				rankSpriteNameBase = "edit_E";
				rankSpriteNamePlus = "edit_Eplus";
			}if(800 <= totalPower && totalPower <900) {
				rankSpriteNameBase = "edit_D";
			}if(900 <= totalPower && totalPower <1050) {
				rankSpriteNameBase = "edit_D";
				rankSpriteNamePlus = "edit_Dplus";
			}if(1050 <= totalPower && totalPower <1200) {
				rankSpriteNameBase = "edit_C";
			}if(1200 <= totalPower && totalPower <1350) {
				rankSpriteNameBase = "edit_C";
				rankSpriteNamePlus = "edit_Cplus";
			}if(1350 <= totalPower && totalPower <1550) {
				rankSpriteNameBase = "edit_B";
			}if(1550 <= totalPower && totalPower <1800) {
				rankSpriteNameBase = "edit_B";
				rankSpriteNamePlus = "edit_Bplus";
			}
		}else {
			((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankStar1Sprite")).gameObject.SetActive(true);
			((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankStar2Sprite")).gameObject.SetActive(true);
			// From 1800 up, both stars are shown and ranks are A or S. Only the first star's
			// sprite name is set. Example: 2150 gives S with starMIDDLE and no plus.
			if(1800 <= totalPower && totalPower <2000) {
				rankSpriteNameBase = "edit_A";
				rankStarSpriteName = "edit_starBIG";
			}if(2000 <= totalPower && totalPower <2100) {
				rankSpriteNameBase = "edit_A";
				rankSpriteNamePlus = "edit_Aplus";
				rankStarSpriteName = "edit_starBIG";
			}if(2100 <= totalPower && totalPower <2200) {
				rankSpriteNameBase = "edit_S";
				rankStarSpriteName = "edit_starMIDDLE";
			}if(2200 <= totalPower) {
				rankSpriteNameBase = "edit_S";
				rankSpriteNamePlus = "edit_Splus";
				rankStarSpriteName = "edit_starMIDDLE";
			}
			((UISprite)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankStar1Sprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = rankStarSpriteName;
			((UISprite)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankStar1Sprite")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
		((UISprite)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankSprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = rankSpriteNameBase;
		((UISprite)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankSprite")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		// The plus sprite was hidden at the start, so it reappears only for the plus ranks.
		if(rankSpriteNamePlus != string.Empty) {
			((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankPlusSprite")).gameObject.SetActive(true);
			((UISprite)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankPlusSprite")).gameObject.GetComponent(typeof(UISprite))).spriteName = rankSpriteNamePlus;
			((UISprite)((Transform)editSetting.transform.Find("editSettingCenterPanel/infoPanel/totalPowerPanel/rankPlusSprite")).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
	}
	/// <summary>
	/// Reads slot index from the formation's comma-separated x and y lists, which run 0–100. Three
	/// columns, x &lt; 30, 30–70 and x &gt; 70, meet four rows with y bands of 0–20, 20–40, 40–65
	/// and 65–80, giving areas 1–12. Area 13 is only the middle column at y 80–100. Any position
	/// matching no area returns 0. Example: (50, 90) gives 13 and (10, 50) gives 7.
	/// </summary>
	public virtual int getAreaID(int index) {
		string[] pos_x_players = m_formData["pos_x_players"].ToString().Split(char.Parse(","));
		string[] pos_y_players = m_formData["pos_y_players"].ToString().Split(char.Parse(","));
		int areaID = default(int);
		var posX = int.Parse(pos_x_players[index]);
		var posY = int.Parse(pos_y_players[index]);
		if(0 <= posX && posX <30 && 0 <= posY && posY <20) {
			areaID = (int)1;
		}else if(30 <= posX && posX <=70 && 0 <= posY && posY <20) {
			areaID = (int)2;
		}else if(70 < posX && posX <=100 && 0 <= posY && posY <20) {
			areaID = (int)3;
		}else if(0 <= posX && posX <30 && 20 <= posY && posY <40) {
			areaID = (int)4;
		}else if(30 <= posX && posX <=70 && 20 <= posY && posY <40) {
			areaID = (int)5;
		}else if(70 < posX && posX <=100 && 20 <= posY && posY <40) {
			areaID = (int)6;
		}else if(0 <= posX && posX <30 && 40 <= posY && posY <65) {
			areaID = (int)7;
		}else if(30 <= posX && posX <=70 && 40 <= posY && posY <65) {
			areaID = (int)8;
		}else if(70 < posX && posX <=100 && 40 <= posY && posY <65) {
			areaID = (int)9;
		}else if(0 <= posX && posX <30 && 65 <= posY && posY <80) {
			areaID = (int)10;
		}else if(30 <= posX && posX <=70 && 65 <= posY && posY <80) {
			areaID = (int)11;
		}else if(70 < posX && posX <=100 && 65 <= posY && posY <80) {
			areaID = (int)12;
		}else if(30 <= posX && posX <=70 && 80 <= posY && posY <=100) {
			areaID = (int)13;
		}
		return areaID;
	}
	/// <summary>
	/// The auto-fill is awaited here, so the cost recalculation and the refresh see the filled
	/// slots.
	/// </summary>
	public virtual IEnumerator onAutoReplaceButton(GameObject button) {
		yield return StartCoroutine(new AutoReplaceDeckGenerator(this).GetEnumerator());
		getTotalCost();
		editSettingReplace();
		editFlag = true;
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		// When the ttrEdit tutorial key is absent, the edit-setting tutorial is closed if present,
		// and the save tutorial panel is loaded and shown.
		if(PlayerPrefs.HasKey("ttrEdit") == false) {
			Debug.Log("ttrEditAutoChange");
			if(((Transform)UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSettingPanel")) != null) yield return StartCoroutine(UIControl.tutorialWindowOff(((Transform)UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSettingPanel")).gameObject));
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialEditSavePanel", "dev_tutorialEditSavePanel", UIControl.commonPanel.transform.Find("tutorialPanel"), "EDIT"));
			StartCoroutine(UIControl.tutorialWindowOn(((Transform)UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEditSavePanel")).gameObject, 1, 0.88f, 0));
		}
	}
	/// <summary>
	/// First pass: a slot is kept only if its unique ID equals the coach's player_unique_id or its
	/// base ID equals the coach's player_base_id; every other slot is cleared.
	/// </summary>
	public virtual IEnumerator autoReplaceDeck() {
		for(int i = 0; i < 16; i++) {
			if(playerUniqueIDs[i] != null) {
				var playerObj = (Dictionary<string, object>)DataControlBase.player[playerUniqueIDs[i]];
				var m_playerObj = (Dictionary<string, object>)playerObj["m_player"];
				if(playerUniqueIDs[i].ToString() != dataControlScript.coach["player_unique_id"].ToString() && m_playerObj["player_base_id"].ToString() != dataControlScript.coach["player_base_id"].ToString()) {
					playerUniqueIDs[i] = null;
				}
			}
		}
		var playerList = checkPlayerList();
		Dictionary<string, object> bestPlayer = null;
		var max = 0;
		// Greedy fill in slot order, so earlier slots get first pick. Each empty slot takes the
		// unused candidate with the highest position score. The comparison is strict, so ties keep
		// the earlier candidate. A slot with no candidate scoring above 0 stays null.
		for(int i = 0; i < 16; i++) {
			if(playerUniqueIDs[i] == null) {
				bestPlayer = null;
				max = 0;
				for(int k = 0; k < playerList.Count; k++) {
					var loopObj = (Dictionary<string, object>)playerList[k];
					if(checkAlreadyExistInList(loopObj) == false) {
						var calcParam = getTotalParamInFormation(loopObj, i);
						if(max < calcParam) {
							max = calcParam;
							bestPlayer = loopObj;
						}
					}
				}
				if(bestPlayer != null) {
					playerUniqueIDs[i] = bestPlayer["player_unique_id"].ToString();
					// The chosen ID is recorded in keepPlayerIDs, which makes
					// checkAlreadyExistInList reject it for later slots.
					keepPlayerIDs.Add(bestPlayer["player_unique_id"].ToString(), bestPlayer["player_unique_id"].ToString());
				}
			}
		}
		keepPlayerIDs.Add(dataControlScript.coach["player_unique_id"].ToString(), dataControlScript.coach["player_unique_id"].ToString());
		// The filled slot list is written back to deckData as comma-separated text in slot order.
		deckData["set_player_ids"] = String.Join(",", playerUniqueIDs.ToBuiltin(typeof(string)) as string[]);
		yield break;
	}
	/// <summary>
	/// Returns true when some filled slot holds the same unique ID or base ID as the candidate, or
	/// when the candidate's ID is in keepPlayerIDs.
	/// </summary>
	public virtual bool checkAlreadyExistInList(Dictionary<string, object> bestPlayer) {
		for(int i = 0; i < 16; i++) {
			if(playerUniqueIDs[i] != null) {
				var playerObj = (Dictionary<string, object>)DataControlBase.player[playerUniqueIDs[i]];
				var m_playerObj = (Dictionary<string, object>)playerObj["m_player"];
				if(object.Equals(playerUniqueIDs[i], bestPlayer["player_unique_id"].ToString()) || m_playerObj["player_base_id"].ToString() == bestPlayer["player_base_id"].ToString() || keepPlayerIDs.ContainsKey(bestPlayer["player_unique_id"].ToString())) {
					return true;
				}
			}
		}
		return false;
	}
	public virtual int totalParamDescendingOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1) {
		// Negating CompareTo puts the higher total_param first: 900 vs 800 gives -1.
		return int.Parse(arg0["total_param"].ToString()).CompareTo(int.Parse(arg1["total_param"].ToString())) * -1;
	}
	public virtual int costOrder(Dictionary<string, object> arg0, Dictionary<string, object> arg1) {
		// Ascending by cost: 3 vs 5 gives -1.
		return int.Parse(arg0["cost"].ToString()).CompareTo(int.Parse(arg1["cost"].ToString()));
	}
	public virtual void editFormationTabReplace() {
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("EDITSETTINGPANEL");
		// Clears the unsaved-edit flag because the tab is being redrawn from stored data.
		editFlag = false;
		var editTopPanel = UIControl.editTopPanel;
		((UISprite)((Transform)editTopPanel.transform.Find("formationTabPanel/edit_formation_tab")).GetComponent(typeof(UISprite))).spriteName = "edit_formation_tab" + currentFormTab;
		((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).managerSpriteReplaceWithStand(dataControlScript.coach["coach_id"].ToString(), ((Transform)editTopPanel.transform.Find("editWindowPanel/editManagerButton/manager")).gameObject);
		((UILabel)((Transform)editTopPanel.transform.Find("editWindowPanel/editManagerButton/costPanel/Label")).gameObject.GetComponent(typeof(UILabel))).text = "COST " + dataControlScript.coach["cost_limit"].ToString();
		// Only tabs 1–3 exist. The current tab's label is fully opaque and the others are dimmed
		// to 0.6.
		for(var i = 1; i <= 3; i++) {
			if(currentFormTab == i) ((UIWidget)((Transform)editTopPanel.transform.Find("formationTabPanel/tabName" + i + "Label")).GetComponent(typeof(UIWidget))).alpha = 1;
			else ((UIWidget)((Transform)editTopPanel.transform.Find("formationTabPanel/tabName" + i + "Label")).GetComponent(typeof(UIWidget))).alpha = 0.6f;
		}
		if(DataControlBase.deck[currentFormTab.ToString()] != null) {
			// A coroutine runs synchronously up to its first yield. editDataInit sets deckData and
			// totalCost before then, so the code below can read them.
			StartCoroutine(editDataInit());
			NGUITools.SetActive(editTopPanel.transform.Find("formationTabPanel/formationTruePanel").gameObject, true);
			NGUITools.SetActive(editTopPanel.transform.Find("formationTabPanel/formationTabCopyOrNewPanel").gameObject, false);
			formationInfoCardReplace(editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab"), deckData["form_unique_id"].ToString());
			formationDotReplace(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/formationImagePrefab")).gameObject, deckData["form_unique_id"].ToString());
			// If the deck's total cost exceeds the coach's cost_limit, the error panel is shown.
			// Its attention mark moves 204 units per tab: tab 1 is at x 0 and tab 3 at 408.
			if(totalCost > int.Parse(dataControlScript.coach["cost_limit"].ToString())) {
				NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/costErrorPanel")).gameObject, true);
				var addMove = 204 * (currentFormTab -1);
				var attentionPos = ((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/costErrorPanel/attentionPanel/attentionMarkPanel")).transform.localPosition;
				attentionPos.x = addMove;
				((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/costErrorPanel/attentionPanel/attentionMarkPanel")).transform.localPosition = attentionPos;
			}else NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/costErrorPanel")).gameObject, false);
			// The main deck cannot be deleted: its delete button's collider is turned off and the
			// button is greyed to 0.68. Other decks get an active white button.
			if(currentFormTab == dataControlScript.mainDeck) {
				NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/mainPanel")).gameObject, true);
				NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/toMainPanel")).gameObject, false);
				((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton")).gameObject.collider.enabled = false;
				((UISprite)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton/Background")).gameObject.GetComponent(typeof(UISprite))).spriteName = "delete_button_ef";
				((UILabel)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton/deleteLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(0.68f, 0.68f, 0.68f, 1);
				((UISprite)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton/delete_icon")).gameObject.GetComponent(typeof(UISprite))).color = new Color(0.68f, 0.68f, 0.68f, 1);
			}else {
				NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/mainPanel")).gameObject, false);
				NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationInfoPrefab/statesTagPanel/toMainPanel")).gameObject, true);
				NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton")).gameObject, true);
				((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton")).gameObject.collider.enabled = true;
				((UISprite)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton/Background")).gameObject.GetComponent(typeof(UISprite))).spriteName = "delete_button";
				((UILabel)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton/deleteLabel")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1, 1, 1, 1);
				((UISprite)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel/formationTabDeleteButton/delete_icon")).gameObject.GetComponent(typeof(UISprite))).color = new Color(1, 1, 1, 1);
			}
		}else {
			// An empty tab shows the copy-or-new panel, with the tab number placed between words
			// 753 and 754.
			NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTruePanel")).gameObject, false);
			NGUITools.SetActive(((Transform)editTopPanel.transform.Find("formationTabPanel/formationTabCopyOrNewPanel")).gameObject, true);
			((UILabel)((Transform)editTopPanel.transform.Find("formationTabPanel/formationTabCopyOrNewPanel/infoLabel")).GetComponent(typeof(UILabel))).text = languageControlScript.getWord("753") + currentFormTab + languageControlScript.getWord("754");
		}
		// The cached mostNewDate is saved once as "Y-M-D H:M:S" with no zero padding. Clearing the
		// flag stops later calls from writing it again.
		if(isMostNewDateCache) {
			var showPlayerList = mostNewDate.Year + "-" + mostNewDate.Month + "-" + mostNewDate.Day + " " + mostNewDate.Hour + ":" + mostNewDate.Minute + ":" + mostNewDate.Second;
			PlayerPrefs.SetString("ShowPlayerList", showPlayerList);
			isMostNewDateCache = false;
		}
	}
}
