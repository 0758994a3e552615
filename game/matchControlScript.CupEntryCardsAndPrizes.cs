/*
 * Builds the cup-match cards from dataControlScript.cupInfo, cupPrizes and cupEntry, and fills the
 * prize list panel when a card's prize detail button is tapped. cupMatchEntryCardReplace visits
 * each cup key. It fills the card's labels, then picks the colours, ribbon and button handler from
 * the entry state and from scheduleControl.duringCupMatchCheck. It may also rename the card object
 * with a digit prefix before the key. onPrizeDetailButton later reads the cup id back from that
 * card name, rebuilds the prize grid through prizeGridCheck and fills it through createPrizeList.
 * createLimit formats the date ranges shown on the cards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ObdaFen;

public partial class matchControlScript : MonoBehaviour
{
	/// <summary>
	/// Expects one card per cup under "draggablePanel/grid", named "1_" plus the cup key. It also
	/// expects a cupPrizes entry for each cupInfo key, with a non-empty list under "1".
	/// </summary>
	public void cupMatchEntryCardReplace()
	{
		var cards = cupMatchTop.transform.Find("draggablePanel/grid").transform;

		// Each pass first sets the common defaults (visibility, labels, popups). The branches
		// below then override them by entry state and schedule.
		foreach (string key in dataControlScript.cupInfo.Keys) {
			var cup_info = (Dictionary<string,object>)dataControlScript.cupInfo[key];
			var cup_prize = (Dictionary<string,object>)dataControlScript.cupPrizes[key];
			// Element 0 of the "1" list is the prize shown on the card; createPrizeList shows this
			// same list with element 0 labelled rank 1.
			var prizeArray = (List<object>)cup_prize["1"];
			var prize = (Dictionary<string,object>)prizeArray[0];
			string cup_name = cup_info["cup_name"].ToString();
			string terms_title = cup_info["terms_title"].ToString();
			string prize_title = prize["title"].ToString();
			string entry_holding = createLimit(cup_info["entry_start_date"].ToString(),cup_info["entry_end_date"].ToString());
			// The general holding range runs from the first stage start to the second stage end.
			// In-play cards split it into two ranges further down.
			string first_holding = createLimit(cup_info["first_start_date"].ToString(),cup_info["second_end_date"].ToString());
			DateTime entry_start = scheduleControl.strToDate(cup_info["entry_start_date"].ToString());
			DateTime entry_end = scheduleControl.strToDate(cup_info["entry_end_date"].ToString());
			// The parent of animPanel is the card object itself, which is the object renamed
			// below.
			var anchor = cards.transform.Find("1_"+key+"/animPanel").transform;
			
			anchor.transform.Find("descPanel/primaryHolding").gameObject.SetActive(false);
			anchor.transform.Find("descPanel/entryLimit").gameObject.SetActive(true);
			anchor.transform.Find("descPanel/finalHolding").gameObject.SetActive(false);
			anchor.transform.Find("descPanel/holding").gameObject.SetActive(true);
			anchor.transform.Find("titlePanel/entryButton").gameObject.SetActive(true);
			anchor.transform.Find("titlePanel/cupMatchDetailButton").gameObject.SetActive(false);
			
			anchor.transform.Find("titlePanel/label").gameObject.GetComponent<UILabel>().text = cup_name;
			anchor.transform.Find("descPanel/prizes/label").gameObject.GetComponent<UILabel>().text = prize_title;
			anchor.transform.Find("descPanel/requirements/label").gameObject.GetComponent<UILabel>().text = terms_title;
			anchor.transform.Find("descPanel/entryLimit/label").gameObject.GetComponent<UILabel>().text = entry_holding;
			anchor.transform.Find("descPanel/holding/label").gameObject.GetComponent<UILabel>().text = first_holding;
			
			anchor.transform.Find("titlePanel/entryButton/back").gameObject.SetActive(true);
			anchor.transform.Find("titlePanel/entryButton/back2").gameObject.SetActive(false);
			
			// Both entry-button states get a popup here: back opens the entry popup, and back2
			// opens the cancel popup used once the cup is entered.
			anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<transitionButtonScript>().openPopUp = userMatch.transform.Find("userMatchPopUpPanel/userMatchPopUpEntry").gameObject;
			anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;
			
			anchor.transform.Find("titlePanel/entryButton/back2").gameObject.GetComponent<transitionButtonScript>().openPopUp = userMatch.transform.Find("userMatchPopUpPanel/userMatchPopUpCupEntryCancel").gameObject;
			
			// The returned value picks the branch below. 1 to 4 mark an entered cup as in play,
			// and 0 sends an entered cup to the entry-end date check.
			var checkValue = scheduleControl.duringCupMatchCheck(cup_info);
			
			// Entered cup: blue look, back2 shown, and the button now calls
			// onCupMatchEntryCancelInit instead of entry.
			if (dataControlScript.cupEntry.ContainsKey(key)) {

				anchor.transform.Find("titlePanel/back").gameObject.GetComponent<UISprite>().spriteName = "battle_blue_titlebase";
				anchor.transform.Find("descPanel/back").gameObject.GetComponent<UISprite>().spriteName = "battle_blue_base";
				
				anchor.transform.Find("titlePanel/entryButton/back").gameObject.SetActive(false);
				anchor.transform.Find("titlePanel/entryButton/back2").gameObject.SetActive(true);
				
				anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("900");
				anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
				anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onCupMatchEntryCancelInit";
				
				anchor.transform.Find("titlePanel/libon").gameObject.GetComponent<UISprite>().spriteName = "ribbon_matching";
				
				anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<BoxCollider>().enabled = true;
				
				// cupMatchMode is a shared field written for each entered in-play cup, so the last
				// such key visited decides its value: 1 or 2 give 0, and 3 or 4 give 1.
				if (checkValue == 1 || checkValue == 2 || checkValue == 3 || checkValue == 4) {
					if (checkValue == 1 || checkValue == 2) cupMatchMode = 0;
					else if (checkValue == 3 || checkValue == 4) cupMatchMode = 1;

					if (checkValue == 4) {
						// Only the prefix changes, so the key after '_' is kept. The key must have
						// no '_' for onPrizeDetailButton to recover it from the second split
						// piece.
						anchor.transform.parent.gameObject.name = "2_"+key;
					}
					else {
						anchor.transform.parent.gameObject.name = "0_"+key;
					}
					
					anchor.transform.Find("titlePanel/back").gameObject.GetComponent<UISprite>().spriteName = "battle_yellow_titlebase";
					anchor.transform.Find("descPanel/back").gameObject.GetComponent<UISprite>().spriteName = "battle_yellow_base";
					
					anchor.transform.Find("descPanel/prizesDetailButton/back").gameObject.GetComponent<UISprite>().spriteName = "battle_yellow_round_button";
					anchor.transform.Find("titlePanel/libon").gameObject.GetComponent<UISprite>().spriteName = "ribbon_ongoing";
					
					// In play, the entry button is swapped for the match detail button, and its
					// messages go to this object.
					anchor.transform.Find("titlePanel/entryButton").gameObject.SetActive(false);
					anchor.transform.Find("titlePanel/cupMatchDetailButton").gameObject.SetActive(true);
					
					anchor.transform.Find("titlePanel/cupMatchDetailButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;
					
					// The single holding range is replaced by separate first-stage and
					// second-stage ranges.
					anchor.transform.Find("descPanel/primaryHolding").gameObject.SetActive(true);
					anchor.transform.Find("descPanel/entryLimit").gameObject.SetActive(false);
					anchor.transform.Find("descPanel/finalHolding").gameObject.SetActive(true);
					anchor.transform.Find("descPanel/holding").gameObject.SetActive(false);
					
					anchor.transform.Find("descPanel/primaryHolding/label").gameObject.GetComponent<UILabel>().text = createLimit(cup_info["first_start_date"].ToString(),cup_info["first_end_date"].ToString());
					anchor.transform.Find("descPanel/finalHolding/label").gameObject.GetComponent<UILabel>().text = createLimit(cup_info["second_start_date"].ToString(),cup_info["second_end_date"].ToString());
					
					// With value 4 the ribbon is also hidden, on top of the "2_" prefix set above.
					if (checkValue == 4) anchor.transform.Find("titlePanel/libon").gameObject.SetActive(false);
				}
				else {
					// With 0, an entered cup whose entry end has passed keeps the cancel handler,
					// but shows word "901" and loses its collider, so taps do nothing.
					if (checkValue == 0) {
						var checkCupInfo = (Dictionary<string,object>)dataControlScript.cupInfo[key];
						
						DateTime checkEnd = scheduleControl.strToDate(checkCupInfo["entry_end_date"].ToString());
						DateTime nowDate = scheduleControl.getDateNow();
						
						if (nowDate >= checkEnd) {
							anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("901");
							anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
							
							anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<BoxCollider>().enabled = false;
						}
					}
				}
			}
			else {
				// Not entered and entry closed: prefix "3_", handler cleared, collider off and
				// ribbon hidden, so the card cannot be tapped.
				if (scheduleControl.getDateNow() >= entry_end) {
					anchor.transform.parent.gameObject.name = "3_"+key;
					
					anchor.transform.Find("titlePanel/entryButton/back").gameObject.SetActive(false);
					anchor.transform.Find("titlePanel/entryButton/back2").gameObject.SetActive(true);
					
					anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("901");
					anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.None;
					anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<UIButtonMessage>().functionName = "";
					
					anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<BoxCollider>().enabled = false;
					
					anchor.transform.Find("titlePanel/libon").gameObject.SetActive(false);
				}
				else {				
					// The card is not entered and entry is still open. A card that showed an entry
					// in an earlier pass is put back to the entry look and handler, as a cancel does.
					anchor.transform.Find("titlePanel/back").gameObject.GetComponent<UISprite>().spriteName = "alfa_mini_button";
					anchor.transform.Find("descPanel/back").gameObject.GetComponent<UISprite>().spriteName = "profile_name_edit_space";
					anchor.transform.Find("titlePanel/entryButton/back").gameObject.SetActive(true);
					anchor.transform.Find("titlePanel/entryButton/back2").gameObject.SetActive(false);
					anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("664");
					anchor.transform.Find("titlePanel/entryButton/label").gameObject.GetComponent<UILabel>().effectStyle = UILabel.Effect.Shadow;
					anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onCupMatchEntry";
					anchor.transform.Find("titlePanel/libon").gameObject.GetComponent<UISprite>().spriteName = "ribbon_accepting";
					
					// If the cup is already in play, taps go to the out-of-limit handler instead
					// of entry.
					if (checkValue == 1 || checkValue == 2 || checkValue == 3) {
						anchor.transform.Find("titlePanel/entryButton").gameObject.GetComponent<UIButtonMessage>().functionName = "onCupMatchEntryOutLimit";
					}
				}
			}

			// A missing "get_item_type" reads as 0 here and takes the item path. That path still
			// indexes "get_item_type" and "get_item_id" directly, so both keys must exist.
			var type = Convert.ToInt32((ArrayUtil.GetValueInt(prize, "get_item_type", 0)));
			
			// Type 2 shows the character panel keyed by get_item_id. Every other type hides that
			// panel and shows an item sprite instead.
			if (type == 2) {
				anchor.transform.Find("descPanel/icon/characterPanel").gameObject.GetComponent<spriteReplaceScript>().player_id = Convert.ToInt32(prize["get_item_id"].ToString());
			}
			else {	
				anchor.transform.Find("descPanel/icon/characterPanel").gameObject.SetActive(false);
				anchor.transform.Find("descPanel/icon/item").gameObject.SetActive(true);
			
				anchor.transform.Find("descPanel/icon/item").gameObject.GetComponent<UISprite>().spriteName = 
					gameObject.GetComponent<widgetControlScript>().
						getItemSpriteName(Convert.ToInt32(prize["get_item_type"].ToString()), Convert.ToInt32(prize["get_item_id"].ToString()));
				anchor.transform.Find("descPanel/icon/item").gameObject.GetComponent<UISprite>().MakePixelPerfect();
				
				// Type 6 draws formation dots over a sprite scaled to 88 by 129. The prize label
				// becomes form_name, or empty when that key is missing.
				if (type == 6) {
					anchor.transform.Find("descPanel/icon/item").transform.localScale = new Vector3(88, 129, 1);
					GameObject pmarker = DrawFormationUI.AddPositionMarker(anchor.transform.Find("descPanel/icon/item").gameObject, "formationDotPrefab");
					Dictionary<string, object> formationData = ArrayUtil.GetValueDictionary(prize, "item_form");
					DrawFormationUI.UpdateFormationDots(
						ArrayUtil.GetValueString(formationData,"key_position_players", ""),
						ArrayUtil.GetValueString(formationData,"pos_x_players", ""),
						ArrayUtil.GetValueString(formationData,"pos_y_players", ""),
						anchor.transform.Find("descPanel/icon/item").gameObject, pmarker);
                
					DrawFormationUI.SizeToFit(anchor.transform.Find("descPanel/icon/item").GetComponent<UISprite>(), pmarker);
        		    anchor.transform.Find("descPanel/prizes/label").GetComponent<UILabel>().text = ArrayUtil.GetValueString(formationData,"form_name", "");
				}
				
			}

			// The detail button's message goes to this object, which reaches onPrizeDetailButton
			// with the button as argument.
			anchor.transform.Find("descPanel/prizesDetailButton").gameObject.GetComponent<UIButtonMessage>().target = gameObject;
		}
	}
	
	/// <summary>
	/// Both strings need a space, three '-' parts and at least two ':' parts, or indexing throws.
	/// Start "Y-M1-D1 h:m:s" and end "Y-M2-D2 H2:N2:s" give "M1/D1-M2/D2  H2:N2", with two spaces
	/// before the time. The year and start time are dropped.
	/// </summary>
	public string createLimit(string date1,string date2) {
		string[] tmp_s = date1.Split(char.Parse(" "));
		string[] date_ymd = tmp_s[0].Split(char.Parse("-"));
		string[] date_hms = tmp_s[1].Split(char.Parse(":"));

		string[] tmp_e = date2.Split(char.Parse(" "));
		string[] endYmd = tmp_e[0].Split(char.Parse("-"));
		string[] endHms = tmp_e[1].Split(char.Parse(":"));

		int tActionHour = int.Parse(endHms[0]);
		string act_state = languageControlScript.getWord("902");
		
		if (tActionHour > 12) {
			tActionHour -= 12;
			act_state = languageControlScript.getWord("903");
		}
		

		string tDateEnd = System.String.Empty;
		tDateEnd = date_ymd[1]+"/"+date_ymd[2]+"-"+endYmd[1]+"/"+endYmd[2]+"  " + endHms[0]+":"+endHms[1];

		return tDateEnd;
	}

	/// <summary>
	/// Loads both prize panels, points the button's openUI slots at them, resets the scroll view,
	/// and fills the list. It then plays the transition, so the panels must be loaded before openUI
	/// is assigned.
	/// </summary>
	public IEnumerator onPrizeDetailButton(GameObject button) {
		yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("cupMatchPrizesPanel", "cupMatchPrizesPanel", cupMatchPanel,new Vector3(2000, 0, 0), new Vector3(1, 1, 1), "USERMATCH"));
		yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("cupMatchPrizesHedderPanel", "cupMatchPrizesHedderPanel", cupMatchPanel, "USERMATCH"));

		StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());

		button.gameObject.GetComponent<transitionButtonScript>().openUI[0] = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesHedderPanel").gameObject;
		button.gameObject.GetComponent<transitionButtonScript>().openUI[1] = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel").gameObject;
		
		// The scroll content goes back to the origin and the clip to a 574 by 740 box, so a list
		// left scrolled by an earlier opening does not carry over.
		userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").transform.localPosition = new Vector3(0, 0, 0);

		UIPanel prizePanel = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIPanel>();
		Vector4 clip = prizePanel.clipRange;
		clip.x = 0;
		clip.y = 0;
		clip.z = 574;
		clip.w = 740;
		prizePanel.clipRange = clip;

		yield return StartCoroutine(prizeGridCheck());

		// The button sits at card/animPanel/descPanel/prizesDetailButton, so three parents up is
		// the card, named digit prefix, '_' and cup key.
		string buf = button.transform.parent.parent.parent.gameObject.name;
		string[] buf2 = buf.Split('_');
		string cup_id = buf2[1];

		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());

		// Not awaited, but createPrizeList yields only after its loop. All prize rows are
		// therefore created before the frame wait and the transition.
		StartCoroutine(createPrizeList(cup_id));

		yield return null;

		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
	}

	/// <summary>
	/// Destroy takes effect only at the end of the frame, so the one-frame wait lets the second
	/// Find miss the old grid. A fresh grid is then created exactly once.
	/// </summary>
	public IEnumerator prizeGridCheck() {

		if (userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid")) {
			Destroy(userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid").gameObject);
			yield return null;
		}

		if (!userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid")) {
			// The new grid is named "grid" because createPrizeList and onPrizeDetailButton find it
			// by that path. It is placed 364 units up inside the scroll view.
			Transform instancedGrid = Instantiate(prizeGridPrefab) as Transform;
			instancedGrid.gameObject.name = "grid";
			instancedGrid.transform.parent = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel");
			instancedGrid.transform.localPosition = new Vector3(0, 364, 0);
			instancedGrid.transform.localScale = new Vector3(1, 1, 1);
		}

		yield return null;
	}

	/// <summary>
	/// Adds one row per element of the cup's "1" prize list, numbered from 1. Each element must be
	/// a Dictionary, or the foreach cast throws.
	/// </summary>
	public IEnumerator createPrizeList(string cup_id) {
		var prizeData = (Dictionary<string,object>)dataControlScript.cupPrizes[cup_id];
		var prize = (List<object>)prizeData["1"];

		int i = 0;
		foreach (Dictionary<string,object> drow in prize) {
			Transform instancedObject = Instantiate(prizePanelPrefab) as Transform;
			instancedObject.gameObject.name = "prizeList_"+i;
			
			instancedObject.transform.parent = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid");
			instancedObject.localScale = new Vector3(1, 1, 1);
			// Rank is the list position plus one, so the first element always shows 1 whatever its
			// contents.
			instancedObject.Find("rank").gameObject.GetComponent<UILabel>().text = (i+1).ToString();
			
			var item_type = Convert.ToInt32(drow["get_item_type"].ToString());
			
			// Type 2 rows show the character panel and take their label from that panel's
			// chara_name. Other rows use the item sprite and the prize title.
			if (item_type == 2) {
				instancedObject.Find("prizePanel/spritePanel/champPanel").GetComponent<spriteReplaceScript>().player_id = Convert.ToInt32(drow["get_item_id"].ToString());
				instancedObject.Find("prizePanel/spritePanel/Sprite").gameObject.SetActive(false);
				instancedObject.Find("prizePanel/label").gameObject.GetComponent<UILabel>().text = instancedObject.Find("prizePanel/spritePanel/champPanel").GetComponent<spriteReplaceScript>().chara_name;
			}
			else {
				instancedObject.Find("prizePanel/spritePanel/champPanel").gameObject.SetActive(false);
				instancedObject.Find("prizePanel/spritePanel/Sprite").gameObject.GetComponent<UISprite>().spriteName = 
					gameObject.GetComponent<widgetControlScript>().
						getItemSpriteName(Convert.ToInt32(drow["get_item_type"].ToString()), Convert.ToInt32(drow["get_item_id"].ToString()));
				instancedObject.Find("prizePanel/spritePanel/Sprite").gameObject.GetComponent<UISprite>().MakePixelPerfect();
				instancedObject.Find("prizePanel/label").gameObject.GetComponent<UILabel>().text = Convert.ToString(drow["title"]);
				
				// As on the card, type 6 draws formation dots over the scaled sprite and replaces
				// the title with form_name.
				if (item_type == 6) {
					instancedObject.Find("prizePanel/spritePanel/Sprite").transform.localScale = new Vector3(88, 129, 1);
					GameObject pmarker = DrawFormationUI.AddPositionMarker(instancedObject.Find("prizePanel/spritePanel/Sprite").gameObject, "formationDotPrefab");
					Dictionary<string, object> formationData = ArrayUtil.GetValueDictionary(drow, "item_form");
					DrawFormationUI.UpdateFormationDots(
						ArrayUtil.GetValueString(formationData,"key_position_players", ""),
						ArrayUtil.GetValueString(formationData,"pos_x_players", ""),
						ArrayUtil.GetValueString(formationData,"pos_y_players", ""),
						instancedObject.Find("prizePanel/spritePanel/Sprite").gameObject, pmarker);
                
					DrawFormationUI.SizeToFit(instancedObject.Find("prizePanel/spritePanel/Sprite").GetComponent<UISprite>(), pmarker);
        		    instancedObject.Find("prizePanel/label").GetComponent<UILabel>().text = ArrayUtil.GetValueString(formationData,"form_name", "");
				}
				
			}

			instancedObject.parent = userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid");
			
			i++;
		}
		
		// Reposition lays the new rows out in the grid, and ResetPosition then returns the scroll
		// view to its start for the new content.
		userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel/grid").gameObject.GetComponent<UIGrid>().Reposition();
		userMatch.transform.Find("cupMatchPanel/cupMatchPrizesPanel/draggablePanel").gameObject.GetComponent<UIScrollView>().ResetPosition();

		yield return null;
	}

}
