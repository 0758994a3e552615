/*
 * Runs the end-of-league ceremony for the poke leaguer panel as chained coroutines. The chain
 * fetches the final highlight from the server, opens panels through transitionInfos, runs wipe
 * effects and fills a ceremony scene with ranked players. It then moves on to a final 4- or
 * 6-player graph and finally returns to the league top panel. All steps share static state on
 * dataControlScript (friendLeagueOpeningData, pokeLeaguerFinalResult, result, userFriendLeague)
 * and components on this same GameObject. A repeated pattern writes scene paths into
 * transitionInfos.openUI, starts SetTransitionAll, then reads the opened object back from
 * transitionButtonScript.openUI[0] right after starting the transition.
 */
using System.Collections;
using UnityEngine;

public partial class pokeLeaguerControlScript : MonoBehaviour
{
	/// <summary>
	/// Disables the button's collider first so repeated taps cannot start the sequence twice. It
	/// then calls toggleGameQuick(1f) and refreshes the time-scale text on the opening panel before
	/// handing off to callReturnToPokeLeaguerHIghlight.
	/// </summary>
	public virtual IEnumerator returnToPokeLeaguerHighlight(GameObject button)
	{
		((BoxCollider)button.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		((eventControlScript)this.gameObject.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
		((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace(((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale")).gameObject);
		// Yielding means this coroutine only completes once the whole return sequence, including
		// Init2, has finished.
		yield return StartCoroutine(this.callReturnToPokeLeaguerHIghlight(button));
	}

	/// <summary>
	/// Hides the animPanel, black and black2 siblings of the button, then points the button's
	/// transition at pokeLeaguerOpening. After that it waits for a type-2 wipe before initialising
	/// the opened panel with Init2.
	/// </summary>
	public virtual IEnumerator callReturnToPokeLeaguerHIghlight(GameObject button)
	{
		((Component)button.transform.parent.Find("animPanel")).gameObject.SetActive(false);
		((Component)button.transform.parent.Find("black")).gameObject.SetActive(false);
		((Component)button.transform.parent.Find("black2")).gameObject.SetActive(false);
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";
		// The transition is not yielded, so it runs alongside the wipe instead of before it.
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// Nothing below touches the opened panel until this wipe on the button has finished.
		yield return StartCoroutine(((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 2));
		Debug.Log("wipe!!!!");
		// transitionButtonScript.openUI holds GameObjects, unlike the string paths written to
		// transitionInfos.openUI above; the first entry is taken as the panel that owns
		// pokeLeaguerOpControl.
		GameObject opHighlightPanel = ((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
		// Init2 receives both the pressed button and this controller's GameObject.
		yield return StartCoroutine(((pokeLeaguerOpControl)opHighlightPanel.gameObject.GetComponent(typeof(pokeLeaguerOpControl))).Init2(button, this.gameObject));
	}

	/// <summary>
	/// Requests the final game highlight for the current friend league. Only when the server
	/// reports success does it open pokeLeaguerOpening, call ceremonyInit, run a wipe and then
	/// await ceremonyStart. On any other result the coroutine ends after the speed and time-scale
	/// text changes.
	/// </summary>
	public virtual IEnumerator onPokeLeaguerCeremonyInit()
	{
		Debug.Log("onPokeLeaguerCeremonyInit() Start");
		((eventControlScript)this.gameObject.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
		((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace(((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale")).gameObject);
		// friend_league_terms may arrive with another runtime type; Coerce is applied only when it
		// is not already a Dictionary<string, object>, and the direct cast that follows throws if
		// the value is still not one.
		object termsValue = dataControlScript.friendLeagueOpeningData["friend_league_terms"];
		if (!(termsValue is System.Collections.Generic.Dictionary<string, object>)) termsValue = Boo.Lang.Runtime.RuntimeServices.Coerce(termsValue, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> friendLeagueData = (System.Collections.Generic.Dictionary<string, object>)termsValue;
		// The league id is sent as a string. The outcome is read from the shared
		// dataControlScript.result, not from the coroutine itself.
		yield return StartCoroutine(dataControl.sendGetFinalGameHighlight(friendLeagueData["friend_league_id"].ToString()));
		// A result of 1 is treated as success; any other value skips the whole ceremony without a
		// message.
		if (dataControlScript.result == 1)
		{
			((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
			((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerOpening";
			((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).closeBotMenu = true;
			((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
			// Unlike the other transitions in this file, this one is yielded, so ceremonyInit only
			// runs after SetTransitionAll completes.
			yield return StartCoroutine(((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			GameObject opHighlightPanel = ((transitionButtonScript)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
			((pokeLeaguerOpControl)opHighlightPanel.gameObject.GetComponent(typeof(pokeLeaguerOpControl))).ceremonyInit();
			// The wipe runs after ceremonyInit, so the panel has been set up before the wipe
			// starts.
			yield return StartCoroutine(((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).wipe(((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).pokeLeaguerPanel.gameObject, false, 1));
			Debug.Log("onPokeLeaguerCeremonyInit() End");
			// The "End" log above is printed before this call, so the ceremony is still playing
			// when it appears.
			yield return StartCoroutine(((pokeLeaguerOpControl)opHighlightPanel.gameObject.GetComponent(typeof(pokeLeaguerOpControl))).ceremonyStart());
		}
	}

	/// <summary>
	/// Button entry point that logs and delegates to PokeLeageurCeremonyInit, finishing only when
	/// that does.
	/// </summary>
	public virtual IEnumerator onPokeLeaguerCeremony(GameObject button)
	{
		Debug.Log("onPokeLeaguerCeremony start");
		yield return StartCoroutine(this.PokeLeageurCeremonyInit(button));
	}

	/// <summary>
	/// Main ceremony. It fetches the highlight, loads the PokeLeaguerCeremonyPanel prefab under
	/// pokeLeaguerPanel and wipes in, then places players by final rank. After that it plays the
	/// effect animation, waits 20 seconds, shows fireworks and waits 5 more before moving to the
	/// final graph. Everything after the request is skipped when result is not 1.
	/// </summary>
	public virtual IEnumerator PokeLeageurCeremonyInit(GameObject button)
	{
		Debug.Log("PokeLeageurCeremonyInit start");
		((eventControlScript)this.gameObject.GetComponent(typeof(eventControlScript))).toggleGameQuick(1f);
		((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace(((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale")).gameObject);
		object termsValue = dataControlScript.friendLeagueOpeningData["friend_league_terms"];
		if (!(termsValue is System.Collections.Generic.Dictionary<string, object>)) termsValue = Boo.Lang.Runtime.RuntimeServices.Coerce(termsValue, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> friendLeagueData = (System.Collections.Generic.Dictionary<string, object>)termsValue;
		yield return StartCoroutine(dataControl.sendGetFinalGameHighlight(friendLeagueData["friend_league_id"].ToString()));
		if (dataControlScript.result == 1)
		{
			// Only the count of friend_league_members is used below, to decide how many player
			// slots stay visible.
			object membersValue = dataControlScript.friendLeagueOpeningData["friend_league_members"];
			if (!(membersValue is System.Collections.Generic.List<object>)) membersValue = Boo.Lang.Runtime.RuntimeServices.Coerce(membersValue, typeof(System.Collections.Generic.List<object>));
			System.Collections.Generic.List<object> memberData = (System.Collections.Generic.List<object>)membersValue;
			// Yielded because the Find calls below need the loaded prefab in the hierarchy.
			yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObjectParamDefault("PokeLeaguerCeremonyPanel", "PokeLeaguerCeremonyPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
			// Started without waiting, so the transition overlaps the setup and the wipe that
			// follow.
			StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/3DPanel/fireWorks")).gameObject.SetActive(false);
			UnityEngine.Transform rankInfoPanel = ((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/rankInfoPanel")).transform;
			UnityEngine.Transform effectPanel = ((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel")).transform;
			UnityEngine.Transform playerPanel = ((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/3DPanel/playerPanel")).transform;
			// Type-4 wipe on the pressed button; slot setup starts only after it completes.
			yield return StartCoroutine(((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, true, 4));
			((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/rankInfoPanel")).gameObject.SetActive(false);
			((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).timeScaleTextReplace(((Component)((Component)effectPanel).transform.parent.Find("info/timeScale")).gameObject);
			// Ranking data is read from pokeLeaguerFinalResult after the request above.
			object rankingValue = dataControlScript.pokeLeaguerFinalResult["player_ranking"];
			if (!(rankingValue is System.Collections.Generic.List<object>)) rankingValue = Boo.Lang.Runtime.RuntimeServices.Coerce(rankingValue, typeof(System.Collections.Generic.List<object>));
			System.Collections.Generic.List<object> lastRankData = (System.Collections.Generic.List<object>)rankingValue;
			// The ceremony has six fixed slots, playerPrefab01 to playerPrefab06. Slots whose
			// index is below the member count are shown and the rest are hidden. With 4 members,
			// slots 01–04 are shown and 05–06 are hidden.
			for (int i = 0; i < 6; i++)
			{
				// lastRankData is indexed with the same i, so it must hold at least as many
				// entries as there are members or the lookup throws.
				if (i < memberData.Count)
				{
					((Component)((Component)playerPanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("playerPrefab0", (i + 1).ToString()))).gameObject.SetActive(true);
					// The entry is taken by loop position, but the slot that receives the sprite
					// is chosen by team_ranking. For example, entry 0 with team_ranking 3 fills
					// playerPrefab03, not playerPrefab01.
					object rankValue = lastRankData[i];
					if (!(rankValue is System.Collections.Generic.Dictionary<string, object>)) rankValue = Boo.Lang.Runtime.RuntimeServices.Coerce(rankValue, typeof(System.Collections.Generic.Dictionary<string, object>));
					System.Collections.Generic.Dictionary<string, object> tournamentObj = (System.Collections.Generic.Dictionary<string, object>)rankValue;
					// The slot name is "playerPrefab0" plus the rank, so rank 2 gives
					// playerPrefab02.
					int rank = UnityScript.Lang.UnityBuiltins.parseInt(tournamentObj["team_ranking"].ToString());
					// Ranks 1–4 get a player sprite, ranks 1–3 also get a team name label, ranks
					// 5–8 get only the sprite, and any other rank leaves the slot untouched.
					if (rank >= 1 && rank <= 4)
					{
						((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(tournamentObj["player_id"].ToString(), ((Component)((Component)playerPanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("playerPrefab0", rank.ToString()))).gameObject, 1);
						// The label path is built as "rankText" + rank + "/teamNamePanel/Label".
						// For rank 1 this gives rankText1/teamNamePanel/Label under effectPanel.
						if (rank >= 1 && rank <= 3)
						{
							((UILabel)((Component)((Component)effectPanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("rankText", (object)rank), "/teamNamePanel/Label"))).gameObject.GetComponent(typeof(UILabel))).text = tournamentObj["team_name"].ToString();
						}
					}
					else if (rank >= 5 && rank <= 8)
					{
						((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).spriteReplace(tournamentObj["player_id"].ToString(), ((Component)((Component)playerPanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("playerPrefab0", rank.ToString()))).gameObject, 1);
					}
				}
				else
				{
					((Component)((Component)playerPanel).transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("playerPrefab0", (i + 1).ToString()))).gameObject.SetActive(false);
				}
			}
			// effectAnimStart receives the WTCeremonyPrefab transform once all slots are filled.
			eventControlScript eventControl = (eventControlScript)this.gameObject.GetComponent(typeof(eventControlScript));
			eventControl.effectAnimStart(((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab")).transform);
			// WaitForSeconds uses scaled time, so both waits stretch or shrink with
			// Time.timeScale.
			yield return new WaitForSeconds(20f);
			((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/3DPanel/fireWorks")).gameObject.SetActive(true);
			// After 5 more seconds the ceremony moves on to the final graph by itself, without
			// waiting for the back button.
			yield return new WaitForSeconds(5f);
			// The panel's own GameObject is passed as the button argument here.
			yield return StartCoroutine(this.onPokeLeaguerCeremonyBackButton(((Component)UIControl.pokeLeaguerPanel).gameObject));
		}
		// Logged on both the success and failure paths.
		Debug.Log("PokeLeageurCeremonyInit end");
	}

	/// <summary>
	/// Re-enables the back button's collider and sets its label to opaque white. It then destroys
	/// the backButtonPrefab under effectPanel. This runs synchronously; Unity carries out the
	/// Destroy at the end of the frame.
	/// </summary>
	public virtual void onPokeLeaguereremonyNextButton(GameObject button)
	{
		UnityEngine.Transform effectPanel = ((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/frontCamPanel/centerPanel/effectPanel")).transform;
		((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/frontCamPanel/matchHighlightTopPanel/backButton")).gameObject.collider.enabled = true;
		((UILabel)((Component)((Component)UIControl.pokeLeaguerPanel).transform.Find("PokeLeaguerCeremonyPanel/WTCeremonyPrefab/frontCamPanel/matchHighlightTopPanel/backButton/Label")).gameObject.GetComponent(typeof(UILabel))).color = new Color(1, 1, 1, 1);
		UnityEngine.Object.Destroy(((Component)((Component)effectPanel).transform.Find("backButtonPrefab")).gameObject);
	}

	/// <summary>
	/// Back button handler; it waits for callLastGraph to finish.
	/// </summary>
	public virtual IEnumerator onPokeLeaguerCeremonyBackButton(GameObject button)
	{
		yield return StartCoroutine(this.callLastGraph(button));
	}

	/// <summary>
	/// Picks the final graph panel by member count: exactly 4 members opens pokeLeaguer4Graph, and
	/// any other count opens pokeLeaguer6Graph. With 5 members, for instance, the 6-player graph is
	/// used. The schedule lists are coerced the same way as other server data, and the casts throw
	/// if they cannot be.
	/// </summary>
	public virtual IEnumerator callLastGraph(GameObject button)
	{
		System.Collections.Generic.Dictionary<string, object> leaguerOpData = dataControlScript.friendLeagueOpeningData;
		object scheduleNumberValue = leaguerOpData["my_schedule_number"];
		if (!(scheduleNumberValue is System.Collections.Generic.List<object>)) scheduleNumberValue = Boo.Lang.Runtime.RuntimeServices.Coerce(scheduleNumberValue, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> mySchedule = (System.Collections.Generic.List<object>)scheduleNumberValue;
		object actionScheduleValue = leaguerOpData["friend_league_action_schedule"];
		if (!(actionScheduleValue is System.Collections.Generic.List<object>)) actionScheduleValue = Boo.Lang.Runtime.RuntimeServices.Coerce(actionScheduleValue, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> friendnLeaguerSchedule = (System.Collections.Generic.List<object>)actionScheduleValue;
		object membersValue = leaguerOpData["friend_league_members"];
		if (!(membersValue is System.Collections.Generic.List<object>)) membersValue = Boo.Lang.Runtime.RuntimeServices.Coerce(membersValue, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> menberList = (System.Collections.Generic.List<object>)membersValue;
		// Only the count 4 selects the 4-player branch; the two branches otherwise follow the same
		// order.
		if (menberList.Count == 4)
		{
			((transitionInfos)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
			((transitionInfos)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer4Graph";
			// Not yielded; lastInit is called immediately afterwards, then the wipe, then
			// finalStart.
			StartCoroutine(((transitionInfos)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			// The graph panel is read from transitionButtonScript.openUI[0] on pokeLeaguerPanel.
			GameObject graph4 = ((transitionButtonScript)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
			((Player4Graph)graph4.gameObject.GetComponent(typeof(Player4Graph))).lastInit();
			// finalStart waits until this type-2 wipe on the panel has completed.
			yield return StartCoroutine(((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).wipe(((Component)UIControl.pokeLeaguerPanel).gameObject, true, 2));
			yield return StartCoroutine(((Player4Graph)graph4.gameObject.GetComponent(typeof(Player4Graph))).finalStart());
		}
		else
		{
			((transitionInfos)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[1];
			((transitionInfos)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguer6Graph";
			// Same order as the 4-player branch: start the transition, call lastInit, wipe, then
			// await finalStart.
			StartCoroutine(((transitionInfos)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			GameObject graph6 = ((transitionButtonScript)((Component)UIControl.pokeLeaguerPanel).gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0];
			((Player6Graph)graph6.gameObject.GetComponent(typeof(Player6Graph))).lastInit();
			yield return StartCoroutine(((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).wipe(((Component)UIControl.pokeLeaguerPanel).gameObject, true, 2));
			yield return StartCoroutine(((Player6Graph)graph6.gameObject.GetComponent(typeof(Player6Graph))).finalStart());
		}
	}

	/// <summary>
	/// Leaves the league flow. It restores the game speed and closes the overlays, then opens the
	/// top panel together with the bottom menu and waits for that transition. It then repeats the
	/// user friend league request until it succeeds, and finally reloads the league panels and
	/// initialises the top panel with the new data.
	/// </summary>
	public virtual IEnumerator endPokeLeaguer(GameObject button)
	{
		// Any positive time scale is reset to 1, while 0 or below is kept. For example, 2 becomes
		// 1 and 0 stays 0.
		if (!(Time.timeScale <= 0)) Time.timeScale = 1;
		((BoxCollider)button.gameObject.GetComponent(typeof(BoxCollider))).enabled = false;
		((Component)button.transform.parent.Find("animPanel")).gameObject.SetActive(false);
		((Component)button.transform.parent.Find("black")).gameObject.SetActive(false);
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI = new string[2];
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/pokeLeaguerTopPanel";
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).openUI[1] = "mainPanel/menuBottomPanel";
		((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).useWaitForResponse = true;
		// useWaitForResponse is set just before this yielded transition starts.
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		// Retries the request until dataControlScript.result is 1; each pass waits on the request
		// coroutine itself.
		bool succcess = false;
		while (!succcess)
		{
			yield return StartCoroutine(dataControl.sendGetUserFriendLeague());
			if (dataControlScript.result == 1)
			{
				// Set first so the loop ends after this pass, even though the yields below come
				// later.
				succcess = true;
				// These five loads are started without waiting, so they run alongside the lookup,
				// the Init call and the wipe that follow.
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("pokeLeaguerTopPanel", "pokeLeaguerTopPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("pokeLeaguerHoldSettingPanel", "pokeLeaguerHoldSettingPanel", UIControl.pokeLeaguerPanel, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLCostLimit", "userMatchPopUpSetPLCostLimit", ((Component)((Component)UIControl.userMatchPanel).transform.Find("userMatchPopUpPanel")).transform, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLPlayerPowerLimit", "userMatchPopUpSetPLPlayerPowerLimit", ((Component)((Component)UIControl.userMatchPanel).transform.Find("userMatchPopUpPanel")).transform, "POKELEAGUER"));
				StartCoroutine(loadControl.LoadAndCreateObjectParamDefault("userMatchPopUpSetPLPlayerRareLimit", "userMatchPopUpSetPLPlayerRareLimit", ((Component)((Component)UIControl.userMatchPanel).transform.Find("userMatchPopUpPanel")).transform, "POKELEAGUER"));
				// activeWindow on the button is also started without being awaited.
				StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());
				// Init receives dataControlScript.userFriendLeague from the request that just
				// succeeded.
				GameObject pokeLeaguerTopPanel = ((Component)UIControl.pokeLeaguerPanel.Find("pokeLeaguerTopPanel")).gameObject;
				((PokeLeaguerTop)pokeLeaguerTopPanel.gameObject.GetComponent(typeof(PokeLeaguerTop))).Init(dataControlScript.userFriendLeague);
				// result is checked again after the loads and Init have been started. When it is
				// 1, the wipe on the button runs before the clear screen is hidden.
				if (dataControlScript.result == 1)
				{
					yield return StartCoroutine(((highlightControlScript)this.gameObject.GetComponent(typeof(highlightControlScript))).wipe(button, false, 1));
					((Component)UIControl.clearScreen).gameObject.SetActive(false);
				}
				else
				{
					((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].gameObject.SetActive(false);
					// On the other path there is no wipe: the opened panel and the loading panel
					// are hidden, then the clear screen.
					NGUITools.SetActive(((Component)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).loadingPanel).gameObject, false);
					((Component)UIControl.clearScreen).gameObject.SetActive(false);
				}
			}
		}
	}
}
