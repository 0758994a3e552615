/*
 * Runs a friend-league presentation in timed phases: an opening that shows up to six members and a
 * comment (Init, or skipCelemonyInit to jump straight to its end state), an announcement before
 * each highlighted match (beforeGame, reached again through Init2), a result after each match with
 * score and a win, draw or lose banner (afterGame, with afterInit resetting the view), and a
 * closing ranking comment that hands off to the ceremony panel (ceremonyStart). Each coroutine
 * guards its steps with a flag for its phase and points the one skip button at the matching skip
 * method by name. A press then moves that phase's animations to their last frame and starts the
 * next phase itself. Match data comes from static collections on dataControlScript, indexed by the
 * shared friendLeagueHighlightCurrentIndex.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class pokeLeaguerOpControl : MonoBehaviour {
	/// <summary>
	/// Holder of the widgetControlScript, pokeLeaguerControlScript, eventControlScript and
	/// UIControlScript components used here; Init and Init2 store it from their parameter, and
	/// skipCelemonyInit finds it by name.
	/// </summary>
	public GameObject gameController;
	public GameObject topWindow;
	public GameObject opCamera;
	public GameObject opCall;
	public GameObject announceHighlightTeam;
	public GameObject startHighlight;
	/// <summary>
	/// Six avatar slots; the opening fills them in order from friend_league_members, so the loops
	/// below count to 6 to match this size.
	/// </summary>
	public GameObject[] players = new GameObject[6];
	public GameObject playersParentPanel;
	public GameObject win;
	public GameObject draw;
	public GameObject lose;
	public GameObject goalCount;
	public GameObject skipButton;
	/// <summary>
	/// Skip flags, one per phase: 1 for the opening, 2 for the pre-match announcement, 3 for the
	/// post-match result. Each phase clears its own flag on entry, and its skip method sets it.
	/// </summary>
	public bool skipFlg1;
	public bool skipFlg2;
	public bool skipFlg3;
	/// <summary>
	/// Set by every skip method and cleared when a phase starts; makeTextAnywhere reads it in its
	/// exit test.
	/// </summary>
	public bool typeWriterSkipFlg;

	/// <summary>
	/// Opening coroutine: resets the opening view, fills the member slots, then plays camera, top
	/// window, call text and player panel in turn before announcing match 0 through beforeGame. The
	/// skip button is wired to pokeLeaguerSkipOpeningInit before the first wait, so a press during
	/// any wait skips every remaining step here.
	/// </summary>
	public virtual IEnumerator Init(GameObject button, GameObject gameControllerObj) {
		playersParentPanel.gameObject.SetActive(true);
		// Rewinding and zeroing the left and right panels puts the player panel back at its start
		// pose, so a replay slides in from the same place as the first run.
		playersParentPanel.gameObject.GetComponent<Animation>().animation.Rewind();
		playersParentPanel.transform.Find("right").transform.localPosition = new Vector3(0,0,0);
		playersParentPanel.transform.Find("left").transform.localPosition = new Vector3(0,0,0);

		skipButton.gameObject.SetActive(true);
		// Clears the top text before the window is hidden, so no old comment shows when it is
		// shown again.
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, "");
		topWindow.gameObject.SetActive(false);
		gameController = gameControllerObj;
		// Shared match index, read later by the skip handler, Init2, afterInit and afterGame;
		// starting at 0 makes the first announcement match 0.
		dataControlScript.friendLeagueHighlightCurrentIndex = 0;

		var friendLeagueOpeningData = dataControlScript.friendLeagueOpeningData;
		var leaguerMember = (List<object>)friendLeagueOpeningData["friend_league_members"];
		// Slots beyond the member count are hidden. With 4 members, slots 0 to 3 get sprites and
		// slots 4 and 5 are turned off; any member past the sixth is not shown.
		for (int i = 0; i < 6; i++) {
			if (i < leaguerMember.Count) {
				var member = (Dictionary<string,object>)leaguerMember[i];
				players[i].gameObject.SetActive(true);
				Debug.Log(member["player_id"].ToString());
				gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(member["player_id"].ToString(), players[i].gameObject, 1);
			} else {
				players[i].gameObject.SetActive(false);
			}
		}
		// Cleared here because a press during the last run leaves it set; the checks below read it
		// after each wait.
		skipFlg1 = false;
		typeWriterSkipFlg = false;
		win.gameObject.SetActive(false);
		lose.gameObject.SetActive(false);
		draw.gameObject.SetActive(false);
		announceHighlightTeam.gameObject.SetActive(false);
		dataControlScript.highlightCheckCount = 0;
		// UIButtonMessage calls the method with this name on press; each phase rewrites the name
		// so one button skips whichever phase is running.
		skipButton.gameObject.GetComponent<UIButtonMessage>().functionName = "pokeLeaguerSkipOpeningInit";
		skipButton.gameObject.GetComponent<BoxCollider>().enabled = true;

		// Each step runs only if no skip press came during the previous wait. After a press,
		// pokeLeaguerSkipOpeningInit has already started beforeGame, so this coroutine must not
		// start it a second time.
		if (!skipFlg1) {
			Debug.Log("opCamera");
			opCamera.gameObject.GetComponent<Animation>().animation.Rewind();
			opCamera.gameObject.GetComponent<Animation>().animation.Play("PokeLeaguerOp");
			// WaitForSeconds counts scaled time, so these pauses shrink when Time.timeScale is
			// raised.
			yield return new WaitForSeconds(3f);
		}

		if (!skipFlg1) {
			Debug.Log("topWindow");
			topWindow.gameObject.SetActive(true);
			topWindow.gameObject.GetComponent<Animation>().animation.Rewind();
			topWindow.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpTop");
			string opText = friendLeagueOpeningData["comment"].ToString();
			makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, opText);
			yield return new WaitForSeconds(2f);
		}

		if (!skipFlg1) {
			Debug.Log("opCall");
			opCall.gameObject.SetActive(true);
			opCall.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpText");
			// The two waits add up to 3 seconds before the player panel moves.
			yield return new WaitForSeconds(2);
			yield return new WaitForSeconds(1.0f);
		}

		if (!skipFlg1) {
			Debug.Log("players");
			playersParentPanel.gameObject.GetComponent<Animation>().animation.Play();
			yield return new WaitForSeconds(2.5f);
		}

		if (!skipFlg1) {
			Debug.Log("opCamera");
			// The opening ends by announcing the match at the shared index, still 0 here.
			yield return StartCoroutine(beforeGame(friendLeagueOpeningData, dataControlScript.friendLeagueHighlightCurrentIndex));
		}
	}

	/// <summary>
	/// Skip handler for the opening: jumps each opening animation to its end, removes the
	/// typewriter so the text shows at once, then starts the match-0 announcement itself, because
	/// the checks in Init skip that step once skipFlg1 is set.
	/// </summary>
	public virtual IEnumerator pokeLeaguerSkipOpeningInit(GameObject button) {
		skipFlg1 = true;
		typeWriterSkipFlg = true;
		// Turning off the collider blocks a second press until beforeGame turns it back on with
		// the next handler name.
		button.gameObject.GetComponent<BoxCollider>().enabled = false;
		// Removing every TypewriterEffect2 leaves the label's full text in place instead of typing
		// it out.
		var Typewriters = topWindow.transform.Find("texts/01").gameObject.GetComponents(typeof(TypewriterEffect2));
		foreach(TypewriterEffect2 Typewriter in Typewriters) {
			Destroy(Typewriter);
		}
		// Setting the default clip's time to its length and then playing makes the animation show
		// its final frame at once, which is how every skip method here finishes an animation.
		opCamera.gameObject.GetComponent<Animation>().animation[opCamera.gameObject.GetComponent<Animation>().animation.clip.name].time = opCamera.gameObject.GetComponent<Animation>().animation[opCamera.gameObject.GetComponent<Animation>().animation.clip.name].length;
		opCamera.gameObject.GetComponent<Animation>().animation.Play("PokeLeaguerOp");
		topWindow.gameObject.SetActive(true);
		topWindow.gameObject.GetComponent<Animation>().animation[topWindow.gameObject.GetComponent<Animation>().animation.clip.name].time = topWindow.gameObject.GetComponent<Animation>().animation[topWindow.gameObject.GetComponent<Animation>().animation.clip.name].length;
		topWindow.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpTop");

		opCall.gameObject.GetComponent<Animation>().animation[opCall.gameObject.GetComponent<Animation>().animation.clip.name].time = opCall.gameObject.GetComponent<Animation>().animation[opCall.gameObject.GetComponent<Animation>().animation.clip.name].length;
		opCall.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpText");
		playersParentPanel.gameObject.GetComponent<Animation>().animation[playersParentPanel.gameObject.GetComponent<Animation>().animation.clip.name].time = playersParentPanel.gameObject.GetComponent<Animation>().animation[playersParentPanel.gameObject.GetComponent<Animation>().animation.clip.name].length;
		playersParentPanel.gameObject.GetComponent<Animation>().animation.Play();

		// The index has not moved since Init set it to 0, so this announces the same first match.
		var friendLeagueOpeningData = dataControlScript.friendLeagueOpeningData;
		yield return StartCoroutine(beforeGame(friendLeagueOpeningData, dataControlScript.friendLeagueHighlightCurrentIndex));
	}

	/// <summary>
	/// Moves to the next match: resets banners and text, fills the announcement from the current
	/// index, then advances the shared index and announces that next match through beforeGame after
	/// 3 seconds.
	/// </summary>
	public virtual IEnumerator Init2(GameObject button, GameObject gameControllerObj) {
		win.gameObject.SetActive(false);
		lose.gameObject.SetActive(false);
		draw.gameObject.SetActive(false);
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, "");

		var beforeHighLightList = dataControlScript.friendLeagueBeforeHighlight;
		var beforeObj = (Dictionary<string,object>)beforeHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
		var userObj = (Dictionary<string,object>)beforeObj["user"];
		var enemyObj = (Dictionary<string,object>)beforeObj["enemy"];
		announceHighlightTeam.gameObject.SetActive(false);
		// These calls use the gameController already stored by an earlier call; the parameter is
		// stored only further down.
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(userObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab01").gameObject, 0);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(enemyObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab02").gameObject, 0);
		UILabel announceGameLabel1 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user1/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel1.text = (string)userObj["team_name"];
		UILabel announceGameLabel2 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user2/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel2.text = (string)enemyObj["team_name"];
		goalCount.gameObject.SetActive(false);

		gameController = gameControllerObj;
		// Advancing here means beforeGame receives the new index; with index 2 on entry, the
		// labels above show match 2 and the announcement that follows shows match 3.
		dataControlScript.friendLeagueHighlightCurrentIndex++;

		var friendLeagueOpeningData = dataControlScript.friendLeagueOpeningData;

		yield return new WaitForSeconds(3f);
		yield return StartCoroutine(beforeGame(friendLeagueOpeningData, dataControlScript.friendLeagueHighlightCurrentIndex));
	}

	/// <summary>
	/// Announces one match: fills both avatars and team names from
	/// friendLeagueBeforeHighlight[index], shows its comment, shows the start banner, then hands
	/// control to getHighLight. The caller must pass an index within that list, or the lookup
	/// throws.
	/// </summary>
	public virtual IEnumerator beforeGame(Dictionary<string,object> friendLeagueOpeningData, int index) {
		skipButton.gameObject.SetActive(true);
		// Clears this phase's flag so a press from an earlier match does not skip this one;
		// skipFlg1 is left alone.
		skipFlg2 = false;
		typeWriterSkipFlg = false;
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, "");
		var beforeHighLightList = dataControlScript.friendLeagueBeforeHighlight;
		var beforeObj = (Dictionary<string,object>)beforeHighLightList[index];
		var userObj = (Dictionary<string,object>)beforeObj["user"];
		var enemyObj = (Dictionary<string,object>)beforeObj["enemy"];
		announceHighlightTeam.gameObject.SetActive(true);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(userObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab01").gameObject, 0);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(enemyObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab02").gameObject, 0);
		UILabel announceGameLabel1 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user1/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel1.text = (string)userObj["team_name"];
		UILabel announceGameLabel2 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user2/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel2.text = (string)enemyObj["team_name"];

		// From here a press routes to pokeLeaguerSkipBeforeGame, which also starts getHighLight,
		// so the final step below is guarded to avoid starting it twice.
		skipButton.gameObject.GetComponent<UIButtonMessage>().functionName = "pokeLeaguerSkipBeforeGame";
		skipButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		if (!skipFlg2) {
			announceHighlightTeam.gameObject.GetComponent<Animation>().animation.Play();
			yield return new WaitForSeconds(1);
		}

		if (!skipFlg2) {
			makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, beforeObj["comment"].ToString());
			yield return new WaitForSeconds(3);
		}

		if (!skipFlg2) {
			startHighlight.gameObject.SetActive(true);
			(startHighlight.transform.Find("text").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = languageControlScript.getWord("118") + (index + 1) + languageControlScript.getWord("119");
			startHighlight.gameObject.GetComponent<Animation>().animation.Play();
			yield return new WaitForSeconds(4);
		}

		// Only runs if no skip came during the waits above; otherwise the skip handler has already
		// started the highlight.
		if (!skipFlg2)
			yield return StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().getHighLight());
	}

	/// <summary>
	/// Skip handler for the announcement: ends the team and start-banner animations, removes the
	/// typewriter and starts the match highlight directly.
	/// </summary>
	public virtual IEnumerator pokeLeaguerSkipBeforeGame(GameObject button) {
		skipFlg2 = true;
		typeWriterSkipFlg = true;
		button.gameObject.GetComponent<BoxCollider>().enabled = false;
		announceHighlightTeam.gameObject.GetComponent<Animation>().animation[announceHighlightTeam.gameObject.GetComponent<Animation>().animation.clip.name].time = announceHighlightTeam.gameObject.GetComponent<Animation>().animation[announceHighlightTeam.gameObject.GetComponent<Animation>().animation.clip.name].length;
		announceHighlightTeam.gameObject.GetComponent<Animation>().animation.Play();
		startHighlight.gameObject.GetComponent<Animation>().animation[startHighlight.gameObject.GetComponent<Animation>().animation.clip.name].time = startHighlight.gameObject.GetComponent<Animation>().animation[startHighlight.gameObject.GetComponent<Animation>().animation.clip.name].length;
		startHighlight.gameObject.GetComponent<Animation>().animation.Play();
		var Typewriters = topWindow.transform.Find("texts/01").gameObject.GetComponents(typeof(TypewriterEffect2));
		foreach(TypewriterEffect2 Typewriter in Typewriters) {
			Destroy(Typewriter);
		}
		BoxCollider comp = button.gameObject.GetComponent<BoxCollider>();
		comp.enabled = false;
		yield return StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().getHighLight());
	}

	/// <summary>
	/// Synchronous reset before a result: refills the announcement from the current index but
	/// leaves it hidden, hides all three banners while turning their blackBG children back on, and
	/// rewinds the top window. The current index must still point at the match just played, since
	/// afterGame reads the same index.
	/// </summary>
	public virtual void afterInit() {
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, "");
		var beforeHighLightList = dataControlScript.friendLeagueBeforeHighlight;
		var beforeObj = (Dictionary<string,object>)beforeHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
		var userObj = (Dictionary<string,object>)beforeObj["user"];
		var enemyObj = (Dictionary<string,object>)beforeObj["enemy"];
		announceHighlightTeam.gameObject.SetActive(false);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(userObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab01").gameObject, 0);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(enemyObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab02").gameObject, 0);
		UILabel announceGameLabel1 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user1/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel1.text = (string)userObj["team_name"];
		UILabel announceGameLabel2 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user2/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel2.text = (string)enemyObj["team_name"];
		win.gameObject.SetActive(false);
		// Each banner's blackBG child is turned on again here, so a later banner shows with its
		// backdrop.
		win.transform.Find("blackBG").gameObject.SetActive(true);
		lose.gameObject.SetActive(false);
		lose.transform.Find("blackBG").gameObject.SetActive(true);
		draw.gameObject.SetActive(false);
		draw.transform.Find("blackBG").gameObject.SetActive(true);
		// The top window is hidden before its clip is rewound and played, so afterGame starts it
		// from a clean state when it shows the window again.
		topWindow.gameObject.SetActive(false);
		topWindow.gameObject.GetComponent<Animation>().animation.Rewind();
		topWindow.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpTop");
		goalCount.gameObject.SetActive(false);
	}


	/// <summary>
	/// Post-match result for the match at the current index: finds that match's schedule entry,
	/// decides the winner from its goal counts, then shows the game-end comment, the score, and a
	/// win, lose or draw banner before handing off to resultGraph.
	/// </summary>
	public virtual IEnumerator afterGame() {
		// Changes the game speed and refreshes the time-scale label on the opening panel, so the
		// waits below follow the new Time.timeScale.
		gameController.gameObject.GetComponent<eventControlScript>().toggleGameQuick(1);
		gameController.gameObject.GetComponent<highlightControlScript>().timeScaleTextReplace(gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);

		skipButton.gameObject.SetActive(true);
		topWindow.gameObject.SetActive(true);
		topWindow.gameObject.GetComponent<Animation>().animation.Rewind();
		topWindow.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpTop");
		var scheduleList = (List<object>)(dataControlScript.friendLeagueOpeningData["friend_league_action_schedule"]);
		var myScheduleObj = (List<object>)(dataControlScript.friendLeagueOpeningData["my_schedule_number"]);
		// my_schedule_number holds 1-based schedule numbers as strings; "4" at the current index
		// selects scheduleList[3]. A value that is not a number makes int.Parse throw.
		string leaguerNum = (string)myScheduleObj[dataControlScript.friendLeagueHighlightCurrentIndex];
		var scheduleObj = (Dictionary<string,object>)(scheduleList[int.Parse(leaguerNum) - 1]);

		Dictionary<string,object> member = new Dictionary<string,object>();
		var leaguerOpData = dataControlScript.friendLeagueOpeningData;
		var mySchedule = (List<object>)leaguerOpData["my_schedule_number"];
		var friendnLeaguerSchedule = (List<object>)leaguerOpData["friend_league_action_schedule"];
		var menberList = (List<object>)leaguerOpData["friend_league_members"];
		var afterGameObj = (Dictionary<string,object>)(dataControlScript.friendLeagueAfterHighlight[dataControlScript.friendLeagueHighlightCurrentIndex]);
		var beforeHighLightList = dataControlScript.friendLeagueBeforeHighlight;
		var beforeObj = (Dictionary<string,object>)beforeHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
		var afterHighLightList = dataControlScript.friendLeagueAfterHighlight;
		var afterObj = (Dictionary<string,object>)afterHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
		var userObj = (Dictionary<string,object>)beforeObj["user"];
		var enemyObj = (Dictionary<string,object>)beforeObj["enemy"];

		announceHighlightTeam.gameObject.SetActive(true);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(userObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab01").gameObject, 0);
		gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(enemyObj["player_id"].ToString(), announceHighlightTeam.transform.Find("playerPrefab02").gameObject, 0);
		UILabel announceGameLabel1 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user1/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel1.text = (string)userObj["team_name"];
		UILabel announceGameLabel2 = (UILabel)announceHighlightTeam.transform.Find("teamNamePanels/user2/label").gameObject.GetComponent(typeof(UILabel));
		announceGameLabel2.text = (string)enemyObj["team_name"];


		// Builds a lookup from user_id to member record so the schedule's user ids can be resolved
		// to full records; a repeated user_id keeps the last record.
		foreach(Dictionary<string,object> memberObj in (List<object>)(dataControlScript.friendLeagueOpeningData["friend_league_members"])) {
			member[(string)memberObj["user_id"]] = memberObj;
		}

		// Winner from the schedule's goal counts: 3 to 1 picks user_id1's record, 1 to 3 picks
		// user_id2's, and 2 to 2 leaves null, which later shows the draw banner. A user id missing
		// from the member lookup throws a KeyNotFoundException.
		Dictionary<string,object> winPlayer;
		if (int.Parse(scheduleObj["user_goal_count1"].ToString()) > int.Parse(scheduleObj["user_goal_count2"].ToString())){
			winPlayer = ((Dictionary<string,object>)(member[scheduleObj["user_id1"].ToString()]));
		} else if (int.Parse(scheduleObj["user_goal_count1"].ToString()) < int.Parse(scheduleObj["user_goal_count2"].ToString())) {
			winPlayer = ((Dictionary<string,object>)(member[scheduleObj["user_id2"].ToString()]));
		} else {
			winPlayer = null;
		}

		skipFlg3 = false;
		typeWriterSkipFlg = false;
		// A press during this phase goes to pokeLeaguerSkipAfterGame, which starts resultGraph
		// itself.
		skipButton.gameObject.GetComponent<UIButtonMessage>().functionName = "pokeLeaguerSkipAfterGame";
		skipButton.gameObject.GetComponent<BoxCollider>().enabled = true;
		// This first pause is not guarded by skipFlg3, so the comment is never skipped by a press
		// made before it ends; the checks begin after it.
		yield return new WaitForSeconds(1.5f);

		var game_end_obj = (Dictionary<string,object>)(afterGameObj["game_end"]);
		string gameEndText = game_end_obj["comment"].ToString();

		if (!skipFlg3) {
			makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, gameEndText);
			yield return new WaitForSeconds(2);
		}

		if (!skipFlg3) {
			goalCount.gameObject.SetActive(true);
			// Orders the score so the local user's goals are always in the team1 label: if the
			// user is user_id2 with a 1 to 3 schedule score, team1 shows 3 and team2 shows 1.
			if (scheduleObj["user_id1"].ToString() == dataControlScript.userID) {
				(goalCount.transform.Find("text/team1PointLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = scheduleObj["user_goal_count1"].ToString();
				(goalCount.transform.Find("text/team2PointLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = scheduleObj["user_goal_count2"].ToString();
			} else {
				(goalCount.transform.Find("text/team1PointLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = scheduleObj["user_goal_count2"].ToString();
				(goalCount.transform.Find("text/team2PointLabel").gameObject.GetComponent(typeof(UILabel)) as UILabel).text = scheduleObj["user_goal_count1"].ToString();
			}
			goalCount.gameObject.GetComponent<Animation>().animation.Play();
			yield return new WaitForSeconds(4);
		}

		if (!skipFlg3) {
			// A non-null winner shows win only when the winner is the local user, otherwise lose;
			// null shows draw. All three are hidden first so only one banner is on.
			if (winPlayer != null){
				win.gameObject.SetActive(false);
				draw.gameObject.SetActive(false);
				lose.gameObject.SetActive(false);
				if (winPlayer["user_id"].ToString() == dataControlScript.userID) {
					win.gameObject.SetActive(true);
					var winObjects = win.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
					// Each child effect starts its own coroutine without being awaited, so they
					// run side by side during the 3.5 second pause.
					foreach(effectAnimScript effectAnim in winObjects) {
						StartCoroutine(effectAnim.startAnim());
					}
				} else {
					lose.gameObject.SetActive(true);
					var loseObjects = lose.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
					foreach(effectAnimScript effectAnim in loseObjects) {
						StartCoroutine(effectAnim.startAnim());
					}
				}
			} else {
				win.gameObject.SetActive(false);
				draw.gameObject.SetActive(true);
				lose.gameObject.SetActive(false);
				var drawObjects = draw.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
				foreach(effectAnimScript effectAnim in drawObjects) {
					StartCoroutine(effectAnim.startAnim());
				}
			}
			yield return new WaitForSeconds(3.5f);
		}

		// Only runs if no skip came; otherwise the skip handler has already started resultGraph.
		if (!skipFlg3)
			yield return StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().resultGraph());
	}

	/// <summary>
	/// Skip handler for the result: removes the typewriter, ends the score animation, hides all
	/// three banners and starts resultGraph.
	/// </summary>
	public virtual IEnumerator pokeLeaguerSkipAfterGame(GameObject button) {
		skipFlg3 = true;
		typeWriterSkipFlg = true;
		button.gameObject.GetComponent<BoxCollider>().enabled = false;
		var Typewriters = topWindow.transform.Find("texts/01").gameObject.GetComponents(typeof(TypewriterEffect2));
		foreach(TypewriterEffect2 Typewriter in Typewriters) {
			Destroy(Typewriter);
		}
		goalCount.gameObject.GetComponent<Animation>().animation[goalCount.gameObject.GetComponent<Animation>().animation.clip.name].time = goalCount.gameObject.GetComponent<Animation>().animation[goalCount.gameObject.GetComponent<Animation>().animation.clip.name].length;
		goalCount.gameObject.GetComponent<Animation>().animation.Play();

		var winObjects = win.gameObject.GetComponentsInChildren(typeof(effectAnimScript));
		win.gameObject.SetActive(false);
		draw.gameObject.SetActive(false);
		lose.gameObject.SetActive(false);
		yield return StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().resultGraph());
	}

	/// <summary>
	/// Hides the banners and the team announcement so the ceremony starts with none of them on
	/// screen.
	/// </summary>
	public virtual void ceremonyInit() {
		win.gameObject.SetActive(false);
		lose.gameObject.SetActive(false);
		draw.gameObject.SetActive(false);
		announceHighlightTeam.gameObject.SetActive(false);
	}


	/// <summary>
	/// Final phase, with no skip: hides the skip button, applies the game speed, shows the ranking
	/// comment from pokeLeaguerFinalResult, then points the panel's transition at the ceremony
	/// panel and starts the transition and ceremony coroutines.
	/// </summary>
	public virtual IEnumerator ceremonyStart() {
		Debug.Log("ceremonyStart()  Start");
		skipButton.gameObject.SetActive(false);
		gameController.gameObject.GetComponent<eventControlScript>().toggleGameQuick(1);
		gameController.gameObject.GetComponent<highlightControlScript>().timeScaleTextReplace(gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.transform.Find("pokeLeaguerOpening/opening/frontCamPanel/centerPanel/info/timeScale").gameObject);
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, "");
		yield return new WaitForSeconds(2.0f);

		var pokeLeaguerFinalResult = dataControlScript.pokeLeaguerFinalResult;
		var commentObj = (Dictionary<string,object>)(pokeLeaguerFinalResult["game_ranking"]);
		string ceremOnyText = commentObj["comment"].ToString();
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, ceremOnyText);
		yield return new WaitForSeconds(4.0f);

		// openUI is replaced by a one-entry array holding the ceremony panel path, so the
		// transition opens only that panel.
		gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI = new string[1];
		gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().openUI[0] = "mainPanel/userMatchPanel/pokeLeaguerPanel/PokeLeaguerCeremonyPanel";
		// Both coroutines are started without being awaited, so this method ends at once while the
		// transition and ceremony run in parallel.
		StartCoroutine(gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject.GetComponent<transitionInfos>().SetTransitionAll());
		StartCoroutine(gameController.gameObject.GetComponent<pokeLeaguerControlScript>().onPokeLeaguerCeremony(gameController.gameObject.GetComponent<UIControlScript>().pokeLeaguerPanel.gameObject));
		Debug.Log("ceremonyStart() end");
	}

	/// <summary>
	/// Synchronous version of the opening for when it is skipped entirely: fills the same slots and
	/// resets the index like Init, but moves every opening animation straight to its last frame and
	/// removes the typewriter, with no waits and no announcement.
	/// </summary>
	public virtual void skipCelemonyInit() {
		playersParentPanel.gameObject.SetActive(true);
		playersParentPanel.gameObject.GetComponent<Animation>().animation.Rewind();
		playersParentPanel.transform.Find("right").transform.localPosition = new Vector3(0,0,0);
		playersParentPanel.transform.Find("left").transform.localPosition = new Vector3(0,0,0);
		makeTextAnywhere(topWindow.transform.Find("texts/01").gameObject, "");
		topWindow.gameObject.SetActive(false);
		// Unlike Init, the controller is looked up by object name here, so a scene object named
		// "gameController" must exist or this line throws.
		gameController = GameObject.Find("gameController").gameObject;
		// Resets the shared index to 0, as Init does.
		dataControlScript.friendLeagueHighlightCurrentIndex = 0;

		var friendLeagueOpeningData = dataControlScript.friendLeagueOpeningData;
		var leaguerMember = (List<object>)friendLeagueOpeningData["friend_league_members"];
		for (int i = 0; i < 6; i++) {
			if (i < leaguerMember.Count) {
				var member = (Dictionary<string,object>)leaguerMember[i];
				players[i].gameObject.SetActive(true);
				Debug.Log(member["player_id"].ToString());
				gameController.gameObject.GetComponent<widgetControlScript>().spriteReplace(member["player_id"].ToString(), players[i].gameObject, 1);
			} else {
				players[i].gameObject.SetActive(false);
			}
		}
		win.gameObject.SetActive(false);
		lose.gameObject.SetActive(false);
		draw.gameObject.SetActive(false);
		announceHighlightTeam.gameObject.SetActive(false);

		topWindow.gameObject.SetActive(true);
		opCall.gameObject.SetActive(true);
		opCamera.gameObject.GetComponent<Animation>().animation[opCamera.gameObject.GetComponent<Animation>().animation.clip.name].time = opCamera.gameObject.GetComponent<Animation>().animation[opCamera.gameObject.GetComponent<Animation>().animation.clip.name].length;
		opCamera.gameObject.GetComponent<Animation>().animation.Play("PokeLeaguerOp");
		topWindow.gameObject.GetComponent<Animation>().animation[topWindow.gameObject.GetComponent<Animation>().animation.clip.name].time = topWindow.gameObject.GetComponent<Animation>().animation[topWindow.gameObject.GetComponent<Animation>().animation.clip.name].length;
		topWindow.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpTop");

		opCall.gameObject.GetComponent<Animation>().animation[opCall.gameObject.GetComponent<Animation>().animation.clip.name].time = opCall.gameObject.GetComponent<Animation>().animation[opCall.gameObject.GetComponent<Animation>().animation.clip.name].length;
		opCall.gameObject.GetComponent<Animation>().animation.Play("pokeLeaguerOpText");
		playersParentPanel.gameObject.GetComponent<Animation>().animation[playersParentPanel.gameObject.GetComponent<Animation>().animation.clip.name].time = playersParentPanel.gameObject.GetComponent<Animation>().animation[playersParentPanel.gameObject.GetComponent<Animation>().animation.clip.name].length;
		playersParentPanel.gameObject.GetComponent<Animation>().animation.Play();

		// Removing the typewriter here does no harm, as the text was set to empty above.
		var Typewriters = topWindow.transform.Find("texts/01").gameObject.GetComponents(typeof(TypewriterEffect2));
		foreach(TypewriterEffect2 Typewriter in Typewriters) {
			Destroy(Typewriter);
		}
	}

	public virtual void finalGame() {
	}

	/// <summary>
	/// Shows text with a typing effect: the label is turned off, given its text and a fresh
	/// TypewriterEffect2, then turned on again, so the effect starts from the first character.
	/// Typing speed is 60 characters per second times the whole part of Time.timeScale: a scale of
	/// 2 gives 120, and a scale of 0.5 gives 0.
	/// </summary>
	public virtual void makeTextAnywhere(GameObject textObj, string text) {
		textObj.SetActive(false);
		(textObj.gameObject.GetComponent(typeof(UILabel)) as UILabel).text = text;
		textObj.gameObject.AddComponent<TypewriterEffect2>();
		textObj.SetActive(true);
		while (true) {
			textObj.gameObject.GetComponent<TypewriterEffect2>().charsPerSecond = 60 * (int)Time.timeScale;
			// The component was just added, so the exit test passes on the first pass and the loop
			// body runs once.
			if (textObj.gameObject.GetComponent<TypewriterEffect2>() != null || !typeWriterSkipFlg) break;
		}
	}

	public virtual void Main(){}
}
