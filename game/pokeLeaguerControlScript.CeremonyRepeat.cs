/*
 * Plays the end-of-league presentation for a friend league as Unity coroutines. It fetches the
 * final highlight from the server and opens the opening, ceremony or result-graph panels, filling
 * the ceremony podium from the ranking data. It then returns to the league top screen. Shared
 * state lives in static fields on dataControlScript (friendLeagueOpeningData, result,
 * pokeLeaguerFinalResult, userFriendLeague), so each request is awaited before result is read.
 * Transitions are set up by writing openUI paths into transitionInfos and then calling
 * SetTransitionAll. The opened object is read back from transitionButtonScript.openUI[0].
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public partial class pokeLeaguerControlScript : MonoBehaviour
{
	/// <summary>
	/// Runs the league opening. It fetches the final highlight and, only when result is 1, opens
	/// pokeLeaguerOpening, calls ceremonyInit on it, wipes and then awaits ceremonyStart. On any
	/// other result the coroutine ends with no UI change.
	/// </summary>
	public IEnumerator onPokeLeaguerCeremonyInit (GameObject button)
	{
		Debug.Log("onPokeLeaguerCeremonyInit() Start");
		
		// These two calls run before the request, so they take effect even when the fetch fails.
		gameObject.GetComponent<eventControlScript>().toggleGameQuick(1);
		gameObject.GetComponent<highlightControlScript>().timeScaleTextReplace(UIControl.pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		
		// If the key is absent this throws. If the value is not a dictionary, the 'as' cast gives
		// null and the next line throws.
		Dictionary<string, object> friendLeagueOpeningTerms = dataControlScript.friendLeagueOpeningData["friend_league_terms"] as Dictionary<string, object>;
		// Awaiting the request means result on the next line belongs to this call.
		yield return StartCoroutine(dataControl.sendGetFinalGameHighlight(friendLeagueOpeningTerms["friend_league_id"].ToString()));
		
		if(dataControlScript.result == 1)
		{
			// A fresh one-element array replaces any earlier targets left on the panel's
			// transitionInfos.
			gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI = new string[1];
			gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";
			gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().closeBotMenu = true;
			gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().useWaitForResponse = true;
			yield return StartCoroutine(gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			
			// The opened object is taken from the panel's transitionButtonScript once the awaited
			// transition has finished.
			GameObject openingObject = gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionButtonScript>().openUI[0];
			openingObject.gameObject.GetComponent<pokeLeaguerOpControl>().ceremonyInit();
			
			yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject, false, 1));
			
			Debug.Log("onPokeLeaguerCeremonyInit() End");
			
			// Awaited last, so a caller waiting on this coroutine resumes only when ceremonyStart
			// finishes.
			yield return StartCoroutine(openingObject.gameObject.GetComponent<pokeLeaguerOpControl>().ceremonyStart());
		}
	}
	
	public IEnumerator onPokeLeaguerCeremony (GameObject button)
	{
		Debug.Log("onPokeLeaguerCeremony start");
		
		yield return StartCoroutine(PokeLeageurCeremonyInit(button));
	}
	
	/// <summary>
	/// Loads the ceremony prefab and places each ranked player's sprite in the podium slot for its
	/// rank. It plays effects for 20 seconds, shows fireworks for 5 more, and then returns through
	/// onPokeLeaguerCeremonyBackButton. It starts with the same highlight fetch as
	/// onPokeLeaguerCeremonyInit.
	/// </summary>
	public IEnumerator PokeLeageurCeremonyInit (GameObject button)
	{
		Debug.Log("PokeLeageurCeremonyInit start");
		
		gameObject.GetComponent<eventControlScript>().toggleGameQuick(1);
		gameObject.GetComponent<highlightControlScript>().timeScaleTextReplace(UIControl.pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		
		Dictionary<string, object> friendLeagueOpeningTerms = dataControlScript.friendLeagueOpeningData["friend_league_terms"] as Dictionary<string, object>;
		yield return StartCoroutine(dataControl.sendGetFinalGameHighlight(friendLeagueOpeningTerms["friend_league_id"].ToString()));
		
		if(dataControlScript.result == 1)
		{
			// The member count decides how many of the six player slots stay visible.
			List<object> friendLeagueMembers = dataControlScript.friendLeagueOpeningData["friend_league_members"] as List<object>;
			yield return StartCoroutine(gameObject.GetComponent<loadControlScript>().LoadAndCreateObjectParamDefault("PokeLeaguerCeremonyPanel", "PokeLeaguerCeremonyPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
			
			// Not awaited, so this transition runs alongside the lookups and the wipe below.
			StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			// Fireworks stay hidden until the 20-second wait has passed.
			UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/3DPanel/fireWorks").gameObject.SetActive(false);
			
			Transform rankInfoPanelTransform = UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/rankInfoPanel").transform;
			Transform WTCeremonyTransform = UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel").transform;
			Transform playerTransform = UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/3DPanel/playerPanel").transform;
			
			yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(button, true, 4));
			
			UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/rankInfoPanel").gameObject.SetActive(false);
			gameObject.GetComponent<highlightControlScript>().timeScaleTextReplace(WTCeremonyTransform.transform.parent.Find("info/timeScale").gameObject);
			
			List<object> playerRanking = dataControlScript.pokeLeaguerFinalResult["player_ranking"] as List<object>;
			
			// Slot i+1 is shown when i is below the member count. For example, 4 members show
			// playerPrefab01–04 and hide 05–06. playerRanking is read by index i, so it needs at
			// least as many entries as there are members.
			for(int i = 0; i < 6; i++)
			{
				if(i < friendLeagueMembers.Count)
				{
					playerTransform.Find("playerPrefab0"+(i+1).ToString()).gameObject.SetActive(true);
					Dictionary<string, object> playerData = playerRanking[i] as Dictionary<string, object>;
					// The rank picks the slot, not the loop index. For example, ranking entry 0
					// with team_ranking 2 gets its sprite on playerPrefab02.
					int rank = int.Parse(playerData["team_ranking"].ToString());
					
					// Ranks 1–4 and 5–8 get the same sprite call, but only ranks 1–3 also set the
					// team name on rankText1–3. Ranks outside 1–8 are skipped.
					if(rank >= 1 && rank <= 4)
					{
						gameObject.GetComponent<widgetControlScript>().spriteReplace(playerData["player_id"].ToString(), playerTransform.Find("playerPrefab0"+rank.ToString()).gameObject, 1);
						
						if(rank >= 1 && rank <= 3)
						{
							WTCeremonyTransform.Find("rankText"+rank+"/teamNamePanel/Label").gameObject.GetComponent<UILabel>().text = playerData["team_name"].ToString();
						}
					}
					else if(rank >= 5 && rank <= 8)
					{
						// "0" + rank gives playerPrefab05 to playerPrefab08 for ranks 5–8.
						gameObject.GetComponent<widgetControlScript>().spriteReplace(playerData["player_id"].ToString(), playerTransform.Find("playerPrefab0"+rank.ToString()).gameObject, 1);
					}
				}
				else
				{
					playerTransform.Find("playerPrefab0"+(i+1).ToString()).gameObject.SetActive(false);
				}
			}
			
			eventControlScript eventControl = gameObject.GetComponent<eventControlScript>();
			eventControl.effectAnimStart(UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab").transform);
			
			// WaitForSeconds uses scaled time, so the real length of both waits follows
			// Time.timeScale.
			yield return new WaitForSeconds(20);
			
			UIControl.pokeLeaguerPanel.transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/3DPanel/fireWorks").gameObject.SetActive(true);
			
			yield return new WaitForSeconds(5);
			
			// The panel itself is passed as the button. It therefore needs a BoxCollider,
			// transitionInfos and transitionButtonScript, and its parent needs animPanel and black
			// children.
			yield return StartCoroutine(onPokeLeaguerCeremonyBackButton(UIControl.pokeLeaguerPanel.gameObject));
		}
		
		// This is logged whether or not the fetch succeeded.
		Debug.Log("PokeLeageurCeremonyInit end");
	}
	
	public IEnumerator onPokeLeaguerLastGraph (GameObject button)
	{
		yield return StartCoroutine(callLastGraph(button));
	}
	
	/// <summary>
	/// Shows the final standings graph. Exactly 4 members selects pokeLeaguer4Graph. Any other
	/// count, for example 3 or 6, selects pokeLeaguer6Graph.
	/// </summary>
	public IEnumerator callLastGraph(GameObject button)
	{
		Dictionary<string, object> friendLeagueOpeningData = dataControlScript.friendLeagueOpeningData;
		List<object> myScheduleNumber = friendLeagueOpeningData["my_schedule_number"] as List<object>;
		List<object> myActionSchedule = friendLeagueOpeningData["friend_league_action_schedule"] as List<object>;
		List<object> playerDatas = friendLeagueOpeningData["friend_league_members"] as List<object>;
		
		if(playerDatas.Count == 4)
		{
			UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI = new string[1];
			UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer4Graph";
			// The transition is not awaited. openUI[0] is read straight away and lastInit runs
			// before the wipe.
			StartCoroutine(UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			
			GameObject playerGraph = UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionButtonScript>().openUI[0];
			playerGraph.gameObject.GetComponent<Player4Graph>().lastInit();
			
			yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(UIControl.pokeLeaguerPanel.gameObject, true, 2));
			// finalStart is awaited, so the caller resumes only after the graph animation.
			yield return StartCoroutine(playerGraph.gameObject.GetComponent<Player4Graph>().finalStart());
		}
		else
		{
			UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI = new string[1];
			UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer6Graph";
			StartCoroutine(UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
			
			GameObject playerGraph2 = UIControl.pokeLeaguerPanel.gameObject.GetComponent<transitionButtonScript>().openUI[0];
			playerGraph2.gameObject.GetComponent<Player6Graph>().lastInit();
			
			yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(UIControl.pokeLeaguerPanel.gameObject, true, 2));
			yield return StartCoroutine(playerGraph2.gameObject.GetComponent<Player6Graph>().finalStart());
		}
	}
	
	/// <summary>
	/// Leaves the ceremony and rebuilds the league top screen. It retries the user-league request
	/// until it succeeds.
	/// </summary>
	public IEnumerator onPokeLeaguerCeremonyBackButton (GameObject button)
	{
		// A paused game (timeScale 0) stays paused. Any positive speed, such as 2, is reset to 1.
		if(Time.timeScale > 0)
		{
			Time.timeScale = 1;
		}
		
		// With its collider disabled the button cannot be pressed again while this runs.
		button.gameObject.GetComponent<BoxCollider>().enabled = false;
		button.transform.parent.Find("animPanel").gameObject.SetActive(false);
		button.transform.parent.Find("black").gameObject.SetActive(false);
		
		// Opens two targets together: the league top panel and the bottom menu.
		button.gameObject.GetComponent<transitionInfos>().openUI = new string[2];
		button.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerTopPanel";
		button.gameObject.GetComponent<transitionInfos>().openUI[1] = "mainPanel/menuBottomPanel";
		button.gameObject.GetComponent<transitionInfos>().useWaitForResponse = true;
		yield return StartCoroutine(button.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		
		bool isPar = true;
		// Requests repeat with no delay or attempt limit until result is 1. A server that keeps
		// failing keeps this loop running.
		while(isPar)
		{
			yield return StartCoroutine(dataControl.sendGetUserFriendLeague());
			if(dataControlScript.result == 1)
			{
				isPar = false;
				// The five panel loads are started without awaiting. The Find and Init below run
				// right after they begin.
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("pokeLeaguerTopPanel", "pokeLeaguerTopPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("pokeLeaguerHoldSettingPanel", "pokeLeaguerHoldSettingPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLCostLimit", "userMatchPopUpSetPLCostLimit", UIControl.userMatchPanel.transform.Find("userMatchPopUpPanel").transform, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLPlayerPowerLimit", "userMatchPopUpSetPLPlayerPowerLimit", UIControl.userMatchPanel.transform.Find("userMatchPopUpPanel").transform, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLPlayerRareLimit", "userMatchPopUpSetPLPlayerRareLimit", UIControl.userMatchPanel.transform.Find("userMatchPopUpPanel").transform, "POKELEAGUER"));
				
				StartCoroutine(button.gameObject.GetComponent<transitionButtonScript>().activeWindow());
				GameObject gameObj = UIControl.pokeLeaguerPanel.Find("pokeLeaguerTopPanel").gameObject;
				// Init receives the league data that the successful request stored in
				// userFriendLeague.
				gameObj.gameObject.GetComponent<PokeLeaguerTop>().Init(dataControlScript.userFriendLeague);
				// result is checked again after the loads and Init have started. On 1 the button
				// wipes out. Otherwise the first opened UI and the loading panel are hidden
				// directly.
				if(dataControlScript.result == 1)
				{
					yield return StartCoroutine(gameObject.GetComponent<highlightControlScript>().wipe(button, false, 1));
					
					// clearScreen is hidden on both branches once the top screen is in place.
					UIControl.clearScreen.gameObject.SetActive(false);
				}
				else
				{
					button.gameObject.GetComponent<transitionButtonScript>().openUI[0].gameObject.SetActive(false);
					NGUITools.SetActive(gameObject.GetComponent<UIControlScript>().loadingPanel.gameObject, false);
					
					UIControl.clearScreen.gameObject.SetActive(false);
				}
			}
		}
	}
}
