/*
 * Drives an in-game debug settings panel. Awake finds the scene object "gameController" and its
 * UIControlScript, and later steps fetch the data, league, game and widget scripts from that same
 * object. Most UI callbacks only store a choice in a field or a static flag on dataControlScript.
 * otherDebugPanelInit fills the day and time sliders from the current state and sets optionReady,
 * and only after that do slider callbacks act. setSetting applies the stored choices: cache
 * clearing, server change and user ID prefs. Both the start button and the asset check run it
 * first and stop if it returns -1.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Extensions = UnityScript.Lang.Extensions;

[Serializable]
public class debugScript : MonoBehaviour
{
	public int timeShift;

	/// <summary>
	/// Transform of the scene object "gameController". The dataControlScript, leagueControlScript,
	/// gameControlScript and widgetControlScript components are all fetched from it.
	/// </summary>
	private Transform gameController;

	/// <summary>
	/// setSetting reads the first character of this value, so it must be non-empty by then. A
	/// leading "-" makes setSetting refuse to proceed.
	/// </summary>
	private string serverURL;

	private string FCServerURL;

	private string user_id;

	/// <summary>
	/// When both cacheDelete and cacheOnlyDelete are set, the full delete runs and the
	/// PlayerPrefs-only delete is skipped.
	/// </summary>
	private bool cacheDelete;

	private bool cacheOnlyDelete;

	private bool promotionWiondow;

	private bool newFormationWindow;

	private UIControlScript UIControl;

	/// <summary>
	/// Keeps the sign of gameControlScript.timeShift, because the time slider only holds the
	/// magnitude.
	/// </summary>
	private bool timeShiftSignPlus;

	/// <summary>
	/// Stays false until otherDebugPanelInit runs, so slider events fired while the panel is being
	/// built are ignored.
	/// </summary>
	private bool optionReady;

	private string playerImgIDs;

	/// <summary>
	/// Filled by onAssetCheckButton with IDs padded to four characters. Next/back browse it using
	/// playerIDIndex as the cursor.
	/// </summary>
	private string[] playerIDList;

	private int playerIDIndex;

	private bool noImagePlayerAcceptDebug;

	/// <summary>
	/// PlayerPrefs key that selectedDeleteCacheKey removes once. An empty value or a leading "-"
	/// means no key is selected.
	/// </summary>
	[SerializeField]
	private string deleteCacheKey;

	public debugScript()
	{
		serverURL = string.Empty;
		FCServerURL = string.Empty;
		user_id = string.Empty;
		newFormationWindow = true;
		timeShiftSignPlus = true;
		playerImgIDs = string.Empty;
		noImagePlayerAcceptDebug = true;
		deleteCacheKey = string.Empty;
	}

	public virtual void Awake()
	{
		// Needs a scene object named "gameController"; without one, reading .transform throws.
		if (Application.isEditor)
		{
			dataControlScript.debugMode = true;
		}
		gameController = GameObject.Find("gameController").transform;
		UIControl = ((UIControlScript)((Component)gameController).gameObject.GetComponent("UIControlScript"));
	}

	public virtual void Update()
	{
	}

	public virtual void otherDebugPanelInit()
	{
		optionReady = true;
		// Day index over 6 maps to a slider value, e.g. Wednesday (3) gives 0.5, which
		// onDayOfWeekChange reads back as Wednesday.
		float num = UnityBuiltins.parseFloat((int)leagueControlScript.dayOfWeek) / 6f;
		((UISlider)((Component)((Component)UIControl.otherPanel).transform.Find("otherDebugPanel/timeSettingPanel/sliderSetPrefab1/Slider")).gameObject.GetComponent(typeof(UISlider))).sliderValue = num;
		// Called only after optionReady is set, so it actually updates the label and the league
		// dates.
		onDayOfWeekChange(num);
		// The sign is stored apart from the slider, which only receives the absolute value.
		if (gameControlScript.timeShift >= 0)
		{
			timeShiftSignPlus = true;
		}
		else
		{
			timeShiftSignPlus = false;
		}
		((UISlider)((Component)((Component)UIControl.otherPanel).transform.Find("otherDebugPanel/timeSettingPanel/sliderSetPrefab2/Slider")).gameObject.GetComponent(typeof(UISlider))).sliderValue = UnityBuiltins.parseFloat(Mathf.Abs(gameControlScript.timeShift)) / 86400f;
		setTimeLabel();
	}

	/// <summary>
	/// Builds the label from a prefix word, a sign, then hours, minutes and seconds, each
	/// zero-padded to two digits with its unit word. For example, 3725 seconds gives 01, 02 and 05.
	/// It then passes the signed shift on to dataControlScript.getTimeShift.
	/// </summary>
	public virtual void setTimeLabel()
	{
		UILabel uILabel = (UILabel)((Component)((Component)UIControl.otherPanel).transform.Find("otherDebugPanel/timeSettingPanel/sliderSetPrefab2/timeLabel")).gameObject.GetComponent(typeof(UILabel));
		uILabel.text = languageControlScript.getWord("1072");
		if (timeShiftSignPlus)
		{
			uILabel.text = RuntimeServices.op_Addition(uILabel.text, " ＋ ");
		}
		else
		{
			uILabel.text = RuntimeServices.op_Addition(uILabel.text, languageControlScript.getWord("1073"));
		}
		int num = Mathf.Abs(gameControlScript.timeShift);
		uILabel.text = RuntimeServices.op_Addition(uILabel.text, RuntimeServices.op_Addition(Mathf.Floor(num / 3600).ToString("00"), languageControlScript.getWord("429")));
		uILabel.text = RuntimeServices.op_Addition(uILabel.text, RuntimeServices.op_Addition((num % 3600 / 60).ToString("00"), languageControlScript.getWord("1337")));
		uILabel.text = RuntimeServices.op_Addition(uILabel.text, RuntimeServices.op_Addition((num % 60).ToString("00"), languageControlScript.getWord("1074")));
		((dataControlScript)((Component)gameController).gameObject.GetComponent(typeof(dataControlScript))).getTimeShift(gameControlScript.timeShift);
	}

	/// <summary>
	/// Flips the flag and negates the shift together so they stay consistent. At a shift of zero,
	/// only the flag changes.
	/// </summary>
	public virtual void toggleTimeShiftSign()
	{
		if (timeShiftSignPlus)
		{
			timeShiftSignPlus = false;
		}
		else
		{
			timeShiftSignPlus = true;
		}
		gameControlScript.timeShift *= -1;
		setTimeLabel();
	}

	public virtual void toggleFPSCheck(bool isChecked)
	{
		((showFPSScript)((Component)this).gameObject.GetComponent(typeof(showFPSScript))).enabled = isChecked;
	}

	public virtual void toggleChallengeDebugMode(bool isChecked)
	{
		dataControlScript.challengeDebugMode = isChecked;
	}

	public virtual void toggleCasheDeleteCheck(bool isChecked)
	{
		cacheDelete = isChecked;
	}

	public virtual void toggleCasheOnlyDeleteCheck(bool isChecked)
	{
		cacheOnlyDelete = isChecked;
	}

	public virtual void toggleNewFormationWindow(bool isNewForm)
	{
		newFormationWindow = isNewForm;
	}

	public virtual void togglePromotionWindowCheck(bool isChecked)
	{
		promotionWiondow = isChecked;
	}

	public virtual void toggleLoginBonusCheck(bool isChecked)
	{
		dataControlScript.loginBonusDebugMode = isChecked;
	}

	public virtual void toggleInheritDebugCheck(bool isChecked)
	{
		dataControlScript.inheritDebugMode = isChecked;
	}

	public virtual void toggleRewardSandBoxCheck(bool isChecked)
	{
		dataControlScript.rewardSandBox = isChecked;
	}

	public virtual void onServerSelectList(string selected)
	{
		serverURL = selected;
	}

	public virtual void onDeleteCacheSelectList(string selected)
	{
		deleteCacheKey = selected;
	}

	public virtual void onFCServerSelectList(string selected)
	{
		FCServerURL = selected;
	}

	public virtual void onUserIDInput(string id)
	{
		user_id = id;
	}

	public virtual void onImageIDInput(string id)
	{
		playerImgIDs = id;
	}

	/// <summary>
	/// Slider bands are uneven: up to 0.1 Sunday, 0.2 Monday, 0.4 Tuesday, 0.6 Wednesday, 0.8
	/// Thursday, 0.9 Friday, above that Saturday. The init value of day/6 lands in the right band
	/// for every day.
	/// </summary>
	public virtual void onDayOfWeekChange(float value)
	{
		if (optionReady)
		{
			UILabel uILabel = (UILabel)((Component)((Component)UIControl.otherPanel).transform.Find("otherDebugPanel/timeSettingPanel/sliderSetPrefab1/dayOfWeekLabel")).gameObject.GetComponent(typeof(UILabel));
			if (!(value > 0.1f))
			{
				uILabel.text = languageControlScript.getWord("1075");
				leagueControlScript.dayOfWeek = DayOfWeek.Sunday;
			}
			else if (!(value > 0.2f))
			{
				uILabel.text = languageControlScript.getWord("1076");
				leagueControlScript.dayOfWeek = DayOfWeek.Monday;
			}
			else if (!(value > 0.4f))
			{
				uILabel.text = languageControlScript.getWord("1077");
				leagueControlScript.dayOfWeek = DayOfWeek.Tuesday;
			}
			else if (!(value > 0.6f))
			{
				uILabel.text = languageControlScript.getWord("1078");
				leagueControlScript.dayOfWeek = DayOfWeek.Wednesday;
			}
			else if (!(value > 0.8f))
			{
				uILabel.text = languageControlScript.getWord("1079");
				leagueControlScript.dayOfWeek = DayOfWeek.Thursday;
			}
			else if (!(value > 0.9f))
			{
				uILabel.text = languageControlScript.getWord("1080");
				leagueControlScript.dayOfWeek = DayOfWeek.Friday;
			}
			else
			{
				uILabel.text = languageControlScript.getWord("1081");
				leagueControlScript.dayOfWeek = DayOfWeek.Saturday;
			}
			((leagueControlScript)((Component)gameController).gameObject.GetComponent(typeof(leagueControlScript))).changeLeagueDateReadyToFalse();
			((leagueControlScript)((Component)gameController).gameObject.GetComponent(typeof(leagueControlScript))).getDateForTwoWeeks();
		}
	}

	public virtual void onTimeChange(float value)
	{
		if (optionReady)
		{
			// Turns the slider fraction into seconds. For example, 0.25 gives 21600 seconds, which
			// is 6 hours; the stored sign is applied next.
			gameControlScript.timeShift = UnityBuiltins.parseInt(value * 86400);
			if (!timeShiftSignPlus)
			{
				gameControlScript.timeShift *= -1;
			}
			setTimeLabel();
		}
	}

	/// <summary>
	/// Clears caches and form keys like setSetting does, but does not change the server or the user
	/// ID. It then restarts the game through gameReload(1).
	/// </summary>
	public virtual void onReloadButton()
	{
		if (cacheDelete)
		{
			deleteCache();
		}
		else if (cacheOnlyDelete)
		{
			deleteCacheOnly();
		}
		if (newFormationWindow)
		{
			PlayerPrefs.DeleteKey("form_ids");
			PlayerPrefs.DeleteKey("newForm_ids");
		}
		selectedDeleteCacheKey();
		StartCoroutine_Auto(((gameControlScript)((Component)gameController).gameObject.GetComponent(typeof(gameControlScript))).gameReload(1));
	}

	/// <summary>
	/// Clears the static user ID and account code, Unity's asset cache and every PlayerPrefs key.
	/// On Android it also writes an empty string through GetUserData.
	/// </summary>
	public virtual void deleteCache()
	{
		dataControlScript.userID = string.Empty;
		dataControlScript.accountCode = string.Empty;
		Caching.CleanCache();
		PlayerPrefs.DeleteAll();
		if (SystemInfo.operatingSystem.Contains("Android") && SystemInfo.operatingSystem.Contains("Android"))
		{
			GetUserData.saveAndroidUserData("/pokesakaProperties/data", "/debugproperties", string.Empty);
		}
	}

	public virtual void deleteCacheOnly()
	{
		PlayerPrefs.DeleteAll();
	}

	/// <summary>
	/// Returns -1 after showing a popup when the server choice starts with "-", and returns 1 once
	/// all settings are applied.
	/// </summary>
	public virtual int setSetting()
	{
		if (serverURL.Substring(0, 1) == "-")
		{
			StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("1082")));
			return -1;
		}
		// Deletion runs before the user_id keys are written below, so PlayerPrefs.DeleteAll cannot
		// wipe them.
		if (cacheDelete)
		{
			deleteCache();
		}
		else if (cacheOnlyDelete)
		{
			deleteCacheOnly();
		}
		if (newFormationWindow)
		{
			PlayerPrefs.DeleteKey("form_ids");
			PlayerPrefs.DeleteKey("newForm_ids");
		}
		dataControlScript.noImagePlayerAccept = noImagePlayerAcceptDebug;
		// Replaces the separately chosen FC server with serverURL, so changeServer receives the
		// same URL twice.
		FCServerURL = serverURL;
		((dataControlScript)((Component)gameController).gameObject.GetComponent(typeof(dataControlScript))).changeServer(serverURL, FCServerURL);
		// With an ID entered, it stores the ID and sets the init and tutorial flags to 1 before
		// updating the static user ID.
		if (user_id != string.Empty)
		{
			PlayerPrefs.SetString("user_id", user_id);
			PlayerPrefs.SetInt("gameInit", 1);
			PlayerPrefs.SetInt("ttrGameInfo", 1);
			PlayerPrefs.SetInt("ttrChallenge", 1);
			PlayerPrefs.SetInt("ttrLeague", 1);
			PlayerPrefs.SetInt("ttrScout", 1);
			PlayerPrefs.SetInt("ttrEdit", 1);
			dataControlScript.userID = user_id;
		}
		if (promotionWiondow)
		{
			// Writes a fixed timestamp string under this key when the promotion option is checked.
			PlayerPrefs.SetString("chashedDateTime2", "04/20/2013 13:18:04");
		}
		return 1;
	}

	/// <summary>
	/// Waits for the transition only in guideScene. It then starts the main scene load without
	/// waiting and resets the one-shot flags to their defaults.
	/// </summary>
	public virtual IEnumerator onDebugSettingStartButton(GameObject button)
	{
		if (setSetting() == 1)
		{
			if (Application.loadedLevelName == "guideScene")
			{
				yield return StartCoroutine_Auto(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
			StartCoroutine_Auto(((gameControlScript)((Component)gameController).gameObject.GetComponent(typeof(gameControlScript))).mainGameSceneLoad());
			cacheDelete = false;
			cacheOnlyDelete = false;
			newFormationWindow = true;
			selectedDeleteCacheKey();
		}
	}

	/// <summary>
	/// With no IDs entered, it shows popup word 1085. Otherwise it runs setSetting, then queues a
	/// download for each missing character bundle and shows progress until the bundle queue is
	/// empty.
	/// </summary>
	public virtual IEnumerator onAssetCheckButton()
	{
		if (playerImgIDs != string.Empty)
		{
			if (setSetting() == 1)
			{
				int downloadFlag = 1;
				// Reset before downloads start, so the final popup counts only errors from this
				// run.
				dataControlScript.errorNum = 0;
				playerIDList = playerImgIDs.Split(char.Parse(","));
				string[] array = playerIDList;
				int num = array.Length;
				for (int i = 0; i < num; i++)
				{
					while (Extensions.get_length(array[i]) < 4)
					{
						// The padding writes back into playerIDList, because array is the same
						// array. For example, "7" becomes "0007" and the bundle checked is
						// "0007_00".
						array[i] = (string)RuntimeServices.op_Addition("0", array[i].ToString());
					}
					if (((dataControlScript)((Component)gameController).gameObject.GetComponent(typeof(dataControlScript))).checkCharacterAssetBundle(RuntimeServices.op_Addition(array[i], "_00"), downloadFlag))
					{
						Debug.Log(RuntimeServices.op_Addition(array[i], languageControlScript.getWord("775")));
					}
					else
					{
						StartCoroutine_Auto(((dataControlScript)((Component)gameController).gameObject.GetComponent(typeof(dataControlScript))).loadCharacterAssetBundle(RuntimeServices.op_Addition(array[i], "_00"), downloadFlag, false));
					}
				}
				// If nothing is queued, for instance because every bundle was already present, no
				// progress panel or popup is shown.
				if (dataControlScript.characterAssetBundle.Count >= 1)
				{
					Transform downloadPanel = ((Component)((Component)UIControl.commonPanel).transform.Find("downloadPanel")).transform;
					int defCount = dataControlScript.characterAssetBundle.Count;
					((Component)downloadPanel).gameObject.SetActive(true);
					((UILabel)((Component)((Component)downloadPanel).transform.Find("progressLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition("0 / ", defCount);
					((Component)((Component)downloadPanel).transform.Find("text2")).gameObject.SetActive(false);
					((Component)((Component)downloadPanel).transform.Find("text3")).gameObject.SetActive(false);
					((Component)((Component)downloadPanel).transform.Find("text1")).gameObject.SetActive(true);
					// Polls the queue size each frame. For example, with 5 queued and 3 left, the
					// label reads "2 / 5" and the bar shows 0.4. text1 switches to text2 at the
					// first change.
					while (dataControlScript.characterAssetBundle.Count >= 1)
					{
						if (dataControlScript.characterAssetBundle.Count != defCount && !((Component)((Component)downloadPanel).transform.Find("text2")).gameObject.activeInHierarchy)
						{
							((Component)((Component)downloadPanel).transform.Find("text1")).gameObject.SetActive(false);
							((Component)((Component)downloadPanel).transform.Find("text2")).gameObject.SetActive(true);
						}
						((UILabel)((Component)((Component)downloadPanel).transform.Find("progressLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(defCount - dataControlScript.characterAssetBundle.Count, " / "), defCount);
						((UISlider)((Component)((Component)downloadPanel).transform.Find("progressBar")).gameObject.GetComponent(typeof(UISlider))).sliderValue = 1f - (float)dataControlScript.characterAssetBundle.Count / UnityBuiltins.parseFloat(defCount);
						yield return null;
					}
					((UISlider)((Component)((Component)downloadPanel).transform.Find("progressBar")).gameObject.GetComponent(typeof(UISlider))).sliderValue = 1f;
					((UILabel)((Component)((Component)downloadPanel).transform.Find("progressLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(defCount, " / "), defCount);
					((Component)((Component)downloadPanel).transform.Find("text2")).gameObject.SetActive(false);
					((Component)((Component)downloadPanel).transform.Find("text3")).gameObject.SetActive(true);
					// Leaves the finished state with text3 on screen for one frame before the
					// panel is hidden.
					yield return null;
					((Component)downloadPanel).gameObject.SetActive(false);
					// Shows the error count with word 1083 if any download failed; otherwise it
					// shows word 1084.
					if (dataControlScript.errorNum >= 1)
					{
						StartCoroutine_Auto(UIControl.openInfoPopUp(RuntimeServices.op_Addition(dataControlScript.errorNum, languageControlScript.getWord("1083"))));
					}
					else
					{
						StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("1084")));
					}
				}
			}
		}
		else
		{
			StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("1085")));
		}
	}

	/// <summary>
	/// Does nothing until an asset check has filled the list. An out-of-range index wraps to 0. The
	/// entry is shown first and the index then moves on, so it ends up pointing past the shown
	/// entry.
	/// </summary>
	public virtual void onPlayerCheckNextButton(GameObject button)
	{
		if (!RuntimeServices.EqualityOperator(playerIDList, null))
		{
			if (playerIDIndex >= Extensions.get_length(playerIDList) || playerIDIndex < 0)
			{
				playerIDIndex = 0;
			}
			string text = playerIDList[playerIDIndex];
			while (Extensions.get_length(text) < 4)
			{
				text = (string)RuntimeServices.op_Addition("0", text.ToString());
			}
			debugPlayerPanelReplace();
			playerIDIndex++;
		}
	}

	/// <summary>
	/// An index of 0 or less, or one past the end, wraps to the last entry. For example, with 3 IDs
	/// and index 0, it shows entry 2 and leaves the index at 1.
	/// </summary>
	public virtual void onPlayerCheckBackButton(GameObject button)
	{
		if (!RuntimeServices.EqualityOperator(playerIDList, null))
		{
			if (playerIDIndex <= 0 || playerIDIndex >= Extensions.get_length(playerIDList))
			{
				playerIDIndex = Extensions.get_length(playerIDList) - 1;
			}
			debugPlayerPanelReplace();
			playerIDIndex--;
		}
	}

	/// <summary>
	/// Requires playerIDIndex to be within the list. It shows the ID with "_00", a counter of
	/// index+1 over the length, and swaps the panel sprite using the padded ID.
	/// </summary>
	public virtual void debugPlayerPanelReplace()
	{
		string text = playerIDList[playerIDIndex];
		while (Extensions.get_length(text) < 4)
		{
			text = (string)RuntimeServices.op_Addition("0", text.ToString());
		}
		((UILabel)((Component)((Component)UIControl.commonPanel).transform.Find("debugSettingPanel/playerPanel/playerIDLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(playerIDList[playerIDIndex], "_00");
		((UILabel)((Component)((Component)UIControl.commonPanel).transform.Find("debugSettingPanel/playerPanel/NOLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(playerIDIndex + 1, " / "), Extensions.get_length(playerIDList));
		((widgetControlScript)((Component)gameController).gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(text, ((Component)((Component)UIControl.commonPanel).transform.Find("debugSettingPanel/playerPanel")).gameObject, 1);
	}

	public virtual void selectedDeleteCacheKey()
	{
		// Deletes the selected key and then clears the field, so a later reload or start does not
		// delete it again.
		if (!RuntimeServices.EqualityOperator(deleteCacheKey, string.Empty) && deleteCacheKey.Substring(0, 1) != "-")
		{
			PlayerPrefs.DeleteKey(deleteCacheKey);
			deleteCacheKey = string.Empty;
		}
	}

	public virtual void toggleNoPlayerImageAcceptCheck(bool isChecked)
	{
		noImagePlayerAcceptDebug = isChecked;
	}

	public virtual void Main()
	{
	}
}
