/*
 * Drives the achievement screen. It asks dataControlScript for achievement data and builds a table
 * under amPanel with one group window per group and one type window per achievement type. After
 * every reward request it updates each window's counters, emblem and claim state from the static
 * data. The shared state is the static dataControlScript.achievement dictionary (group key to type
 * key to fields), plus result and the total counts, all read after each send coroutine returns.
 * Order matters: the table is made first, createAMTypeList adds type windows, and amButtonReplace
 * only fills windows it can find by name.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
using UnityScript.Lang;

[Serializable]
public class achievementControlScript : MonoBehaviour
{
	/// <summary>
	/// Root of the achievement screen. Every lookup below walks from here through draggablePanel,
	/// and its parent holds the header with the get-all button.
	/// </summary>
	public Transform amPanel;
	/// <summary>
	/// Cloned once per group key in createAMGroupList and named after that key, so the refresh
	/// paths can find a group with Find(group_key).
	/// </summary>
	public Transform amGroupWindowPrefab;
	/// <summary>
	/// Cloned once per achievement type. Each clone's name encodes group, optional disp_no and
	/// type, which openAchievementInfo later splits back apart.
	/// </summary>
	public Transform amTypeWindowPrefab;
	/// <summary>
	/// Table that holds all group windows. It is always renamed amGroupTable, the name every other
	/// method searches for.
	/// </summary>
	public Transform amTablePrefab;

	/// <summary>
	/// Reward popup. The tutorial reward step waits until it is inactive before restoring the
	/// screen, and setAmGetPopup fills its Label.
	/// </summary>
	public Transform amGetPopup;
	public Transform amAllGetPopup;
	public Transform amCompPopup;
	/// <summary>
	/// Info popup that openAchievementInfo fills with a type's title and comment before opening it.
	/// </summary>
	public Transform amInfoPopup;

	/// <summary>
	/// Opens the achievement screen from a normal button: it fetches data, resets scroll and
	/// clipping, swaps in an empty table, runs the button's transition, shows the totals and builds
	/// the group list. Nothing changes unless the request sets result to 1.
	/// </summary>
	public virtual IEnumerator achievementInit(GameObject button)
	{

		// Waits for the request coroutine to finish so dataControlScript's static fields hold the
		// response before they are read.
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetAchievement());
		
		// result is static and set by the request; only the value 1 lets the screen open.
		if (dataControlScript.result == 1)
		{
		
			// Resets the scroll position so the list opens at its top.
			amPanel.transform.Find("draggablePanel").transform.localPosition = new Vector3(0, 0, 30);

			// clipRange is a Vector4 struct, so it is copied, changed and written back; changing
			// the copy alone would not affect the panel.
			Vector4 clipRange = ((UIPanel)(((Component)amPanel.transform.Find("draggablePanel")).gameObject.GetComponent(typeof(UIPanel)))).clipRange;

			clipRange.y = -18;

			((UIPanel)(((Component)amPanel.transform.Find("draggablePanel")).gameObject.GetComponent(typeof(UIPanel)))).clipRange = clipRange;

			// Unity's overloaded bool check on the found component: true only while a live
			// amGroupTable from an earlier visit still exists.
			if ((bool)((Component)amPanel.transform.Find("draggablePanel/amGroupTable")))
			{
				UnityEngine.Object.Destroy(((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).gameObject);
			}

			// Destroy takes effect at the end of the frame. Waiting one frame lets the old table
			// vanish, so the check below finds nothing and a fresh table is made instead of
			// keeping the dying one.
			yield return null;

			if (!(bool)((Component)amPanel.transform.Find("draggablePanel/amGroupTable")))
			{
				

				// The fixed local position (-283, 270) and unit scale place the new table inside
				// the draggable panel; the name amGroupTable is what all later Find paths rely on.
				Transform instancedTable = (Transform)UnityEngine.Object.Instantiate(amTablePrefab);
				((Component)instancedTable).gameObject.name = "amGroupTable";
				((Component)instancedTable).transform.parent = ((Component)amPanel.transform.Find("draggablePanel")).transform;
				
				((Component)instancedTable).transform.localPosition = new Vector3(-283, 270, 0);
				((Component)instancedTable).transform.localScale = new Vector3(1, 1, 1);
			}
			
			// The transition runs after the empty table exists but before any group windows are
			// added.
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			
			// The totals arrive as objects, so they go through ToString and parseInt before
			// reaching the three-digit displays (left shows earned, right shows the maximum).
			int amGet = UnityBuiltins.parseInt(dataControlScript.achievement_get_cnt.ToString());
			int amMax = UnityBuiltins.parseInt(dataControlScript.achievement_max_cnt.ToString());


			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/left")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amGet);
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/right")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amMax);

			// Must follow the table creation above, since createAMGroupList finds the table by
			// path.
			yield return StartCoroutine(createAMGroupList());

		}
		
	}
	
	/// <summary>
	/// Tutorial variant of achievementInit. It hides the intro panel and builds the screen the same
	/// way, but takes its transition from otherTopEventButton under the window generator's
	/// achievementButton. It then loads dev_tutorialAM1Panel into tutorialPanel and opens it.
	/// </summary>
	public virtual IEnumerator onTutorialAchievementButton(GameObject button)
	{
		var UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));

		// Tutorial panels live under UIControlScript's commonPanel, so that script must sit on
		// this same GameObject.
		var tutorialPanel = ((Component)UIControl.commonPanel.transform.Find("tutorialPanel")).gameObject;


		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetAchievement());
		
		// If the request fails, the intro panel stays visible and nothing else changes.
		if (dataControlScript.result == 1)
		{
			((Component)tutorialPanel.transform.Find("dev_tutorialAMIntroPanel")).gameObject.SetActive(false);
		
			amPanel.transform.Find("draggablePanel").transform.localPosition = new Vector3(0, 0,30);

			Vector4 clipRange = ((UIPanel)(((Component)amPanel.transform.Find("draggablePanel")).gameObject.GetComponent(typeof(UIPanel)))).clipRange;

			clipRange.y = -18;

			((UIPanel)(((Component)amPanel.transform.Find("draggablePanel")).gameObject.GetComponent(typeof(UIPanel)))).clipRange = clipRange;
						
			if ((bool)((Component)amPanel.transform.Find("draggablePanel/amGroupTable")))
			{
				UnityEngine.Object.Destroy(((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).gameObject);
			}

			// Same one-frame wait as in achievementInit, so the destroyed table is gone before the
			// check below.
			yield return null;

			if (!(bool)((Component)amPanel.transform.Find("draggablePanel/amGroupTable")))
			{
				Transform instancedTable = (Transform)UnityEngine.Object.Instantiate(amTablePrefab);
				((Component)instancedTable).gameObject.name = "amGroupTable";
				((Component)instancedTable).transform.parent = ((Component)amPanel.transform.Find("draggablePanel")).transform;
				((Component)instancedTable).transform.localPosition = new Vector3(-283, 270, 0);
				((Component)instancedTable).transform.localScale = new Vector3(1, 1, 1);
			}
					

			// The transition source is found through the gameController object, so that object and
			// its windowGeneratorScript must exist in the scene.
			yield return StartCoroutine(
				((transitionButtonScript)
					((Component)((windowGeneratorScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(windowGeneratorScript))).achievementButton.transform.Find("otherTopEventButton")).gameObject.GetComponent(typeof(transitionButtonScript))).doTransition()
				);
			
			int amGet = UnityBuiltins.parseInt(dataControlScript.achievement_get_cnt.ToString());
			int amMax = UnityBuiltins.parseInt(dataControlScript.achievement_max_cnt.ToString());


			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/left")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amGet);
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/right")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amMax);

			yield return StartCoroutine(createAMGroupList());

						
			// The window is opened only after this load coroutine finishes, because the next line
			// finds dev_tutorialAM1Panel under tutorialPanel by name.
			yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialAM1Panel", "dev_tutorialAM1Panel", tutorialPanel.transform, "TUTORIAL"));

			yield return StartCoroutine(UIControl.tutrialWindowOn(((Component)tutorialPanel.transform.Find("dev_tutorialAM1Panel")).gameObject));


		}
	}
	
	/// <summary>
	/// Second tutorial step: shows clearScreen, hides the first tutorial window and plays every
	/// UIButtonTween on group 1's outer window. It then loads and opens dev_tutorialAM2Panel and
	/// hides clearScreen again.
	/// </summary>
	public virtual IEnumerator onTutorialLeagueAndChallengeButton(GameObject button)
	{
		// clearScreen is found under subPanel and stays on for most of this step.
		GameObject clearScreen = ((Component)GameObject.Find("subPanel").transform.Find("clearScreen")).gameObject;
		clearScreen.SetActive(true);

		while (!clearScreen.activeSelf) { yield return null; }

		var UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		var tutorialPanel = ((Component)UIControl.commonPanel.transform.Find("tutorialPanel")).gameObject;


		
		((Component)tutorialPanel.transform.Find("dev_tutorialAM1Panel")).gameObject.SetActive(false);

		//ここでアクショする。

		GameObject target = ((Component)amPanel.transform.Find("draggablePanel/amGroupTable/1/animPanel/outerWindowPanel")).gameObject;
		
		// Plays each tween on group 1's window forward; group 1 must already exist in amGroupTable
		// from the previous step.
		foreach (UIButtonTween butten in target.GetComponents(typeof(UIButtonTween)))
			butten.Play(true);
		
		
		yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("dev_tutorialAM2Panel", "dev_tutorialAM2Panel", tutorialPanel.transform, "TUTORIAL"));

		// Polls each frame until the loaded panel is a child of tutorialPanel, so the Find two
		// lines below cannot return null.
		while (tutorialPanel.transform.Find("dev_tutorialAM2Panel") == null) { yield return null; }

		// clearScreen is removed only once the new panel exists.
		clearScreen.SetActive(false);

		yield return StartCoroutine(UIControl.tutrialWindowOn(((Component)tutorialPanel.transform.Find("dev_tutorialAM2Panel")).gameObject));



	}
	
	/// <summary>
	/// Third tutorial step. It claims the reward of one fixed type window, records tutorial
	/// completion in PlayerPrefs and refreshes the screen as onGetAMReward does. While amGetPopup
	/// is open it moves blackScreen to z 100, then restores it and starts the end-of-tutorial
	/// popup.
	/// </summary>
	public virtual IEnumerator onTutorialReceiveRewardButton(GameObject button)
	{

		var UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
		var tutorialPanel = ((Component)UIControl.commonPanel.transform.Find("tutorialPanel")).gameObject;


		// The name 1_1_2 follows the createAMTypeList scheme: group 1, disp_no 1, type 2. This
		// path must match what the earlier steps built, or Find returns null.
		GameObject target = ((Component)amPanel.transform.Find("draggablePanel/amGroupTable/1/animPanel/outerWindowPanel/outerWIndowTable/2/amTypeTable/1_1_2")).gameObject;

		yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).sendGetAchievementReward(target));
		
		if (dataControlScript.result == 1)
		{
			((Component)tutorialPanel.transform.Find("dev_tutorialAM2Panel")).gameObject.SetActive(false);

			// Waits until the hidden panel reports inactive before the screen is refreshed.
			while (((Component)tutorialPanel.transform.Find("dev_tutorialAM2Panel")).gameObject.activeSelf) { yield return null; }


			//ここでチュートリアルの状態を保存しておく。
			if (!PlayerPrefs.HasKey("ttrAchievement"))
			{
				// Written only once; an existing key is left unchanged.
				PlayerPrefs.SetInt("ttrAchievement", 1);
				Debug.Log("cache the ttrAchievement");
			}

			int amGet = UnityBuiltins.parseInt(dataControlScript.achievement_get_cnt.ToString());
			int amMax = UnityBuiltins.parseInt(dataControlScript.achievement_max_cnt.ToString());

			//ここで、リストのリネームする
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/left")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amGet);
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/right")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amMax);

			// Becomes true if any group has a claimable reward, and decides the get-all button
			// state below.
			var isAllGet = false;


			var achievement = dataControlScript.achievement;

			var parent = ((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).transform;

			//メインのAMGroupを回すので、
			

			foreach (string group_key in achievement.Keys)
			{
				//ここでGroupのAMがあるか？

				Dictionary<string, object> groupObj = (Dictionary<string, object>)achievement[group_key];

			
				// Only groups that already have a window are refreshed; a group key new to the
				// data gets no window on this path, since createAMTypeList is not called here.
				if ((bool)((Component)parent).transform.Find(group_key))
				{
					((UILabel)((Component)((Component)parent).transform.Find(group_key + "/animPanel/outerWindowPanel/outerWIndowTable/CategoryLabel")).gameObject.GetComponent(typeof(UILabel))).text
						= convertGroupKeyToCategory(group_key);
					
					Transform target2 = ((Component)((Component)parent).transform.Find(group_key + "/animPanel/outerWindowPanel/outerWIndowTable/2/amTypeTable")).transform;

					
					// amButtonReplace also shows or hides the group's rewardAtention mark and
					// returns whether it found a claimable reward.
					var flg = amButtonReplace(groupObj, ((Component)target2).transform, group_key);

					if (flg)
					{
						isAllGet = true;
					}
				}
			}

			// Enabled state: white sprite, white label and collider on. Disabled state: the _ef
			// sprite, a grey (0.5) label and the collider off, so the button receives no clicks.
			if (isAllGet)
			{
				((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button";
				((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1, 1, 1, 1);
				((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;

			}
			else
			{
				((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button_ef";
				((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(0.5f, 0.5f, 0.5f, 1);
				((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
			}

			((UITable)((Component)parent).gameObject.GetComponent(typeof(UITable))).Reposition();
			
			yield return null;

			//明るさを戻わす。

			float defaultVal = GameObject.Find("subPanel").transform.Find("blackScreen").localPosition.z;

			Vector3 blackScreenPos = GameObject.Find("subPanel").transform.Find("blackScreen").localPosition;

			// Moves blackScreen to local z 100 while amGetPopup is showing.
			blackScreenPos.z = 100;

			GameObject.Find("subPanel").transform.Find("blackScreen").localPosition = blackScreenPos;

			// Blocks this coroutine one frame at a time until the reward popup has been closed.
			while (((Component)amGetPopup).gameObject.activeSelf)
			{
				yield return null;
			}




			((Component)GameObject.Find("subPanel").transform.Find("clearScreen")).gameObject.SetActive(true);

			blackScreenPos = GameObject.Find("subPanel").transform.Find("blackScreen").localPosition;

			// Puts blackScreen back at the depth saved before the popup.
			blackScreenPos.z = defaultVal;

			GameObject.Find("subPanel").transform.Find("blackScreen").localPosition = blackScreenPos;

			// Started without being awaited, so this coroutine ends while the end-of-tutorial
			// popup runs on.
			StartCoroutine(((gameControlScript)this.gameObject.GetComponent(typeof(gameControlScript))).dev_openEndTutrialPopUp());


		}

	}
	
	public virtual void createAMPanel()
	{
	}
	
	/// <summary>
	/// Builds one group window per key of dataControlScript.achievement under amGroupTable, fills
	/// each with its type windows and applies their states. It then sets the get-all button and
	/// lays out the table. It expects the table to hold no group windows yet, as achievementInit
	/// ensures.
	/// </summary>
	public virtual IEnumerator createAMGroupList()
	{
		var achievement = dataControlScript.achievement;

		//AMグループテーブル。
		var parent = ((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).transform;

		bool isAllGet = false;

		//メインのAMGroupを回すので、
		foreach (string group_key in achievement.Keys)
		{
		
			// Each group value must be a Dictionary<string, object> keyed by type key, or the cast
			// throws.
			Dictionary<string, object> groupObj = (Dictionary<string, object>)achievement[group_key];
			Transform instancedGroupWindow = (Transform)UnityEngine.Object.Instantiate(amGroupWindowPrefab);
			((Component)instancedGroupWindow).gameObject.name = group_key;
			((Component)instancedGroupWindow).transform.parent = ((Component)parent).transform;
			((Component)instancedGroupWindow).transform.localScale = new Vector3(1, 1, 1);
			((Component)instancedGroupWindow).transform.localPosition = new Vector3(0, 0, 0);

			((UILabel)((Component)((Component)instancedGroupWindow).transform.Find("animPanel/outerWindowPanel/outerWIndowTable/CategoryLabel")).gameObject.GetComponent(typeof(UILabel))).text
				= convertGroupKeyToCategory(group_key);
			//ここで、groupObj(json)を回す。

			Transform target = ((Component)((Component)instancedGroupWindow).transform.Find("animPanel/outerWindowPanel/outerWIndowTable/2/amTypeTable")).transform;
			// Type windows must exist before amButtonReplace runs, since it fills only windows it
			// can find.
			createAMTypeList(groupObj, ((Component)target).transform, group_key);


			var flg = amButtonReplace(groupObj, ((Component)target).transform, group_key);

			if (flg)
			{
				isAllGet = true;
			}

		}


		if (isAllGet)
		{
			((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button";
			((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1, 1, 1, 1);
			((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;
			
		}
		else
		{
			((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button_ef";
			((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(0.5f,0.5f,0.5f,1);
			((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
		}

		((UITable)((Component)parent).gameObject.GetComponent(typeof(UITable))).Reposition();
		
		yield return null;
	}
	

	
	/// <summary>
	/// Adds one type window per type key under parent (a group's amTypeTable), skipping names
	/// already present. It then re-lays out the grid and sets the tween targets that size the
	/// group's frame and move the section below it.
	/// </summary>
	public virtual void createAMTypeList(Dictionary<string,object> typeDic,Transform parent,string groupKey)
	{
		// Counts windows created in this call. The frame's tween target height becomes 20 + cnt *
		// 160, and section 3's target y becomes -(61 + that height). Example: three new windows
		// give 20 + 480 = 500 and -561.
		int cnt = 0;

		foreach (string typeKey in typeDic.Keys)
		{

			Dictionary<string, object> typeObj = (Dictionary<string, object>)typeDic[typeKey];

			String instancedWindowName;

			if (typeObj.ContainsKey("disp_no"))
			{
				// Example: group 1, disp_no 3, type 5 gives 1_3_5; without disp_no the name is
				// 1_5. amButtonReplace rebuilds and openAchievementInfo parses this same name, so
				// the three must agree.
				instancedWindowName = groupKey +"_"+ typeObj["disp_no"].ToString() +"_"+ typeKey;
			}
			else
			{
				instancedWindowName = groupKey +"_"+ typeKey;
			}

			// Skipping existing names keeps repeated calls from duplicating windows; only new
			// windows count toward the frame size.
			if (!(bool)((Component)parent).transform.Find(instancedWindowName))
			{
				Transform instancedTypeWindow = (Transform)UnityEngine.Object.Instantiate(amTypeWindowPrefab);
				((Component)instancedTypeWindow).gameObject.name = instancedWindowName;
				((Component)instancedTypeWindow).transform.parent = ((Component)parent).transform;
				((Component)instancedTypeWindow).transform.localScale = new Vector3(1, 1, 1);
				((Component)instancedTypeWindow).transform.localPosition = new Vector3(0, 0, 0);
				
				cnt += 1;
			}
			
		}

		//リサイズ
		((UIGrid)((Component)parent).gameObject.GetComponent(typeof(UIGrid))).Reposition();
		((TweenScale)((Component)((Component)((Component)parent).transform.parent).transform.Find("frame")).gameObject.GetComponent(typeof(TweenScale))).to.y = 20 + cnt * 160;
		((TweenPosition)((Component)((Component)((Component)parent).transform.parent.parent).transform.Find("3")).gameObject.GetComponent(typeof(TweenPosition))).to.y = -(61 + (20 + cnt * 160));
	}

	/// <summary>
	/// Fills every existing type window of one group from the data and chooses its state. Returns
	/// true when at least one type has a reward ready to claim, and toggles the group's
	/// rewardAtention mark. Each type entry needs title, max_cnt, get_cnt, now_cnt and now_data
	/// keys. now_data may be null but must be present, because indexing a missing key throws.
	/// </summary>
	public virtual bool amButtonReplace(Dictionary<string, object> typeDic, Transform parent, string groupKey)
	{
		bool flg = false;

		// Set from the current type's now_data before it is read; the later branch reads it only
		// when that same entry is non-null.
		Dictionary<string, object> now_data = null;

		foreach (string typeKey in typeDic.Keys)
		{
			Dictionary<string, object> typeObj = (Dictionary<string, object>)typeDic[typeKey];

			String instancedWindowName;

			if (typeObj.ContainsKey("disp_no"))
			{
				instancedWindowName = groupKey +"_"+ typeObj["disp_no"].ToString() +"_"+ typeKey;
			}
			else
			{
				instancedWindowName = groupKey +"_"+ typeKey;
			}

			
			// Types without a window are skipped and do not affect the result.
			if ((bool)((Component)parent).transform.Find(instancedWindowName))
			{
				Transform targetTypeWindow = ((Component)((Component)parent).transform.Find(instancedWindowName)).transform;

				((UISprite)((Component)((Component)((Component)targetTypeWindow).transform.Find("emblemPanel/emblemFrame")).gameObject.GetComponent(typeof(UISprite)))).color = setGroupColor(groupKey);
				((UISprite)((Component)((Component)((Component)targetTypeWindow).transform.Find("emblemPanel/bar")).gameObject.GetComponent(typeof(UISprite)))).color = setGroupColor(groupKey);
				// Sets the mark's sprite and tint from the type key.
				convertTypeKeyToSpriteName((((Component)((Component)targetTypeWindow).transform.Find("emblemPanel/mark")).gameObject), typeKey);


				((UILabel)((Component)((Component)((Component)targetTypeWindow).transform.Find("titlePanel/title")).gameObject.GetComponent(typeof(UILabel)))).text = typeObj["title"].ToString();
				((UILabel)((Component)((Component)((Component)targetTypeWindow).transform.Find("titlePanel/rightNum")).gameObject.GetComponent(typeof(UILabel)))).text = typeObj["max_cnt"].ToString();
				((UILabel)((Component)((Component)((Component)targetTypeWindow).transform.Find("titlePanel/leftNum")).gameObject.GetComponent(typeof(UILabel)))).text = typeObj["get_cnt"].ToString();
				((fiveDigitReplaceScript)((Component)((Component)((Component)targetTypeWindow).transform.Find("NowPanel/NowCount")).gameObject.GetComponent(typeof(fiveDigitReplaceScript)))).setNum(UnityBuiltins.parseInt(typeObj["now_cnt"].ToString()));

				// NextCount shows now_data.cnt, the target for the next reward; with no now_data
				// it shows 0.
				if (!(typeObj["now_data"] == null))
				{
					now_data = (Dictionary<string, object>)typeObj["now_data"];
					((fiveDigitReplaceScript)((Component)((Component)((Component)targetTypeWindow).transform.Find("NextPanel/NextCount")).gameObject.GetComponent(typeof(fiveDigitReplaceScript)))).setNum(UnityBuiltins.parseInt(now_data["cnt"].ToString()));
				}
				else
				{
					((fiveDigitReplaceScript)((Component)((Component)((Component)targetTypeWindow).transform.Find("NextPanel/NextCount")).gameObject.GetComponent(typeof(fiveDigitReplaceScript)))).setNum(0);
				}

				// If get_cnt >= max_cnt, the type is complete and compWindow shows. Otherwise,
				// with now_data, now_cnt >= now_data.cnt makes it claimable (stamp, getWindow,
				// click calls onGetAMReward). Below that it is in progress (click calls
				// openAchievementInfo). Without now_data, compWindow shows. Example: get 2, max 3,
				// now 50, cnt 50 is claimable; now 40 is in progress.
				if (UnityBuiltins.parseInt(typeObj["get_cnt"].ToString()) >= UnityBuiltins.parseInt(typeObj["max_cnt"].ToString()))
				{
					((Component)((Component)targetTypeWindow).transform.Find("window/getWindow")).gameObject.SetActive(false);
					((Component)((Component)targetTypeWindow).transform.Find("window/compWindow")).gameObject.SetActive(true);
				}
				else
				{
					if (typeObj["now_data"] != null)
					{
						if (UnityBuiltins.parseInt(typeObj["now_cnt"].ToString()) >= UnityBuiltins.parseInt(now_data["cnt"].ToString()))
						{
							((Component)((Component)targetTypeWindow).transform.Find("emblemPanel/compStamp")).gameObject.SetActive(true);
							((Component)((Component)targetTypeWindow).transform.Find("window/getWindow")).gameObject.SetActive(true);
							((Component)((Component)targetTypeWindow).transform.Find("window/compWindow")).gameObject.SetActive(false);
							((UIButtonMessage)((Component)targetTypeWindow).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "onGetAMReward";

							// One claimable type is enough to flag the whole group.
							flg = true;
						}
						else
						{
							((Component)((Component)targetTypeWindow).transform.Find("emblemPanel/compStamp")).gameObject.SetActive(false);
							((UIButtonMessage)((Component)targetTypeWindow).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "openAchievementInfo";
							((Component)((Component)targetTypeWindow).transform.Find("window/getWindow")).gameObject.SetActive(false);
							((Component)((Component)targetTypeWindow).transform.Find("window/compWindow")).gameObject.SetActive(false);
						}

					}
					else
					{
						((Component)((Component)targetTypeWindow).transform.Find("emblemPanel/compStamp")).gameObject.SetActive(false);
						((Component)((Component)targetTypeWindow).transform.Find("window/getWindow")).gameObject.SetActive(false);
						((Component)((Component)targetTypeWindow).transform.Find("window/compWindow")).gameObject.SetActive(true);
					}
				}


			}
		}


		//種別、グループないにひとつでも取得しているのものがあったら、

		if (flg)
		{
			((Component)((Component)((Component)parent).transform.parent.parent).transform.Find("rewardAtention")).gameObject.SetActive(true);
			// The mark toggled above sits two levels above parent, under outerWIndowTable.
			return true;
		}
		else
		{
			((Component)((Component)((Component)parent).transform.parent.parent).transform.Find("rewardAtention")).gameObject.SetActive(false);
			return false;

		}

	}
		
	/// <summary>
	/// Colour for a group's emblem frame and bar. Groups 1, 2 and 3 each get a fixed RGB value; any
	/// other key falls back to (0.68, 0.55, 0.16).
	/// </summary>
	public virtual Color setGroupColor(string groupKey)
	{
		Color groupColor = new Color(1, 1, 1, 1);

		if (groupKey == "1")
		{
			groupColor = new Color(0.07f, 0.31f, 0.55f, 1);
		}
		else if (groupKey == "2")
		{
			groupColor = new Color(0.30f, 0.55f, 0.07f, 1);
		}
		else if (groupKey == "3")
		{
			groupColor = new Color(0.58f, 0.18f, 0.38f, 1);
		}
		else
		{
			groupColor = new Color(0.68f, 0.55f, 0.16f, 1);
		}

		return groupColor;
	}
	
	/// <summary>
	/// Click handler for type windows that are not claimable. It runs SetTransitionAll and reads
	/// the group and type keys back from the window name. It then fills amInfoPopup with that
	/// type's title and comment and opens it through the button's transitionButtonScript.
	/// </summary>
	public virtual IEnumerator openAchievementInfo(GameObject button)
	{
		yield return StartCoroutine(((transitionInfos)(button.gameObject.GetComponent(typeof(transitionInfos)))).SetTransitionAll());

		//ボタンの名前と聞く
		string buttonName = button.gameObject.name.ToString();

		// Handles the three-part window name "<group>_<disp_no>_<type>" and the two-part name
		// without disp_no. The type key is always the last part.
		string[] keys = buttonName.Split(char.Parse("_"));

		// Works only when group and type keys contain no underscore; otherwise the first or last
		// part is not the real key.
		string groupKey = keys[0];
		string noKey = keys.Length > 2 ? keys[1] : null;
		string typeKey = keys[keys.Length - 1];

		//ここで取ってきておかないと、。
		Dictionary<string, object> achievementGroup = (Dictionary<string, object>)dataControlScript.achievement[groupKey];
		// Read from the static data at click time, so it reflects the latest refresh; a key
		// missing from the dictionary throws.
		Dictionary<string, object> achievementType = (Dictionary<string, object>)achievementGroup[typeKey];

		((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp = ((Component)amInfoPopup).gameObject;

		((UILabel)((Component)((Component)((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.transform.Find("title")).gameObject.GetComponent(typeof(UILabel)))).text = achievementType["title"].ToString();
		((UILabel)((Component)((Component)((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp.transform.Find("Label")).gameObject.GetComponent(typeof(UILabel)))).text = achievementType["comment"].ToString(); ;


		yield return StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
	}



	/// <summary>
	/// Category label text for a group. Groups 1, 2 and 3 each use a fixed word id through
	/// languageControlScript.getWord, and every other key shares one id, matching setGroupColor's
	/// fallback.
	/// </summary>
	public virtual string convertGroupKeyToCategory(string groupKey)
	{
		if (groupKey == "1")
		{
			return languageControlScript.getWord("680");
		
		}else if (groupKey == "2")
		{
			return languageControlScript.getWord("480");
		}
		else if (groupKey == "3")
		{
			return languageControlScript.getWord("361");
		}
		else
		{
			return languageControlScript.getWord("168");
		}

	}

	/// <summary>
	/// Sets the emblem mark's sprite and tint by type key, then resizes it to the sprite's native
	/// size with MakePixelPerfect. Types 1, 3 and 4 share one sprite and differ only in tint
	/// (black, grey 0.7, and 1/0.8/0); types 2 and 5 to 12 each have their own sprite in white.
	/// </summary>
	public virtual void convertTypeKeyToSpriteName(GameObject target,string typeKey)
	{
		string spName = null;
		// Unmatched keys keep these defaults: a null sprite name and an all-zero colour, which is
		// fully transparent.
		Color spCol = new Color();


		if (typeKey == "1")
		{
			spName = "achieve_reward_reague";
			spCol = new Color(0, 0, 0, 1);
		}
		else if (typeKey == "3")
		{
			spName = "achieve_reward_reague";
			spCol = new Color(0.7f, 0.7f, 0.7f, 1);
		}
		else if (typeKey == "4")
		{
			spName = "achieve_reward_reague";
			spCol = new Color(1, 0.8f, 0, 1);
		}
		else if (typeKey == "2")
		{
			spName = "achieve_reward_challenge";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "5")
		{
			spName = "achieve_reward_formation";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "6")
		{
			spName = "achieve_reward_friend";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "7")
		{
			spName = "achieve_reward_player";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "8")
		{
			spName = "achieve_reward_uniform";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "9")
		{
			spName = "achieve_reward_fw";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "10")
		{
			spName = "achieve_reward_mf";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "11")
		{
			spName = "achieve_reward_df";
			spCol = new Color(1, 1, 1, 1);
		}
		else if (typeKey == "12")
		{
			spName = "achieve_reward_gk";
			spCol = new Color(1, 1, 1, 1);
		}
			
		((UISprite)target.gameObject.GetComponent(typeof(UISprite))).spriteName = spName;
		((UIWidget)((UISprite)target.gameObject.GetComponent(typeof(UISprite)))).color = spCol;
		((UISprite)target.gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		

	}
	
	/// <summary>
	/// Click handler that amButtonReplace sets on claimable windows. It sends the claim for this
	/// window. On success it records the tutorial key, updates the totals and refreshes every
	/// existing group in place without rebuilding windows.
	/// </summary>
	public virtual IEnumerator onGetAMReward(GameObject button)
	{


		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetAchievementReward(button));

		// The refresh below runs only when the request sets result to 1.
		if (dataControlScript.result == 1)
		{
			//ここで、総更新する。

			//ここでチュートリアルの状態を保存しておく。
			if (!PlayerPrefs.HasKey("ttrAchievement"))
			{
				PlayerPrefs.SetInt("ttrAchievement", 1);
				Debug.Log("cache the ttrAchievement");
			}

			int amGet = UnityBuiltins.parseInt(dataControlScript.achievement_get_cnt.ToString());
			int amMax = UnityBuiltins.parseInt(dataControlScript.achievement_max_cnt.ToString());

			//ここで、リストのリネームする
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/left")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amGet);
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/right")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amMax);

			var isAllGet = false;


			var achievement = dataControlScript.achievement;

			var parent = ((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).transform;

			//メインのAMGroupを回すので、


			foreach (string group_key in achievement.Keys)
			{
				//ここでGroupのAMがあるか？

				Dictionary<string, object> groupObj = (Dictionary<string, object>)achievement[group_key];

				// The refresh relies on the windows made by createAMGroupList still being under
				// amGroupTable.
				if ((bool)((Component)parent).transform.Find(group_key))
				{
					((UILabel)((Component)((Component)parent).transform.Find(group_key + "/animPanel/outerWindowPanel/outerWIndowTable/CategoryLabel")).gameObject.GetComponent(typeof(UILabel))).text
						= convertGroupKeyToCategory(group_key);

					Transform target = ((Component)((Component)parent).transform.Find(group_key + "/animPanel/outerWindowPanel/outerWIndowTable/2/amTypeTable")).transform;


					var flg = amButtonReplace(groupObj, ((Component)target).transform, group_key);

					if (flg)
					{
						isAllGet = true;
					}
				}
			}
			if (isAllGet)
			{
				((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button";
				((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1, 1, 1, 1);
				((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;

			}
			else
			{
				((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button_ef";
				((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(0.5f, 0.5f, 0.5f, 1);
				((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
			}

			((UITable)((Component)parent).gameObject.GetComponent(typeof(UITable))).Reposition();


			yield return null;
		
		}
	}
	
	/// <summary>
	/// Claims all rewards in one request and, on success, runs the same in-place refresh as
	/// onGetAMReward without touching the tutorial key. The get-all button turns grey unless some
	/// type is still claimable.
	/// </summary>
	public virtual IEnumerator onGetALLAMReward(GameObject button)
	{
		
		
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetALLAchievementReward(button));

		if (dataControlScript.result == 1)
		{
			//ここで総更新する。

			int amGet = UnityBuiltins.parseInt(dataControlScript.achievement_get_cnt.ToString());
			int amMax = UnityBuiltins.parseInt(dataControlScript.achievement_max_cnt.ToString());

			//ここで、リストのリネームする
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/left")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amGet);
			((threeDigitReplaceScript)((Component)amPanel.transform.Find("draggablePanel/amRatePanel/right")).gameObject.GetComponent(typeof(threeDigitReplaceScript))).setNum(amMax);

			var achievement = dataControlScript.achievement;
			var isAllGet = false;

			var parent = ((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).transform;

			//メインのAMGroupを回すので、


			foreach (string group_key in achievement.Keys)
			{
				//ここでGroupのAMがあるか？

				Dictionary<string, object> groupObj = (Dictionary<string, object>)achievement[group_key];

				if ((bool)((Component)parent).transform.Find(group_key))
				{
					((UILabel)((Component)((Component)parent).transform.Find(group_key + "/animPanel/outerWindowPanel/outerWIndowTable/CategoryLabel")).gameObject.GetComponent(typeof(UILabel))).text
						= convertGroupKeyToCategory(group_key);
					
					Transform target = ((Component)((Component)parent).transform.Find(group_key + "/animPanel/outerWindowPanel/outerWIndowTable/2/amTypeTable")).transform;


					var flg = amButtonReplace(groupObj, ((Component)target).transform, group_key);

					if (flg)
					{
						isAllGet = true;
					}
				}
			}
			

			if (isAllGet)
			{
				((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button";
				((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(1, 1, 1, 1);
				((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = true;

			}
			else
			{
				((UISprite)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Background")).gameObject.GetComponent(typeof(UISprite)))).spriteName = "edit_setting_top_white_button_ef";
				((UILabel)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton/Label")).gameObject.GetComponent(typeof(UILabel)))).color = new Color(0.5f, 0.5f, 0.5f, 1);
				((BoxCollider)((Component)((Component)((Component)amPanel.transform.parent).transform.Find("otherAMHeaderPanel/getALLButton")).gameObject.GetComponent(typeof(BoxCollider)))).enabled = false;
			}

			((UITable)((Component)parent).gameObject.GetComponent(typeof(UITable))).Reposition();

			yield return null;

		}

	}
	
	/// <summary>
	/// Leaves the achievement screen. It runs the transition and moves the table away for later
	/// removal. It then asks this GameObject's scripts to rebuild the other-top window and status,
	/// and refreshes their counts.
	/// </summary>
	public virtual IEnumerator onBackOtherTop(GameObject button)
	{
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		destroyAMs();

		// RequireReceiver logs an error if no component on this GameObject has the named method.
		SendMessage("makeOtherTopWindow", SendMessageOptions.RequireReceiver);
		SendMessage("statusWindowInit", SendMessageOptions.RequireReceiver);
		((otherControlScript)this.gameObject.GetComponent(typeof(otherControlScript))).getOtherTopInfoCount();
	}

	/// <summary>
	/// Moves amGroupTable under destroysPanel and renames it lateDestroy. The rename keeps the
	/// moved table from being found by name again, and amPanel is left with no amGroupTable, so the
	/// next achievementInit builds a new one at once.
	/// </summary>
	public virtual void destroyAMs()
	{
		var destroys = GameObject.Find("destroysPanel").transform;

		if ((bool)((Component)amPanel.transform.Find("draggablePanel/amGroupTable")))
		{
			//　ここで、毎回親を書かえる	
			((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).transform.parent = ((Component)destroys).transform;
			((Component)destroys.transform.Find("amGroupTable")).gameObject.name = "lateDestroy";

		}
}

/// <summary>
/// Destroys amGroupTable two seconds later if it exists. The table is looked up again after the
/// wait, so it must still be under draggablePanel at that point.
/// </summary>
public virtual IEnumerator destroyAMs2()
{
	if ((bool)((Component)amPanel.transform.Find("draggablePanel/amGroupTable")))
	{
		yield return new WaitForSeconds(2f);
		UnityEngine.Object.Destroy(((Component)amPanel.transform.Find("draggablePanel/amGroupTable")).gameObject);
	}
}

/// <summary>
/// Sets the text of the reward popup's Label child; the two methods below do the same for the
/// get-all and complete popups.
/// </summary>
public virtual void setAmGetPopup(String message)
{
	((UILabel)((Component)((Component)amGetPopup).transform.Find("Label")).gameObject.GetComponent(typeof(UILabel)))
		.text = message;
}

public virtual void setAmAllGetPopup(String message)
{
	((UILabel)((Component)((Component)amAllGetPopup).transform.Find("Label")).gameObject.GetComponent(typeof(UILabel)))
		.text = message;
}

public virtual void setAmCompPopup(String message)
{
	((UILabel)((Component)((Component)amCompPopup).transform.Find("Label")).gameObject.GetComponent(typeof(UILabel)))
		.text = message;
}

/// <summary>
/// Points the button's transition at amCompPopup and starts it without waiting for it to finish.
/// </summary>
public virtual void onCompAM(GameObject button)
{
	((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).openPopUp = ((Component)amCompPopup).gameObject;
	StartCoroutine(((transitionButtonScript)(button.gameObject.GetComponent(typeof(transitionButtonScript)))).doTransition());
}



public virtual void Main()
{

}
}
