/*
 * Runs the start-up sequence after login. downloadStartDate repeats its server requests (login
 * bonuses, device registration, inherit code, QR campaign and data init) until the shared
 * dataControlScript.result reports success, then starts banner and character downloads. startGame
 * then handles account-stop messages, the comeback, daily and event login bonus popups, a weekly
 * reset, new-formation notices and the first screen. Every retry loop reads the static result that
 * each send call overwrites, so the calls are awaited one at a time. Most popup coroutines open a
 * panel, play its transition, fill it, then yield each frame until the panel is deactivated, so a
 * caller that yields on one resumes only after the player closes it.
 */
using UnityEngine;
using System;
using System.Text;
using System.Linq;
using System.Security;
using System.Collections;
using System.Collections.Generic;

public partial class gameControlScript : MonoBehaviour
{
	/// <summary>
	/// Starts one banner texture load per qualifying news entry. The loads run as separate
	/// coroutines and are not awaited, so this returns before any texture arrives.
	/// </summary>
	public virtual void downloadEventBunner()
	{
		foreach (Dictionary<string, object> dataObj in dataControlScript.news)
		{
			// An entry qualifies when its news_type is "1", its image_num is not "0" and timeCheck
			// accepts its start and end times. A missing key throws and stops the remaining
			// entries.
			if (dataObj["news_type"].ToString() == "1" && dataObj["image_num"].ToString() != "0" && gameObject.GetComponent<windowGeneratorScript>().timeCheck(dataObj["start_time"].ToString(), dataObj["end_time"].ToString()))
			{
				StartCoroutine(gameObject.GetComponent<dataControlScript>().loadBannerTexture(500, 250, dataObj["image_num"].ToString(), true));
			}
		}
	}

	/// <summary>
	/// Runs three request phases in a fixed order: comeback, regular, then event login bonus. Each
	/// phase repeats its request on the next frame until result is 1 or -1.
	/// </summary>
	public virtual IEnumerator checkLoginBonus()
	{
		while (true)
		{
			yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendComeBackLoginBonus());
			// -1 ends the phase just as 1 does, so the next phase runs either way. Any other code
			// sends the same request again.
			if (dataControlScript.result == 1 || dataControlScript.result == -1)
			{
				break;
			}
			yield return null;

		}

