/*
 * Fills NGUI widgets on prefab instances from dictionaries held in dataControlScript. It covers
 * two kinds of schedule cards, a tips panel and the formation shop detail window. The two card
 * methods are the same except that one reads dataControlScript.CPScheduleTime and the other reads
 * CTScheduleTime. makeFormShopWindow is a coroutine and must be started with StartCoroutine. It
 * rebuilds the window under editFormShopPanel, works out which coaches favour the formation, and
 * hands them to makeManagerListForFormShop to build the list rows. Every method finds its children
 * by fixed path strings, so renaming a node in the prefabs breaks these lookups. Helper scripts
 * are fetched from this same GameObject: loadControlScript, scheduleControlScript,
 * editControlScript and managerControlScript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class windowGeneratorScript : MonoBehaviour
{
	/// <summary>
	/// Writes the opponent name, a HOME or AWAY badge and the match date onto a card, taking the
	/// date from the CP schedule entry at index id. The caller must pass an id that parses as an
	/// int and is within range, and scheduleObj must contain enemy_team_name and home_flg.
	/// </summary>
	public virtual void CPCardReplace(string id, GameObject cardPrefab, Dictionary<string, object> scheduleObj)
	{
		// Every later lookup is relative to the card's cardInfoPrefab child.
		Transform cc = cardPrefab.transform.Find("cardInfoPrefab").transform;
		// The date comes from this indexed schedule entry and not from scheduleObj, so the two
		// must refer to the same match.
		Dictionary<string, object> thisSc = (System.Collections.Generic.Dictionary<string, object>)dataControlScript.CPScheduleTime[int.Parse(id)];
		Debug.Log("enemy_name" + scheduleObj["enemy_team_name"]);
		((UILabel)((Component)((Component)cc).transform.Find("barPanel/enemyLabel")).gameObject.GetComponent(typeof(UILabel))).text = scheduleObj["enemy_team_name"].ToString();
		// A home_flg equal to 0 means the home side here; any other value, including 1, shows
		// AWAY. The badge background uses the same hue as the label at 0.15 alpha.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scheduleObj["home_flg"], 0))
		{
			((UILabel)((Component)((Component)cc).transform.Find("barPanel/homeaway_Label")).gameObject.GetComponent(typeof(UILabel))).text = "[ff8a00]HOME";
			((UIWidget)((UISprite)((Component)((Component)cc).transform.Find("barPanel/homeaway_back")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(1f, 0.44f, 0f, 0.15f);
		}
		else
		{
			((UILabel)((Component)((Component)cc).transform.Find("barPanel/homeaway_Label")).gameObject.GetComponent(typeof(UILabel))).text = "[00baff]AWAY";
			((UIWidget)((UISprite)((Component)((Component)cc).transform.Find("barPanel/homeaway_back")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(0f, 0.5f, 1f, 0.15f);
		}
		// strToDate lives on a scheduleControlScript that must be attached to this same
		// GameObject.
		scheduleControlScript myScript = (scheduleControlScript)gameObject.GetComponent(typeof(scheduleControlScript));
		// The title is month, word 230, day, word 229 with no padding; for example, a date of
		// March 5 gives "3", word 230, "5", word 229.
		DateTime date_data = myScript.strToDate(thisSc["execution_date"].ToString());
		((UILabel)((Component)((Component)cc).transform.Find("barPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = date_data.Month.ToString() + languageControlScript.getWord("230") + date_data.Day.ToString() + languageControlScript.getWord("229");
	}
	/// <summary>
	/// Same card fill as CPCardReplace, but the date is read from dataControlScript.CTScheduleTime
	/// at index id.
	/// </summary>
	public virtual void CTCardReplace(string id, GameObject cardPrefab, Dictionary<string, object> scheduleObj)
	{
		// Lookups start from cardInfoPrefab, as in CPCardReplace.
		Transform cc = cardPrefab.transform.Find("cardInfoPrefab").transform;
		// The index must be valid for CTScheduleTime; the date is read from this entry, while the
		// name and flag come from scheduleObj.
		Dictionary<string, object> thisSc = (System.Collections.Generic.Dictionary<string, object>)dataControlScript.CTScheduleTime[int.Parse(id)];
		// Only logs the opponent name; removing it changes no UI.
		Debug.Log("enemy_name" + scheduleObj["enemy_team_name"]);
		((UILabel)((Component)((Component)cc).transform.Find("barPanel/enemyLabel")).gameObject.GetComponent(typeof(UILabel))).text = scheduleObj["enemy_team_name"].ToString();
		// A home_flg of 0 shows HOME in orange; anything else shows AWAY in blue.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(scheduleObj["home_flg"], 0))
		{
			((UILabel)((Component)((Component)cc).transform.Find("barPanel/homeaway_Label")).gameObject.GetComponent(typeof(UILabel))).text = "[ff8a00]HOME";
			((UIWidget)((UISprite)((Component)((Component)cc).transform.Find("barPanel/homeaway_back")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(1f, 0.44f, 0f, 0.15f);
		}
		else
		{
			((UILabel)((Component)((Component)cc).transform.Find("barPanel/homeaway_Label")).gameObject.GetComponent(typeof(UILabel))).text = "[00baff]AWAY";
			((UIWidget)((UISprite)((Component)((Component)cc).transform.Find("barPanel/homeaway_back")).gameObject.GetComponent(typeof(UISprite)))).color = new Color(0f, 0.5f, 1f, 0.15f);
		}
		// Needs a scheduleControlScript on this GameObject to parse execution_date.
		scheduleControlScript myScript = (scheduleControlScript)gameObject.GetComponent(typeof(scheduleControlScript));
		// The title label is built as month + word 230 + day + word 229.
		DateTime date_data = myScript.strToDate(thisSc["execution_date"].ToString());
		((UILabel)((Component)((Component)cc).transform.Find("barPanel/titleLabel")).gameObject.GetComponent(typeof(UILabel))).text = date_data.Month.ToString() + languageControlScript.getWord("230") + date_data.Day.ToString() + languageControlScript.getWord("229");
	}
	/// <summary>
	/// Picks which of three child groups (textTips, bannerTips or oldTips) is visible and fills it
	/// from the tips dictionary.
	/// </summary>
	public virtual void tipsPanelReplace(Transform tipsPanel, Dictionary<string, object> tips)
	{
		// With type_id present, oldTips is hidden first. A type_id outside 0 to 4 leaves it hidden
		// and changes nothing else, so the other groups keep whatever state they had before.
		if (tips.ContainsKey("type_id"))
		{
			((Component)((Component)tipsPanel).transform.Find("oldTips")).gameObject.SetActive(false);
			// Types 1, 2 and 3 all show banner1 with the loading overlay scaled to 606x146, a
			// little larger than the 600x140 banner, while banner2 and sandwitich are hidden.
			if (tips["type_id"].ToString() == "1")
			{
				((Component)((Component)tipsPanel).transform.Find("textTips")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/banner2")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/banner1")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/sandwitich")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/loadingPrefab")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/loadingPrefab/base")).transform.localScale = new Vector3(606, 146, 1);
				// banner1 is the sprite that bannerReplaceNew fills for the 600x140 size.
				UISprite bannerSprite1 = (UISprite)((Component)((Component)tipsPanel).transform.Find("bannerTips/banner1")).gameObject.GetComponent(typeof(UISprite));
				// StartCoroutine runs bannerReplaceNew up to its first yield before returning, so
				// the spriteName assignment on the next line runs after that first step.
				StartCoroutine(bannerReplaceNew(600, 140, tips, bannerSprite1, false));
				// Sets the placeholder sprite name on banner1.
				bannerSprite1.spriteName = "banner600";
			}
			else if (tips["type_id"].ToString() == "2")
			{
				((Component)((Component)tipsPanel).transform.Find("textTips")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/banner2")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/banner1")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/sandwitich")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/loadingPrefab")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/loadingPrefab/base")).transform.localScale = new Vector3(606, 146, 1);
				// Same banner setup as type 1.
				UISprite bannerSprite1 = (UISprite)((Component)((Component)tipsPanel).transform.Find("bannerTips/banner1")).gameObject.GetComponent(typeof(UISprite));
				// Same call and size as type 1.
				StartCoroutine(bannerReplaceNew(600, 140, tips, bannerSprite1, false));
				// Placeholder sprite, as in type 1.
				bannerSprite1.spriteName = "banner600";
			}
			else if (tips["type_id"].ToString() == "3")
			{
				((Component)((Component)tipsPanel).transform.Find("textTips")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/banner1")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/sandwitich")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/banner2")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/loadingPrefab")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips/loadingPrefab/base")).transform.localScale = new Vector3(606, 146, 1);
				// Type 3 toggles the same children as types 1 and 2, only in a different order, so
				// the end state is identical.
				UISprite bannerSprite1 = (UISprite)((Component)((Component)tipsPanel).transform.Find("bannerTips/banner1")).gameObject.GetComponent(typeof(UISprite));
				// Same banner load as types 1 and 2.
				StartCoroutine(bannerReplaceNew(600, 140, tips, bannerSprite1, false));
				// Same placeholder sprite as types 1 and 2.
				bannerSprite1.spriteName = "banner600";
			}
			else if (tips["type_id"].ToString() == "4")
			{
				((Component)((Component)tipsPanel).transform.Find("textTips")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("bannerTips")).gameObject.SetActive(false);
				((UILabel)((Component)((Component)tipsPanel).transform.Find("textTips/tipsLabel")).gameObject.GetComponent(typeof(UILabel))).text = tips["comment"].ToString();
			}
			else if (tips["type_id"].ToString() == "0")
			{
				((Component)((Component)tipsPanel).transform.Find("textTips")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("bannerTips")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("oldTips")).gameObject.SetActive(true);
				// Type 0 falls back to the random win or lose message, the same as a tips
				// dictionary with no type_id. win_flg is compared as the string "1", so a missing
				// win_flg key throws.
				if (tips["win_flg"].ToString() == "1")
				{
					((randomMessageScript)((Component)((Component)tipsPanel).transform.Find("oldTips/winTipsLabel")).gameObject.GetComponent(typeof(randomMessageScript))).getRandomMessageOne();
					((Component)((Component)tipsPanel).transform.Find("oldTips/loseTipsLabel")).gameObject.SetActive(false);
					((Component)((Component)tipsPanel).transform.Find("oldTips/winTipsLabel")).gameObject.SetActive(true);
				}
				else
				{
					((randomMessageScript)((Component)((Component)tipsPanel).transform.Find("oldTips/loseTipsLabel")).gameObject.GetComponent(typeof(randomMessageScript))).getRandomMessageOne();
					((Component)((Component)tipsPanel).transform.Find("oldTips/loseTipsLabel")).gameObject.SetActive(true);
					((Component)((Component)tipsPanel).transform.Find("oldTips/winTipsLabel")).gameObject.SetActive(false);
				}
			}
		}
		else
		{
			((Component)((Component)tipsPanel).transform.Find("textTips")).gameObject.SetActive(false);
			((Component)((Component)tipsPanel).transform.Find("bannerTips")).gameObject.SetActive(false);
			((Component)((Component)tipsPanel).transform.Find("oldTips")).gameObject.SetActive(true);
			// Without type_id, win_flg decides the message: "1" picks a new random win message,
			// and any other value picks a lose message. Only the chosen label stays active.
			if (tips["win_flg"].ToString() == "1")
			{
				((randomMessageScript)((Component)((Component)tipsPanel).transform.Find("oldTips/winTipsLabel")).gameObject.GetComponent(typeof(randomMessageScript))).getRandomMessageOne();
				((Component)((Component)tipsPanel).transform.Find("oldTips/loseTipsLabel")).gameObject.SetActive(false);
				((Component)((Component)tipsPanel).transform.Find("oldTips/winTipsLabel")).gameObject.SetActive(true);
			}
			else
			{
				((randomMessageScript)((Component)((Component)tipsPanel).transform.Find("oldTips/loseTipsLabel")).gameObject.GetComponent(typeof(randomMessageScript))).getRandomMessageOne();
				((Component)((Component)tipsPanel).transform.Find("oldTips/loseTipsLabel")).gameObject.SetActive(true);
				((Component)((Component)tipsPanel).transform.Find("oldTips/winTipsLabel")).gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Coroutine that rebuilds the formation detail window for form_id, sets its locked or unlocked
	/// state, description and favourite mark, and lists the coaches who favour the formation.
	/// form_id must be a key of dataControlScript.shop_form and must parse as an int.
	/// </summary>
	public virtual IEnumerator makeFormShopWindow(string form_id)
	{
		// The detail window prefab is loaded through the loadControlScript on this GameObject.
		Transform formShopDetailPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("formShopDetailPrefab");
		// formObj must hold form_name, need_fc, release_flg, strategy and description, because
		// each is read with no key check.
		Dictionary<string, object> formObj = (System.Collections.Generic.Dictionary<string, object>)dataControlScript.shop_form[form_id];
		// The player's own coach record; it must hold very_good_form_ids and good_form_ids.
		Dictionary<string, object> coachObj = (System.Collections.Generic.Dictionary<string, object>)dataControlScript.coach;
		// Only one detail window is kept under editFormShopPanel, and it is found by its fixed
		// name.
		if (((UnityEngine.Object)((Component)editFormShopPanel).transform.Find("formShopDetailWindow")))
		{
			// Destroy is deferred until the end of the frame. Yielding one frame lets the old
			// window go before the new one with the same name is added, so a later Find by that
			// name cannot return the stale window.
			UnityEngine.Object.Destroy(((Component)((Component)editFormShopPanel).transform.Find("formShopDetailWindow")).gameObject);
			yield return null;
		}
		// The new window is renamed, reparented and reset to local zero and unit scale so it sits
		// at the panel's origin.
		Transform instancedWindow = UnityEngine.Object.Instantiate(formShopDetailPrefab) as Transform;
		((UnityEngine.Object)((Component)instancedWindow).gameObject).name = "formShopDetailWindow";
		((Component)instancedWindow).transform.parent = ((Component)editFormShopPanel).transform;
		((Component)instancedWindow).transform.localPosition = new Vector3(0, 0, 0);
		((Component)instancedWindow).transform.localScale = new Vector3(1, 1, 1);
		((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationNameLabel")).gameObject.GetComponent(typeof(UILabel))).text = formObj["form_name"].ToString();
		((UIWidget)((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/tacticsLabel")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1f, 1f, 1f, 1f);
		((UIWidget)((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/understandLabel")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1f, 1f, 1f, 1f);
		((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/formationDotPanel")).gameObject.SetActive(true);
		((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/coverPanel")).gameObject.SetActive(true);
		((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/buttonPanel/unlockButton/Label")).gameObject.GetComponent(typeof(UILabel))).text = "[FFD200]" + formObj["need_fc"].ToString() + languageControlScript.getWord("870");
		// A release_flg of "1" shows the formation as unlocked: the cover is removed, the info
		// mark and image collider are on, and the unlock button is swapped for the unlocked badge.
		// Every other value shows it locked, with the cover on and the collider off.
		if (formObj["release_flg"].ToString() == "1")
		{
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/coverPanel")).gameObject.SetActive(false);
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/infoMark")).gameObject.SetActive(true);
			((Collider)((BoxCollider)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/buttonPanel/unlockButton")).gameObject.SetActive(false);
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/buttonPanel/unlocked")).gameObject.SetActive(true);
		}
		else
		{
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/coverPanel")).gameObject.SetActive(true);
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/infoMark")).gameObject.SetActive(false);
			((Collider)((BoxCollider)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/buttonPanel/unlockButton")).gameObject.SetActive(true);
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/buttonPanel/unlocked")).gameObject.SetActive(false);
		}
		// Formation dots are drawn by editControlScript, which must be attached to this
		// GameObject.
		editControlScript editScript = (editControlScript)gameObject.GetComponent(typeof(editControlScript));
		editScript.formationDotReplaceForShop(((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab")).gameObject, formObj);
		((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/tacticsNameLabel")).gameObject.GetComponent(typeof(UILabel))).text = formObj["strategy"].ToString();
		// The description is split on the two characters backslash and n, not on a newline, and
		// then rejoined with nothing between the parts; for example, "Fast\nwing" becomes
		// "Fastwing".
		string[] descCount = formObj["description"].ToString().Split(new string[] { "\\n" }, StringSplitOptions.None);
		// Starts empty so the loop below only concatenates the parts.
		string descStr = string.Empty;
		// Each pass appends one part, in order.
		for (int i = 0; i < descCount.Length; i++)
		{
			// No separator is added between parts.
			descStr += descCount[i];
		}
		((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/descLabel")).gameObject.GetComponent(typeof(UILabel))).text = descStr;
		((objectInfoScript)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/buttonPanel/unlockButton")).gameObject.GetComponent(typeof(objectInfoScript))).intNum = int.Parse(form_id);
		((UILabel)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/formationInfoPrefab/formationImagePrefab/formUniqueID")).gameObject.GetComponent(typeof(UILabel))).text = form_id;
		// The ids are split on a comma and compared as exact strings, so spaces or a different
		// number format stop a match. An empty field splits to a single empty string, which
		// matches nothing.
		string[] userCoachGoodIDs = coachObj["very_good_form_ids"].ToString().Split(","[0]);
		// 0 means no mark, 1 means very good and 2 means good.
		int userCoachGood = 0;
		// Stops at the first match in the very good list.
		for (int k = 0; k < userCoachGoodIDs.Length; k++)
		{
			// An exact string match against form_id.
			if (userCoachGoodIDs[k] == form_id)
			{
				// This may still be overwritten by the good list check below.
				userCoachGood = 1;
				// One match is enough.
				break;
			}
		}
		// The good list is checked even after a very good hit, so an id in both lists ends as 2;
		// for example, very good "3,7" and good "7" with form_id "7" gives 2.
		userCoachGoodIDs = coachObj["good_form_ids"].ToString().Split(","[0]);
		// Same scan as above, over good_form_ids.
		for (int k = 0; k < userCoachGoodIDs.Length; k++)
		{
			// An exact string match against form_id.
			if (userCoachGoodIDs[k] == form_id)
			{
				// Overrides a very good result.
				userCoachGood = 2;
				// One match is enough.
				break;
			}
		}
		// Sets the sprite for the mark, or hides the mark when the formation is in neither list.
		if (userCoachGood == 1)
		{
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/goodMark")).gameObject.SetActive(true);
			((UISprite)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/goodMark/mark")).gameObject.GetComponent(typeof(UISprite))).spriteName = "formation_popup_mark_verygood";
		}
		else if (userCoachGood == 2)
		{
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/goodMark")).gameObject.SetActive(true);
			((UISprite)((Component)((Component)instancedWindow).transform.Find("managerFormInfo/goodMark/mark")).gameObject.GetComponent(typeof(UISprite))).spriteName = "formation_popup_mark_good";
		}
		else
		{
			((Component)((Component)instancedWindow).transform.Find("managerFormInfo/goodMark")).gameObject.SetActive(false);
		}
		// Every coach in the catalogue is checked; each entry needs coach_id, very_good_form_ids
		// and good_form_ids.
		Dictionary<string, object> coachList = (System.Collections.Generic.Dictionary<string, object>)((Dictionary<string, object>)dataControlScript.coachList["coach_list"]);
		// Keyed by coach_id, so a coach is added at most once even when form_id is in both of its
		// lists.
		Dictionary<string, object> target_coaches = new Dictionary<string, object>();
		// Walks the catalogue keys in dictionary order, which then becomes the order of the list
		// rows.
		IEnumerator enumerator = coachList.Keys.GetEnumerator();
		// Keeps going until every catalogue entry has been checked.
		while (enumerator.MoveNext())
		{
			// Each key is cast to string before use.
			string curKey = (string)enumerator.Current;
			// Each catalogue value is expected to be a dictionary.
			Dictionary<string, object> serachObj = (System.Collections.Generic.Dictionary<string, object>)(Dictionary<string, object>)coachList[curKey];
			// Tracks whether this coach already matched, so the good list is skipped.
			bool isSearch = false;
			// The very good list is checked first.
			string[] goodIDs = serachObj["very_good_form_ids"].ToString().Split(","[0]);
			// Scans for an exact match against form_id.
			for (int l = 0; l < goodIDs.Length; l++)
			{
				// String comparison, with the same rules as for the player's coach above.
				if (goodIDs[l] == form_id)
				{
					// Stores the coach under its own coach_id.
					target_coaches[serachObj["coach_id"].ToString()] = ((Dictionary<string, object>)serachObj);
					// Prevents the second scan below.
					isSearch = true;
					// One match per list is enough.
					break;
				}
			}
			// The good list is scanned only for coaches with no very good match.
			if (!isSearch)
			{
				// The same comma split, applied to good_form_ids.
				goodIDs = serachObj["good_form_ids"].ToString().Split(","[0]);
				// Scans for an exact match against form_id.
				for (int l = 0; l < goodIDs.Length; l++)
				{
					// String comparison, as above.
					if (goodIDs[l] == form_id)
					{
						// Adds the coach when the formation is only in its good list.
						target_coaches[serachObj["coach_id"].ToString()] = ((Dictionary<string, object>)serachObj);
						// Records the match.
						isSearch = true;
						// Stops after the first match.
						break;
					}
				}
			}
		}
		// The matched coaches are listed under the window's listPanel child.
		Transform parentPanel = ((Transform)((Component)instancedWindow).transform.Find("listPanel")).transform;
		// Runs in the same frame as the window setup; the coroutine ends after this call.
		makeManagerListForFormShop(target_coaches, parentPanel, form_id);
	}
	/// <summary>
	/// Lays out one row per coach in a grid under parentPanel, reusing rows from earlier calls by
	/// their index names. Each row gets its coach id and rank, and managerControlScript fills the
	/// rest.
	/// </summary>
	public virtual void makeManagerListForFormShop(Dictionary<string, object> coachList, Transform parentPanel, string form_id)
	{
		// Both the grid prefab and the row prefab are loaded through loadControlScript.
		Transform grids = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("formInfoGrid");
		// This prefab is cloned once for each new row.
		Transform fsmpTPrefab = ((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadTPrefab("formationShopManagerPrefab");
		// Gets the grid under parentPanel, then sets a 170 unit cell width and a fixed local
		// position.
		Transform g = checkAndMakeGrid(grids, parentPanel, 0);
		((UIGrid)((Component)g).gameObject.GetComponent(typeof(UIGrid))).cellWidth = 170;
		((Component)g).transform.localPosition = new Vector3(-295, -100, 3);
		// The row index also decides the row's name.
		int j = 0;
		// Rows follow the enumeration order of coachList.Values.
		IEnumerator enumerator = coachList.Values.GetEnumerator();
		// Holds the row index that is formatted into the row name.
		int objNum2;
		// Holds the formatted row name used for the lookup.
		string checkName;
		// Holds the row transform, whether reused or newly created.
		Transform fspoTPrefab;
		// Makes one row per coach value.
		while (enumerator.MoveNext())
		{
			// Each value must be a dictionary holding coach_id and rank.
			Dictionary<string, object> coachObj = (System.Collections.Generic.Dictionary<string, object>)enumerator.Current;
			// Copies the current row index.
			objNum2 = j;
			// The index is padded to four digits, so the third row is named "0002". UIGrid
			// arranges its children by name order by default, so the padding keeps the rows in
			// index order.
			checkName = objNum2.ToString("0000");
			// A row with this name is created only when the grid has none yet.
			if (!((UnityEngine.Object)((Component)g).transform.Find(checkName)))
			{
				// New rows are cloned, named, parented under the grid and reset to local zero and
				// unit scale.
				fspoTPrefab = UnityEngine.Object.Instantiate(fsmpTPrefab) as Transform;
				((UnityEngine.Object)fspoTPrefab).name = checkName;
				((Component)fspoTPrefab).transform.parent = ((Component)g).transform;
				((Component)fspoTPrefab).transform.localPosition = new Vector3(0, 0, 0);
				((Component)fspoTPrefab).transform.localScale = new Vector3(1, 1, 1);
			}
			else
			{
				// An existing row is reused and reactivated. Only rows with an index below the
				// current count are touched here.
				fspoTPrefab = ((Component)((Component)g).transform.Find(checkName)).transform;
				((Component)fspoTPrefab).gameObject.SetActive(true);
			}
			((objectInfoScript)((Component)fspoTPrefab).gameObject.GetComponent(typeof(objectInfoScript))).intNum = int.Parse(coachObj["coach_id"].ToString());
			((objectInfoScript)((Component)((Component)fspoTPrefab).transform.Find("animPanel/LockPanel")).gameObject.GetComponent(typeof(objectInfoScript))).intNum = int.Parse(coachObj["coach_id"].ToString());
			((objectInfoScript)((Component)fspoTPrefab).gameObject.GetComponent(typeof(objectInfoScript))).stringText = coachObj["rank"].ToString();
			// Needs a managerControlScript on this GameObject.
			managerControlScript myScript = (managerControlScript)gameObject.GetComponent(typeof(managerControlScript));
			// Fills the rest of the row for this coach and form_id.
			myScript.managerInfoReplaceForFormShop(coachObj["coach_id"].ToString(), ((Component)fspoTPrefab).transform, form_id);
			// Advances to the next row name.
			j++;
		}
		((UIGrid)((Component)g).GetComponent(typeof(UIGrid))).Reposition();
	}
}
