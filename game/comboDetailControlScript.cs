/*
 * Builds a combo detail screen. It loads a panel prefab, places it under the
 * comboInfoPanel/dragPanel of the UIControlScript's otherPanel, and fills up to three tier rows
 * from dataControlScript.combo, unlocking a row when checkCount reaches its required count. It
 * then picks a condition layout from the combo's combo_type: four ability condition slots from
 * dataControlScript.comboCondition, a plain player layout, or a team layout. Next it lays out one
 * card per dataControlScript.comboBookPlayers entry in a four-column grid and swaps in their
 * sprites in a second pass that finds each card by name. Finally it springs the drag panel back to
 * its origin. Sibling components on the same GameObject (UIControlScript, widgetControlScript,
 * bookControlScript, loadControlScript) must be present.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Array = System.Array;

/// <summary>
/// Has no fields of its own: each method reads its data through dataControlScript and writes only
/// into the instanced UI objects it is given or creates.
/// </summary>
[Serializable]
public class comboDetailControlScript : MonoBehaviour
{
	public comboDetailControlScript()
	{
	}

	/// <summary>
	/// Coroutine that creates the whole detail panel. id must be a key of dataControlScript.combo.
	/// comboType chooses the count label format (1 versus any other value). checkCount is compared
	/// with each tier's required count. The button argument is not read here.
	/// </summary>
	public virtual IEnumerator createComboInfo(GameObject button, string id, int comboType, int checkCount)
	{
		GameObject prefab = (GameObject)Resources.Load("playerComboInfoPrefab", typeof(GameObject));
		yield return null;
		GameObject instancedPanel = (GameObject)UnityEngine.Object.Instantiate(prefab);
		instancedPanel.name = "comboInfo";
		// The same comboInfoPanel/dragPanel path is looked up again at the end to spring the
		// panel. If otherPanel or that child is missing, Find yields null and the chain throws.
		instancedPanel.transform.parent = ((Component)((Component)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("comboInfoPanel/dragPanel")).transform;
		instancedPanel.transform.localPosition = new Vector3(0, 0, 0);
		instancedPanel.transform.localScale = new Vector3(1, 1, 1);
		// A combo entry that is not already a Dictionary<string, object> is converted through
		// RuntimeServices.Coerce, so that the tier keys below can be read by string.
		object m = dataControlScript.combo[id];
		if (!(m is Dictionary<string, object>))
		{
			m = (Dictionary<string, object>)RuntimeServices.Coerce(m, typeof(Dictionary<string, object>));
		}
		Dictionary<string, object> comboObj = (Dictionary<string, object>)m;
		// level counts the tiers that have data and picks the UI row each one fills, so rows are
		// packed from combo1Panel upward no matter which data tiers are present.
		int level = 0;
		// Walks data tiers 3, 2, 1 in that order. If combo3 and combo1 have data but combo2 does
		// not, combo3 fills combo1Panel, combo1 fills combo2Panel, level ends at 2, and
		// combo3Panel is hidden by the loop after this one.
		for (int i = 3; i >= 1; i += -1)
		{
			// Keys take the form combo<i>_name, combo<i>_desc, combo<i>_cnt and combo<i>_param,
			// for example combo3_cnt.
			string nameStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition("combo", i.ToString()), "_name");
			string descStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition("combo", i.ToString()), "_desc");
			string cntStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition("combo", i.ToString()), "_cnt");
			string paramStr = RuntimeServices.op_Addition(RuntimeServices.op_Addition("combo", i.ToString()), "_param");
			// A tier counts only when name, desc and cnt are each non-null and non-empty; param is
			// not tested here. Because comboObj is a Dictionary, reading a key that is absent
			// throws KeyNotFoundException, so all three keys must exist for every i.
			if (!RuntimeServices.EqualityOperator(comboObj[nameStr], null) && !RuntimeServices.EqualityOperator(comboObj[nameStr], string.Empty) && !RuntimeServices.EqualityOperator(comboObj[descStr], null) && !RuntimeServices.EqualityOperator(comboObj[descStr], string.Empty) && !RuntimeServices.EqualityOperator(comboObj[cntStr], null) && !RuntimeServices.EqualityOperator(comboObj[cntStr], string.Empty))
			{
				// cnt is the count needed to unlock this tier. It is parsed from its string form,
				// so a value like "5" becomes 5.
				int cnt = UnityBuiltins.parseInt(comboObj[cntStr].ToString());
				level += 1;
				// The row is chosen by level, not by i, which gives the packing described above.
				Transform tag = ((Component)instancedPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("table/combo", level.ToString()), "Panel"))).transform;
				// Unlocking is inclusive: with cnt 5, a checkCount of 5 unlocks the tier and 4
				// leaves it locked. An unlocked row gets its collider enabled, opaque widgets, a
				// level-numbered back sprite and the arrow in place of the dummy.
				if (checkCount >= cnt)
				{
					((BoxCollider)((Component)tag).gameObject.GetComponent(typeof(BoxCollider))).enabled = true;
					((Component)((Component)tag).transform.Find("NotYet")).gameObject.SetActive(false);
					((UILabel)((Component)((Component)tag).transform.Find("NameLabel")).gameObject.GetComponent(typeof(UILabel))).text = comboObj[nameStr].ToString();
					((UILabel)((Component)((Component)tag).transform.Find("DescLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[ffc600]", comboObj[descStr].ToString()), "[-]");
					// comboType 1 places the count between two localized words. Any other value
					// prefixes a color tag and appends a different localized word. The locked
					// branch repeats this same choice.
					if (comboType == 1)
					{
						((UILabel)((Component)((Component)tag).transform.Find("LevelPanel/CountLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("703"), comboObj[cntStr].ToString()), languageControlScript.getWord("704"));
					}
					else
					{
						((UILabel)((Component)((Component)tag).transform.Find("LevelPanel/CountLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[000000]", comboObj[cntStr].ToString()), languageControlScript.getWord("701"));
					}
					((UIWidget)((UISprite)((Component)((Component)tag).transform.Find("LevelPanel/Level")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					((UIWidget)((UISprite)((Component)((Component)tag).transform.Find("LevelPanel/Num")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					((UIWidget)((UILabel)((Component)((Component)tag).transform.Find("LevelPanel/CountLabel")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					((UISprite)((Component)((Component)tag).transform.Find("LevelPanel/Back")).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_detail_4px_level", level.ToString());
					((Component)((Component)tag).transform.Find("arrow")).gameObject.SetActive(true);
					((Component)((Component)tag).transform.Find("dummy")).gameObject.SetActive(false);
					// The param value is a comma-separated list of parameter ids. Each id is
					// highlighted in this row's parameter grid.
					string[] param = comboObj[paramStr].ToString().Split(new char[] { char.Parse(",") });
					int c = 0;
					string[] g = param;
					for (; c < ((Array)g).Length; c++)
					{
						// This maps an id to its group of three: n = ceil(id / 3) for positive
						// ids. For example, 4 gives 1 + 1 = 2 with no correction, and 6 gives 1 +
						// 2 = 3, reduced to 2 because 6 % 3 == 0; so ids 4, 5 and 6 all land in
						// category 2.
						int n = 1 + UnityBuiltins.parseInt(g[c]) / 3;
						if (UnityBuiltins.parseInt(g[c]) % 3 == 0)
						{
							n -= 1;
						}
						// The id selects paramPanel/category/<category>/<id>. Its label becomes
						// opaque, and both its Back sprite and the category's Back sprite take
						// sprites suffixed with this row's level.
						string category = n.ToString();
						((UIWidget)((UILabel)((Component)((Component)tag).transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("paramPanel/category/", category), "/"), g[c]), "/Label"))).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
						((UISprite)((Component)((Component)tag).transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("paramPanel/category/", category), "/"), g[c]), "/Back"))).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_detail_level", level.ToString());
						((UISprite)((Component)((Component)tag).transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("paramPanel/category/", category), "/Back"))).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("combo_detail_lable_level", level.ToString());
					}
				}
				else
				{
					((BoxCollider)((Component)tag).gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
					((Component)((Component)tag).transform.Find("NotYet")).gameObject.SetActive(false);
					((UILabel)((Component)((Component)tag).transform.Find("NameLabel")).gameObject.GetComponent(typeof(UILabel))).text = comboObj[nameStr].ToString();
					((UILabel)((Component)((Component)tag).transform.Find("DescLabel")).gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("583");
					// Locked rows show the same count text as unlocked ones. They differ in the
					// disabled collider, the localized placeholder description, half-alpha colors,
					// the level0 back sprite and the dummy shown instead of the arrow. NotYet is
					// hidden in both branches.
					if (comboType == 1)
					{
						((UILabel)((Component)((Component)tag).transform.Find("LevelPanel/CountLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("703"), comboObj[cntStr].ToString()), languageControlScript.getWord("704"));
					}
					else
					{
						((UILabel)((Component)((Component)tag).transform.Find("LevelPanel/CountLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[000000]", comboObj[cntStr].ToString()), languageControlScript.getWord("701"));
					}
					((UIWidget)((UILabel)((Component)((Component)tag).transform.Find("NameLabel")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					((UIWidget)((UILabel)((Component)((Component)tag).transform.Find("DescLabel")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					((UISprite)((Component)((Component)tag).transform.Find("LevelPanel/Back")).gameObject.GetComponent(typeof(UISprite))).spriteName = "combo_detail_4px_level0";
					((UIWidget)((UISprite)((Component)((Component)tag).transform.Find("LevelPanel/Level")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					((UIWidget)((UISprite)((Component)((Component)tag).transform.Find("LevelPanel/Num")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					((UIWidget)((UILabel)((Component)((Component)tag).transform.Find("LevelPanel/CountLabel")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
					((Component)((Component)tag).transform.Find("arrow")).gameObject.SetActive(false);
					((Component)((Component)tag).transform.Find("dummy")).gameObject.SetActive(true);
				}
			}
		}
		// Hides the rows that no tier filled: level 3 hides none and level 0 hides all three.
		for (int j = level + 1; j <= 3; j++)
		{
			Transform tag2 = ((Component)instancedPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition("table/combo", j.ToString()), "Panel"))).transform;
			((Component)tag2).gameObject.SetActive(false);
		}
		// combo_type is compared with the string "1". That value leads to the ability or player
		// layout; every other value, including a missing match, leads to the team layout.
		if (RuntimeServices.EqualityOperator(comboObj["combo_type"], "1"))
		{
			Dictionary<string, object> conditionDic = dataControlScript.comboCondition;
			// The ability layout is used only when comboCondition exists and holds entries;
			// otherwise the simpler player layout is shown.
			if (!RuntimeServices.EqualityOperator(conditionDic, null) && conditionDic.Count > 0)
			{
				setAbilityComboPanel(instancedPanel);
				// Fills the four abilityCondition slots. The key condition<k>_type must exist for
				// each k from 1 to 4, or the Dictionary indexer throws.
				for (int k = 1; k <= 4; k++)
				{
					Transform conditionPanel = ((Component)instancedPanel.transform.Find(RuntimeServices.op_Addition("table/comboConditionPanel/abilityCondition", k.ToString()))).transform;
					object a = conditionDic[RuntimeServices.op_Addition(RuntimeServices.op_Addition("condition", k.ToString()), "_type")];
					// Type "1" is a parameter condition, "2" a position condition and "3" a team
					// condition; any other value shows the slot's NotYetPanel. The parameter and
					// team handlers run as separate coroutines that this loop does not wait for,
					// so their icons may appear after this method moves on.
					if (RuntimeServices.EqualityOperator(a, "1"))
					{
						StartCoroutine_Auto(setAbilityComboParamCondition(conditionPanel, conditionDic, k));
					}
					else if (RuntimeServices.EqualityOperator(a, "2"))
					{
						setAbilityComboPositionCondition(conditionPanel, conditionDic, k);
					}
					else if (RuntimeServices.EqualityOperator(a, "3"))
					{
						StartCoroutine_Auto(setAbilityComboTeamCondition(conditionPanel, conditionDic, k));
					}
					else
					{
						setAbilityComboDefaultCondition(conditionPanel, conditionDic, k);
					}
				}
			}
			else
			{
				setPlayerComboPanel(instancedPanel);
			}
		}
		else
		{
			// Started without waiting, so the team name and icon may be filled after the player
			// grid below has begun.
			StartCoroutine_Auto(setTeamComboPanel(instancedPanel, comboObj));
		}
		// An empty player book shows the NotYetPanel and sets the draggable panel's vertical scale
		// to 0, which in NGUI stops vertical dragging.
		if (dataControlScript.comboBookPlayers.Count == 0)
		{
			((Component)instancedPanel.transform.Find("table/NotYetPanel")).gameObject.SetActive(true);
			((UIDraggablePanel)((Component)instancedPanel.transform.parent).GetComponent(typeof(UIDraggablePanel))).scale.y = 0;
		}
		else if (level <= 1 && !((Component)instancedPanel.transform.Find("table/combo1Panel/arrow")).gameObject.activeSelf && dataControlScript.comboBookPlayers.Count <= 4)
		{
			((UIDraggablePanel)((Component)instancedPanel.transform.parent).GetComponent(typeof(UIDraggablePanel))).scale.y = 0;
		}
		else
		{
			((UIDraggablePanel)((Component)instancedPanel.transform.parent).GetComponent(typeof(UIDraggablePanel))).scale.y = 1;
		}
		// Waits for all player cards to be created, because the sprite pass that follows finds
		// each card by its player_<id> name.
		yield return StartCoroutine_Auto(createComboPlayers(((Component)instancedPanel.transform.Find("table/PlayersPanel")).gameObject));
		createComboPlayersReplace(((Component)instancedPanel.transform.Find("table/PlayersPanel")).gameObject);
		yield return null;
		// If the drag panel already has a SpringPanel, its strength is set to 8 first.
		// SpringPanel.Begin on the next statement then springs the panel back to local position
		// zero with strength 1000.
		if ((bool)(UnityEngine.Object)((SpringPanel)((Component)((Component)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("comboInfoPanel/dragPanel")).gameObject.GetComponent(typeof(SpringPanel))))
		{
			((SpringPanel)((Component)((Component)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("comboInfoPanel/dragPanel")).gameObject.GetComponent(typeof(SpringPanel))).strength = 8;
		}
		SpringPanel.Begin(((Component)((Component)((UIControlScript)gameObject.GetComponent(typeof(UIControlScript))).otherPanel).transform.Find("comboInfoPanel/dragPanel")).gameObject, new Vector3(0, 0, 0), 1000f);
	}

	/// <summary>
	/// Shows only the parameter icon panel. It sets the label from the single id in
	/// condition&lt;k&gt;_ids, passes condition&lt;k&gt;_values to comboConditionReplaceScript, and
	/// then waits for the icon sprite swap for that same id.
	/// </summary>
	private IEnumerator setAbilityComboParamCondition(Transform conditionPanel, Dictionary<string, object> conditionDic, int k)
	{
		((Component)conditionPanel.Find("NotYetPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("paramIconPanel")).gameObject.SetActive(true);
		((Component)conditionPanel.Find("positionIconPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("teamIconPanel")).gameObject.SetActive(false);
		((UILabel)((Component)conditionPanel.Find("paramIconPanel/paramKindLabel")).gameObject.GetComponent(typeof(UILabel))).text = convertIDtoParam((string)RuntimeServices.Coerce(conditionDic[RuntimeServices.op_Addition(RuntimeServices.op_Addition("condition", k.ToString()), "_ids")], typeof(string)));
		((comboConditionReplaceScript)((Component)conditionPanel.Find("paramIconPanel")).gameObject.GetComponent(typeof(comboConditionReplaceScript))).setParamStr(conditionDic[RuntimeServices.op_Addition(RuntimeServices.op_Addition("condition", k.ToString()), "_values")].ToString());
		// The wait happens inside this coroutine only; createComboInfo starts it without waiting.
		yield return StartCoroutine_Auto(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).comboParamSpriteReplace((string)RuntimeServices.Coerce(conditionDic[RuntimeServices.op_Addition(RuntimeServices.op_Addition("condition", k.ToString()), "_ids")], typeof(string)), ((Component)conditionPanel.Find("paramIconPanel/icon")).gameObject));
	}

	/// <summary>
	/// Shows only the position icon panel. condition&lt;k&gt;_ids holds comma-separated position
	/// ids that drive both the name sprites and the highlighted areas.
	/// </summary>
	private void setAbilityComboPositionCondition(Transform conditionPanel, Dictionary<string, object> conditionDic, int k)
	{
		string[] posAreas = conditionDic[RuntimeServices.op_Addition(RuntimeServices.op_Addition("condition", k.ToString()), "_ids")].ToString().Split(new char[] { char.Parse(",") });
		((Component)conditionPanel.Find("NotYetPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("paramIconPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("positionIconPanel")).gameObject.SetActive(true);
		((Component)conditionPanel.Find("teamIconPanel")).gameObject.SetActive(false);
		// Names are set before areas, but the two calls are independent; each reads the same id
		// array.
		setPositionName(conditionPanel, posAreas);
		setAreaPanel(conditionPanel, posAreas);
	}

	/// <summary>
	/// Shows only the team icon panel. It looks up the team by the id in condition&lt;k&gt;_ids,
	/// shows its name and uniform icon, and shows a national flag only when one is found.
	/// </summary>
	private IEnumerator setAbilityComboTeamCondition(Transform conditionPanel, Dictionary<string, object> conditionDic, int k)
	{
		((Component)conditionPanel.Find("NotYetPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("paramIconPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("positionIconPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("teamIconPanel")).gameObject.SetActive(true);
		// condition<k>_ids here is a single team id used as a key into dataControlScript.team; the
		// entry is converted to Dictionary<string, object>.
		Dictionary<string, object> teamObj = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.team[(string)RuntimeServices.Coerce(conditionDic[RuntimeServices.op_Addition(RuntimeServices.op_Addition("condition", k.ToString()), "_ids")], typeof(string))], typeof(Dictionary<string, object>));
		((UILabel)((Component)conditionPanel.Find("teamIconPanel/NameLabel")).gameObject.GetComponent(typeof(UILabel))).text = (string)RuntimeServices.Coerce(teamObj["team_name"], typeof(string));
		yield return StartCoroutine_Auto(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).uniformSpriteReplace((string)RuntimeServices.Coerce(teamObj["team_id"], typeof(string)), ((Component)conditionPanel.Find("teamIconPanel/icon")).gameObject));
		// nationalFlagCheck returning an empty string means no flag, which hides the flag sprite;
		// any other result becomes the nationalFlag_ sprite suffix.
		string flgStr = ((bookControlScript)gameObject.GetComponent(typeof(bookControlScript))).nationalFlagCheck(teamObj["team_id"].ToString());
		if (flgStr != string.Empty)
		{
			((Component)conditionPanel.Find("teamIconPanel/nationalFlag")).gameObject.SetActive(true);
			((UISprite)((Component)conditionPanel.Find("teamIconPanel/nationalFlag")).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("nationalFlag_", flgStr);
		}
		else
		{
			((Component)conditionPanel.Find("teamIconPanel/nationalFlag")).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the NotYetPanel and hides the three icon panels, for condition types other than 1, 2
	/// or 3.
	/// </summary>
	private void setAbilityComboDefaultCondition(Transform conditionPanel, Dictionary<string, object> conditionDic, int k)
	{
		((Component)conditionPanel.Find("NotYetPanel")).gameObject.SetActive(true);
		((Component)conditionPanel.Find("paramIconPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("positionIconPanel")).gameObject.SetActive(false);
		((Component)conditionPanel.Find("teamIconPanel")).gameObject.SetActive(false);
	}

	/// <summary>
	/// Ability layout: hides the player and team condition panels and shows the horizontal and
	/// vertical dividers. The four abilityCondition slots are left active for the caller to fill.
	/// </summary>
	private void setAbilityComboPanel(GameObject instancedPanel)
	{
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/playerCondition")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/horizontal")).gameObject.SetActive(true);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/vertical")).gameObject.SetActive(true);
		// Window heights differ by layout: 300 here, 130 for the player layout and 200 for the
		// team layout. Only the y scale changes; x and z keep their prefab values.
		int a = 300;
		Vector3 b = ((Component)instancedPanel.transform.Find("table/comboConditionPanel/window")).transform.localScale;
		b.y = a;
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/window")).transform.localScale = b;
	}

	/// <summary>
	/// Player layout: shows only playerCondition in a 130-high window and hides the ability slots,
	/// team panel and dividers.
	/// </summary>
	private void setPlayerComboPanel(GameObject instancedPanel)
	{
		int a = 130;
		Vector3 b = ((Component)instancedPanel.transform.Find("table/comboConditionPanel/window")).transform.localScale;
		b.y = a;
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/window")).transform.localScale = b;
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/playerCondition")).gameObject.SetActive(true);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition1")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition2")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition3")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition4")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/horizontal")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/vertical")).gameObject.SetActive(false);
	}

	/// <summary>
	/// Team layout: shows only teamCondition in a 200-high window, then fills it with the combo's
	/// team name, uniform icon and optional national flag.
	/// </summary>
	private IEnumerator setTeamComboPanel(GameObject instancedPanel, Dictionary<string, object> comboObj)
	{
		int a = 200;
		Vector3 b = ((Component)instancedPanel.transform.Find("table/comboConditionPanel/window")).transform.localScale;
		b.y = a;
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/window")).transform.localScale = b;
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/playerCondition")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition1")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition2")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition3")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/abilityCondition4")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition")).gameObject.SetActive(true);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/horizontal")).gameObject.SetActive(false);
		((Component)instancedPanel.transform.Find("table/comboConditionPanel/vertical")).gameObject.SetActive(false);
		// comboObj["team_id"] must be a key of dataControlScript.team; the entry is converted to
		// Dictionary<string, object> before its team_name is read.
		Dictionary<string, object> teamObj = (Dictionary<string, object>)RuntimeServices.Coerce(dataControlScript.team[(string)RuntimeServices.Coerce(comboObj["team_id"], typeof(string))], typeof(Dictionary<string, object>));
		((UILabel)((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition/iconPanel/NameLabel")).gameObject.GetComponent(typeof(UILabel))).text = (string)RuntimeServices.Coerce(teamObj["team_name"], typeof(string));
		// Waits for the uniform sprite swap before checking the flag, so the flag is set only
		// after the icon is ready.
		yield return StartCoroutine_Auto(((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).uniformSpriteReplace((string)RuntimeServices.Coerce(comboObj["team_id"], typeof(string)), ((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition/iconPanel/icon")).gameObject));
		string flgStr = ((bookControlScript)gameObject.GetComponent(typeof(bookControlScript))).nationalFlagCheck(comboObj["team_id"].ToString());
		if (flgStr != string.Empty)
		{
			((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition/iconPanel/nationalFlag")).gameObject.SetActive(true);
			((UISprite)((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition/iconPanel/nationalFlag")).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("nationalFlag_", flgStr);
		}
		else
		{
			((Component)instancedPanel.transform.Find("table/comboConditionPanel/teamCondition/iconPanel/nationalFlag")).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Lays out position name sprites. A single id gets one sprite at full size; two ids get two
	/// sprites at 0.7 scale placed side by side with a slash between them. Arrays of any other
	/// length leave the panels unchanged.
	/// </summary>
	private void setPositionName(Transform conditionPanel, string[] positionIDs)
	{
		if (((Array)positionIDs).Length == 1)
		{
			((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).gameObject.SetActive(true);
			((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel1")).gameObject.SetActive(false);
			((Component)conditionPanel.Find("positionIconPanel/positionName/slashLabel")).gameObject.SetActive(false);
			((UISprite)((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("position", positionIDs[0].ToString());
			// Each position id from 1 to 6 has its own sprite size. Other ids keep the prefab's
			// scale but still get the sprite name and position.
			string positionID = positionIDs[0];
			if (positionID == "1")
			{
				((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localScale = new Vector3(69, 21, 1);
			}
			else if (positionID == "2")
			{
				((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localScale = new Vector3(96, 22, 1);
			}
			else if (positionID == "3")
			{
				((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localScale = new Vector3(97, 22, 1);
			}
			else if (positionID == "4")
			{
				((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localScale = new Vector3(97, 21, 1);
			}
			else if (positionID == "5")
			{
				((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localScale = new Vector3(95, 21, 1);
			}
			else if (positionID == "6")
			{
				((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localScale = new Vector3(64, 21, 1);
			}
			((Component)conditionPanel.Find("positionIconPanel/positionName/positionPanel0")).transform.localPosition = new Vector3(75, -8, -10);
		}
		else if (((Array)positionIDs).Length == 2)
		{
			// In the two-name case both sprites shrink to 70 percent so they fit next to each
			// other.
			float scale = 0.7f;
			float panelWidth = 0;
			for (int i = 0; i < ((Array)positionIDs).Length; i++)
			{
				Transform panel = ((Component)conditionPanel.Find(RuntimeServices.op_Addition("positionIconPanel/positionName/positionPanel", i.ToString()))).transform;
				((Component)panel).gameObject.SetActive(true);
				((UISprite)((Component)panel).gameObject.GetComponent(typeof(UISprite))).spriteName = RuntimeServices.op_Addition("position", positionIDs[i].ToString());
				string positionID = positionIDs[i];
				if (positionID == "1")
				{
					panel.localScale = new Vector3(69 * scale, 21 * scale, 1);
				}
				else if (positionID == "2")
				{
					panel.localScale = new Vector3(96 * scale, 22 * scale, 1);
				}
				else if (positionID == "3")
				{
					panel.localScale = new Vector3(97 * scale, 22 * scale, 1);
				}
				else if (positionID == "4")
				{
					panel.localScale = new Vector3(97 * scale, 21 * scale, 1);
				}
				else if (positionID == "5")
				{
					panel.localScale = new Vector3(95 * scale, 21 * scale, 1);
				}
				else if (positionID == "6")
				{
					panel.localScale = new Vector3(64 * scale, 21 * scale, 1);
				}
				// Each panel starts after the widths of the earlier ones plus a gap of 20. For ids
				// 1 then 6: panel0 sits at x 50 with width 69 × 0.7 = 48.3, so panelWidth becomes
				// 68.3 and panel1 sits at x 118.3.
				panel.localPosition = new Vector3(50 + panelWidth, -10, -10);
				panelWidth += panel.localScale.x + 20;
				if (i == 0)
				{
					((Component)conditionPanel.Find("positionIconPanel/positionName/slashLabel")).gameObject.SetActive(true);
					// The slash is placed right after the first sprite, at x 50 + 48.3 = 98.3 in
					// the example above, and lower than the names.
					conditionPanel.Find("positionIconPanel/positionName/slashLabel").localPosition = new Vector3(50 + panel.localScale.x, -20, -5);
				}
			}
		}
	}

	/// <summary>
	/// Hides all thirteen area markers, then turns on the markers for each given position id.
	/// Several ids combine into their union; ids outside 1 to 6 add nothing.
	/// </summary>
	private void setAreaPanel(Transform conditionPanel, string[] positionIDs)
	{
		int i = 1;
		for (; i <= 13; i++)
		{
			((Component)conditionPanel.Find(RuntimeServices.op_Addition("positionIconPanel/area/playerDetailAreaPanel/area", i.ToString()))).gameObject.SetActive(false);
		}
		int j = 0;
		string[] g = positionIDs;
		int n = ((Array)g).Length;
		for (; j < n; j++)
		{
			string positionID = g[j];
			// Ids 1, 2 and 3 each light three areas (1–3, 4–6, 7–9), id 4 lights areas 10 and 12,
			// id 5 lights area 11 and id 6 lights area 13.
			if (positionID == "1")
			{
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area1")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area2")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area3")).gameObject.SetActive(true);
			}
			else if (positionID == "2")
			{
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area4")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area5")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area6")).gameObject.SetActive(true);
			}
			else if (positionID == "3")
			{
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area7")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area8")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area9")).gameObject.SetActive(true);
			}
			else if (positionID == "4")
			{
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area10")).gameObject.SetActive(true);
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area12")).gameObject.SetActive(true);
			}
			else if (positionID == "5")
			{
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area11")).gameObject.SetActive(true);
			}
			else if (positionID == "6")
			{
				((Component)conditionPanel.Find("positionIconPanel/area/playerDetailAreaPanel/area13")).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Builds one card per comboBookPlayers entry in a grid four cards wide. It starts at (-213,
	/// -104), steps 142 to the right and drops 212 after every fourth card. A dummy panel is added
	/// at x 0 at the height of each row's first card.
	/// </summary>
	public virtual IEnumerator createComboPlayers(GameObject parent)
	{
		Transform prefab = (Transform)Resources.Load("comboBookPlayerPrefab", typeof(Transform));
		Transform prefab2 = (Transform)Resources.Load("dummyPanel", typeof(Transform));
		int vx = -213;
		int vy = -104;
		int count = 0;
		bool setPanelFlg = false;
		// Keys are read through the UnityScript runtime enumerator and converted to strings when
		// needed.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.comboBookPlayers.Keys);
		while (enumerator.MoveNext())
		{
			object k = enumerator.Current;
			if (!(k is string))
			{
				k = (string)RuntimeServices.Coerce(k, typeof(string));
			}
			string player_id = (string)k;
			Transform instancedPlayer = (Transform)UnityEngine.Object.Instantiate(prefab);
			((Component)instancedPlayer).gameObject.name = RuntimeServices.op_Addition("player_", player_id);
			UnityRuntimeServices.Update(enumerator, player_id);
			((Component)instancedPlayer).transform.parent = parent.transform;
			((Component)instancedPlayer).transform.localScale = new Vector3(1, 1, 1);
			((Component)instancedPlayer).transform.localPosition = new Vector3(vx, vy, 0);
			object m = dataControlScript.comboBookPlayers[player_id];
			if (!(m is Dictionary<string, object>))
			{
				m = (Dictionary<string, object>)RuntimeServices.Coerce(m, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> playerObj = (Dictionary<string, object>)m;
			UnityRuntimeServices.Update(enumerator, player_id);
			((UILabel)((Component)((Component)instancedPlayer).transform.Find("animPanel/costLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[9FE100]", playerObj["cost"].ToString()), "[-]");
			((UILabel)((Component)((Component)instancedPlayer).transform.Find("animPanel/posLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("[FFAA00]", convertIDtoPos(playerObj["position_id"].ToString())), "[-]");
			((UILabel)((Component)((Component)instancedPlayer).transform.Find("animPanel/nameLabel")).gameObject.GetComponent(typeof(UILabel))).text = playerObj["display_name"].ToString();
			// own_flg equal to "1" shows the contract frame; any other value hides it.
			if (RuntimeServices.EqualityOperator(playerObj["own_flg"], "1"))
			{
				((Component)((Component)instancedPlayer).transform.Find("animPanel/contractFlamePanel")).gameObject.SetActive(true);
			}
			else
			{
				((Component)((Component)instancedPlayer).transform.Find("animPanel/contractFlamePanel")).gameObject.SetActive(false);
			}
			// setPanelFlg makes sure only one dummy is added per grid row; it is reset whenever a
			// row fills up.
			if (!setPanelFlg)
			{
				Transform instancedDummy = (Transform)UnityEngine.Object.Instantiate(prefab2);
				((Component)instancedDummy).gameObject.name = "dummy";
				((Component)instancedDummy).transform.parent = parent.transform;
				((Component)instancedDummy).transform.localScale = new Vector3(1, 1, 1);
				((Component)instancedDummy).transform.localPosition = new Vector3(0, vy, 0);
				setPanelFlg = true;
			}
			count += 1;
			vx += 142;
			// After the fourth card, count is 4, so vy becomes -316, vx returns to -213 and the
			// flag resets. The fifth card then starts a new row at (-213, -316) with a new dummy
			// at (0, -316).
			if (count % 4 == 0)
			{
				vy += -212;
				vx = -213;
				setPanelFlg = false;
			}
		}
		// All cards are built synchronously; this single yield only ends the coroutine one frame
		// later.
		yield return null;
	}

	/// <summary>
	/// Second pass over the same comboBookPlayers keys. It finds each player_&lt;key&gt; card under
	/// parent and passes the key, the card's characterPanel and the value 1 to
	/// widgetControlScript.spriteReplace. A key with no matching card makes Find return null, and
	/// the chain throws.
	/// </summary>
	public virtual void createComboPlayersReplace(GameObject parent)
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.comboBookPlayers.Keys);
		while (enumerator.MoveNext())
		{
			object k = enumerator.Current;
			if (!(k is string))
			{
				k = (string)RuntimeServices.Coerce(k, typeof(string));
			}
			string key = (string)k;
			// Logs each key as it is processed.
			Debug.Log(key);
			UnityRuntimeServices.Update(enumerator, key);
			Transform instancedPlayer = ((Component)parent.transform.Find(RuntimeServices.op_Addition("player_", key))).transform;
			UnityRuntimeServices.Update(enumerator, key);
			((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(key, ((Component)((Component)instancedPlayer).transform.Find("animPanel/playerDetail/characterPanel")).gameObject, 1);
			UnityRuntimeServices.Update(enumerator, key);
		}
	}

	/// <summary>
	/// Maps a parameter id from "1" to "21" to a localized word, except "18", which returns the
	/// literal "PK". Any other id, including null, returns an empty string.
	/// </summary>
	public virtual string convertIDtoParam(string id)
	{
		string a = id;
		if (a == "1")
		{
			return languageControlScript.getWord("584");
		}
		else if (a == "2")
		{
			return languageControlScript.getWord("585");
		}
		else if (a == "3")
		{
			return languageControlScript.getWord("586");
		}
		else if (a == "4")
		{
			return languageControlScript.getWord("596");
		}
		else if (a == "5")
		{
			return languageControlScript.getWord("595");
		}
		else if (a == "6")
		{
			return languageControlScript.getWord("594");
		}
		else if (a == "7")
		{
			return languageControlScript.getWord("589");
		}
		else if (a == "8")
		{
			return languageControlScript.getWord("588");
		}
		else if (a == "9")
		{
			return languageControlScript.getWord("587");
		}
		else if (a == "10")
		{
			return languageControlScript.getWord("599");
		}
		else if (a == "11")
		{
			return languageControlScript.getWord("598");
		}
		else if (a == "12")
		{
			return languageControlScript.getWord("597");
		}
		else if (a == "13")
		{
			return languageControlScript.getWord("592");
		}
		else if (a == "14")
		{
			return languageControlScript.getWord("591");
		}
		else if (a == "15")
		{
			return languageControlScript.getWord("590");
		}
		else if (a == "16")
		{
			return languageControlScript.getWord("602");
		}
		else if (a == "17")
		{
			return languageControlScript.getWord("601");
		}
		else if (a == "18")
		{
			return "PK";
		}
		else if (a == "19")
		{
			return languageControlScript.getWord("600");
		}
		else if (a == "20")
		{
			return languageControlScript.getWord("128");
		}
		else if (a == "21")
		{
			return languageControlScript.getWord("130");
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Maps position ids "1" to "6" to short position codes, the same id range that setPositionName
	/// and setAreaPanel handle. Any other id returns an empty string.
	/// </summary>
	public virtual string convertIDtoPos(string id)
	{
		string a = id;
		if (a == "1")
		{
			return "FW";
		}
		else if (a == "2")
		{
			return "OMF";
		}
		else if (a == "3")
		{
			return "DMF";
		}
		else if (a == "4")
		{
			return "SDF";
		}
		else if (a == "5")
		{
			return "CDF";
		}
		else if (a == "6")
		{
			return "GK";
		}
		else
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// Starts the button's transitionInfos.SetTransitionAll coroutine, asks
	/// loadControlScript.destroyCheck to handle "OTHERBOOKDETAIL", and then starts the button's
	/// doTransition. Neither coroutine is waited on, so both run alongside each other after this
	/// returns.
	/// </summary>
	public virtual void onBackComboDetail(GameObject button)
	{
		StartCoroutine_Auto(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).destroyCheck("OTHERBOOKDETAIL");
		StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}

	public virtual void Main()
	{
	}
}
