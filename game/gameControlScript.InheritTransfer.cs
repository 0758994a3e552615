/*
 * Coroutine that checks the stored inherit code and password, sends them through the attached
 * dataControlScript and acts on the static result it leaves. A result of 1 marks game init and
 * every tutorial flag as done, saves them, waits for a popup and then reloads. A result of -2 or
 * -3 shows its own message, and any other result shows nothing.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class gameControlScript : MonoBehaviour
{
	public virtual IEnumerator inheritTransferStart()
	{
		// An empty code or password stops the coroutine before any request is sent.
		if (inheritCode == string.Empty)
		{
			StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("811")));
			yield break;
		}
		if (inheritPass == string.Empty)
		{
			StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("812")));
			yield break;
		}
		if (SystemInfo.operatingSystem.Contains("iPhone"))
		{
			yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendExecuteInheritCode(inheritCode, inheritPass));
		}
		else
		{
			yield return StartCoroutine_Auto(((dataControlScript)gameObject.GetComponent(typeof(dataControlScript))).sendExecuteInheritCode(inheritCode, inheritPass));
		}
		// Read only after the yielded request has finished, since that request sets this shared
		// static.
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
			// Save runs before the reload so the flags persist even if the reload interrupts.
			PlayerPrefs.Save();
			yield return StartCoroutine_Auto(UIControl.openInfoPopUpWithBS(languageControlScript.getWord("813")));
			// The popup is awaited first, so the reload starts only after it closes; passes 1,
			// whereas the guide flow passes 0.
			StartCoroutine_Auto(gameReload(1));
			yield break;
		}
		if (dataControlScript.result == -2)
		{
			StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("814")));
		}
		else if (dataControlScript.result == -3)
		{
			StartCoroutine_Auto(UIControl.openInfoPopUp(languageControlScript.getWord("815")));
		}
	}
}
