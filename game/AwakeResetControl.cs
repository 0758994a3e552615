/*
 * Previews and then carries out an awake reset for one player, in a one-reset form and in an
 * all-reset form with parameter, cost-bonus and skill-change options. Init must run first: it
 * caches the player record, two item counts and the preview results held in dataControlScript
 * statics, then fills the name, position, cost, portrait, skill and stat widgets. Six stat
 * categories, each the sum of three raw fields, are computed into string maps keyed "kou", "syu",
 * "gi", "tai", "sin" and "toku", and setPlayerParam1, 2 and 3 copy one of those maps into the
 * labels with a color for each state. The On…Button handlers play a clip on the pressed button and
 * a named clip on this object, the …Anim and End… methods set animType on hex-button components or
 * play the option-button clip forward or backward, and the two exec coroutines fetch the real
 * reset result and redraw from it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Every UI reference below must be assigned in the scene before Init runs, because the methods use
/// them without null checks.
/// </summary>
[System.Serializable]
public class AwakeResetControl : MonoBehaviour
{
	/// <summary>
	/// Filled by setPlayerName from the master record's "base" entry.
	/// </summary>
	public UILabel playerNameLable;
	
	/// <summary>
	/// Its text carries an NGUI color tag before the word "cost", so a cost of 12 shows as
	/// "[ffffff]cost12" in white.
	/// </summary>
	public UILabel costLabel;
	
	/// <summary>
	/// Switched between the "Reset_Line_04" and "Reset_Line_04_Green" sprites; MakePixelPerfect is
	/// called after each switch so the widget takes the new sprite's size.
	/// </summary>
	public UISprite costFrame;
	
	/// <summary>
	/// Shown or hidden only by its alpha: 1 in changeAfterCostFrame, 0 in changeBaseCostFrame.
	/// </summary>
	public UISprite costMark;
	
	/// <summary>
	/// Receives the short position code chosen in setPlayerPos, or "---".
	/// </summary>
	public UILabel posLabel;
	
	/// <summary>
	/// Passed to widgetControlScript.fitAreaReplaceAwakeReset at the end of Init.
	/// </summary>
	public GameObject posEreaPanel;
	
	/// <summary>
	/// Target panel for the portrait sprite set in characterReplace.
	/// </summary>
	public GameObject playerPanel;
	
	/// <summary>
	/// setSkill looks up "skillPanel/skill1Button/skillNameLabel" and
	/// "skillPanel/skill2Button/skillNameLabel" under this object, so that hierarchy must exist.
	/// </summary>
	public GameObject SkillPanel;
	
	/// <summary>
	/// Redrawn through replaceGauge with whichever player dictionary matches the state being shown.
	/// </summary>
	public AwakeCountGauge awakeCountGauge;
	
	/// <summary>
	/// The six value labels map to categories as atk to kou, def to syu, tech to gi, phis to tai,
	/// mind to sin and sp to toku; each Inherit label shows "-" or an all-reset inherit sum.
	/// </summary>
	public UILabel atkParam;
	
	public UILabel atkParamInherit;
	
	public UILabel defParam;
	
	public UILabel defParamInherit;
	
	public UILabel techParam;
	
	public UILabel techParamInherit;
	
	public UILabel phisParam;
	
	public UILabel phisParamInherit;
	
	public UILabel mindParam;
	
	public UILabel mindParamInherit;
	
	public UILabel spParam;
	
	public UILabel spParamInherit;
	
	/// <summary>
	/// Must hold at least six sprites, because setPlayerParam1 and setPlayerParam3 write indices 0
	/// through 5.
	/// </summary>
	public UISprite[] statusFrames = (UISprite[])null;
	
	/// <summary>
	/// Hidden with alpha 0 in setPlayerParam1 and shown with alpha 1 in setPlayerParam3.
	/// </summary>
	public UISprite statusMark;
	
	/// <summary>
	/// Key into DataControlBase.player and the ID sent with both reset requests; master-data
	/// lookups first convert it with playerUniqueIDToID.
	/// </summary>
	public string playerUniqueID = string.Empty;
	
	/// <summary>
	/// These hex buttons need the component types their handlers cast to: most use
	/// AwakeResetHexButtonAnim01, OneResetExecButton carries both AwakeResetHexButtonAnim01 and
	/// AwakeResetHexButtonAnim02, and AllResetExecCostButton uses AwakeResetHexButtonAnim02.
	/// </summary>
	public GameObject TopOneResetButton;
	
	public GameObject OneResetBackButton;
	
	public GameObject OneResetExecButton;
	
	public GameObject OneResetToBackPlayerList;
	
	public GameObject TopAllResetButton;
	
	public GameObject AllResetBackButton;
	
	/// <summary>
	/// Each of the three option buttons needs an Animation holding
	/// "AllResetInheritButtonEnableActive" and a child "lightPanel" with a colorAnimScript.
	/// </summary>
	public GameObject AllResetInheritParamButton;
	
	public GameObject AllResetCostBonusButton;
	
	public GameObject AllResetChangeSkillButton;
	
	public GameObject AllResetExecCostButton;
	
	public GameObject AllResetToBackPlayerList;
	
	/// <summary>
	/// Needs a child named "button" carrying a UISprite, which OnSelectSkill01ButtonAnim changes.
	/// </summary>
	public GameObject SelectSkill01Button;
	
	public GameObject SelectSkill02Button;
	
	public GameObject SelectSkill03Button;
	
	/// <summary>
	/// Must carry widgetControlScript and dataControlScript components, which this class fetches
	/// with GetComponent.
	/// </summary>
	public GameObject gameController;
	
	/// <summary>
	/// One-reset preview response; its "player" entry becomes preOneResetAfterPlayer.
	/// </summary>
	public Dictionary<string, object> preOneResetData = new Dictionary<string, object>();
	
	/// <summary>
	/// Current record from DataControlBase.player; source of the first stat sums, of the gauge in
	/// setPlayerParam1 and of the skills shown after either reset runs.
	/// </summary>
	public Dictionary<string, object> player = new Dictionary<string, object>();
	
	/// <summary>
	/// Player as it would be after a one reset; CulcPlayerParam reads it in Init and
	/// setPlayerParam2 redraws the gauge from it.
	/// </summary>
	public Dictionary<string, object> preOneResetAfterPlayer = new Dictionary<string, object>();
	
	/// <summary>
	/// All-reset preview response; "player0", "player1" and "player2" feed the three fields below
	/// and "awake_reset" feeds resetCount.
	/// </summary>
	public Dictionary<string, object> preAllResetData = new Dictionary<string, object>();
	
	/// <summary>
	/// Parameter-option preview; supplies afterAllResetParam, afterAllResetInheritParam and the
	/// gauge drawn in setPlayerParam3. A null value clears resetFlg01.
	/// </summary>
	public Dictionary<string, object> preAllResetAfterPlayer01 = new Dictionary<string, object>();
	
	/// <summary>
	/// Cost-bonus preview; only its "cost" entry is read, into afterCost.
	/// </summary>
	public Dictionary<string, object> preAllResetAfterPlayer02 = new Dictionary<string, object>();
	
	/// <summary>
	/// Skill-change preview; Init only tests it for null.
	/// </summary>
	public Dictionary<string, object> preAllResetAfterPlayer03 = new Dictionary<string, object>();
	
	/// <summary>
	/// Holds the "awake_reset" entry of the all-reset preview.
	/// </summary>
	public Dictionary<string, object> resetCount = new Dictionary<string, object>();
	
	/// <summary>
	/// Response of an executed one reset; its "player" entry becomes oneResetAfterPlayer.
	/// </summary>
	public Dictionary<string, object> oneResetData = new Dictionary<string, object>();
	
	/// <summary>
	/// Player after an executed one reset; drives the redraw in OnExecOneAwakeResetButton and the
	/// gauge in setPlayerParamOneReseted.
	/// </summary>
	public Dictionary<string, object> oneResetAfterPlayer = new Dictionary<string, object>();
	
	/// <summary>
	/// Response of an executed cost-bonus all reset; its "player" entry becomes
	/// allResetAfterPlayer.
	/// </summary>
	public Dictionary<string, object> allResetData = new Dictionary<string, object>();
	
	public Dictionary<string, object> allResetAfterPlayer = new Dictionary<string, object>();
	
	/// <summary>
	/// Cost parsed by the latest setCost call; each later call overwrites it, so after a reset runs
	/// it holds the post-reset cost.
	/// </summary>
	public int baseCost = 0;
	
	/// <summary>
	/// beforeMark and afterMark are always toggled together to opposite states.
	/// </summary>
	public GameObject beforeMark;
	
	public GameObject afterMark;
	
	/// <summary>
	/// Category key to stat sum stored as a string; written by setDefaultParam and read back by
	/// setPlayerParam1.
	/// </summary>
	public Dictionary<string, object> beforeParam = new Dictionary<string, object>();
	
	/// <summary>
	/// Filled by CulcPlayerParam; read by setPlayerParam2 and setPlayerParamOneReseted.
	/// </summary>
	public Dictionary<string, object> afterParam = new Dictionary<string, object>();
	
	/// <summary>
	/// Filled by setAllResetParam; setPlayerParam3 casts each entry to string, so all six keys must
	/// be present before it runs.
	/// </summary>
	public Dictionary<string, object> afterAllResetParam = new Dictionary<string, object>();
	
	/// <summary>
	/// Filled by setAllResetInheritParam from the "up_" fields of the player's awake data.
	/// </summary>
	public Dictionary<string, object> afterAllResetInheritParam = new Dictionary<string, object>();
	
	/// <summary>
	/// Cost from the cost-bonus preview; stays 0 when that preview is null.
	/// </summary>
	public int afterCost = 0;
	
	public bool changeSkill = true;
	
	/// <summary>
	/// resetFlg01 through resetFlg03 record whether player0, player1 and player2 previews were
	/// present in Init.
	/// </summary>
	public bool resetFlg01 = true;
	
	public bool resetFlg02 = true;
	
	public bool resetFlg03 = true;
	
	/// <summary>
	/// Clip names that AnimationChange cycles through; Init appends one per available preview
	/// option.
	/// </summary>
	public List<string> loopAnimationNameList = new List<string>();
	
	/// <summary>
	/// Position in loopAnimationNameList of the clip last chosen by AnimationChange.
	/// </summary>
	public int loopAnimationIndex = 0;
	
	/// <summary>
	/// Gets oneResetItemCount through AwakeOneResetPopup.Init when the one-reset check button is
	/// pressed.
	/// </summary>
	public GameObject oneResetPopUP;
	
	/// <summary>
	/// Gets allResetItemCount through AwakeOneResetPopup.Init when the cost-bonus check button is
	/// pressed.
	/// </summary>
	public GameObject allResetCostPopUP;
	
	public GameObject allResetSkillPopUP;
	
	public GameObject allResetParamPopUP;
	
	/// <summary>
	/// oneResetItemCount comes from user_item entry "17" and allResetItemCount from entry "16";
	/// each is 0 when its entry is absent, null or an empty string.
	/// </summary>
	public int oneResetItemCount;
	
	public int allResetItemCount;
	
	public bool isTransition = false;
	
	/// <summary>
	/// Iterator method, so nothing below runs until the caller drives it with StartCoroutine. Both
	/// preview responses must already be loaded with the keys read below present, since Dictionary
	/// indexing throws KeyNotFoundException on a missing key.
	/// </summary>
	public virtual IEnumerator Init(GameObject gameControllerObject, string player_unique_id)
	{
		gameController = gameControllerObject;
		playerUniqueID = player_unique_id;
		player = (Dictionary<string, object>)DataControlBase.player[(object)player_unique_id];
		Hashtable item = DataControlBase.user_item;
		Dictionary<string, object> itemObj;
		// The three checks run left to right, so a missing key stops before the value is read.
		// Example: an entry with item_count "3" sets allResetItemCount to 3.
		if (item.ContainsKey("16") && item["16"] != null && !string.Empty.Equals(item["16"]))
		{
			itemObj = (Dictionary<string, object>)item["16"];
			allResetItemCount = UnityBuiltins.parseInt(itemObj["item_count"].ToString());
		}
		else
		{
			allResetItemCount = 0;
		}
		if (item.ContainsKey("17") && item["17"] != null && !string.Empty.Equals(item["17"]))
		{
			itemObj = (Dictionary<string, object>)item["17"];
			oneResetItemCount = UnityBuiltins.parseInt(itemObj["item_count"].ToString());
		}
		else
		{
			oneResetItemCount = 0;
		}
		// Preview data is read from static fields; nothing here compares it with playerUniqueID,
		// so it must have been loaded for this same player.
		preOneResetData = dataControlScript.preAwakeResetDataOne;
		preOneResetAfterPlayer = (Dictionary<string, object>)preOneResetData["player"];
		preAllResetData = dataControlScript.preAwakeResetDataAll;
		// The keys must exist, but their values may be null; each null value turns off the
		// matching branch below.
		preAllResetAfterPlayer01 = (Dictionary<string, object>)preAllResetData["player0"];
		preAllResetAfterPlayer02 = (Dictionary<string, object>)preAllResetData["player1"];
		preAllResetAfterPlayer03 = (Dictionary<string, object>)preAllResetData["player2"];
		resetCount = (Dictionary<string, object>)preAllResetData["awake_reset"];
		// The all-reset maps are filled only here and in the cost-bonus exec coroutine, so without
		// a player0 preview setPlayerParam3 would find empty maps.
		if (preAllResetAfterPlayer01 != null)
		{
			resetFlg01 = true;
			setAllResetParam(preAllResetAfterPlayer01);
			setAllResetInheritParam(preAllResetAfterPlayer01);
			// Appended rather than replaced, so calling Init again on this instance adds the name
			// again. With player0 and player1 both present the list is ["loopAnimationParam",
			// "loopAnimationCost"].
			loopAnimationNameList.Add("loopAnimationParam");
		}
		else
		{
			resetFlg01 = false;
		}
		if (preAllResetAfterPlayer02 != null)
		{
			resetFlg02 = true;
			// The cost arrives as an object and is parsed from its string form; "15" gives
			// afterCost 15, later shown by changeAfterCost.
			afterCost = UnityBuiltins.parseInt(preAllResetAfterPlayer02["cost"].ToString());
			loopAnimationNameList.Add("loopAnimationCost");
		}
		else
		{
			resetFlg02 = false;
		}
		if (preAllResetAfterPlayer03 != null)
		{
			resetFlg03 = true;
			changeSkill = true;
		}
		else
		{
			resetFlg03 = false;
		}
		// Order matters: setCost fills baseCost, setDefaultParam writes current sums into the
		// labels and beforeParam, and CulcPlayerParam then fills afterParam from the one-reset
		// preview without touching labels, so the screen opens on current values.
		setPlayerName();
		setPlayerPos();
		setCost(player);
		characterReplace();
		setSkill(player, false);
		setDefaultParam(player);
		CulcPlayerParam(preOneResetAfterPlayer);
		awakeCountGauge.replaceGauge(player);
		// Passes the unique ID and the position panel to the shared widget controller for its area
		// fitting.
		gameController.GetComponent<widgetControlScript>().fitAreaReplaceAwakeReset(playerUniqueID, posEreaPanel);
		// Yields once, so a caller that yields on Init resumes the frame after setup finishes.
		yield return null;
	}
	
	/// <summary>
	/// Uses the record's top-level "cost" when present and falls back to m_player["cost"]
	/// otherwise; the label and baseCost always get the same value.
	/// </summary>
	public virtual void setCost(Dictionary<string, object> player)
	{
		if (player.ContainsKey("cost"))
		{
			// The "[ffffff]" prefix is an NGUI color tag that renders the rest of the label in
			// white.
			costLabel.text = "[ffffff]cost" + player["cost"];
			baseCost = UnityBuiltins.parseInt(player["cost"].ToString());
		}
		else
		{
			var m_player = (Dictionary<string, object>)player["m_player"];
			costLabel.text = "[ffffff]cost" + m_player["cost"];
			baseCost = UnityBuiltins.parseInt(m_player["cost"].ToString());
		}
	}
	
	/// <summary>
	/// Restores the label to baseCost in white; the frame and mark are left as they are.
	/// </summary>
	public virtual void changeBaseCost()
	{
		costLabel.text = "[ffffff]cost" + baseCost;
	}
	
	/// <summary>
	/// Puts back the plain frame and hides costMark by setting its alpha to 0.
	/// </summary>
	public virtual void changeBaseCostFrame()
	{
		costFrame.spriteName = "Reset_Line_04";
		costFrame.MakePixelPerfect();
		costMark.color = new Color(1, 1, 1, 0);
	}
	
	/// <summary>
	/// Shows afterCost under a different color tag; baseCost is left unchanged, so changeBaseCost
	/// can switch the label back.
	/// </summary>
	public virtual void changeAfterCost()
	{
		costLabel.text = "[c7ff40]cost" + afterCost;
	}
	
	/// <summary>
	/// Green frame plus a fully opaque costMark; changeBaseCostFrame reverses both.
	/// </summary>
	public virtual void changeAfterCostFrame()
	{
		costFrame.spriteName = "Reset_Line_04_Green";
		costFrame.MakePixelPerfect();
		costMark.color = new Color(1, 1, 1, 1);
	}
	
	/// <summary>
	/// Resets the label and frame in one step, then advances the loop clip; unlike
	/// changeBaseCostFrame it does not change costMark's alpha.
	/// </summary>
	public virtual void changeCostwithAimationChange()
	{
		costLabel.text = "[ffffff]cost" + baseCost;
		costFrame.spriteName = "Reset_Line_04";
		costFrame.MakePixelPerfect();
		AnimationChange();
	}
	
	/// <summary>
	/// Each category is the sum of three integer fields of the record, written both to its label
	/// and, as a string, to beforeParam.
	/// </summary>
	public virtual void setDefaultParam(Dictionary<string, object> player)
	{
		// These six keys are shared by every stat map and every setPlayerParam method; a key
		// changed in one place makes the string casts elsewhere throw KeyNotFoundException.
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		var m_player = (Dictionary<string, object>)player["m_player"];
		for (int i = 0; i < 6; i++)
		{
			var number = string.Empty;
			var val = categories[i];
			if (val == "kou")
			{
				// Example: shoot 30, offtheball 25 and heading 20 give the string "75".
				number = (UnityBuiltins.parseInt(player["param_shoot"].ToString()) + UnityBuiltins.parseInt(player["param_offtheball"].ToString()) + UnityBuiltins.parseInt(player["param_heading"].ToString())).ToString();
				atkParam.text = number;
				beforeParam[categories[i]] = number;
			}
			else if (val == "syu")
			{
				// Position "6", which setPlayerPos labels GK, swaps the three defence fields for
				// the gk_ fields.
				var position_id = m_player["position_id"].ToString();
				if (position_id == "6")
				{
					number = (UnityBuiltins.parseInt(player["param_gk_save"].ToString()) + UnityBuiltins.parseInt(player["param_gk_run"].ToString()) + UnityBuiltins.parseInt(player["param_gk_high"].ToString())).ToString();
				}
				else
				{
					number = (UnityBuiltins.parseInt(player["param_passcut"].ToString()) + UnityBuiltins.parseInt(player["param_mark"].ToString()) + UnityBuiltins.parseInt(player["param_high"].ToString())).ToString();
				}
				defParam.text = number;
				beforeParam[categories[i]] = number;
			}
			else if (val == "gi")
			{
				number = (UnityBuiltins.parseInt(player["param_pass"].ToString()) + UnityBuiltins.parseInt(player["param_cross"].ToString()) + UnityBuiltins.parseInt(player["param_dribble"].ToString())).ToString();
				techParam.text = number;
				beforeParam[categories[i]] = number;
			}
			else if (val == "tai")
			{
				number = (UnityBuiltins.parseInt(player["param_power"].ToString()) + UnityBuiltins.parseInt(player["param_speed"].ToString()) + UnityBuiltins.parseInt(player["param_stamina"].ToString())).ToString();
				phisParam.text = number;
				beforeParam[categories[i]] = number;
			}
			else if (val == "toku")
			{
				number = (UnityBuiltins.parseInt(player["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(player["param_free_kick"].ToString()) + UnityBuiltins.parseInt(player["param_penalty_kick"].ToString())).ToString();
				spParam.text = number;
				beforeParam[categories[i]] = number;
			}
			else if (val == "sin")
			{
				number = (UnityBuiltins.parseInt(player["param_mind"].ToString()) + UnityBuiltins.parseInt(player["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(player["param_deffense_cons"].ToString())).ToString();
				mindParam.text = number;
				beforeParam[categories[i]] = number;
			}
		}
	}
	
	/// <summary>
	/// Same sums as setDefaultParam, taken from the given after-reset record and written only to
	/// afterParam; no label changes until setPlayerParam2 or setPlayerParamOneReseted copies them.
	/// </summary>
	public virtual void CulcPlayerParam(Dictionary<string, object> afterPlayer)
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		// The goalkeeper test uses the after record's own m_player, so that record must include
		// it.
		var m_player = (Dictionary<string, object>)afterPlayer["m_player"];
		for (int i = 0; i < 6; i++)
		{
			var number = string.Empty;
			var val = categories[i];
			if (val == "kou")
			{
				number = (UnityBuiltins.parseInt(afterPlayer["param_shoot"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_offtheball"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_heading"].ToString())).ToString();
				afterParam[categories[i]] = number;
			}
			else if (val == "syu")
			{
				var position_id = m_player["position_id"].ToString();
				if (position_id == "6")
				{
					number = (UnityBuiltins.parseInt(afterPlayer["param_gk_save"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_gk_run"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_gk_high"].ToString())).ToString();
				}
				else
				{
					number = (UnityBuiltins.parseInt(afterPlayer["param_passcut"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_mark"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_high"].ToString())).ToString();
				}
				afterParam[categories[i]] = number;
			}
			else if (val == "gi")
			{
				number = (UnityBuiltins.parseInt(afterPlayer["param_pass"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_cross"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_dribble"].ToString())).ToString();
				afterParam[categories[i]] = number;
			}
			else if (val == "tai")
			{
				number = (UnityBuiltins.parseInt(afterPlayer["param_power"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_speed"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_stamina"].ToString())).ToString();
				afterParam[categories[i]] = number;
			}
			else if (val == "toku")
			{
				number = (UnityBuiltins.parseInt(afterPlayer["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_free_kick"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_penalty_kick"].ToString())).ToString();
				afterParam[categories[i]] = number;
			}
			else if (val == "sin")
			{
				number = (UnityBuiltins.parseInt(afterPlayer["param_mind"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(afterPlayer["param_deffense_cons"].ToString())).ToString();
				afterParam[categories[i]] = number;
			}
		}
	}
	
	/// <summary>
	/// Same sums again, into afterAllResetParam; used for the all-reset parameter preview and,
	/// after a cost-bonus reset runs, for its result.
	/// </summary>
	public virtual void setAllResetParam(Dictionary<string, object> player)
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		var m_player = (Dictionary<string, object>)player["m_player"];
		for (int i = 0; i < 6; i++)
		{
			var number = string.Empty;
			var val = categories[i];
			if (val == "kou")
			{
				number = (UnityBuiltins.parseInt(player["param_shoot"].ToString()) + UnityBuiltins.parseInt(player["param_offtheball"].ToString()) + UnityBuiltins.parseInt(player["param_heading"].ToString())).ToString();
				afterAllResetParam[categories[i]] = number;
			}
			else if (val == "syu")
			{
				var position_id = m_player["position_id"].ToString();
				if (position_id == "6")
				{
					number = (UnityBuiltins.parseInt(player["param_gk_save"].ToString()) + UnityBuiltins.parseInt(player["param_gk_run"].ToString()) + UnityBuiltins.parseInt(player["param_gk_high"].ToString())).ToString();
				}
				else
				{
					number = (UnityBuiltins.parseInt(player["param_passcut"].ToString()) + UnityBuiltins.parseInt(player["param_mark"].ToString()) + UnityBuiltins.parseInt(player["param_high"].ToString())).ToString();
				}
				afterAllResetParam[categories[i]] = number;
			}
			else if (val == "gi")
			{
				number = (UnityBuiltins.parseInt(player["param_pass"].ToString()) + UnityBuiltins.parseInt(player["param_cross"].ToString()) + UnityBuiltins.parseInt(player["param_dribble"].ToString())).ToString();
				afterAllResetParam[categories[i]] = number;
			}
			else if (val == "tai")
			{
				number = (UnityBuiltins.parseInt(player["param_power"].ToString()) + UnityBuiltins.parseInt(player["param_speed"].ToString()) + UnityBuiltins.parseInt(player["param_stamina"].ToString())).ToString();
				afterAllResetParam[categories[i]] = number;
			}
			else if (val == "toku")
			{
				number = (UnityBuiltins.parseInt(player["param_corner_kick"].ToString()) + UnityBuiltins.parseInt(player["param_free_kick"].ToString()) + UnityBuiltins.parseInt(player["param_penalty_kick"].ToString())).ToString();
				afterAllResetParam[categories[i]] = number;
			}
			else if (val == "sin")
			{
				number = (UnityBuiltins.parseInt(player["param_mind"].ToString()) + UnityBuiltins.parseInt(player["param_offense_cons"].ToString()) + UnityBuiltins.parseInt(player["param_deffense_cons"].ToString())).ToString();
				afterAllResetParam[categories[i]] = number;
			}
		}
	}
	
	/// <summary>
	/// Sums the three "up_" fields per category from m_player["awake"] instead of the base stat
	/// fields, and stores them in afterAllResetInheritParam.
	/// </summary>
	public virtual void setAllResetInheritParam(Dictionary<string, object> player)
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		var m_player = (Dictionary<string, object>)player["m_player"];
		// Throws if m_player has no "awake" entry, because Dictionary indexing does not return
		// null for a missing key.
		var awake = (Dictionary<string, object>)m_player["awake"];
		for (int i = 0; i < 6; i++)
		{
			var number = string.Empty;
			var val = categories[i];
			if (val == "kou")
			{
				// Example: up_shoot 2, up_offtheball 1 and up_heading 0 give "3".
				number = (UnityBuiltins.parseInt(awake["up_shoot"].ToString()) + UnityBuiltins.parseInt(awake["up_offtheball"].ToString()) + UnityBuiltins.parseInt(awake["up_heading"].ToString())).ToString();
				afterAllResetInheritParam[categories[i]] = number;
			}
			else if (val == "syu")
			{
				var position_id = m_player["position_id"].ToString();
				if (position_id == "6")
				{
					number = (UnityBuiltins.parseInt(awake["up_gk_save"].ToString()) + UnityBuiltins.parseInt(awake["up_gk_run"].ToString()) + UnityBuiltins.parseInt(awake["up_gk_high"].ToString())).ToString();
				}
				else
				{
					number = (UnityBuiltins.parseInt(awake["up_passcut"].ToString()) + UnityBuiltins.parseInt(awake["up_mark"].ToString()) + UnityBuiltins.parseInt(awake["up_high"].ToString())).ToString();
				}
				afterAllResetInheritParam[categories[i]] = number;
			}
			else if (val == "gi")
			{
				number = (UnityBuiltins.parseInt(awake["up_pass"].ToString()) + UnityBuiltins.parseInt(awake["up_cross"].ToString()) + UnityBuiltins.parseInt(awake["up_dribble"].ToString())).ToString();
				afterAllResetInheritParam[categories[i]] = number;
			}
			else if (val == "tai")
			{
				number = (UnityBuiltins.parseInt(awake["up_power"].ToString()) + UnityBuiltins.parseInt(awake["up_speed"].ToString()) + UnityBuiltins.parseInt(awake["up_stamina"].ToString())).ToString();
				afterAllResetInheritParam[categories[i]] = number;
			}
			else if (val == "toku")
			{
				number = (UnityBuiltins.parseInt(awake["up_corner_kick"].ToString()) + UnityBuiltins.parseInt(awake["up_free_kick"].ToString()) + UnityBuiltins.parseInt(awake["up_penalty_kick"].ToString())).ToString();
				afterAllResetInheritParam[categories[i]] = number;
			}
			else if (val == "sin")
			{
				number = (UnityBuiltins.parseInt(awake["up_mind"].ToString()) + UnityBuiltins.parseInt(awake["up_offense_cons"].ToString()) + UnityBuiltins.parseInt(awake["up_deffense_cons"].ToString())).ToString();
				afterAllResetInheritParam[categories[i]] = number;
			}
		}
	}
	
	/// <summary>
	/// Returns the display to the pre-reset state: white values from beforeParam, "-" in every
	/// inherit label, plain frames, hidden mark and the gauge of the current record.
	/// </summary>
	public virtual void setPlayerParam1()
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		for (int i = 0; i < 6; i++)
		{
			var val = categories[i];
			if (val == "kou")
			{
				atkParam.text = (string)beforeParam[categories[i]];
				atkParam.color = new Color(1, 1, 1, 1);
			}
			else if (val == "syu")
			{
				defParam.text = (string)beforeParam[categories[i]];
				defParam.color = new Color(1, 1, 1, 1);
			}
			else if (val == "gi")
			{
				techParam.text = (string)beforeParam[categories[i]];
				techParam.color = new Color(1, 1, 1, 1);
			}
			else if (val == "tai")
			{
				phisParam.text = (string)beforeParam[categories[i]];
				phisParam.color = new Color(1, 1, 1, 1);
			}
			else if (val == "toku")
			{
				spParam.text = (string)beforeParam[categories[i]];
				spParam.color = new Color(1, 1, 1, 1);
			}
			else if (val == "sin")
			{
				mindParam.text = (string)beforeParam[categories[i]];
				mindParam.color = new Color(1, 1, 1, 1);
			}
		}
		// The inherit column is blanked because the pre-reset state has no inherited gain to show.
		for (int i = 0; i < 6; i++)
		{
			var val = categories[i];
			if (val == "kou")
			{
				atkParamInherit.text = "-";
				atkParamInherit.color = new Color(1, 1, 1, 1);
			}
			else if (val == "syu")
			{
				defParamInherit.text = "-";
				defParamInherit.color = new Color(1, 1, 1, 1);
			}
			else if (val == "gi")
			{
				techParamInherit.text = "-";
				techParamInherit.color = new Color(1, 1, 1, 1);
			}
			else if (val == "tai")
			{
				phisParamInherit.text = "-";
				phisParamInherit.color = new Color(1, 1, 1, 1);
			}
			else if (val == "toku")
			{
				spParamInherit.text = "-";
				spParamInherit.color = new Color(1, 1, 1, 1);
			}
			else if (val == "sin")
			{
				mindParamInherit.text = "-";
				mindParamInherit.color = new Color(1, 1, 1, 1);
			}
		}
		// Requires six entries in statusFrames; a shorter array throws IndexOutOfRangeException.
		for (int i = 0; i < 6; i++)
		{
			statusFrames[i].spriteName = "Status_Frame_02";
		}
		statusMark.color = new Color(1, 1, 1, 0);
		// Gauge is redrawn from player, the record loaded in Init.
		awakeCountGauge.replaceGauge(player);
	}
	
	/// <summary>
	/// Shows the one-reset preview: afterParam values in light blue and the gauge of
	/// preOneResetAfterPlayer. Inherit labels, frames and the mark are not touched.
	/// </summary>
	public virtual void setPlayerParam2()
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		for (int i = 0; i < 6; i++)
		{
			var val = categories[i];
			if (val == "kou")
			{
				atkParam.text = (string)afterParam[categories[i]];
				atkParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "syu")
			{
				defParam.text = (string)afterParam[categories[i]];
				defParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "gi")
			{
				techParam.text = (string)afterParam[categories[i]];
				techParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "tai")
			{
				phisParam.text = (string)afterParam[categories[i]];
				phisParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "toku")
			{
				spParam.text = (string)afterParam[categories[i]];
				spParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "sin")
			{
				mindParam.text = (string)afterParam[categories[i]];
				mindParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
		}
		awakeCountGauge.replaceGauge(preOneResetAfterPlayer);
	}
	
	/// <summary>
	/// Shows the all-reset preview: afterAllResetParam values in light blue, inherit sums in
	/// yellow-green, green frames, a visible mark and the gauge of the player0 preview.
	/// </summary>
	public virtual void setPlayerParam3()
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		for (int i = 0; i < 6; i++)
		{
			var val = categories[i];
			if (val == "kou")
			{
				atkParam.text = (string)afterAllResetParam[categories[i]];
				atkParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "syu")
			{
				defParam.text = (string)afterAllResetParam[categories[i]];
				defParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "gi")
			{
				techParam.text = (string)afterAllResetParam[categories[i]];
				techParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "tai")
			{
				phisParam.text = (string)afterAllResetParam[categories[i]];
				phisParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "toku")
			{
				spParam.text = (string)afterAllResetParam[categories[i]];
				spParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "sin")
			{
				mindParam.text = (string)afterAllResetParam[categories[i]];
				mindParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
		}
		// Every key must already be in afterAllResetInheritParam, which only
		// setAllResetInheritParam in Init fills.
		for (int i = 0; i < 6; i++)
		{
			var val = categories[i];
			if (val == "kou")
			{
				atkParamInherit.text = (string)afterAllResetInheritParam[categories[i]];
				atkParamInherit.color = new Color(0.79f, 1, 0.047f, 1);
			}
			else if (val == "syu")
			{
				defParamInherit.text = (string)afterAllResetInheritParam[categories[i]];
				defParamInherit.color = new Color(0.79f, 1, 0.047f, 1);
			}
			else if (val == "gi")
			{
				techParamInherit.text = (string)afterAllResetInheritParam[categories[i]];
				techParamInherit.color = new Color(0.79f, 1, 0.047f, 1);
			}
			else if (val == "tai")
			{
				phisParamInherit.text = (string)afterAllResetInheritParam[categories[i]];
				phisParamInherit.color = new Color(0.79f, 1, 0.047f, 1);
			}
			else if (val == "toku")
			{
				spParamInherit.text = (string)afterAllResetInheritParam[categories[i]];
				spParamInherit.color = new Color(0.79f, 1, 0.047f, 1);
			}
			else if (val == "sin")
			{
				mindParamInherit.text = (string)afterAllResetInheritParam[categories[i]];
				mindParamInherit.color = new Color(0.79f, 1, 0.047f, 1);
			}
		}
		// Same six-entry requirement on statusFrames as in setPlayerParam1.
		for (int i = 0; i < 6; i++)
		{
			statusFrames[i].spriteName = "Status_Frame_02_Green";
		}
		statusMark.color = new Color(1, 1, 1, 1);
		awakeCountGauge.replaceGauge(preAllResetAfterPlayer01);
	}
	
	/// <summary>
	/// Shows afterParam values in light blue with the gauge of oneResetAfterPlayer, so it needs an
	/// executed one reset before it is called.
	/// </summary>
	public virtual void setPlayerParamOneReseted()
	{
		string[] categories = new string[]{ "kou", "syu", "gi", "tai", "sin", "toku" };
		for (int i = 0; i < 6; i++)
		{
			var val = categories[i];
			if (val == "kou")
			{
				atkParam.text = (string)afterParam[categories[i]];
				atkParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "syu")
			{
				defParam.text = (string)afterParam[categories[i]];
				defParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "gi")
			{
				techParam.text = (string)afterParam[categories[i]];
				techParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "tai")
			{
				phisParam.text = (string)afterParam[categories[i]];
				phisParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "toku")
			{
				spParam.text = (string)afterParam[categories[i]];
				spParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			else if (val == "sin")
			{
				mindParam.text = (string)afterParam[categories[i]];
				mindParam.color = new Color(0.27f, 0.86f, 1, 1);
			}
			awakeCountGauge.replaceGauge(oneResetAfterPlayer);
		}
	}
	
	/// <summary>
	/// Converts the unique ID to a player ID and asks the widget controller to put that player's
	/// sprite into playerPanel.
	/// </summary>
	public virtual void characterReplace()
	{
		string player_id = (string)dataControlScript.playerUniqueIDToID(playerUniqueID);
		((widgetControlScript)(gameController.gameObject.GetComponent(typeof(widgetControlScript)))).spriteReplace(player_id, playerPanel, 1);
	}
	
	/// <summary>
	/// Fills the two normal skill labels, or with isSpecialSkill the special-skill name and
	/// description labels, from the record's comma-separated "skill_ids" and its "m_skill" map
	/// keyed by skill ID.
	/// </summary>
	public virtual void setSkill(Dictionary<string, object> player, bool isSpecialSkill)
	{
		var skillText1 = string.Empty;
		var skillText2 = string.Empty;
		// A null record falls back to the "detail" entry of dataControlScript.highlight when that
		// exists.
		if (player == null)
		{
			if (dataControlScript.highlight != null && dataControlScript.highlight.ContainsKey("detail"))
			{
				player = (Dictionary<string, object>)dataControlScript.highlight["detail"];
			}
			if (player == null)
			{
				skillText1 = "faild";
				skillText2 = "faild";
			}
		}
		if (!isSpecialSkill)
		{
			if (player.ContainsKey("m_skill"))
			{
				// Example: "101,205" splits into ["101", "205"]; "101" alone gives a one-element
				// array, so the second label takes word "736".
				string[] split = player["skill_ids"].ToString().Split(new char[]{ char.Parse(",") });
				var skill = player["m_skill"] as Dictionary<string, object>;
				skillText1 = string.Empty;
				skillText2 = string.Empty;
				// The first ID must be a key of m_skill, since it is indexed without a ContainsKey
				// check.
				if (split[0] != string.Empty && split[0] != null)
				{
					var m_skill = (Dictionary<string, object>)skill[split[0]];
					skillText1 = (string)m_skill["skill_name"];
				}
				if (split.Length >= 2)
				{
					// The second slot has three outcomes: a known ID with data shows its name, a
					// known ID with a null or empty value shows word "736", and an unknown ID
					// shows word "1069".
					if (skill.ContainsKey(split[1]))
					{
						if (skill[split[1]] != null && !string.Empty.Equals(skill[split[1]]))
						{
							var m_skill = (Dictionary<string, object>)skill[split[1]];
							skillText2 = (string)m_skill["skill_name"];
						}
						else
						{
							skillText2 = languageControlScript.getWord("736");
						}
					}
					else
					{
						skillText2 = languageControlScript.getWord("1069");
					}
				}
				else
				{
					skillText2 = languageControlScript.getWord("736");
				}
			}
			else
			{
				// With no "m_skill" map both labels show word "736".
				skillText1 = languageControlScript.getWord("736");
				skillText2 = languageControlScript.getWord("736");
			}
			((UILabel)(SkillPanel.transform.Find("skillPanel/skill1Button/skillNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = skillText1;
			((UILabel)(SkillPanel.transform.Find("skillPanel/skill2Button/skillNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = skillText2;
		}
		else
		{
			// Special mode reads only the first ID and writes to labels under this object's own
			// "spSkillPanel", not under SkillPanel.
			var skillSummary = string.Empty;
			if (player.ContainsKey("m_skill"))
			{
				string[] split = player["skill_ids"].ToString().Split(new char[]{ char.Parse(",") });
				var skill = player["m_skill"] as Dictionary<string, object>;
				skillText1 = string.Empty;
				if (split[0] != string.Empty && split[0] != null)
				{
					var m_skill = (Dictionary<string, object>)skill[split[0]];
					// detail is the same m_skill entry, so the name and the description both come
					// from one dictionary.
					var detail = (Dictionary<string, object>)skill[split[0]];
					skillText1 = (string)m_skill["skill_name"];
					skillSummary = (string)detail["description"];
				}
			}
			else
			{
				// Without skills the name shows word "736" and the description label is cleared.
				skillText1 = languageControlScript.getWord("736");
				skillSummary = string.Empty;
			}
			((UILabel)(transform.Find("spSkillPanel/skill1Button/skillLabel").gameObject.GetComponent(typeof(UILabel)))).text = skillText1;
			((UILabel)(transform.Find("spSkillPanel/skill1Button/skillNameLabel").gameObject.GetComponent(typeof(UILabel)))).text = skillSummary;
		}
	}
	
	/// <summary>
	/// Reads the name from the master record's "base" map, found through DataControlBase.m_player
	/// by player ID.
	/// </summary>
	public virtual void setPlayerName()
	{
		string player_id = (string)dataControlScript.playerUniqueIDToID(playerUniqueID);
		var m_player = (Dictionary<string, object>)DataControlBase.m_player[(object)player_id];
		var baseData = (Dictionary<string, object>)m_player["base"];
		var player_name = (string)baseData["player_name"];
		playerNameLable.text = player_name;
	}
	
	/// <summary>
	/// Maps the master position_id "1" through "6" to FW, OMF, DMF, SDF, CDF and GK; any other
	/// value shows "---".
	/// </summary>
	public virtual void setPlayerPos()
	{
		string player_id = (string)dataControlScript.playerUniqueIDToID(playerUniqueID);
		var m_player = (Dictionary<string, object>)DataControlBase.m_player[(object)player_id];
		var position_id = m_player["position_id"].ToString();
		string pos = "---";
		var pos_name = position_id;
		if (pos_name == "1")
		{
			pos = "FW";
		}
		else if (pos_name == "2")
		{
			pos = "OMF";
		}
		else if (pos_name == "3")
		{
			pos = "DMF";
		}
		else if (pos_name == "4")
		{
			pos = "SDF";
		}
		else if (pos_name == "5")
		{
			pos = "CDF";
		}
		else if (pos_name == "6")
		{
			pos = "GK";
		}
		else
		{
			pos = "---";
		}
		posLabel.text = pos;
	}
	
	/// <summary>
	/// Plays the pressed button's default clip and the "onOneAwakeReset" clip on this object.
	/// </summary>
	public virtual void OnOneAwakeResetButton(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onOneAwakeReset");
	}
	
	/// <summary>
	/// Gives each hex button its own animType for the move into the one-reset view: 2, 1, 3 and 1.
	/// </summary>
	public virtual void OnOneAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
		((AwakeResetHexButtonAnim01)(OneResetBackButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 1;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 3;
		((AwakeResetHexButtonAnim01)(OneResetExecButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 1;
	}
	
	/// <summary>
	/// Returns all four buttons to animType 0, the value every End method writes, then starts
	/// "OneResetParamAnimation".
	/// </summary>
	public virtual void EndOneAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(OneResetBackButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(OneResetExecButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("OneResetParamAnimation");
	}
	
	/// <summary>
	/// Stops "OneResetParamAnimation" before redrawing, so that clip cannot keep changing the
	/// display shown by setPlayerParam1.
	/// </summary>
	public virtual void OnBackFromOneAwakeResetButton(GameObject button)
	{
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Stop("OneResetParamAnimation");
		// Restores pre-reset values and shows beforeMark in place of afterMark.
		setPlayerParam1();
		beforeMark.gameObject.SetActive(true);
		afterMark.gameObject.SetActive(false);
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onBackFromOneAwakeReset");
	}
	
	/// <summary>
	/// Reverse-direction animType values for the same four buttons as OnOneAwakeResetButtonAnim.
	/// </summary>
	public virtual void OnBackFromOneAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 1;
		((AwakeResetHexButtonAnim01)(OneResetBackButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 4;
		((AwakeResetHexButtonAnim01)(OneResetExecButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
	}
	
	public virtual void EndBackFromOneAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(OneResetBackButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(OneResetExecButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Gives the one-reset popup the item count from Init, then starts the button's transition
	/// without waiting for it to finish.
	/// </summary>
	public virtual void OnExecOneWakeResetButtonCheck(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((AwakeOneResetPopup)(oneResetPopUP.gameObject.GetComponent(typeof(AwakeOneResetPopup)))).Init(oneResetItemCount);
		StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
	}
	
	/// <summary>
	/// Runs the button transition to completion, then the one-reset request, and redraws only when
	/// dataControlScript.result is 1; for any other result the screen stays as it was.
	/// </summary>
	public virtual IEnumerator OnExecOneAwakeResetButton(GameObject button)
	{
		yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		Debug.Log("success0");
		// The request must store its result in dataControlScript.result and its data in
		// ExecAwakeResetDataOne before this coroutine resumes.
		yield return StartCoroutine_Auto(((dataControlScript)(gameController.gameObject.GetComponent(typeof(dataControlScript)))).getExecOneAwakeResetData(playerUniqueID));
		Debug.Log("success3");
		if (dataControlScript.result == 1)
		{
			Debug.Log("success4");
			// Result must contain a "player" entry; it becomes the after record used by every
			// redraw below.
			oneResetData = dataControlScript.ExecAwakeResetDataOne;
			oneResetAfterPlayer = (Dictionary<string, object>)oneResetData["player"];
			setCost(oneResetAfterPlayer);
			characterReplace();
			// Skills are redrawn from the record loaded in Init, not from the reset result.
			setSkill(player, false);
			// Overwrites beforeParam with the post-reset sums, so a later setPlayerParam1 shows
			// the new values as the baseline.
			setDefaultParam(oneResetAfterPlayer);
			CulcPlayerParam(oneResetAfterPlayer);
			awakeCountGauge.replaceGauge(oneResetAfterPlayer);
			beforeMark.gameObject.SetActive(false);
			afterMark.gameObject.SetActive(true);
			// afterParam has just been recomputed from the executed result, so the labels show
			// real post-reset values.
			setPlayerParam2();
			Debug.Log("success5");
			((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onExecOneAwakeReset");
			Debug.Log("success6");
		}
		Debug.Log("success7");
	}
	
	/// <summary>
	/// Starts the exec button's AwakeResetHexButtonAnim02 and the back-to-list button's
	/// AwakeResetHexButtonAnim01, both at animType 1.
	/// </summary>
	public virtual void OnExecOneAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim02)(OneResetExecButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim02)))).animType = 1;
		((AwakeResetHexButtonAnim01)(OneResetToBackPlayerList.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 1;
	}
	
	public virtual void EndExecOneAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim02)(OneResetExecButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim02)))).animType = 0;
		((AwakeResetHexButtonAnim01)(OneResetToBackPlayerList.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Plays the pressed button's default clip and the "onAllAwakeReset" clip on this object.
	/// </summary>
	public virtual void OnAllAwakeResetButton(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onAllAwakeReset");
	}
	
	/// <summary>
	/// Sets the two top buttons' animTypes and plays "AllResetInheritButtonEnableActive" forward
	/// from time 0 on all three option buttons.
	/// </summary>
	public virtual void OnAllAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 3;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	/// <summary>
	/// Clears the top buttons and starts "loopAnimationParam" directly, without going through
	/// loopAnimationNameList or its index.
	/// </summary>
	public virtual void EndAllAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("loopAnimationParam");
	}
	
	/// <summary>
	/// Plays the pressed button's default clip and "onAllAwakeResetCancel" on this object.
	/// </summary>
	public virtual void OnBackFromAllAwakeResetButton(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onAllAwakeResetCancel");
	}
	
	/// <summary>
	/// Plays the option-button clip backwards: speed -1 with time set to the clip length runs it
	/// from its end back to its start on all three buttons.
	/// </summary>
	public virtual void OnBackFromAllAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 4;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 1;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	/// <summary>
	/// Clears the top buttons' animType after the cancel sequence.
	/// </summary>
	public virtual void EndBackFromAllAwakeResetButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
		((AwakeResetHexButtonAnim01)(TopOneResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Advances to the next loop clip and wraps to 0 past the end. Example: with two names, index 0
	/// becomes 1, then 1 becomes 2 and wraps to 0. An empty list makes the indexing throw
	/// ArgumentOutOfRangeException.
	/// </summary>
	public virtual void AnimationChange()
	{
		loopAnimationIndex++;
		if (loopAnimationIndex >= loopAnimationNameList.Count)
		{
			loopAnimationIndex = 0;
		}
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Stop();
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play(loopAnimationNameList[loopAnimationIndex]);
	}
	
	/// <summary>
	/// Stops every clip on this object, including the loop, sets the alpha of all three option
	/// lightPanels to 0, then plays the press clip and "onAllAwakeInheritParamResetButton".
	/// </summary>
	public virtual void OnAllAwakeResetInheritButton(GameObject button)
	{
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Stop();
		((colorAnimScript)(AllResetInheritParamButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((colorAnimScript)(AllResetCostBonusButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((colorAnimScript)(AllResetChangeSkillButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onAllAwakeInheritParamResetButton");
	}
	
	/// <summary>
	/// Reverses the clip on the cost-bonus and skill-change buttons only, leaving the chosen
	/// parameter button as it is.
	/// </summary>
	public virtual void OnAllAwakeResetInheritButtonAnim()
	{
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	public virtual void EndAllAwakeResetInheritButtonAnim()
	{
	}
	
	/// <summary>
	/// Plays the press clip and "onBackFromAllAwakeInheritParamResetButton" on this object.
	/// </summary>
	public virtual void OnBackFromAllAwakeResetInheritButton(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onBackFromAllAwakeInheritParamResetButton");
	}
	
	/// <summary>
	/// Plays the clip forward on the cost-bonus and skill-change buttons starting 0.5 seconds in,
	/// not from 0 as the other forward calls do.
	/// </summary>
	public virtual void OnBackFromAllAwakeResetInheritButtonAnim()
	{
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0.5f;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0.5f;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	public virtual void EndBackFromAllAwakeResetInheritButtonAnim()
	{
	}
	
	/// <summary>
	/// Same stop and dimming steps as the parameter option, then plays
	/// "onAllAwakeCostBonusResetButton".
	/// </summary>
	public virtual void OnAllAwakeResetCostButton(GameObject button)
	{
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Stop();
		((colorAnimScript)(AllResetInheritParamButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((colorAnimScript)(AllResetCostBonusButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((colorAnimScript)(AllResetChangeSkillButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		Debug.Log("OnCostBonusButton");
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onAllAwakeCostBonusResetButton");
		Debug.Log("OnCostBonusButton");
	}
	
	/// <summary>
	/// Sets the top all-reset button to animType 2 and reverses the clip on the parameter and
	/// skill-change buttons.
	/// </summary>
	public virtual void OnAllAwakeResetCostButtonAnim()
	{
		Debug.Log("callAnim");
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	public virtual void EndAllAwakeResetCostButtonAnim()
	{
	}
	
	/// <summary>
	/// Plays the press clip and "onBackFromAllAwakeCostBonusResetButton".
	/// </summary>
	public virtual void OnBackFromAllAwakeResetCostBonusButton(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onBackFromAllAwakeCostBonusResetButton");
	}
	
	/// <summary>
	/// Plays the clip forward from 0 on the parameter and skill-change buttons.
	/// </summary>
	public virtual void OnBackFromAllAwakeResetCostBonusButtonAnim()
	{
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetChangeSkillButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	public virtual void EndBackFromAllAwakeResetCostBonusButtonAnim()
	{
	}
	
	/// <summary>
	/// Same stop and dimming steps, then plays "onAllAwakeSkillChangeResetButton".
	/// </summary>
	public virtual void OnAllAwakeResetSkillButton(GameObject button)
	{
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Stop();
		((colorAnimScript)(AllResetInheritParamButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((colorAnimScript)(AllResetCostBonusButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		((colorAnimScript)(AllResetChangeSkillButton.transform.Find("lightPanel").gameObject.GetComponent(typeof(colorAnimScript)))).alpha = 0;
		Debug.Log("OnCostBonusButton");
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onAllAwakeSkillChangeResetButton");
		Debug.Log("OnCostBonusButton");
	}
	
	/// <summary>
	/// Sets the top all-reset button to animType 2 and reverses the clip on the parameter and
	/// cost-bonus buttons.
	/// </summary>
	public virtual void OnAllAwakeResetSkillButtonAnim()
	{
		Debug.Log("callAnim");
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = (- 1);
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = ((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].length;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	/// <summary>
	/// Only the top all-reset button is cleared here.
	/// </summary>
	public virtual void EndAllAwakeResetSkillButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Plays the press clip and "onBackFromAllAwakeSkillChangeResetButton".
	/// </summary>
	public virtual void OnBackFromAllAwakeResetSkillChangeButton(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onBackFromAllAwakeSkillChangeResetButton");
	}
	
	/// <summary>
	/// Sets the top button to animType 5 and plays the clip forward from 0 on the parameter and
	/// cost-bonus buttons.
	/// </summary>
	public virtual void OnBackFromAllAwakeResetSkillChangeButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 5;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetInheritParamButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].speed = 1;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation["AllResetInheritButtonEnableActive"].time = 0f;
		((Animation)(AllResetCostBonusButton.gameObject.GetComponent(typeof(Animation)))).animation.Play("AllResetInheritButtonEnableActive");
	}
	
	public virtual void EndBackFromAllAwakeResetSkillChangeButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(TopAllResetButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Plays the press clip and "SelectSkill01"; "SelectSkill02" and "SelectSkill03" follow the
	/// same pattern in the methods below.
	/// </summary>
	public virtual void OnSelectSkill01Button(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("SelectSkill01");
	}
	
	/// <summary>
	/// Unlike the other two skill slots, slot 1 changes its own sprite to "Reset_Button_Not_Select"
	/// instead of setting an animType.
	/// </summary>
	public virtual void OnSelectSkill01ButtonAnim()
	{
		((UISprite)(SelectSkill01Button.transform.Find("button").gameObject.GetComponent(typeof(UISprite)))).spriteName = "Reset_Button_Not_Select";
	}
	
	/// <summary>
	/// Clears the skill-change option button's animType.
	/// </summary>
	public virtual void EndSelectSkill01ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Plays the press clip and "SelectSkill01Back".
	/// </summary>
	public virtual void OnBackFromSelectSkill01Button(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("SelectSkill01Back");
	}
	
	public virtual void OnBackFromSelectSkill01ButtonAnim()
	{
	}
	
	public virtual void EndBackFromSelectSkill01ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	public virtual void OnSelectSkill02Button(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("SelectSkill02");
	}
	
	/// <summary>
	/// Sets the skill-change option button to animType 2, the same value used for slot 3.
	/// </summary>
	public virtual void OnSelectSkill02ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
	}
	
	public virtual void EndSelectSkill02ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	public virtual void OnBackFromSelectSkill02Button(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("SelectSkill02Back");
	}
	
	/// <summary>
	/// Back sequences use animType 5 on the skill-change option button, and the End methods return
	/// it to 0.
	/// </summary>
	public virtual void OnBackFromSelectSkill02ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 5;
	}
	
	public virtual void EndBackFromSelectSkill02ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	public virtual void OnSelectSkill03Button(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("SelectSkill03");
	}
	
	public virtual void OnSelectSkill03ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 2;
	}
	
	public virtual void EndSelectSkill03ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	public virtual void OnBackFromSelectSkill03Button(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play("OnHexButton");
		((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("SelectSkill03Back");
	}
	
	public virtual void OnBackFromSelectSkill03ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 5;
	}
	
	public virtual void EndBackFromSelectSkill03ButtonAnim()
	{
		((AwakeResetHexButtonAnim01)(AllResetChangeSkillButton.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
	
	/// <summary>
	/// Opens the full-reset cost popup, with the full-reset item count, before the full-reset
	/// cost-bonus transition runs.
	/// </summary>
	public virtual void OnExecAllResetAwakeCostBonusButtonCheck(GameObject button)
	{
		((Animation)(button.gameObject.GetComponent(typeof(Animation)))).animation.Play();
		((AwakeOneResetPopup)(allResetCostPopUP.gameObject.GetComponent(typeof(AwakeOneResetPopup)))).Init(allResetItemCount);
		// The transition coroutine is started without being awaited, so this method returns right
		// away.
		StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
	}
	
	/// <summary>
	/// Same sequence as the one-reset exec, using the all-reset request with the arguments 1 and 0
	/// and redrawing only when dataControlScript.result is 1.
	/// </summary>
	public virtual IEnumerator OnExecAllResetAwakeCostBonusButton(GameObject button)
	{
		yield return StartCoroutine_Auto(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
		Debug.Log("success0");
		yield return StartCoroutine_Auto(((dataControlScript)(gameController.gameObject.GetComponent(typeof(dataControlScript)))).getExecAllAwakeResetData(playerUniqueID, 1, 0));
		Debug.Log("success3");
		if (dataControlScript.result == 1)
		{
			Debug.Log("success4");
			// Result must contain a "player" entry, which becomes allResetAfterPlayer.
			allResetData = dataControlScript.ExecAwakeResetDataAll;
			allResetAfterPlayer = (Dictionary<string, object>)allResetData["player"];
			setCost(allResetAfterPlayer);
			characterReplace();
			setSkill(player, false);
			// Overwrites beforeParam with the post-reset sums, so returning to the pre-reset view
			// afterwards shows the new values.
			setDefaultParam(allResetAfterPlayer);
			// Recomputes afterAllResetParam from the executed result; afterAllResetInheritParam is
			// not recomputed here, so its values come from Init.
			setAllResetParam(allResetAfterPlayer);
			awakeCountGauge.replaceGauge(allResetAfterPlayer);
			beforeMark.gameObject.SetActive(false);
			afterMark.gameObject.SetActive(true);
			// Draws the result in the all-reset color scheme, with green frames and the mark
			// visible.
			setPlayerParam3();
			Debug.Log("success5");
			((Animation)(gameObject.GetComponent(typeof(Animation)))).animation.Play("onExecAllAwakeReset");
			Debug.Log("success6");
		}
	}
	
	/// <summary>
	/// Starts the exec-cost button's AwakeResetHexButtonAnim02 and the back-to-list button's
	/// AwakeResetHexButtonAnim01, both at animType 1.
	/// </summary>
	public virtual void OnExecAllResetAwakeCostBonusButtonAnim()
	{
		((AwakeResetHexButtonAnim02)(AllResetExecCostButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim02)))).animType = 1;
		((AwakeResetHexButtonAnim01)(AllResetToBackPlayerList.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 1;
	}
	
	/// <summary>
	/// Returns both buttons to animType 0.
	/// </summary>
	public virtual void EndExecAllResetAwakeCostBonusButtonAnim()
	{
		((AwakeResetHexButtonAnim02)(AllResetExecCostButton.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim02)))).animType = 0;
		((AwakeResetHexButtonAnim01)(AllResetToBackPlayerList.gameObject.GetComponent(typeof(AwakeResetHexButtonAnim01)))).animType = 0;
	}
}