		while (true)
		{
			yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendLoginBonus());
			if (dataControlScript.result == 1 || dataControlScript.result == -1)
			{
				break;
			}
			yield return null;

		}
		while (true)
		{
			yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().sendEventLoginBonus());
			if (dataControlScript.result == 1 || dataControlScript.result == -1)
			{
				break;
			}
			yield return null;

		}
	}

	/// <summary>
	/// The bonus check runs only when PlayerPrefs holds ttrEnd and debug mode is off. It finishes
	/// before device registration starts.
	/// </summary>
	public virtual IEnumerator downloadStartDate()
	{
		if (PlayerPrefs.HasKey("ttrEnd") && !dataControlScript.loginBonusDebugMode)
			yield return StartCoroutine(checkLoginBonus());

		// The device code is sent when none is stored or the stored one differs from the current
		// deviceCode. Off Android, setDeviceCode blocks until the server accepts it.
		if (!dataControlScript.loginBonusDebugMode)
		{
			if (PlayerPrefs.HasKey("device_code"))
			{
				if (PlayerPrefs.GetString("device_code") != dataControlScript.deviceCode)
				{
					yield return StartCoroutine(setDeviceCode());
				}
			}
			else
			{
				yield return StartCoroutine(setDeviceCode());
			}
		}

		while (true)
		{
			// A result of -9 skips every request on that pass. The loop keeps waiting a frame at a
			// time and leaves only when result reads 1.
			if (dataControlScript.result != -9) {
				if (SystemInfo.operatingSystem.Contains ("Android")) {
					// On Android the inherit code is requested when the known code is empty, no
					// properties_code is stored, or the stored value differs from it.
					if (dataControlScript.existsUserInheritCode == string.Empty || !PlayerPrefs.HasKey ("properties_code") || PlayerPrefs.GetString ("properties_code") != dataControlScript.existsUserInheritCode) {
						yield return StartCoroutine (gameObject.GetComponent<dataControlScript> ().sendGetInheritCode ());
					}
				}
			
				yield return StartCoroutine (gameObject.GetComponent<dataControlScript> ().sendGetQRCampaign());
				// dataInit runs last on each pass, so its result is the one the check below sees.
				yield return StartCoroutine(gameObject.GetComponent<dataControlScript>().dataInit());
				Debug.Log (languageControlScript.getWord ("1282"));

			}
			if (dataControlScript.result == 1)
			{
				break;
			}
			yield return null;
		}

		// Reached only after a pass ended with result 1. The banner loads are fire-and-forget,
		// while the character bundle download is awaited.
		downloadEventBunner ();

		yield return StartCoroutine(downloadCharaAssetBundle());	//プリセットキャラクターのアセットバンドルのダウンロード
	}

	/// <summary>
	/// On Android this ends at once without sending anything. Elsewhere it retries until result is
	/// exactly 1; unlike the bonus loops, -1 does not end it.
	/// </summary>
	public virtual IEnumerator setDeviceCode()
	{
		if (!SystemInfo.operatingSystem.Contains("Android")){
			while (true)
			{
				yield return StartCoroutine(GetComponent<dataControlScript>().sendDeviceCode(true));
				if (dataControlScript.result == 1)
				{
					break;
				}
				yield return null;
			}
		}
	}

	public virtual IEnumerator startGame()
	{
		// stop_flg "1" shows the server message, if there is one, then reloads through
		// gameReload(0) and skips all of the normal start flow.
		if (DataControlBase.user.ContainsKey("stop_flg") && DataControlBase.user["stop_flg"].ToString() == "1")
		{
			if (DataControlBase.user.ContainsKey("message") && DataControlBase.user["message"] != null && DataControlBase.user["message"].ToString() != string.Empty) {
				yield return StartCoroutine (gameObject.GetComponent<UIControlScript> ().openNetworkErrorPopUp (DataControlBase.user ["message"].ToString ()));
			}
			yield return StartCoroutine(gameReload(0));
		}
		else
		{
			// stop_flg "2" or "3" only shows the message, then the normal flow continues.
			if (DataControlBase.user.ContainsKey("stop_flg")) {
				if (DataControlBase.user ["stop_flg"].ToString () == "2" || DataControlBase.user ["stop_flg"].ToString () == "3") {
					if (DataControlBase.user.ContainsKey ("message") && DataControlBase.user ["message"] != null && DataControlBase.user ["message"].ToString () != string.Empty) {
						yield return StartCoroutine (gameObject.GetComponent<UIControlScript> ().openNetworkErrorPopUp (DataControlBase.user ["message"].ToString ()));
					}
				}
			}

			if (dataControlScript.comeBackLoginBonus != null)
			{
				Dictionary<string, object> comeBackLoginObj = dataControlScript.comeBackLoginBonus["login_bonus"] as Dictionary<string, object>;
				// The start and end screens appear only when day_count is "1". The init screen
				// runs on every comeback-bonus day.
				if (comeBackLoginObj["day_count"].ToString() == "1") yield return StartCoroutine(comeBackLoginBonusStart());
				yield return StartCoroutine(comeBackLoginBonusInit());
				if (comeBackLoginObj["day_count"].ToString() == "1") yield return StartCoroutine(comeBackLoginBonusEnd());
			}
			// Each bonus popup is awaited, so they appear one after another, each after the
			// previous one is closed.
			if (dataControlScript.loginBonus != null) yield return StartCoroutine(loginBonusInit());
			if (dataControlScript.eventLoginBonus != null) yield return StartCoroutine(eventLoginBonusInit());

			if (PlayerPrefs.HasKey("chashedDateTime2"))
			{
				// Finds the Sunday that starts the week after the cached date. For a Wednesday,
				// "d" gives 3, so stepping back 3 days reaches Sunday and adding 7 gives the next
				// Sunday at midnight.
				DateTime newWeek = DateTime.Parse(PlayerPrefs.GetString("chashedDateTime2")).Date;
				newWeek = newWeek.AddDays(int.Parse(newWeek.DayOfWeek.ToString("d")) * -1).AddDays(7);
				// The timeShift seconds are applied both here and when the new timestamp is
				// stored, so the comparison and the saved value use the same shifted clock.
				if (DateTime.Now.AddSeconds(timeShift) >= newWeek)
				{
					PlayerPrefs.DeleteKey("WTHighlight");
					PlayerPrefs.DeleteKey("WTCeremony");
					PlayerPrefs.DeleteKey("WTHighlightAllChecked");
					// The timestamp is rewritten only when a week boundary has passed, so the
					// boundary stays tied to the week in which it was last written.
					PlayerPrefs.SetString("chashedDateTime2", DateTime.Now.AddSeconds(timeShift).ToString());
					yield return StartCoroutine(leagueRankCheck());
				}
				playerForceCalculation();
				int level = getUserLevel(dataControlScript.playerForce);
			}
			else PlayerPrefs.SetString("chashedDateTime2", DateTime.Now.AddSeconds(timeShift).ToString());


			// The formation check is skipped in the editor. checkDate starts without being
			// awaited.
			if (!Application.isEditor) yield return StartCoroutine(checkFormation());
			StartCoroutine(checkDate(false));

			if (!PlayerPrefs.HasKey("ttrGameInfo"))
			{
				// The flag is saved before the tutorial popup starts, so the popup appears on the
				// first launch only.
				PlayerPrefs.SetInt("ttrGameInfo", 1);
				StartCoroutine(openStartTutrialPopUp());
			}
			else if (UIControl.startSceneHub != null)
			{
				// A pending direct inherit opens the inherit page under the "other" menu. The flag
				// is then cleared so this happens once.
				if (startSceneHubScript.directInherit)
				{
					UIControl.menuButtonSpriteChange("other");
					StartCoroutine(gameObject.GetComponent<otherControlScript>().onOtherInheritButton(UIControl.direct_InheritPageButton.gameObject));
					startSceneHubScript.directInherit = false;
				}
				else if (PlayerPrefs.HasKey("ttrEnd")) yield return StartCoroutine(openInfoPopUp());
				else callWindowInit();
			}
			else if (PlayerPrefs.HasKey("ttrEnd")) yield return StartCoroutine(openInfoPopUp());
			else callWindowInit();
		}
	}

	public virtual void callWindowInit()
	{
		StartCoroutine(UIControl.windowInit());
	}

	/// <summary>
	/// Stores the received string as the inherit code and sets isCallback, which code waiting for
	/// this reply can poll.
	/// </summary>
	public virtual void callBackAndroidUserInfo(string userData)
	{
		dataControlScript.existsUserInheritCode = userData;
		isCallback = true;
	}

	public virtual void callBackAndroidExistsUserData(string userData)
	{
		// Only the exact strings "true" and "false" change existsUserFiles. Any other string
		// leaves it as it was but still sets isCallback.
		if (userData == "true") dataControlScript.existsUserFiles = true;
		else if (userData == "false") dataControlScript.existsUserFiles = false;
		isCallback = true;
	}

	/// <summary>
	/// Compares each current formation ID with the comma-separated list saved in form_ids. Each ID
	/// not in the list gets an awaited popup and is appended to newForm_ids. With no saved list,
	/// the current IDs are stored and no popups appear.
	/// </summary>
	public virtual IEnumerator checkFormation()
	{
		if (PlayerPrefs.HasKey("form_ids"))
		{
			string cachedFormIDs = PlayerPrefs.GetString("form_ids");
			// An empty saved string splits into one empty element, which matches no formation ID.
			String[] cachedFormIDArray = cachedFormIDs.Split(char.Parse(","));
			bool formCheck = false;

			foreach (Dictionary<string, object> formObj in dataControlScript.form.Values)
			{
				string formID = formObj["form_id"].ToString();
				bool cached = false;

				for (int i = 0; i < cachedFormIDArray.Length; i++)
				{
					if (formID == cachedFormIDArray[i]) {
						cached = true;
						break;
					}
				}

				if (!cached)
				{
					yield return StartCoroutine(openNewFormationPopUp(formObj["form_unique_id"].ToString()));
					formCheck = true;
					if (PlayerPrefs.HasKey("newForm_ids"))
					{
						string formIDs = PlayerPrefs.GetString("newForm_ids");
						formIDs += "," + formObj["form_id"].ToString();
						PlayerPrefs.SetString("newForm_ids", formIDs);
					}
					else
					{
						PlayerPrefs.SetString("newForm_ids", formObj["form_id"].ToString());
					}
				}
			}

			// form_ids is rewritten only when at least one new ID was found. That prevents the
			// same popups on the next start.
			if (formCheck) cashFormation();
		}
		else cashFormation();

		// Yields once more so the coroutine does not end in the same frame when there is nothing
		// new.
		yield return null;
	}

	/// <summary>
	/// Plays the new-formation effect and opens the formation info popup. It starts filling the
	/// popup without awaiting that, then waits until the popup is deactivated.
	/// </summary>
	public virtual IEnumerator openNewFormationPopUp(string formUniqueID)
	{
		eventControlScript.effectPanel = UIControl.commonPanel.transform.Find("newFormationPanel/effectPanel");
		eventControl.makeGoalEffect(newFormationPrefab, new Vector3 (0, 0, 0));
		((GameObject)UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject).SetActive(true);
		StartCoroutine(editControl.formationPopUpReplace(((GameObject)UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject).gameObject, formUniqueID));
		while (UIControl.editPanel.transform.Find("editPopUpPanel/editPopUpFormationInfo").gameObject.activeInHierarchy) yield return null;
	}

	public virtual IEnumerator onNewFormationPopUpButton(GameObject button)
	{
		yield return null;
		// Waits one frame before destroying the button's parent panel.
		Destroy(button.transform.parent.gameObject);
	}

	/// <summary>
	/// Joins every formation ID with commas and removes the trailing comma, so IDs 3 and 7 give
	/// "3,7," and then "3,7". Empty form data stores an empty string.
	/// </summary>
	public virtual void cashFormation()
	{
		string formIDs = string.Empty;
		Dictionary<string, object> formObj;
		foreach (object value in dataControlScript.form.Values)
		{
			formObj = (Dictionary<string, object>)value;
			formIDs += formObj["form_id"].ToString() + ",";
		}
		if (formIDs.Length > 0) formIDs = formIDs.Remove(formIDs.Length - 1);
		PlayerPrefs.SetString("form_ids", formIDs);
	}

	public virtual IEnumerator openDebugSettingPopUp()
	{
		// Loads the debug panel under commonPanel, activates it and plays its transition. It then
		// waits until the player closes it.
		yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("debugSettingPanel", "debugSettingPanel", UIControl.commonPanel.transform, "LOGIN"));

		UIControl.commonPanel.transform.Find("debugSettingPanel").gameObject.SetActive(true);
		yield return StartCoroutine(UIControl.commonPanel.transform.Find("debugSettingPanel").gameObject.GetComponent<transitionButtonScript>().doTransition());
	while (UIControl.commonPanel.transform.Find("debugSettingPanel").gameObject.activeInHierarchy) yield return null;
	}

	public virtual IEnumerator openInfoPopUp()
	{
		UIControl.commonPanel.transform.Find("infoPanel").gameObject.SetActive(true);
		yield return StartCoroutine(UIControl.commonPanel.transform.Find("infoPanel").gameObject.GetComponent<transitionButtonScript>().doTransition());

		Transform infoPanel = UIControl.commonPanel.transform.Find("infoPanel/otherInfoListPanel").transform;

		// The info list is built without being awaited. The loop below waits only for the player
		// to close the panel.
		StartCoroutine(gameObject.GetComponent<windowGeneratorScript>().makeInfoWindow(infoPanel, (UIDraggableCamera)infoPanel.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera)), false));

		while (UIControl.commonPanel.transform.Find("infoPanel").gameObject.activeInHierarchy) yield return null;
	}

	public virtual IEnumerator opneEventPopUp(GameObject button)
	{
		// Plays the transition attached to the pressed button, then starts building the event
		// list. Unlike the other popups, this returns without waiting for the panel to close.
		yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());

		Transform eventPanel = UIControl.commonPanel.transform.Find("eventPanel/otherEventListPanel").transform;
		StartCoroutine(gameObject.GetComponent<windowGeneratorScript>().makeEventWindow(eventPanel,  (UIDraggableCamera)eventPanel.transform.Find("Camera").gameObject.GetComponent(typeof(UIDraggableCamera))));
	}

	public virtual IEnumerator loginBonusInit()
	{
		yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("popUpLoginBonus", "popUpLoginBonus", UIControl.commonPanel.transform.Find("commonPopUpPanel"), new Vector3(-2000, 1984, -660), new Vector3(1, 1, 1), "LOGIN"));

		popUpLoginBonus = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpLoginBonus");
		popUpLoginBonus.gameObject.SetActive(true);
		yield return StartCoroutine(popUpLoginBonus.gameObject.GetComponent<transitionButtonScript>().doTransition());

		Dictionary<string, object> loginBonusObj = dataControlScript.loginBonus["login_bonus"] as Dictionary<string, object>;
		// Turns the running day count into a stamp position from 1 to 7. Day 9 gives 2, and day 14
		// gives 0, which becomes 7.
		int loginCount = int.Parse(loginBonusObj["day_count"].ToString()) % 7;
		if (loginCount == 0) loginCount = 7;

		// Counts up to 7 use words 780 and 782. Later counts use 783 and 784, each label carrying
		// the position within the week.
		if (int.Parse(loginBonusObj["day_count"].ToString()) <= 7)
		{
			popUpLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("780") + loginCount + languageControlScript.getWord("781");
			popUpLoginBonus.transform.Find("topPanel/bonusLabel2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("782");
		}
		else
		{
			popUpLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("783") + loginCount + languageControlScript.getWord("781");
			popUpLoginBonus.transform.Find("topPanel/bonusLabel2").gameObject.GetComponent<UILabel>().text = languageControlScript.getWord("784");
		}

		loginBonusListReplace(dataControlScript.loginBonus["login_bonus_list"] as List<object>, popUpLoginBonus, 0, 0);
		makeLoginBonusGetStamp(loginCount, popUpLoginBonus);
		loginBonusGotItemReplace(loginBonusObj, popUpLoginBonus);

		while (popUpLoginBonus.gameObject.activeInHierarchy) yield return null;
	}

	public virtual IEnumerator eventLoginBonusInit()
	{
		yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("popUpEventLoginBonus", "popUpEventLoginBonus", UIControl.commonPanel.transform.Find("commonPopUpPanel"), new Vector3(-2000, 1984, -660), new Vector3(1, 1, 1), "LOGIN"));

		popUpEventLoginBonus = UIControl.commonPanel.transform.Find("commonPopUpPanel/popUpEventLoginBonus");
		popUpEventLoginBonus.gameObject.SetActive(true);
		yield return StartCoroutine(popUpEventLoginBonus.gameObject.GetComponent<transitionButtonScript>().doTransition());

		Dictionary<string, object> loginBonusObj = dataControlScript.eventLoginBonus["login_bonus"] as Dictionary<string, object>;
		// The raw day count, not a position within the page, is passed to the stamp below.
		int loginCount = int.Parse(loginBonusObj["day_count"].ToString());

		List<object> login_bonus_list = dataControlScript.eventLoginBonus["login_bonus_list"] as List<object>;
		int list_size = login_bonus_list.Count;
		// Selects the block of up to ten entries that holds the current day. For day 23 and a list
		// of 25, bonusIndex is 22/10 = 2, so min is 20 and max is 29, clamped to 24. Integer
		// division truncates toward zero, so a day count of 0 also selects the first block.
		int bonusIndex = (loginCount - 1) / 10;
		int fraction = list_size % 10;
		int login_min = 10 * bonusIndex;
		int login_max = login_min + 9;

		// The clamp keeps the last block within the list. If login_min is already past the end,
		// max falls below min and the block is empty.
		if (login_max >= list_size) login_max = list_size - 1;

		object[] login_bonus_arr = login_bonus_list.ToArray();
		List<object> convert_login_List = new List<object>();

		for (int login_index = login_min; login_index <= login_max; login_index++)
		{
			convert_login_List.Add(login_bonus_arr[login_index]);
		}

		// A direct cast, so a title that is not a string throws.
		popUpEventLoginBonus.transform.Find("topPanel/bonusLabel1").gameObject.GetComponent<UILabel>().text = (string)dataControlScript.eventLoginBonus["title"];

		loginBonusListAlign(convert_login_List, popUpEventLoginBonus);
		loginBonusListReplace(convert_login_List, popUpEventLoginBonus, 1, bonusIndex);
		makeLoginBonusGetStamp(loginCount, popUpEventLoginBonus);
		loginBonusGotItemReplace(loginBonusObj, popUpEventLoginBonus);

		while (popUpEventLoginBonus.gameObject.activeInHierarchy) yield return null;
	}

	public virtual IEnumerator comeBackLoginBonusStart()
	{
		yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObject("camebackLoginStart", "camebackLoginStart", UIControl.commonPanel.transform.Find("commonPopUpPanel"), new Vector3(-2000, 1984, -660), new Vector3(1, 1, 1), "LOGIN"));

		Transform popUpComeBackLoginBonusStart = UIControl.commonPanel.transform.Find("commonPopUpPanel/camebackLoginStart");
		popUpComeBackLoginBonusStart.gameObject.SetActive(true);
		yield return StartCoroutine(popUpComeBackLoginBonusStart.gameObject.GetComponent<transitionButtonScript>().doTransition());

		if (dataControlScript.comeBackLoginBonus.ContainsKey("login_bonus_log") && dataControlScript.comeBackLoginBonus["login_bonus_log"] != null && dataControlScript.comeBackLoginBonus["login_bonus_log"].ToString() != string.Empty)
		{
			Dictionary<string, object> loginBonusObj = dataControlScript.comeBackLoginBonus["login_bonus_log"] as Dictionary<string, object>;
			// The start label is replaced only when the comeback data holds a log with a non-empty
			// fast_message. Otherwise the panel keeps its loaded text.
			if (loginBonusObj.ContainsKey("fast_message") && loginBonusObj["fast_message"] != null && loginBonusObj["fast_message"].ToString() != string.Empty) popUpComeBackLoginBonusStart.transform.Find("animPanel/labelPanel/Label").gameObject.GetComponent<UILabel>().text = loginBonusObj["fast_message"].ToString();
		}

		Component[] animObjects = popUpComeBackLoginBonusStart.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
		// Starts every effectAnimScript animation under the panel in parallel without awaiting
		// them. The loop below waits for the player to close the panel.
		for(int i = 0, l = animObjects.Length; i < l; i++) StartCoroutine(((effectAnimScript)animObjects[i]).startAnim());

		while (popUpComeBackLoginBonusStart.gameObject.activeInHierarchy) yield return null;
	}
}
