/*
 * Handles a press on a league match button by moving the league panel toward the match highlight
 * panel and then asking the server for that match's highlight. The button's pokeLeaguerDatas
 * supplies the league ID, schedule number and schedule index. On success, the entry chosen by the
 * schedule index yields the user and enemy team names, the highlight is started with them, and
 * player data is refreshed. Result codes -10, -1 and any other failure each open a localized info
 * popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class pokeLeaguerControlScript : MonoBehaviour
{
	public virtual IEnumerator IndividualHighlightButton(GameObject button)
	{
		// The controller is found by name on every call, and every component used below is read
		// from it.
		GameObject gameController = GameObject.Find("gameController").gameObject;
		((transitionInfos)((Component)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
		((transitionInfos)((Component)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/matchHighlightPanel";
		// This coroutine is started but not awaited, so the panel transition runs while the
		// request below is sent.
		StartCoroutine(((transitionInfos)((Component)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		string pokeligaID = ((pokeLeaguerDatas)button.gameObject.GetComponent(typeof(pokeLeaguerDatas))).pokeLeaguerID;
		string pokeligaScheduleNum = ((pokeLeaguerDatas)button.gameObject.GetComponent(typeof(pokeLeaguerDatas))).scheduleNum;
		string pokeligaScheduleIncex = ((pokeLeaguerDatas)button.gameObject.GetComponent(typeof(pokeLeaguerDatas))).scheduleIndex;
		// The request is awaited, and its outcome is read afterwards from the static
		// dataControlScript.result.
		yield return StartCoroutine(((dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript))).sendGetPokeLiguerIndividualHihglight(pokeligaID, pokeligaScheduleNum));
		if (dataControlScript.result == 1)
		{
			yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
			// The schedule index is stored as a string and parsed to an int, so "2" selects the
			// third entry of friendLeagueBeforeHighlight.
			object obj = dataControlScript.friendLeagueBeforeHighlight[UnityBuiltins.parseInt(pokeligaScheduleIncex)];
			if (!(obj is Dictionary<string, object>))
			{
				// Entries are typed object, so a value that is not already a dictionary is coerced
				// before the cast.
				obj = RuntimeServices.Coerce(obj, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> friendLeagueBeforeData = (Dictionary<string, object>)obj;
			object obj2 = friendLeagueBeforeData["user"];
			if (!(obj2 is Dictionary<string, object>))
			{
				obj2 = RuntimeServices.Coerce(obj2, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> userObj = (Dictionary<string, object>)obj2;
			object obj3 = friendLeagueBeforeData["enemy"];
			if (!(obj3 is Dictionary<string, object>))
			{
				obj3 = RuntimeServices.Coerce(obj3, typeof(Dictionary<string, object>));
			}
			Dictionary<string, object> enemyObj = (Dictionary<string, object>)obj3;
			((eventControlScript)gameController.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
			// highlightInit is not awaited; it receives the challenge panel, both team names
			// converted with ToString, and 9.
			StartCoroutine(((highlightControlScript)gameController.gameObject.GetComponent(typeof(highlightControlScript))).highlightInit(((Component)((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).challengePanel).gameObject, userObj["team_name"].ToString(), enemyObj["team_name"].ToString(), 9));
			// The flag is cleared first and set again only when the player request returns 1, so
			// it stays false if that request fails.
			dataControlScript.receivedPlayer = false;
			yield return StartCoroutine(((dataControlScript)gameController.gameObject.GetComponent(typeof(dataControlScript))).sendGetPlayer(false));
			if (dataControlScript.result == 1)
			{
				dataControlScript.receivedPlayer = true;
			}
		}
		else if (dataControlScript.result == -10)
		{
			StartCoroutine(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("837")));
		}
		else if (dataControlScript.result == -1)
		{
			StartCoroutine(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("838")));
		}
		else
		{
			StartCoroutine(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("839")));
		}
	}

	public virtual void Main()
	{
	}
}
