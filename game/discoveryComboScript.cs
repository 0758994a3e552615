/*
 * Builds a scrollable list of one player's team combos and player combos, then sends taps on its
 * entries to a combo detail panel. Each of the two entry handlers asks dataControlScript for the
 * player's combos, loads the panel and resets its scroll area. It then calls showOwnTeamCombo and
 * showOwnPlayerCombo, which share the comboLocalY cursor to stack a title and one button per combo
 * downward. Each button is dressed either as discovered, with its reached tier, level lights and
 * icon, or as undiscovered, with dimmed labels and a fixed icon. The two private dictionaries
 * filled while building the list are what the tap handlers later read match counts from, so the
 * list must be built before any entry is tapped.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityScript.Lang;

/// <summary>
/// Unity component whose methods are started as coroutines or reached through UI button messages;
/// sibling components on the same GameObject (dataControlScript, loadControlScript, UIControlScript
/// and others) are fetched with GetComponent at each use.
/// </summary>
[Serializable]
public class discoveryComboScript : MonoBehaviour {
	/// <summary>
	/// Team combo entries placed in the list, keyed by their combo_id string; filled by
	/// showOwnTeamCombo and read by teamListButtonReplace and onOwnTeamComboButton for match_num. A
	/// repeated combo_id overwrites the earlier entry.
	/// </summary>
	private Dictionary<string, object> ownTeamCombo = new Dictionary<string, object>();
	/// <summary>
	/// Player combo entries, filled by showOwnPlayerCombo and read by playerListButtonReplace and
	/// onOwnPlayerComboButton for match_num; a repeated combo_id overwrites the earlier entry.
	/// </summary>
	private Dictionary<string, object> ownPlayerCombo = new Dictionary<string, object>();
	/// <summary>
	/// Vertical layout cursor in the drag panel's local space: reset to 220 before each fill,
	/// lowered by 100 for each shown section title and by 125 for each combo button, then used to
	/// size the clip area.
	/// </summary>
	private int comboLocalY;
	/// <summary>
	/// Entry from the player edit screen; the opened panel's back button is pointed at the edit
	/// player detail panel. Nothing after the data request runs unless the static
	/// dataControlScript.result is 1.
	/// </summary>
	public virtual System.Collections.IEnumerator onEditPlayerDiscoveryComboButton( GameObject button ) {

		// The player id travels on a playerBookPlayerID component attached to the pressed button.
		var player_id = ((playerBookPlayerID)button.gameObject.GetComponent(typeof(playerBookPlayerID))).player_id;
		// Waited on, so the static result is checked only after this request's coroutine has
		// finished.
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetComboWithPlayer(player_id));
		if ( dataControlScript.result == 1 ) {
			// Loads the panel under otherPanel at the origin with unit scale; the
			// "OTHERBOOKDISCOVER" tag is the same one onBackDiscoveryCombo later passes to
			// destroyCheck.
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("discoveryComboPanel", "discoveryComboPanel", ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform, new Vector3(                           0, 0, 0), new Vector3( 1f, 1f, 1f ), "OTHERBOOKDISCOVER"));

			((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/discoveryComboPanel"}	;
			// Started without waiting, once openUI has been set to the new panel's path.
			StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			// The panel just loaded, looked up by name so its back button can be rewired.
			var discoveryCombo = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel").transform;
			((transitionInfos)discoveryCombo.transform.Find("editPlayerNewDetailPanel/playerListTopPanel/playerListBackButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/editPanel/editPlayerPanel/editPlayerNewDetailPanel"}	;
			// Started without waiting; the drag panel below is reached through the same
			// component's openUI list.
			StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());

			// Reset so the first section title lands at y 220 whatever a previous fill left in the
			// cursor.
			comboLocalY = 220;
			// The drag panel is found under the first window in this button's
			// transitionButtonScript.openUI.
			var dragPanel = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].transform.Find("editPlayerNewDetailPanel/adjustCenterPanel/dragPanel").gameObject;
			var dragPosition = dragPanel.transform.localPosition;
			// Setting the panel's local y to 0 and its clip centre y to -104 drops any scroll
			// offset left from an earlier visit.
			dragPosition.y = 0;
			dragPanel.transform.localPosition = dragPosition;
			var clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
			clipRange.y = -104;
			((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;

			// The team section must be built first: it starts at the reset cursor and leaves the
			// cursor where the player section begins.
			showOwnTeamCombo();
			showOwnPlayerCombo();

			// d derives from the used height. Example: 3 team combos and 2 player combos move the
			// cursor 220 → 120 → -255 → -355 → -605, so d = (220 + 605) * 2 - 755 = 895.
			var d = (220 - comboLocalY) * 2 - 755;
			// In the example d is 895, so the clip height becomes 895 and vertical drag scale 1.
			// With one team combo and no player combo the cursor ends at -5, d = 450 - 755 = -305,
			// and the else branch keeps height 755 with drag scale 0.
			if(d > 755) {
				clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
				// In NGUI's clipRange, w is the clip height.
				clipRange.w = d;
				((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				((UIDraggablePanel)dragPanel.GetComponent(typeof(UIDraggablePanel))).scale.y = 1;
			}
			else {
				clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
				// A short list keeps the fixed height of 755, and a vertical drag scale of 0 stops
				// the list from moving vertically.
				clipRange.w = 755;
				((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				((UIDraggablePanel)dragPanel.GetComponent(typeof(UIDraggablePanel))).scale.y = 0;
			} 

			// Waited on last, after the list has been filled and the clip area sized.
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}
	/// <summary>
	/// Same flow as onEditPlayerDiscoveryComboButton, entered from the player book; the only
	/// difference is that the back button returns to the player book detail panel.
	/// </summary>
	public virtual System.Collections.IEnumerator onPlayerBookDiscoveryComboButton( GameObject button ) {
		var player_id = ((playerBookPlayerID)button.gameObject.GetComponent(typeof(playerBookPlayerID))).player_id;
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetComboWithPlayer(player_id));
		if ( dataControlScript.result == 1 ) {
			yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("discoveryComboPanel", "discoveryComboPanel", ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform, new Vector3(                           0, 0, 0), new Vector3( 1f, 1f, 1f ), "OTHERBOOKDISCOVER"));

			((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/discoveryComboPanel"}	;
			StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			// Unlike the edit-screen handler, the back button here targets the player book detail
			// panel.
			var discoveryCombo = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel").transform;
			((transitionInfos)discoveryCombo.transform.Find("editPlayerNewDetailPanel/playerListTopPanel/playerListBackButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/otherBookPanel/playerBookPlayerDetailPanel"}	;
			StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());

			// As in the other handler, the cursor must be reset before both show calls.
			comboLocalY = 220;
			var dragPanel = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].transform.Find("editPlayerNewDetailPanel/adjustCenterPanel/dragPanel").gameObject;
			var dragPosition = dragPanel.transform.localPosition;
			dragPosition.y = 0;
			dragPanel.transform.localPosition = dragPosition;
			var clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
			clipRange.y = -104;
			((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
			
			showOwnTeamCombo();
			showOwnPlayerCombo();
			
			// Same height rule as above: (220 - final cursor) * 2 - 755, compared against 755.
			var d = (220 - comboLocalY) * 2 - 755;
			if(d > 755) {
				clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
				clipRange.w = d;
				((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				((UIDraggablePanel)dragPanel.GetComponent(typeof(UIDraggablePanel))).scale.y = 1;
			}
			else {
				clipRange = ((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange;
				clipRange.w = 755;
				((UIPanel)dragPanel.GetComponent(typeof(UIPanel))).clipRange = clipRange;
				((UIDraggablePanel)dragPanel.GetComponent(typeof(UIDraggablePanel))).scale.y = 0;
			} 

			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}
	/// <summary>
	/// Makes sure a "teamCombo" container exists under the drag panel. When
	/// dataControlScript.ownTeamCombo has entries, it places the section title at comboLocalY and
	/// one button per entry below it, lowering the cursor as it goes. With no entries the title is
	/// hidden and the cursor is left unchanged, so the player section moves up into this section's
	/// place.
	/// </summary>
	public virtual void showOwnTeamCombo() {
		// The container is created only when missing, at the origin with unit scale; a container
		// that already exists is reused.
		if ( !((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamCombo") ) {
			var teamComboObj = new GameObject();
			teamComboObj.name = "teamCombo";
			teamComboObj.transform.parent = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel").transform;
			teamComboObj.transform.localPosition = new Vector3( 0,0,0 );
			teamComboObj.transform.localScale = new Vector3( 1f,1f,1f );
		}
		var ownTeamComboTitle = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamComboTitle").gameObject;
		// An empty collection goes to the else branch, which only hides the title.
		if ( dataControlScript.ownTeamCombo.Count > 0 ) {
			var teamComboTransform = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamCombo").transform;
			// Loaded once per fill and instantiated once for each entry.
			GameObject prefab = ( GameObject )Resources.Load("teamComboListButtonPrefab", typeof(GameObject));
			ownTeamComboTitle.SetActive(true);
			// The title sits at z 50, while the buttons sit at z 0.
			ownTeamComboTitle.transform.localPosition = new Vector3( 0, comboLocalY, 50 );
			comboLocalY -= 100;
			// Buttons are stacked in the dictionary's enumeration order.
			foreach (string id in dataControlScript.ownTeamCombo.Keys) {
				var comboObj = (Dictionary<string, object>)dataControlScript.ownTeamCombo[id];
				var combo_id = comboObj["combo_id"].ToString();
				// Stored before the button is dressed, because teamListButtonReplace reads
				// match_num from this dictionary.
				ownTeamCombo[combo_id] = comboObj;
				var teamComboButton = (GameObject)Instantiate(prefab);
				// The name matters: the dressing methods look the button up by this name, and
				// onOwnTeamComboButton strips the prefix to get the id back.
				teamComboButton.name = "ownTeamComboButton_" + combo_id;
				teamComboButton.transform.parent = teamComboTransform.transform;
				teamComboButton.transform.localPosition = new Vector3( 0,comboLocalY,0 );
				teamComboButton.transform.localScale = new Vector3( 1f,1f,1f );
				comboLocalY -= 125;
				// Started only after the button is named and parented, because StartCoroutine runs
				// the callee up to its first yield at once, and its first step finds the button by
				// path. The callee turns the parsed int back into a string for its lookups, so
				// they match only when combo_id already equals that int's ToString form.
				if ( comboObj["discovery_flg"].ToString() == "1" ) {
					StartCoroutine(teamListButtonReplace(int.Parse(combo_id)));
				}
				else {
					StartCoroutine(teamComboListButtonDefault(int.Parse(combo_id)));
				}
			}
		}
		else {
			ownTeamComboTitle.SetActive(false);
		}
	}
	/// <summary>
	/// Dresses a discovered team combo button. It reveals the name, description and arrow, hides
	/// the not-yet label and sends taps to onOwnTeamComboButton. It then counts how many tiers the
	/// stored match_num has reached and shows that tier's texts, level lights, team icon and
	/// national flag.
	/// </summary>
	public virtual System.Collections.IEnumerator teamListButtonReplace( int id ) {
		var replaceTag = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamCombo/ownTeamComboButton_" + id + "/animPanel").transform;
		var tagPosition = replaceTag.transform.localPosition;
		// The animated panel is moved to x 0, as the default dressing also does.
		tagPosition.x = 0;
		replaceTag.transform.localPosition = tagPosition;
		replaceTag.transform.Find("Labels/comboName").gameObject.SetActive(true);
		replaceTag.transform.Find("Labels/comboDesc").gameObject.SetActive(true);
		replaceTag.transform.Find("Labels/comboNotYet").gameObject.SetActive(false);
		replaceTag.transform.Find("Arrow").gameObject.SetActive(true);
		var uiButtonMessage = (UIButtonMessage)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamCombo/ownTeamComboButton_" + id).gameObject.GetComponent(typeof(UIButtonMessage));
		uiButtonMessage.target = gameObject;
		uiButtonMessage.functionName = "onOwnTeamComboButton";
		// Tier names, descriptions and counts come from the dataControlScript.combo entry; the
		// reached count comes from the entry stored in ownTeamCombo.
		var comboObj = (Dictionary<string, object>)dataControlScript.combo[id.ToString()];
		var alreadyComboObj = (Dictionary<string, object>)ownTeamCombo[id.ToString()];
		var checkCount = UnityBuiltins.parseInt(alreadyComboObj["match_num"].ToString());
		var level = 0;
		// levelCount starts at 1 and ends at one more than the number of defined tiers. A tier
		// counts as defined only when its name, desc and cnt are all non-null and non-empty.
		var levelCount = 1;
		// Example: all three tiers are defined and match_num meets two of their cnts. levelCount
		// ends at 4 and level at 2, so the "combo2_" texts are shown; meeting one cnt shows
		// "combo3_", and meeting all three shows "combo1_".
		for ( var i = 3; i >= 1; i-- ) {
			var nameStr = "combo" + i + "_name";
			var descStr = "combo" + i + "_desc";
			var cntStr = "combo" + i + "_cnt";
			if ( comboObj[nameStr] != null && !string.Empty.Equals(comboObj[nameStr]) && comboObj[descStr] != null && !string.Empty.Equals(comboObj[descStr]) && comboObj[cntStr] != null && !string.Empty.Equals(comboObj[cntStr]) ) {
				var cnt = UnityBuiltins.parseInt(comboObj[cntStr].ToString());
                    levelCount++;
				// level counts every defined tier whose cnt is at most match_num, whatever its
				// index.
				if(checkCount >= cnt) {
					level++;
				}
			}			
		}
		// With no tier reached, the labels keep the prefab's text, and this method does not enable
		// the button's message and sound components.
		if ( level != 0 ) {
			((UILabel)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).text = (string)comboObj["combo" + (levelCount - level) + "_name"];
			((UIWidget)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 1 );
			((UILabel)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).text = (string)comboObj["combo" + (levelCount - level) + "_desc"];
			((UIWidget)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 1 );
			// The first level lights, up to the reached level, get a white back and label; the
			// rest get a black back and a half-transparent label.
			for ( var j = 1; j <= 3; j++ ) {
				if ( j <= level ) {
					((UIWidget)replaceTag.transform.Find("Levels/Level" + j + "/Back").gameObject.GetComponent(typeof(UISprite))).color = new Color( 1, 1, 1, 1 );
					((UIWidget)replaceTag.transform.Find("Levels/Level" + j + "/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 1 );
				}
				else {
					((UIWidget)replaceTag.transform.Find("Levels/Level" + j + "/Back").gameObject.GetComponent(typeof(UISprite))).color = new Color( 0, 0, 0, 1 );
					((UIWidget)replaceTag.transform.Find("Levels/Level" + j + "/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
				}
			}
			var team_id = (string)comboObj["team_id"];
			// Waited on, so the icon's z is set to -5 only after the sprite replacement has
			// finished.
			yield return StartCoroutine(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).uniformSpriteReplace(team_id, replaceTag.transform.Find("iconPanel/icon").gameObject));
			var iconPosition = replaceTag.transform.Find("iconPanel/icon").transform.localPosition;
			iconPosition.z = -5;
			replaceTag.transform.Find("iconPanel/icon").transform.localPosition = iconPosition;
			// An empty result hides the flag; any other result is used as the suffix of the flag
			// sprite name.
			var nFlgStr = ((bookControlScript)gameObject.GetComponent(typeof(bookControlScript))).nationalFlagCheck(comboObj["team_id"].ToString());
			if ( nFlgStr != string.Empty ) {
				replaceTag.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(true);
				((UISprite)replaceTag.transform.Find("iconPanel/nationalFlag").gameObject.GetComponent(typeof(UISprite))).spriteName = "nationalFlag_" + nFlgStr;
			}
			else {
				replaceTag.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(false);
			}
			((UIButtonMessage)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonMessage))).enabled = true;
			((UIButtonSound)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonSound))).enabled = true;
		}
	}
	/// <summary>
	/// Same layout as showOwnTeamCombo, but for player combos under a "playerCombo" container,
	/// continuing from where the team section left comboLocalY. Discovered entries are dressed
	/// directly by playerListButtonReplace; undiscovered ones by a coroutine.
	/// </summary>
	public virtual void showOwnPlayerCombo() {
		if ( !((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerCombo") ) {
			var teamComboObj = new GameObject();
			teamComboObj.name = "playerCombo";
			teamComboObj.transform.parent = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel").transform;
			teamComboObj.transform.localPosition = new Vector3( 0,0,0 );
			teamComboObj.transform.localScale = new Vector3( 1f,1f,1f );
		}
		var ownPlayerComboTitle = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerComboTitle").gameObject;
		// As in the team section, no entries means only the title is hidden and the cursor stays
		// put.
		if ( dataControlScript.ownPlayerCombo.Count > 0 ) {
			var teamComboTransform = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerCombo").transform;
			GameObject prefab = ( GameObject )Resources.Load("playerComboListButtonPrefab", typeof(GameObject));
			ownPlayerComboTitle.SetActive(true);
			ownPlayerComboTitle.transform.localPosition = new Vector3( 0, comboLocalY, 50 );
			comboLocalY -= 100;
			foreach (string id in dataControlScript.ownPlayerCombo.Keys) {
				var comboObj = (Dictionary<string, object>)dataControlScript.ownPlayerCombo[id];
				var combo_id = comboObj["combo_id"].ToString();
				// Stored before dressing, because playerListButtonReplace reads match_num from
				// this dictionary.
				ownPlayerCombo[combo_id] = comboObj;
					var playerComboButton = (GameObject)Instantiate(prefab);
					// The name is used for path lookups and by onOwnPlayerComboButton to get the
					// id back.
					playerComboButton.name = "ownPlayerComboButton_" + combo_id;
					playerComboButton.transform.parent = teamComboTransform.transform;
					playerComboButton.transform.localPosition = new Vector3( 0,comboLocalY,0 );
					playerComboButton.transform.localScale = new Vector3( 1f,1f,1f );
					comboLocalY -= 125;
					if ( comboObj["discovery_flg"].ToString() == "1" ) {
						// Called directly rather than as a coroutine, so this button is fully
						// dressed before the next one is created.
						playerListButtonReplace(int.Parse(combo_id));
					}
					else {
						StartCoroutine(playerComboListButtonDefault(int.Parse(combo_id)));
					}
			}
		}
		else {
			ownPlayerComboTitle.SetActive(false);
		}
	}
	/// <summary>
	/// Player counterpart of teamListButtonReplace. It uses the same tier count, with i in the role
	/// of levelCount. The icon comes from the shown tier's param string instead of a team id, and
	/// no national flag is handled.
	/// </summary>
	public virtual void playerListButtonReplace( int id ) {
		var replaceTag = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerCombo/ownPlayerComboButton_" + id + "/animPanel").transform;
		var tagPosition = replaceTag.transform.localPosition;
		tagPosition.x = 0;
		replaceTag.transform.localPosition = tagPosition;
		replaceTag.transform.Find("Labels/comboName").gameObject.SetActive(true);
		replaceTag.transform.Find("Labels/comboDesc").gameObject.SetActive(true);
		replaceTag.transform.Find("Labels/comboNotYet").gameObject.SetActive(false);
		replaceTag.transform.Find("Arrow").gameObject.SetActive(true);
		var uiButtonMessage = (UIButtonMessage)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerCombo/ownPlayerComboButton_" + id).gameObject.GetComponent(typeof(UIButtonMessage));
		uiButtonMessage.target = gameObject;
		uiButtonMessage.functionName = "onOwnPlayerComboButton";
		var comboObj = (Dictionary<string, object>)dataControlScript.combo[id.ToString()];
		var alreadyComboObj = (Dictionary<string, object>)ownPlayerCombo[id.ToString()];
		// i starts at 1 and ends at one more than the number of defined tiers, so i - level picks
		// the tier index exactly as in the team version.
		var i = 1;
		var checkCount = UnityBuiltins.parseInt(alreadyComboObj["match_num"].ToString());
		var level = 0;
		for ( var j = 3; j >= 1; j-- ) {
			var nameStr = "combo" + j + "_name";
			var descStr = "combo" + j + "_desc";
			var cntStr = "combo" + j + "_cnt";
			// A tier is defined only when its name, desc and cnt are all non-null and non-empty.
			if ( comboObj[nameStr] != null && !string.Empty.Equals(comboObj[nameStr]) && comboObj[descStr] != null && !string.Empty.Equals(comboObj[descStr]) && comboObj[cntStr] != null && !string.Empty.Equals(comboObj[cntStr]) ) {
				var cnt = UnityBuiltins.parseInt(comboObj[cntStr].ToString());
                i++;
				if(checkCount >= cnt) {
					level++;
				}
			}
		}
		// With no tier reached, the labels keep the prefab text and this method does not enable
		// the button.
		if ( level != 0 ) {
			// The icon key is the first comma-separated item of the shown tier's param.
			var param = comboObj[ "combo" + (i - level) + "_param"].ToString().Split(new char[]{ ',' });
			((UILabel)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).text = (string)comboObj["combo" + (i - level) + "_name"];
			((UIWidget)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 1 );
			((UILabel)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).text = (string)comboObj["combo" + (i - level) + "_desc"];
			((UIWidget)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 1 );
			// The level lights follow the same lit/dim rule as the team version.
			for ( var k = 1; k <= 3; k++ ) {
				if ( k <= level ) {
					((UIWidget)replaceTag.transform.Find("Levels/Level" + k + "/Back").gameObject.GetComponent(typeof(UISprite))).color = new Color( 1, 1, 1, 1 );
					((UIWidget)replaceTag.transform.Find("Levels/Level" + k + "/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 1 );
				}
				else {
					((UIWidget)replaceTag.transform.Find("Levels/Level" + k + "/Back").gameObject.GetComponent(typeof(UISprite))).color = new Color( 0, 0, 0, 1 );
					((UIWidget)replaceTag.transform.Find("Levels/Level" + k + "/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
				}
			}
			((iconReplaceScript)replaceTag.transform.parent.gameObject.GetComponent(typeof(iconReplaceScript))).setParamStr(null as string);
			((iconReplaceScript)replaceTag.transform.parent.gameObject.GetComponent(typeof(iconReplaceScript))).setParamStr(comboObj["combo" + (i - level) + "_param"].ToString());
			// Started without waiting, so the z change below is applied at once. Before this call,
			// the button's iconReplaceScript is given null and then the shown tier's full param
			// string.
			StartCoroutine(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).comboParamSpriteReplace(param[0], replaceTag.transform.Find("iconPanel/icon").gameObject));
			var iconPosition = replaceTag.transform.Find("iconPanel/icon").transform.localPosition;
			iconPosition.z = -5;
			replaceTag.transform.Find("iconPanel/icon").transform.localPosition = iconPosition;
			((UIButtonMessage)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonMessage))).enabled = true;
			((UIButtonSound)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonSound))).enabled = true;
		}
	}
	/// <summary>
	/// Dresses an undiscovered team combo. It shows the name of the highest-numbered tier that has
	/// one, a half-transparent description from word "583", all three level lights dimmed, the
	/// sprite uniformSpriteReplace gives for "999", and no national flag. The button is still
	/// enabled and sends taps to onOwnTeamComboButton.
	/// </summary>
	public virtual System.Collections.IEnumerator teamComboListButtonDefault( int id ) {
		var replaceTag = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamCombo/ownTeamComboButton_" + id + "/animPanel").transform;
		var tagPosition = replaceTag.transform.localPosition;
		tagPosition.x = 0;
		replaceTag.transform.localPosition = tagPosition;
		var comboObj = (Dictionary<string, object>)dataControlScript.combo[id.ToString()];
		string comboName;
		// A null or empty name counts as absent. If combo2_name is also absent, combo1_name is
		// used as it is, even when empty.
		if ( string.IsNullOrEmpty((string)comboObj["combo3_name"]) ) {
			comboName = (!string.IsNullOrEmpty((string)comboObj["combo2_name"]) ? (string)comboObj["combo2_name"] : (string)comboObj["combo1_name"]);
		}
		else {
			comboName = (string)comboObj["combo3_name"];
		}
		var uiButtonMessage = (UIButtonMessage)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/teamCombo/ownTeamComboButton_" + id).gameObject.GetComponent(typeof(UIButtonMessage));
		uiButtonMessage.target = gameObject;
		uiButtonMessage.functionName = "onOwnTeamComboButton";
		((UILabel)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).text = comboName;
		((UIWidget)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
		((UILabel)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("583");
		((UIWidget)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
		// No level is reached here, so all three lights are dimmed.
		for ( var i = 1; i <= 3; i++ ) {
			((UIWidget)replaceTag.transform.Find("Levels/Level" + i + "/Back").gameObject.GetComponent(typeof(UISprite))).color = new Color( 0, 0, 0, 1 );
			((UIWidget)replaceTag.transform.Find("Levels/Level" + i + "/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
		}
		// Waited on before the icon is moved to z -5.
		yield return StartCoroutine(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).uniformSpriteReplace("999", replaceTag.transform.Find("iconPanel/icon").gameObject));
		var iconPosition = replaceTag.transform.Find("iconPanel/icon").transform.localPosition;
		iconPosition.z = -5;
		replaceTag.transform.Find("iconPanel/icon").transform.localPosition = iconPosition;
		replaceTag.transform.Find("iconPanel/nationalFlag").gameObject.SetActive(false);
		((UIButtonMessage)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonMessage))).enabled = true;
		((UIButtonSound)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonSound))).enabled = true;
		replaceTag.transform.Find("Arrow").gameObject.SetActive(true);
	}
	/// <summary>
	/// Player counterpart of teamComboListButtonDefault. The icon comes from
	/// comboParamSpriteReplace with "99", and the button's iconReplaceScript param is cleared to
	/// null.
	/// </summary>
	public virtual System.Collections.IEnumerator playerComboListButtonDefault( int id ) {
		var replaceTag = ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerCombo/ownPlayerComboButton_" + id + "/animPanel").transform;
		var tagPosition = replaceTag.transform.localPosition;
		tagPosition.x = 0;
		replaceTag.transform.localPosition = tagPosition;
		var comboObj = (Dictionary<string, object>)dataControlScript.combo[id.ToString()];
		string comboName;
		// Same name fallback as the team version: combo3, then combo2, then combo1.
		if ( string.IsNullOrEmpty((string)comboObj["combo3_name"]) ) {
			comboName = (!string.IsNullOrEmpty((string)comboObj["combo2_name"]) ? (string)comboObj["combo2_name"] : (string)comboObj["combo1_name"]);
		}
		else {
			comboName = (string)comboObj["combo3_name"];
		}
		var uiButtonMessage = (UIButtonMessage)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("discoveryComboPanel/editPlayerNewDetailPanel/adjustCenterPanel/dragPanel/playerCombo/ownPlayerComboButton_" + id).gameObject.GetComponent(typeof(UIButtonMessage));
		uiButtonMessage.target = gameObject;
		uiButtonMessage.functionName = "onOwnPlayerComboButton";
		((UILabel)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).text = comboName;
		((UIWidget)replaceTag.transform.Find("Labels/comboName").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
		((UILabel)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("583");
		((UIWidget)replaceTag.transform.Find("Labels/comboDesc").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
		for ( var i = 1; i <= 3; i++ ) {
			((UIWidget)replaceTag.transform.Find("Levels/Level" + i + "/Back").gameObject.GetComponent(typeof(UISprite))).color = new Color( 0, 0, 0, 1 );
			((UIWidget)replaceTag.transform.Find("Levels/Level" + i + "/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color( 1, 1, 1, 0.5f );
		}
		// Waited on; afterwards the param string is cleared and the button is enabled.
		yield return StartCoroutine(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).comboParamSpriteReplace("99", replaceTag.transform.Find("iconPanel/icon").gameObject));
		((iconReplaceScript)replaceTag.transform.parent.gameObject.GetComponent(typeof(iconReplaceScript))).setParamStr(null as string);
		((UIButtonMessage)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonMessage))).enabled = true;
		((UIButtonSound)replaceTag.transform.parent.gameObject.GetComponent(typeof(UIButtonSound))).enabled = true;
		replaceTag.transform.Find("Arrow").gameObject.SetActive(true);
	}
	/// <summary>
	/// Leaves the discovery panel. It starts SetTransitionAll, calls destroyCheck with the same
	/// "OTHERBOOKDISCOVER" tag the entry handlers used when loading the panel, then starts
	/// doTransition without waiting.
	/// </summary>
	public virtual void onBackDiscoveryCombo( GameObject button ) {
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOKDISCOVER");
		StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	/// <summary>
	/// Reached through a player combo button's UIButtonMessage. It recovers the combo id from the
	/// button name and loads its details. It then opens comboInfoPanel with title word "1452" and a
	/// cancel button that leads back to the discovery panel through onBackComboDetail on this
	/// GameObject.
	/// </summary>
	public virtual System.Collections.IEnumerator onOwnPlayerComboButton( GameObject button ) {
		// The button name is "ownPlayerComboButton_" plus combo_id, as set in showOwnPlayerCombo.
		string str = button.name.Replace("ownPlayerComboButton_", string.Empty);
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getComboDetail(str));
		// The id must have been stored by showOwnPlayerCombo in this component; otherwise the
		// dictionary lookup throws KeyNotFoundException.
		var alreadyComboObj = (Dictionary<string, object>)ownPlayerCombo[str];
		var checkCount = UnityBuiltins.parseInt(alreadyComboObj["match_num"].ToString());
		// Passes 1 where onOwnTeamComboButton passes 2, with the stored match count last. It is
		// started without waiting, before comboInfoPanel is loaded.
		StartCoroutine(((comboDetailControlScript)gameObject.GetComponent(typeof(comboDetailControlScript))).createComboInfo(button, str, 1, checkCount));
		// The detail panel gets its own "OTHERBOOKDETAIL" tag, separate from the discovery panel's
		// tag.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("comboInfoPanel", "comboInfoPanel", ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform, new Vector3(                           0, 0, 0), new Vector3( 1f, 1f, 1f ), "OTHERBOOKDETAIL"));
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/comboInfoPanel"}	;
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((UILabel)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1452");
		((transitionInfos)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/discoveryComboPanel"}	;
		// The cancel button's message is sent to this GameObject's onBackComboDetail.
		var uiButtonMessage = (UIButtonMessage)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent(typeof(UIButtonMessage));
		uiButtonMessage.target = gameObject;
		uiButtonMessage.functionName = "onBackComboDetail";
		// activeWindow is waited on before doTransition runs.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	/// <summary>
	/// Team counterpart of onOwnPlayerComboButton. It reads match_num from ownTeamCombo, passes 2
	/// to createComboInfo and titles the panel with word "1584".
	/// </summary>
	public virtual System.Collections.IEnumerator onOwnTeamComboButton( GameObject button ) {
		string str = button.name.Replace("ownTeamComboButton_", string.Empty);
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).getComboDetail(str));
		// The id must have been stored by showOwnTeamCombo; otherwise the lookup throws
		// KeyNotFoundException.
		var alreadyComboObj = (Dictionary<string, object>)ownTeamCombo[str];
		var checkCount = UnityBuiltins.parseInt(alreadyComboObj["match_num"].ToString());
		StartCoroutine(((comboDetailControlScript)gameObject.GetComponent(typeof(comboDetailControlScript))).createComboInfo(button, str, 2, checkCount));
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("comboInfoPanel", "comboInfoPanel", ((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform, new Vector3(                           0, 0, 0), new Vector3( 1f, 1f, 1f ), "OTHERBOOKDETAIL"));
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/comboInfoPanel"}	;
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((UILabel)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/titleLabel").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1584");
		((transitionInfos)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[]{	"mainPanel/otherPanel/discoveryComboPanel"}	;
		// The cancel button is rewired as in the player handler, returning to the discovery panel.
		var uiButtonMessage = (UIButtonMessage)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent(typeof(UIButtonMessage));
		uiButtonMessage.target = gameObject;
		uiButtonMessage.functionName = "onBackComboDetail";
		// The window is activated, and only then does the transition run.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
}
