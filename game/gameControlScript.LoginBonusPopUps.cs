/*
 * Shows the two "come back" login bonus pop-ups on the shared common pop-up panel, filled from
 * dataControlScript.comeBackLoginBonus. comeBackLoginBonusInit loads the bonus pop-up and cuts the
 * bonus list down to the ten-day page that holds the current day count. It then lays out the day
 * cells, fills them, stamps the days already reached and fills the bottom panel with today's item.
 * comeBackLoginBonusEnd loads a closing pop-up, puts player art into numbered slots from the bonus
 * log and starts its effect animations. Both coroutines finish only once their pop-up is no longer
 * active, so a caller that yields on them waits until the pop-up is closed.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{
	/// <summary>
	/// Loads and shows the closing pop-up, fills in the player art and starts its animations, then
	/// keeps running until the pop-up is deactivated; the pop-up is held only in a local, not in a
	/// field.
	/// </summary>
	public virtual IEnumerator comeBackLoginBonusEnd()
	{
		// Yielding on the loader makes the object exist before the Find on the next line looks it
		// up.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("camebackLoginEnd", "camebackLoginEnd", UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN"));
		Transform popUpComeBackLoginBonusEnd = UIControl.commonPanel.transform.Find("commonPopUpPanel/camebackLoginEnd").transform;
		popUpComeBackLoginBonusEnd.gameObject.SetActive(true);
		// The transition is awaited in full before any content or animation is applied.
		yield return StartCoroutine(((transitionButtonScript)popUpComeBackLoginBonusEnd.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		// The log is used only when its key exists, its value is not null and its text form is not
		// empty; otherwise no player art is set and the pop-up still shows and animates.
		if (dataControlScript.comeBackLoginBonus.ContainsKey("login_bonus_log") && !RuntimeServices.EqualityOperator(dataControlScript.comeBackLoginBonus["login_bonus_log"], (object)null) && dataControlScript.comeBackLoginBonus["login_bonus_log"].ToString() != string.Empty)
		{
			object logValue = dataControlScript.comeBackLoginBonus["login_bonus_log"];
			if (!(logValue is Dictionary<string, object>)) logValue = RuntimeServices.Coerce(logValue, typeof(Dictionary<string, object>));
			Dictionary<string, object> loginBonusObj = (Dictionary<string, object>)logValue;
			if (loginBonusObj.ContainsKey("scout_player") && !RuntimeServices.EqualityOperator(loginBonusObj["scout_player"], (object)null))
			{
				object playerListValue = loginBonusObj["scout_player"];
				if (!(playerListValue is List<object>)) playerListValue = RuntimeServices.Coerce(playerListValue, typeof(List<object>));
				List<object> playerList = (List<object>)playerListValue;
				// Slot names are "0" followed by a count from 1, so the third player goes to
				// "animPanel/playersPanel/03"; each entry needs a matching child under
				// playersPanel.
				int index = 1;
				IEnumerator playerEnumerator = UnityRuntimeServices.GetEnumerator(playerList);
				while (playerEnumerator.MoveNext())
				{
					object playerValue = playerEnumerator.Current;
					if (!(playerValue is Dictionary<string, object>)) playerValue = RuntimeServices.Coerce(playerValue, typeof(Dictionary<string, object>));
					Dictionary<string, object> playerObj = (Dictionary<string, object>)playerValue;
					// "m_player" and its "player_id" are read without checks, so every
					// scout_player entry must carry them.
					object mPlayerValue = playerObj["m_player"];
					if (!(mPlayerValue is Dictionary<string, object>)) mPlayerValue = RuntimeServices.Coerce(mPlayerValue, typeof(Dictionary<string, object>));
					Dictionary<string, object> m_playerObj = (Dictionary<string, object>)mPlayerValue;
					UnityRuntimeServices.Update(playerEnumerator, (object)playerObj);
					((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(m_playerObj["player_id"].ToString(), popUpComeBackLoginBonusEnd.transform.Find("animPanel/playersPanel/0" + index.ToString()).gameObject, 1);
					index++;
				}
			}
		}
		// Unity's GetComponentsInChildren also returns the pop-up's own component and, by default,
		// skips inactive children.
		Component[] animObjects = popUpComeBackLoginBonusEnd.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
		int animIndex = 0;
		while (animIndex < animObjects.Length)
		{
			// The animations are started but not awaited, so they all play together while this
			// method moves on to its wait loop.
			StartCoroutine(((effectAnimScript)animObjects[animIndex]).startAnim());
			animIndex++;
		}
		// Checks once per frame and ends only when other code deactivates the pop-up or one of its
		// parents.
		while (popUpComeBackLoginBonusEnd.gameObject.activeInHierarchy)
			yield return null;
	}

	/// <summary>
	/// Loads the bonus pop-up into the popUpComeBackLoginBonus field, picks the ten-entry page for
	/// the current day, runs the four fill helpers in order, then waits until the pop-up is
	/// deactivated.
	/// </summary>
	public virtual IEnumerator comeBackLoginBonusInit()
	{
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("popUpComeBacktLoginBonus", "popUpComeBacktLoginBonus", UIControl.commonPanel.transform.Find("commonPopUpPanel").transform, new Vector3(-2000f, 1984f, -660f), new Vector3(1f, 1f, 1f), "LOGIN"));
		popUpComeBackLoginBonus = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpComeBacktLoginBonus").transform;
		popUpComeBackLoginBonus.gameObject.SetActive(true);
		yield return StartCoroutine(((transitionButtonScript)popUpComeBackLoginBonus.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		// "login_bonus", "login_bonus_list" and "title" are read without ContainsKey checks, so
		// the data must contain all three.
		object loginBonusValue = dataControlScript.comeBackLoginBonus["login_bonus"];
		if (!(loginBonusValue is Dictionary<string, object>)) loginBonusValue = RuntimeServices.Coerce(loginBonusValue, typeof(Dictionary<string, object>));
		Dictionary<string, object> loginBonusObj = (Dictionary<string, object>)loginBonusValue;
		int loginCount = UnityBuiltins.parseInt(loginBonusObj["day_count"].ToString());
		object bonusListValue = dataControlScript.comeBackLoginBonus["login_bonus_list"];
		if (!(bonusListValue is List<object>)) bonusListValue = RuntimeServices.Coerce(bonusListValue, typeof(List<object>));
		List<object> login_bonus_list = (List<object>)bonusListValue;
		int list_size = login_bonus_list.Count;
		// Pages hold ten days each. For day_count 23: (23 - 1) / 10 = 2, so the page is indices 20
		// to 29. With a 25-entry list the clamp below cuts that to 20 to 24, which is five
		// entries. Day 10 gives 9 / 10 = 0, so page 0, because integer division rounds toward
		// zero.
		int bonusIndex = (loginCount - 1) / 10;
		int login_min = 10 * bonusIndex;
		int login_max = login_min + 9;
		// The clamp keeps the copy loop inside the list. If the list ends before login_min, the
		// loop adds nothing and the page is empty.
		if (login_max >= list_size) login_max = list_size - 1;
		object[] login_bonus_arr = login_bonus_list.ToArray();
		List<object> convert_login_List = new List<object>();
		for (int login_index = login_min; login_index < login_max + 1; login_index++) convert_login_List.Add(login_bonus_arr[login_index]);
		UILabel titleLabel = (UILabel)popUpComeBackLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent(typeof(UILabel));
		object titleValue = dataControlScript.comeBackLoginBonus["title"];
		if (!(titleValue is string)) titleValue = RuntimeServices.Coerce(titleValue, typeof(string));
		titleLabel.text = (string)titleValue;
		// Order matters: the alignment hides and places the cells before the next call fills them.
		// Type 1 makes the day labels show absolute day numbers for page bonusIndex.
		loginBonusListAlign(convert_login_List, popUpComeBackLoginBonus);
		loginBonusListReplace(convert_login_List, popUpComeBackLoginBonus, 1, bonusIndex);
		makeLoginBonusGetStamp(loginCount, popUpComeBackLoginBonus);
		loginBonusGotItemReplace(loginBonusObj, popUpComeBackLoginBonus);
		while (popUpComeBackLoginBonus.gameObject.activeInHierarchy)
			yield return null;
	}

	/// <summary>
	/// Hides the unused day cells, then picks one of four layouts by entry count (1, 2–4, 5–8, 9 or
	/// more). Each layout sets the heights of the top, day and bottom panels and the window's y
	/// scale, and for some counts also moves single cells.
	/// </summary>
	public virtual void loginBonusListAlign(List<object> loginBonusList, Transform popUpObj)
	{
		Transform topPanel = popUpObj.transform.Find("topPanel").transform;
		Transform dayPanel = popUpObj.transform.Find("dayPanel").transform;
		Transform botPanel = popUpObj.transform.Find("botPanel").transform;
		Transform window = popUpObj.transform.Find("window").transform;
		// Hides 10 minus Count cells, counting down from day10. For 7 entries it hides day10, day9
		// and day8.
		for (int hideIndex = 0; hideIndex < 10 - loginBonusList.Count; hideIndex++) dayPanel.transform.Find("day" + (10 - hideIndex).ToString() + "Panel").gameObject.SetActive(false);
		// With one or zero entries day1Panel is hidden as well, so the single-entry layout shows
		// no day cell at all.
		if (loginBonusList.Count <= 1) dayPanel.transform.Find("day1Panel").gameObject.SetActive(false);
		Vector3 pos;
		// The single-entry layout uses the smallest window scale (580). It is also the only layout
		// that moves the OK button.
		if (loginBonusList.Count == 1)
		{
			pos = topPanel.localPosition;
			pos.y = -179f;
			topPanel.localPosition = pos;
			Transform okButton = botPanel.transform.Find("OKButton").transform;
			pos = okButton.localPosition;
			pos.y = -382f;
			okButton.localPosition = pos;
			pos = dayPanel.localPosition;
			pos.y = 19f;
			dayPanel.localPosition = pos;
			pos = botPanel.localPosition;
			pos.y = 183f;
			botPanel.localPosition = pos;
			pos = window.localScale;
			pos.y = 580f;
			window.localScale = pos;
		}
		else if (loginBonusList.Count <= 4)
		{
			pos = topPanel.localPosition;
			pos.y = -115f;
			topPanel.localPosition = pos;
			pos = dayPanel.localPosition;
			pos.y = -136f;
			dayPanel.localPosition = pos;
			pos = botPanel.localPosition;
			pos.y = 103f;
			botPanel.localPosition = pos;
			pos = window.localScale;
			pos.y = 690f;
			window.localScale = pos;
			// The cell coordinates below step by 128, so two and three entries move the whole row
			// right by 128 and 64. Four entries keep the prefab x.
			if (loginBonusList.Count == 2)
			{
				pos = dayPanel.localPosition;
				pos.x = 128f;
				dayPanel.localPosition = pos;
			}
			else if (loginBonusList.Count == 3)
			{
				pos = dayPanel.localPosition;
				pos.x = 64f;
				dayPanel.localPosition = pos;
			}
		}
		else if (loginBonusList.Count <= 8)
		{
			// 5 to 8 entries take a second row at y 50. Counts 5 to 7 move the cells of that row,
			// and 8 keeps the prefab positions.
			pos = topPanel.localPosition;
			pos.y = -50f;
			topPanel.localPosition = pos;
			pos = dayPanel.localPosition;
			pos.y = -70f;
			dayPanel.localPosition = pos;
			pos = botPanel.localPosition;
			pos.y = 50f;
			botPanel.localPosition = pos;
			pos = window.localScale;
			pos.y = 806f;
			window.localScale = pos;
			if (loginBonusList.Count == 5)
			{
				pos = dayPanel.localPosition;
				pos.x = 64f;
				dayPanel.localPosition = pos;
				dayPanel.transform.Find("day4Panel").transform.localPosition = new Vector3(-128f, 50f, 0f);
				dayPanel.transform.Find("day5Panel").transform.localPosition = new Vector3(0f, 50f, 0f);
			}
			else if (loginBonusList.Count == 6)
			{
				pos = dayPanel.localPosition;
				pos.x = 64f;
				dayPanel.localPosition = pos;
				dayPanel.transform.Find("day4Panel").transform.localPosition = new Vector3(-192f, 50f, 0f);
				dayPanel.transform.Find("day5Panel").transform.localPosition = new Vector3(-64f, 50f, 0f);
				dayPanel.transform.Find("day6Panel").transform.localPosition = new Vector3(64f, 50f, 0f);
			}
			else if (loginBonusList.Count == 7)
			{
				dayPanel.transform.Find("day5Panel").transform.localPosition = new Vector3(-128f, 50f, 0f);
				dayPanel.transform.Find("day6Panel").transform.localPosition = new Vector3(0f, 50f, 0f);
				dayPanel.transform.Find("day7Panel").transform.localPosition = new Vector3(128f, 50f, 0f);
			}
		}
		else
		{
			// 9 entries are laid out as rows of three at y 50 and -72 under the prefab's first
			// row. Ten entries are placed explicitly in rows of 3, 4 and 3.
			pos = topPanel.localPosition;
			pos.y = 8f;
			topPanel.localPosition = pos;
			pos = dayPanel.localPosition;
			pos.y = -10f;
			dayPanel.localPosition = pos;
			pos = botPanel.localPosition;
			pos.y = -12f;
			botPanel.localPosition = pos;
			pos = window.localScale;
			pos.y = 898f;
			window.localScale = pos;
			if (loginBonusList.Count == 9)
			{
				pos = dayPanel.localPosition;
				pos.x = 64f;
				dayPanel.localPosition = pos;
				dayPanel.transform.Find("day4Panel").transform.localPosition = new Vector3(-192f, 50f, 0f);
				dayPanel.transform.Find("day5Panel").transform.localPosition = new Vector3(-64f, 50f, 0f);
				dayPanel.transform.Find("day6Panel").transform.localPosition = new Vector3(64f, 50f, 0f);
				dayPanel.transform.Find("day7Panel").transform.localPosition = new Vector3(-192f, -72f, 0f);
				dayPanel.transform.Find("day8Panel").transform.localPosition = new Vector3(-64f, -72f, 0f);
				dayPanel.transform.Find("day9Panel").transform.localPosition = new Vector3(64f, -72f, 0f);
			}
			else
			{
				dayPanel.transform.Find("day1Panel").transform.localPosition = new Vector3(-128f, 178f, 0f);
				dayPanel.transform.Find("day2Panel").transform.localPosition = new Vector3(0f, 178f, 0f);
				dayPanel.transform.Find("day3Panel").transform.localPosition = new Vector3(128f, 178f, 0f);
				dayPanel.transform.Find("day4Panel").transform.localPosition = new Vector3(-192f, 50f, 0f);
				dayPanel.transform.Find("day5Panel").transform.localPosition = new Vector3(-64f, 50f, 0f);
				dayPanel.transform.Find("day6Panel").transform.localPosition = new Vector3(64f, 50f, 0f);
				dayPanel.transform.Find("day7Panel").transform.localPosition = new Vector3(192f, 50f, 0f);
				dayPanel.transform.Find("day8Panel").transform.localPosition = new Vector3(-128f, -72f, 0f);
				dayPanel.transform.Find("day9Panel").transform.localPosition = new Vector3(0f, -72f, 0f);
				dayPanel.transform.Find("day10Panel").transform.localPosition = new Vector3(128f, -72f, 0f);
			}
		}
	}

	/// <summary>
	/// Walks the list in order and writes entry k into dayPanel/day{k}Panel. It sets the item art
	/// and, when type is 1, the day label, and shows the count labels only for counts of 2 or more.
	/// The list must not exceed the number of day panels.
	/// </summary>
	public virtual void loginBonusListReplace(List<object> loginBonusList, Transform popUpObj, int type, int login_index)
	{
		int dayNumber = 1;
		Dictionary<string, object> bonusObj;
		UISprite itemSprite;
		UILabel numLabel;
		UILabel xLabel;
		IEnumerator bonusEnumerator = UnityRuntimeServices.GetEnumerator(loginBonusList);
		while (bonusEnumerator.MoveNext())
		{
			object bonusValue = bonusEnumerator.Current;
			if (!(bonusValue is Dictionary<string, object>)) bonusValue = RuntimeServices.Coerce(bonusValue, typeof(Dictionary<string, object>));
			bonusObj = (Dictionary<string, object>)bonusValue;
			itemSprite = (UISprite)popUpObj.transform.Find("dayPanel/day" + dayNumber + "Panel/item").gameObject.GetComponent(typeof(UISprite));
			loginBonusItemSpriteReplace(bonusObj, itemSprite);
			UnityRuntimeServices.Update(bonusEnumerator, (object)bonusObj);
			numLabel = (UILabel)popUpObj.transform.Find("dayPanel/day" + dayNumber + "Panel/numPanel/numLabel").gameObject.GetComponent(typeof(UILabel));
			xLabel = (UILabel)popUpObj.transform.Find("dayPanel/day" + dayNumber + "Panel/numPanel/xLabel").gameObject.GetComponent(typeof(UILabel));
			// Absolute day = position on the page + login_index × 10, so the third cell of page 2
			// reads 23 followed by language word "785".
			if (type == 1) ((UILabel)popUpObj.transform.Find("dayPanel/day" + dayNumber + "Panel/dayLabel").gameObject.GetComponent(typeof(UILabel))).text = (dayNumber + login_index * 10).ToString() + languageControlScript.getWord("785");
			if (UnityBuiltins.parseInt(bonusObj["item_count"].ToString()) >= 2)
			{
				numLabel.gameObject.SetActive(true);
				xLabel.gameObject.SetActive(true);
				numLabel.text = bonusObj["item_count"].ToString();
				UnityRuntimeServices.Update(bonusEnumerator, (object)bonusObj);
			}
			else
			{
				numLabel.gameObject.SetActive(false);
				xLabel.gameObject.SetActive(false);
			}
			dayNumber++;
		}
	}

	/// <summary>
	/// Puts one loginBonusGetPrefab stamp on each day reached in the current page, starting from
	/// day1Panel.
	/// </summary>
	public virtual void makeLoginBonusGetStamp(int loginCount, Transform popUpObj)
	{
		int stampCount = 0;
		// The stamp count is the day's place in its page: 23 gives 3 stamps, 20 gives 10, and 0 or
		// less gives none.
		if (loginCount % 10 != 0 && loginCount > 0) stampCount = loginCount % 10; else if (loginCount % 10 == 0 && loginCount > 0) stampCount = 10;
		for (int day = 1; day <= stampCount; day++)
		{
			Transform stamp = UnityEngine.Object.Instantiate(loginBonusGetPrefab) as Transform;
			// Setting transform.parent keeps the world transform, which is why local position and
			// scale are reset after parenting. The z of -6 places the stamp in front of the cell.
			stamp.transform.parent = popUpObj.transform.Find("dayPanel/day" + day + "Panel").transform;
			stamp.transform.localPosition = new Vector3(0f, 0f, -6f);
			stamp.transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}

	/// <summary>
	/// Fills the bottom panel with today's item. It shows the art through the shared sprite helper,
	/// takes the name from the present data for players (item_type "2") or from widgetControlScript
	/// for other items, then shows or hides the count.
	/// </summary>
	public virtual void loginBonusGotItemReplace(Dictionary<string, object> loginBonusObj, Transform popUpObj)
	{
		UILabel nameLabel = (UILabel)popUpObj.transform.Find("botPanel/bonusLabel3").gameObject.GetComponent(typeof(UILabel));
		UISprite itemSprite = (UISprite)popUpObj.transform.Find("botPanel/item").gameObject.GetComponent(typeof(UISprite));
		loginBonusItemSpriteReplace(loginBonusObj, itemSprite);
		if (loginBonusObj["item_type"].ToString() == "2")
		{
			Dictionary<string, object> presentObj;
			Dictionary<string, object> playerObj;
			Dictionary<string, object> baseObj;
			// Scans every present for a player whose player_id equals item_id. There is no break,
			// so the last match sets the name, and with no match the label keeps its prefab text.
			IEnumerator presentEnumerator = UnityRuntimeServices.GetEnumerator(dataControlScript.present.Values);
			while (presentEnumerator.MoveNext())
			{
				object presentValue = presentEnumerator.Current;
				if (!(presentValue is Dictionary<string, object>)) presentValue = RuntimeServices.Coerce(presentValue, typeof(Dictionary<string, object>));
				presentObj = (Dictionary<string, object>)presentValue;
				if (presentObj.ContainsKey("player"))
				{
					object playerValue = presentObj["player"];
					if (!(playerValue is Dictionary<string, object>)) playerValue = RuntimeServices.Coerce(playerValue, typeof(Dictionary<string, object>));
					playerObj = (Dictionary<string, object>)playerValue;
					UnityRuntimeServices.Update(presentEnumerator, (object)presentObj);
					if (loginBonusObj["item_id"].ToString() == playerObj["player_id"].ToString())
					{
						object baseValue = playerObj["base"];
						if (!(baseValue is Dictionary<string, object>)) baseValue = RuntimeServices.Coerce(baseValue, typeof(Dictionary<string, object>));
						baseObj = (Dictionary<string, object>)baseValue;
						object nameValue = baseObj["player_name"];
						if (!(nameValue is string)) nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
						nameLabel.text = (string)nameValue;
					}
				}
			}
		}
		else
		{
			// item_type and item_id are parsed to ints for the name lookup.
			object itemNameValue = ((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).getItemName(UnityBuiltins.parseInt(loginBonusObj["item_type"].ToString()), UnityBuiltins.parseInt(loginBonusObj["item_id"].ToString()));
			if (!(itemNameValue is string)) itemNameValue = RuntimeServices.Coerce(itemNameValue, typeof(string));
			nameLabel.text = (string)itemNameValue;
		}
		// For a count of 2 or more the count is appended to the name, giving "<name>×3" for 3.
		// With a lower count the separate count labels are hidden instead.
		if (UnityBuiltins.parseInt(loginBonusObj["item_count"].ToString()) >= 2)
		{
			nameLabel.text = nameLabel.text + "×" + loginBonusObj["item_count"].ToString();
			((UILabel)popUpObj.transform.Find("botPanel/numPanel/numLabel").gameObject.GetComponent(typeof(UILabel))).text = loginBonusObj["item_count"].ToString();
			((UILabel)popUpObj.transform.Find("botPanel/numPanel/xLabel").gameObject.GetComponent(typeof(UILabel))).text = "×";
		}
		else
		{
			popUpObj.transform.Find("botPanel/numPanel/numLabel").gameObject.SetActive(false);
			popUpObj.transform.Find("botPanel/numPanel/xLabel").gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shared by the day cells and the bottom panel. It shows either a player portrait with a
	/// rarity badge or a plain item sprite, and works on siblings under the sprite's parent.
	/// </summary>
	public virtual void loginBonusItemSpriteReplace(Dictionary<string, object> loginBonusObj, UISprite itemSprite)
	{
		if (loginBonusObj["item_type"].ToString() == "2")
		{
			itemSprite.gameObject.SetActive(false);
			// For players the item sprite is hidden and the sibling "player" object is shown. The
			// portrait is then drawn through spriteReplace on the parent with mode 0; the closing
			// pop-up uses mode 1.
			itemSprite.transform.parent.Find("player").gameObject.SetActive(true);
			((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(loginBonusObj["item_id"].ToString(), itemSprite.transform.parent.gameObject, 0);
			// Players with no entry in DataControlBase.player_img get no rarity badge.
			if (((Dictionary<string, object>)DataControlBase.player_img).ContainsKey(loginBonusObj["item_id"].ToString()))
			{
				object imgValue = ((Dictionary<string, object>)DataControlBase.player_img)[loginBonusObj["item_id"].ToString()];
				if (!(imgValue is Dictionary<string, object>)) imgValue = RuntimeServices.Coerce(imgValue, typeof(Dictionary<string, object>));
				Dictionary<string, object> imgObj = (Dictionary<string, object>)imgValue;
				// Only rarities 3, 4 and 5 pick a badge sprite. A value above 5 still shows
				// rarePanel but keeps the prefab sprite, and a value below 3 leaves the panel as
				// it is.
				if (UnityBuiltins.parseInt(imgObj["rare"].ToString()) >= 3)
				{
					itemSprite.transform.parent.Find("rarePanel").gameObject.SetActive(true);
					if (UnityBuiltins.parseInt(imgObj["rare"].ToString()) == 3) ((UISprite)itemSprite.transform.parent.Find("rarePanel/rare").gameObject.GetComponent(typeof(UISprite))).spriteName = "login_Rmark"; else if (UnityBuiltins.parseInt(imgObj["rare"].ToString()) == 4) ((UISprite)itemSprite.transform.parent.Find("rarePanel/rare").gameObject.GetComponent(typeof(UISprite))).spriteName = "login_Rplusmark"; else if (UnityBuiltins.parseInt(imgObj["rare"].ToString()) == 5) ((UISprite)itemSprite.transform.parent.Find("rarePanel/rare").gameObject.GetComponent(typeof(UISprite))).spriteName = "login_SRmark";
					((UISprite)itemSprite.transform.parent.Find("rarePanel/rare").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				}
			}
		}
		else
		{
			itemSprite.spriteName = ((widgetControlScript)gameObject.GetComponent(typeof(widgetControlScript))).getItemSpriteName(UnityBuiltins.parseInt(loginBonusObj["item_type"].ToString()), UnityBuiltins.parseInt(loginBonusObj["item_id"].ToString()));
			// NGUI's MakePixelPerfect resizes the sprite to the native size of the new sprite
			// name.
			itemSprite.MakePixelPerfect();
		}
	}
}
