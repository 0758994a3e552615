/*
 * When a leaguer button is pressed, this coroutine points the league panel's transition at the
 * match highlight panel and reads the leaguer ID, schedule number and schedule index from the
 * button's pokeLeaguerDatas. It then waits for the highlight request. On result 1 it runs the
 * button's own transitions, takes both team names from the cached entry at the schedule index,
 * starts the highlight and refetches the player. Results -10 and -1, and any other result, each
 * open their own info pop-up.
 */
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;

public partial class pokeLeaguerControlScript : MonoBehaviour
{

	//------------------------------------------------------------------------------------------------------------------------
	//---------------------------- ポケモンリーグ敵リーガーハイライト開始 -------------------------------------------------------
	public IEnumerator onPokeLeaguerIndividual(GameObject button)
	{
		GameObject UIControl;
		string pokeLeaguerID;
		string scheduleNum;
		string scheduleIndex;
		UIControl = GameObject.Find("gameController").gameObject;
		// openUI is replaced by a one-element array, so the transition started below opens only
		// the highlight panel; that transition is not awaited and runs alongside the request.
		UIControl.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI = new string[1];
		UIControl.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/matchHighlightPanel";
		StartCoroutine(UIControl.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		pokeLeaguerID = button.gameObject.GetComponent<pokeLeaguerDatas>().pokeLeaguerID;
		scheduleNum = button.gameObject.GetComponent<pokeLeaguerDatas>().scheduleNum;
		scheduleIndex = button.gameObject.GetComponent<pokeLeaguerDatas>().scheduleIndex;
		// The request coroutine stores its outcome in the static dataControlScript.result, and the
		// yield ensures it is set before the branches below read it.
		yield return StartCoroutine(UIControl.gameObject.GetComponent<dataControlScript>().sendGetPokeLiguerIndividualHihglight(pokeLeaguerID, scheduleNum));
		if (dataControlScript.result == 1)
		{
			yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			yield return StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().doTransition());
			// scheduleIndex arrives as a string and is parsed to index
			// friendLeagueBeforeHighlight, whose entry must hold "user" and "enemy" dictionaries
			// that each have a "team_name".
			Dictionary<string, object> temp = (Dictionary<string, object>)dataControlScript.friendLeagueBeforeHighlight[UnityBuiltins.parseInt(scheduleIndex)];
			Dictionary<string, object> user = (Dictionary<string, object>)temp["user"];
			Dictionary<string, object> enemy = (Dictionary<string, object>)temp["enemy"];
			UIControl.GetComponent<eventControlScript>().toggleGameQuick(1.0f);
			// highlightInit is not awaited, so the player fetch below runs while the highlight
			// plays.
			StartCoroutine(UIControl.gameObject.GetComponent<highlightControlScript>().highlightInit(UIControl.gameObject.GetComponent<UIControlScript>().challengePanel.gameObject, user["team_name"].ToString(), enemy["team_name"].ToString(), 9));
			// receivedPlayer is cleared before the fetch and set again only on result 1, so a
			// failed fetch leaves it false.
			dataControlScript.receivedPlayer = false;
			yield return StartCoroutine(UIControl.gameObject.GetComponent<dataControlScript>().sendGetPlayer(false));
			if (dataControlScript.result == 1)
			{
				dataControlScript.receivedPlayer = true;
			}
		}
		else if (dataControlScript.result == -10)
		{
			StartCoroutine(UIControl.gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("837")));
		}
		else if (dataControlScript.result == -1)
		{
			StartCoroutine(UIControl.gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("838")));
		}
		else
		{
			StartCoroutine(UIControl.gameObject.GetComponent<UIControlScript>().openInfoPopUp(languageControlScript.getWord("839")));
		}
	}
	//---------------------------- ポケモンリーグ敵リーガーハイライト終了 -------------------------------------------------------
	//------------------------------------------------------------------------------------------------------------------------
}
