/*
 * Coroutine flow that, for a player with a user ID, first makes sure the server has a device code
 * and has returned the user info, then shows a guide message, opens a store page and reloads the
 * game. Players without a user ID skip straight to the message. Each request is repeated until
 * dataControlScript.result is 1, so the flow does not go on without a successful reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class guideControlScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so guideToNewAPP relies on Awake having run first.
	/// </summary>
	private UIControlScript UIControl;

	public guideControlScript()
	{
	}

	public virtual void Awake()
	{
		UIControl = (UIControlScript)gameObject.GetComponent(typeof(UIControlScript));
	}

	public virtual IEnumerator guideStart()
	{
		if (dataControlScript.userID != string.Empty)
		{
			// The device code is sent only when no "device_code" preference is stored yet.
			if (!PlayerPrefs.HasKey("device_code"))
			{
				while (true)
				{
					yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendDeviceCode(true));
					if (dataControlScript.result == 1)
					{
						break;
					}
				}
			}
			// User info is fetched because guideToNewAPP reads team_name and invite_id from
			// DataControlBase.user.
			while (true)
			{
				yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendGetMyUserinfo());
				if (dataControlScript.result == 1)
				{
					break;
				}
			}
		}
		StartCoroutine_Auto(guideToNewAPP());
	}

	public virtual IEnumerator guideToNewAPP()
	{
		NGUITools.SetActive(UIControl.loadingPanel.gameObject, false);
		string guideMessage = languageControlScript.getWord("816");
		// Builds: word 816, then word 817, team name, word 818, invite ID and word 819.
		if (dataControlScript.userID != string.Empty) guideMessage = RuntimeServices.op_Addition(guideMessage, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(languageControlScript.getWord("817"), ((Dictionary<string, object>) DataControlBase.user)["team_name"].ToString()), languageControlScript.getWord("818")), ((Dictionary<string, object>) DataControlBase.user)["invite_id"].ToString()), languageControlScript.getWord("819")));
		yield return StartCoroutine_Auto(UIControl.openInfoPopUp(guideMessage));
		// Any operating system string without "Android" opens the second link.
		if (SystemInfo.operatingSystem.Contains("Android"))
			Application.OpenURL("https://play.google.com/store/apps/details?id=YOUR_ANDROID_APP_ID");
		else
			Application.OpenURL("https://itunes.apple.com/app/idYOUR_IOS_APP_ID");
		// Runs after the popup closes and passes 0, whereas the inherit flow passes 1.
		StartCoroutine_Auto(((gameControlScript)gameObject.GetComponent(typeof(gameControlScript))).gameReload(0));
	}
}
