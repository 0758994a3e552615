/*
 * Adds to the game controller the coroutines that finish the tutorial, enter and redeem an inherit
 * code, and the rules that rate the main deck's strength and turn it into a level. Most coroutines
 * call a request on the dataControlScript component, wait for it, then branch on the shared static
 * dataControlScript.result, so each request must finish before result is read. The strength path
 * runs from playerForceCalculation through totalParamInFormation to areaID and stores its sum in
 * dataControlScript.playerForce. The last methods take string callbacks, store the value, and
 * raise a flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class gameControlScript : MonoBehaviour
{
	public virtual IEnumerator closeTutrialEditSettingWindow(GameObject button)
	{
		// The login bonus check runs first unless debug mode is on, so its data is fetched before
		// the end-of-tutorial request.
		if (!dataControlScript.loginBonusDebugMode)
		{
			yield return StartCoroutine(checkLoginBonus());
		}
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendEndTtr());
		// The end-of-tutorial request is sent again and again until the server answers with result
		// 1.
		while (dataControlScript.result != 1)
		{
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendEndTtr());
		}
		if (dataControlScript.result == 1)
		{
			PlayerPrefs.SetInt("ttrEnd", 1);
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetQRCampaign());
			// The web invite campaign is requested only when all three launch keys are stored.
			// Otherwise result is set to 1 so the loading panel below still hides.
			if (PlayerPrefs.HasKey("customURLLunch") && PlayerPrefs.HasKey("source_invite_id") && PlayerPrefs.HasKey("source_os_id"))
			{
				yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetWebInvitedCampaign());
			}
			else
			{
				dataControlScript.result = 1;
			}
			if (dataControlScript.result == 1)
			{
				NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);
			}
			UnityEngine.Debug.Log("cache the ttrEnd");
			try
			{
				// The tracking event is sent only on a device, not in the editor. Any exception it
				// throws is caught and ignored so the tutorial still closes.
				if (!Application.isEditor && (bool)(SystemInfo.operatingSystem.Contains("iPhone") || SystemInfo.operatingSystem.Contains("Android")))
				{
					Partytrack.sendEvent(507);
					PlayerPrefs.SetInt("LeagueRank", 1);
				}
			}
			catch (Exception)
			{
			}
			if ((UnityEngine.Object)(object)button != null)
			{
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
				StartCoroutine(((effectAnimScript)((UnityEngine.Component)UIControl.commonPanel.transform.Find("tutorialPanel/dev_tutorialEndPopUp/animPanel")).gameObject.GetComponent(typeof(effectAnimScript))).endAnim2());
			}
			// The short wait comes before the login bonus popups open.
			yield return new WaitForSeconds(0.4f);
			if (!RuntimeServices.EqualityOperator(dataControlScript.loginBonus, null))
			{
				yield return StartCoroutine(loginBonusInit());
			}
			if (!RuntimeServices.EqualityOperator(dataControlScript.eventLoginBonus, null))
			{
				yield return StartCoroutine(eventLoginBonusInit());
			}
		}
	}

	public virtual IEnumerator onInheritCodeButton(GameObject button)
	{
		// The inherit code panel is loaded and its transition prepared before the maintenance
		// state is asked for.
		yield return StartCoroutine(((loadControlScript)gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("enterInheritCodePanel", "enterInheritCodePanel", UIControl.commonPanel.transform, "LOGIN"));
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendAdmin(false));
		if (dataControlScript.result == 1)
		{
			// If maintenance marks the inherit code feature with 1, a notice is shown instead of
			// the panel.
			if (dataControlScript.maintenance_detail.ContainsKey("inherit_code") && RuntimeServices.EqualityOperator(dataControlScript.maintenance_detail["inherit_code"], 1))
			{
				yield return StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("810")));
			}
			else
			{
				yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			}
		}
	}

	public virtual void inputInheritPass(string pass)
	{
		inheritPass = pass;
	}

	public virtual void inputInheritCode(string code)
	{
		inheritCode = code;
	}

	public virtual IEnumerator onDateInheritButton(GameObject button)
	{
		// An empty code or an empty password each shows its own notice and stops before any
		// request is sent.
		if (inheritCode == string.Empty)
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("811")));
			yield break;
		}
		if (inheritPass == string.Empty)
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("812")));
			yield break;
		}
		if ((bool)SystemInfo.operatingSystem.Contains("iPhone"))
		{
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendExecuteInheritCode(inheritCode, inheritPass));
		}
		else
		{
			yield return StartCoroutine(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendExecuteInheritCode(inheritCode, inheritPass));
		}
		// On success every tutorial flag is set to 1 and saved before the game reloads, so the
		// redeemed account does not replay the tutorials. Results -2 and -3 show their own
		// notices, and any other result shows nothing.
		if (dataControlScript.result == 1)
		{
			PlayerPrefs.SetInt("gameInit", 1);
			PlayerPrefs.SetInt("ttrChallenge", 1);
			PlayerPrefs.SetInt("ttrEdit", 1);
			PlayerPrefs.SetInt("ttrLeague", 1);
			PlayerPrefs.SetInt("ttrScout", 1);
			PlayerPrefs.SetInt("ttrAchievement", 1);
			PlayerPrefs.SetInt("ttrEnd", 1);
			PlayerPrefs.SetInt("ttrGameInfo", 1);
			PlayerPrefs.Save();
			yield return StartCoroutine(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("813")));
			StartCoroutine(gameReload(1));
		}
		else if (dataControlScript.result == -2)
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("814")));
		}
		else if (dataControlScript.result == -3)
		{
			StartCoroutine(UIControl.openInfoPopUp(languageControlScript.getWord("815")));
		}
	}

	public virtual void playerForceCalculation()
	{
		// Only decks whose main_flg is "1" are summed. Each one overwrites playerForce, so the
		// last main deck enumerated sets the value.
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(DataControlBase.deck.Keys);
		while (enumerator.MoveNext())
		{
			string item = (string)enumerator.Current;
			Dictionary<string, object> deck = (Dictionary<string, object>)DataControlBase.deck[item];
			if (!(deck["main_flg"].ToString() == "1"))
			{
				continue;
			}
			string[] array = deck["set_player_ids"].ToString().Split(char.Parse(","));
			string key = deck["form_unique_id"].ToString();
			Dictionary<string, object> dictionary = (Dictionary<string, object>)((Dictionary<string, object>)dataControlScript.form[key])["form"];
			int num = 0;
			// The first 11 entries of set_player_ids are summed, and index i also picks that
			// player's position in the formation.
			for (int i = 0; i < 11; i++)
			{
				string index = array[i];
				Dictionary<string, object> playerObj = (Dictionary<string, object>)DataControlBase.player[index];
				num += totalParamInFormation(playerObj, i, dictionary);
			}
			dataControlScript.playerForce = num;
		}
	}

	/// <summary>
	/// A null player adds 0. Otherwise the player's area digit from fit_area_id scales the result.
	/// </summary>
	public virtual int totalParamInFormation(Dictionary<string, object> playerObj, int index, Dictionary<string, object> m_formData)
	{
		if (!RuntimeServices.EqualityOperator(playerObj, null))
		{
			int num = areaID(index, m_formData);
			string text = playerObj["fit_area_id"].ToString();
			int num2 = RuntimeServices.UnboxInt32(playerObj["total_param"]);
			// fit_area_id is left-padded with zeros to 13 characters, one digit per area, and area
			// n reads the digit at position n-1.
			while (text.Length < 13)
			{
				text = RuntimeServices.op_Addition("0", text.ToString());
			}
			int num3 = UnityBuiltins.parseInt(text.Substring(num - 1, 1));
			// Example: total_param 1000 and skill_point 50 give a factor of 0.7 + 0.15 = 0.85. A
			// fit digit of 9 keeps 1.0, so the result is 850. A fit of 0 gives 0.5, so the result
			// is 425. In area 13 the fit factor is 0.2 + 0.8*fit/9, so a fit of 0 gives 170.
			return (num != 13) ? Mathf.RoundToInt((float)num2 * (0.7f + (float)UnityBuiltins.parseInt(playerObj["skill_point"].ToString()) * 0.3f / 100f) * (0.5f + 0.5f * (float)num3 / 9f)) : Mathf.RoundToInt((float)num2 * (0.7f + (float)UnityBuiltins.parseInt(playerObj["skill_point"].ToString()) * 0.3f / 100f) * (0.2f + 0.8f * (float)num3 / 9f));
		}
		return 0;
	}

	public virtual int areaID(int index, Dictionary<string, object> m_formData)
	{
		// Both lists are comma-separated and indexed by the same player slot.
		string[] array = m_formData["pos_x_players"].ToString().Split(char.Parse(","));
		string[] array2 = m_formData["pos_y_players"].ToString().Split(char.Parse(","));
		int result = default(int);
		int num = UnityBuiltins.parseInt(array[index]);
		int num2 = UnityBuiltins.parseInt(array2[index]);
		// x is split into columns 0-29, 30-70 and 71-100. y is split into rows 0-19, 20-39, 40-64
		// and 65-79, giving areas 1 to 12 row by row. Example: x 10 and y 30 give area 4.
		if (num >= 0 && num < 30 && num2 >= 0 && num2 < 20)
		{
			result = 1;
		}
		else if (num >= 30 && num <= 70 && num2 >= 0 && num2 < 20)
		{
			result = 2;
		}
		else if (num > 70 && num <= 100 && num2 >= 0 && num2 < 20)
		{
			result = 3;
		}
		else if (num >= 0 && num < 30 && num2 >= 20 && num2 < 40)
		{
			result = 4;
		}
		else if (num >= 30 && num <= 70 && num2 >= 20 && num2 < 40)
		{
			result = 5;
		}
		else if (num > 70 && num <= 100 && num2 >= 20 && num2 < 40)
		{
			result = 6;
		}
		else if (num >= 0 && num < 30 && num2 >= 40 && num2 < 65)
		{
			result = 7;
		}
		else if (num >= 30 && num <= 70 && num2 >= 40 && num2 < 65)
		{
			result = 8;
		}
		else if (num > 70 && num <= 100 && num2 >= 40 && num2 < 65)
		{
			result = 9;
		}
		else if (num >= 0 && num < 30 && num2 >= 65 && num2 < 80)
		{
			result = 10;
		}
		else if (num >= 30 && num <= 70 && num2 >= 65 && num2 < 80)
		{
			result = 11;
		}
		else if (num > 70 && num <= 100 && num2 >= 65 && num2 < 80)
		{
			result = 12;
		}
		else if (num >= 30 && num <= 70 && num2 >= 80 && num2 <= 100)
		{
			result = 13;
		}
		return result;
	}

	public virtual int getUserLevel(int force)
	{
		// Each band of 100 below 2200 raises the level by one. Examples: 750 gives level 4, 1250
		// gives level 9, and anything above 2200 gives 19.
		return (0 < force && force < 499) ? 1 : ((500 < force && force < 599) ? 2 : ((600 < force && force < 699) ? 3 : ((700 < force && force < 799) ? 4 : ((800 < force && force < 899) ? 5 : ((900 < force && force < 999) ? 6 : ((1000 < force && force < 1099) ? 7 : ((1100 < force && force < 1199) ? 8 : ((1200 < force && force < 1299) ? 9 : ((1300 < force && force < 1399) ? 10 : ((1400 < force && force < 1499) ? 11 : ((1500 < force && force < 1599) ? 12 : ((1600 < force && force < 1699) ? 13 : ((1700 < force && force < 1799) ? 14 : ((1800 < force && force < 1899) ? 15 : ((1900 < force && force < 1999) ? 16 : ((2000 < force && force < 2099) ? 17 : ((2100 < force && force < 2199) ? 18 : ((2200 < force) ? 19 : 0))))))))))))))))));
	}

	public virtual void checkKindleDevice(string isKindle)
	{
		// The flag is set after the value is stored, so code that checks the flag finds the value
		// already there.
		isKindleString = isKindle;
		isKindleCheckCallBack = true;
	}

	public virtual void getBundleIdentifier(string packageName)
	{
		// The package name is stored before isGetPackageName is raised, in the same order as the
		// other callbacks.
		dataControlScript.bundle_identifier = packageName;
		isGetPackageName = true;
	}

	public virtual void callBackRestoreIdentifiers(string identifiers)
	{
		dataControlScript.restore_identifiers = identifiers;
		isCallback = true;
	}

	public virtual void Main()
	{
	}
}
