/*
 * Drives a six-team league results screen. It fills a 6×6 grid of match marks and a ranking card
 * grid, then plays typed announcer lines over two panels that slide in turn. Init covers the
 * matches up to the current highlight round and that round's ranking. lastInit covers the first 15
 * scheduled matches, the final ranking and three closing comments. Both map each member's user_id
 * to a 1-based seat, which gives grid cell names such as "2_5". The pairs start then start2, and
 * finalStart then finalStart2, are chained by re-pointing a panel button's message name, and they
 * show text the init methods left in rankingComment and finalStartMessage0..2.
 */
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class Player6Graph : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// First sliding panel. Its backButtonPrefab/clearScreen button is re-pointed to start2 or
	/// finalStart2, so clicking it moves the sequence on.
	/// </summary>
	public UnityEngine.GameObject animPanel1;

	/// <summary>
	/// Second sliding panel. It holds the ranking cards under rankingCenterCardPanel/grid, one
	/// child per rank, and its button is finally pointed at returnToPokeLeaguerHighlight or
	/// endPokeLeaguer.
	/// </summary>
	public UnityEngine.GameObject animPanel2;

	/// <summary>
	/// Labels that show team names in member-list order. Index i shows the team whose seat number
	/// is i+1.
	/// </summary>
	public UnityEngine.GameObject[] topPlayers;

	/// <summary>
	/// Second set of team-name labels in the same seat order as topPlayers, so both axes of the
	/// grid read alike.
	/// </summary>
	public UnityEngine.GameObject[] sidePlayers;

	/// <summary>
	/// One highlight object per seat. Init turns on only the one whose member is the current user.
	/// </summary>
	public UnityEngine.GameObject[] colorBack;

	/// <summary>
	/// Parent of the grid cells, found by name as "row_col" with seats 1 to 6, for example "3_5".
	/// Cells where row equals col are never looked up.
	/// </summary>
	public UnityEngine.GameObject marksPanel;

	/// <summary>
	/// Its child "texts/01" is the single announcer label that every coroutine writes to through
	/// makeTextAnywhere.
	/// </summary>
	public UnityEngine.GameObject announceText;

	/// <summary>
	/// Set by Init from the "comment" key of the round's game_ranking and shown by start2 when the
	/// ranking panel slides in.
	/// </summary>
	public string rankingComment;

	/// <summary>
	/// Set by lastInit from the closure comment. finalStart types it first, one second after the
	/// screen starts.
	/// </summary>
	public string finalStartMessage0;

	/// <summary>
	/// Set by lastInit from the closure_result comment. finalStart types it three seconds after
	/// message 0, as panel 1 appears.
	/// </summary>
	public string finalStartMessage1;

	/// <summary>
	/// Set by lastInit from the closure_game_ranking comment. finalStart2 types it as the final
	/// ranking panel slides in.
	/// </summary>
	public string finalStartMessage2;

	/// <summary>
	/// The arrays are sized for exactly six seats, matching the fixed loops in Init and lastInit.
	/// The strings start empty rather than null, so the coroutines type an empty line if run before
	/// the init methods.
	/// </summary>
	public Player6Graph()
	{
		topPlayers = new UnityEngine.GameObject[6];
		sidePlayers = new UnityEngine.GameObject[6];
		colorBack = new UnityEngine.GameObject[6];
		rankingComment = string.Empty;
		finalStartMessage0 = string.Empty;
		finalStartMessage1 = string.Empty;
		finalStartMessage2 = string.Empty;
	}

	/// <summary>
	/// Hides every off-diagonal cell of the marks grid. Init and lastInit only ever switch cells
	/// on, so without this call marks shown for an earlier round would stay visible.
	/// </summary>
	public virtual void resetGraph()
	{
		// Seats run 1 to 6 for both row and column and the diagonal is skipped, so 36 − 6 = 30
		// cells are hidden. Each must exist under marksPanel, or Find returns null and the call
		// throws.
		for (int i = 1; i <= 6; i++)
		{
			int j = 1;
			for (j = 1; j <= 6; j++)
				if (i != j)
					((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(i.ToString(), "_"), j.ToString()))).gameObject.SetActive(false);

		}
	}

	/// <summary>
	/// Builds the grid and ranking for the highlight round at
	/// dataControlScript.friendLeagueHighlightCurrentIndex. It reads the league's opening data for
	/// members and schedule and that round's entry in friendLeagueAfterHighlight for the ranking.
	/// It leaves both panels hidden for start to reveal.
	/// </summary>
	public virtual void Init()
	{
		// Both panels start hidden, so start decides when panel 1 appears and start2 when panel 2
		// appears.
		animPanel1.gameObject.SetActive(false);
		animPanel2.gameObject.SetActive(false);
		UnityEngine.GameObject gameController = UnityEngine.GameObject.Find("gameController").gameObject;
		object highlightResultRaw = dataControlScript.pokeLeaguerHighlightResultData;
		if (!(highlightResultRaw is System.Collections.Generic.Dictionary<string, object>)) highlightResultRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(highlightResultRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> highlightResultObj = (System.Collections.Generic.Dictionary<string, object>)highlightResultRaw;
		object openingRaw = dataControlScript.friendLeagueOpeningData;
		if (!(openingRaw is System.Collections.Generic.Dictionary<string, object>)) openingRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(openingRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> friendLeagueOpeningObj = (System.Collections.Generic.Dictionary<string, object>)openingRaw;
		// Each of these keys must be present in the opening data, or the indexer throws
		// KeyNotFoundException before anything is drawn.
		object myScheduleRaw = friendLeagueOpeningObj["my_schedule_number"];
		if (!(myScheduleRaw is System.Collections.Generic.List<object>)) myScheduleRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(myScheduleRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> mySchedule = (System.Collections.Generic.List<object>)myScheduleRaw;
		object scheduleRaw = friendLeagueOpeningObj["friend_league_action_schedule"];
		if (!(scheduleRaw is System.Collections.Generic.List<object>)) scheduleRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(scheduleRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> schedule = (System.Collections.Generic.List<object>)scheduleRaw;
		object membersRaw = friendLeagueOpeningObj["friend_league_members"];
		if (!(membersRaw is System.Collections.Generic.List<object>)) membersRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(membersRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> members = (System.Collections.Generic.List<object>)membersRaw;
		// The current round's entry in my_schedule_number is a 1-based match number, so a value of
		// 4 reads schedule[3]. A value of 0, or one past the schedule's end, throws
		// ArgumentOutOfRangeException.
		int lastGameNum = UnityBuiltins.parseInt(mySchedule[dataControlScript.friendLeagueHighlightCurrentIndex].ToString());
		object lastGameRaw = schedule[lastGameNum - 1];
		if (!(lastGameRaw is System.Collections.Generic.Dictionary<string, object>)) lastGameRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(lastGameRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> lastGameObj = (System.Collections.Generic.Dictionary<string, object>)lastGameRaw;
		object afterGameRaw = dataControlScript.friendLeagueAfterHighlight[dataControlScript.friendLeagueHighlightCurrentIndex];
		if (!(afterGameRaw is System.Collections.Generic.Dictionary<string, object>)) afterGameRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(afterGameRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> afterGameObj = (System.Collections.Generic.Dictionary<string, object>)afterGameRaw;
		System.Collections.Generic.List<object> afterHighLightList = dataControlScript.friendLeagueAfterHighlight;
		object afterRaw = afterHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
		if (!(afterRaw is System.Collections.Generic.Dictionary<string, object>)) afterRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(afterRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> afterObj = (System.Collections.Generic.Dictionary<string, object>)afterRaw;
		// memberTable maps user_id to seat number (a boxed int) for cell names. memberTable2 maps
		// user_id to team name for the ranking cards. A repeated user_id in members overwrites the
		// earlier seat.
		System.Collections.Generic.Dictionary<string, object> memberTable = new System.Collections.Generic.Dictionary<string, object>();
		System.Collections.Generic.Dictionary<string, object> memberTable2 = new System.Collections.Generic.Dictionary<string, object>();
		string[] memberIdArray = new string[6];
		int i = 0;
		// Exactly the first six members are read. A list with fewer than six throws, and any
		// beyond six are ignored and get no seat.
		for (; i < 6; i++)
		{
			object memberRaw = members[i];
			if (!(memberRaw is System.Collections.Generic.Dictionary<string, object>)) memberRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(memberRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
			System.Collections.Generic.Dictionary<string, object> teamObj = (System.Collections.Generic.Dictionary<string, object>)memberRaw;
			((UILabel)topPlayers[i].gameObject.GetComponent(typeof(UILabel))).text = teamObj["team_name"].ToString();
			((UILabel)sidePlayers[i].gameObject.GetComponent(typeof(UILabel))).text = teamObj["team_name"].ToString();
			// Seat is i+1 so it lines up with the 1-based cell names. For example, the third
			// member (i = 2) becomes seat 3 and owns row "3_x" and column "x_3".
			memberTable[teamObj["user_id"].ToString()] = i + 1;
			memberTable2[teamObj["user_id"].ToString()] = teamObj["team_name"].ToString();
			memberIdArray[i] = teamObj["user_id"].ToString();
			// Exactly one highlight can be on, because every seat is set explicitly on or off. A
			// highlight left from an earlier run is cleared here.
			if (teamObj["user_id"].ToString() == dataControlScript.userID)
				colorBack[i].SetActive(true);
			else
				colorBack[i].SetActive(false);

		}
		int j = 0;
		// Integer division counts three schedule entries per round and runs through the end of the
		// current round. Index 0 covers j = 0..2 (3 matches) and index 2 covers j = 0..8 (9
		// matches), so the grid is rebuilt cumulatively each time.
		for (; j / 3 <= dataControlScript.friendLeagueHighlightCurrentIndex; j++)
		{
			object gameRaw = schedule[j];
			if (!(gameRaw is System.Collections.Generic.Dictionary<string, object>)) gameRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(gameRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
			System.Collections.Generic.Dictionary<string, object> gameObj = (System.Collections.Generic.Dictionary<string, object>)gameRaw;
			// Both players must be among the six seated members. An unknown user_id throws
			// KeyNotFoundException. The stored value is the boxed seat number, unboxed back to an
			// int.
			int n0 = RuntimeServices.UnboxInt32(memberTable[gameObj["user_id1"].ToString()]);
			int n1 = RuntimeServices.UnboxInt32(memberTable[gameObj["user_id2"].ToString()]);
			// Goal counts arrive as objects and are parsed from their string form. Which side gets
			// which mark depends only on comparing s0 with s1.
			int s0 = UnityBuiltins.parseInt(gameObj["user_goal_count1"].ToString());
			int s1 = UnityBuiltins.parseInt(gameObj["user_goal_count2"].ToString());
			// The cell named winner_loser gets the maru sprite and the mirrored cell gets batsu.
			// For example, seat 2 beating seat 5 by 3–1 sets "2_5" to maru and "5_2" to batsu.
			// MakePixelPerfect resizes each sprite after the swap.
			if (s0 > s1)
			{
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_maru";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_batsu";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			}
			else if (s0 < s1)
			{
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_batsu";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_maru";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			}
			else
			{
				// In a draw the cell name is logged, and both mirrored cells get the sankaku
				// sprite, so the grid stays symmetric in shape.
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()));
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_sankaku";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_sankaku";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			}
		}
		// game_ranking holds one entry per team under its own key, plus a single "comment" string.
		object rankingRaw = afterObj["game_ranking"];
		if (!(rankingRaw is System.Collections.Generic.Dictionary<string, object>)) rankingRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(rankingRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> rankingObj = (System.Collections.Generic.Dictionary<string, object>)rankingRaw;
		System.Collections.Generic.List<object> rankingArray = new System.Collections.Generic.List<object>();
		// The "comment" key is split off as announcer text. Every other value is treated as a
		// ranking entry dictionary, and a value that cannot be coerced to one throws.
		foreach (string key0 in rankingObj.Keys)
		{
			if (key0 != "comment")
			{
				object rankingEntryRaw = rankingObj[key0];
				if (!(rankingEntryRaw is System.Collections.Generic.Dictionary<string, object>)) rankingEntryRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(rankingEntryRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
				System.Collections.Generic.Dictionary<string, object> tmpObj = (System.Collections.Generic.Dictionary<string, object>)rankingEntryRaw;
				rankingArray.Add(tmpObj);
			}
			else
			{
				// If the dictionary has no "comment" key, rankingComment keeps whatever an earlier
				// call stored.
				rankingComment = rankingObj[key0].ToString();
			}
		}
		// n counts entries in enumeration order and only drives the alternating background shade.
		// The card each entry lands on is chosen by team_ranking instead.
		int n = 1;
		foreach (object rankingItem in rankingArray)
		{
			object rankingItemRaw = rankingItem;
			if (!(rankingItemRaw is System.Collections.Generic.Dictionary<string, object>)) rankingItemRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(rankingItemRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
			System.Collections.Generic.Dictionary<string, object> tmpObj0 = (System.Collections.Generic.Dictionary<string, object>)rankingItemRaw;
			UnityEngine.Debug.Log("list");
			// team_ranking picks the card slot. For example, 3 selects grid child "3" and shows
			// the rank followed by the localized word 788.
			int tmpNum = UnityBuiltins.parseInt(tmpObj0["team_ranking"].ToString());
			int tmpNum1 = tmpNum;
			// The grid must have a child named for each rank that appears. A missing child makes
			// Find return null and the next access throws.
			UnityEngine.Transform tmpObj1 = ((UnityEngine.Component)animPanel2.transform.Find(RuntimeServices.op_Addition("rankingCenterCardPanel/grid/", tmpNum1))).transform;
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/rankNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(tmpNum1, languageControlScript.getWord("788"));
			// The team name comes from the member list through user_id, not from the ranking
			// entry. A user_id outside the six seats throws KeyNotFoundException.
			object teamNameRaw = memberTable2[tmpObj0["user_id"].ToString()];
			if (!(teamNameRaw is string)) teamNameRaw = (string)RuntimeServices.Coerce(teamNameRaw, typeof(string));
			string tmpStr0 = (string)teamNameRaw;
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/teamNameLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpStr0;
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/tokutenNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpObj0["get_goal_count"].ToString();
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/kachiNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpObj0["win_score"].ToString();
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/tokushituNumNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = (UnityBuiltins.parseInt(tmpObj0["get_goal_count"].ToString()) - UnityBuiltins.parseInt(tmpObj0["lost_goal_count"].ToString())).ToString();
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/shittenNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpObj0["lost_goal_count"].ToString();
			// The current user's card gets an orange tint (RGBA 1, 0.66, 0, 0.2). Other cards
			// alternate by n: even n gets a light grey (0.68) and odd n a dark grey (0.3), both at
			// alpha 0.3.
			if (tmpObj0["user_id"].ToString() == dataControlScript.userID)
				((UISprite)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/bg")).gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color((float)1, 0.66f, (float)0, 0.2f);
			else if (n % 2 == 0)
				((UISprite)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/bg")).gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.68f, 0.68f, 0.68f, 0.3f);
			else
				((UISprite)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/bg")).gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.3f, 0.3f, 0.3f, 0.3f);
			// Advancing n keeps the shading alternating card by card in enumeration order.
			n++;
		}
	}

	/// <summary>
	/// Builds the final-result version of the screen. It uses the same seat mapping as Init, marks
	/// the first 15 schedule entries, and takes the ranking and three closing comments from
	/// dataControlScript.pokeLeaguerFinalResult. Unlike Init, it leaves colorBack and
	/// rankingComment untouched.
	/// </summary>
	public virtual void lastInit()
	{
		animPanel1.gameObject.SetActive(false);
		animPanel2.gameObject.SetActive(false);
		UnityEngine.GameObject gameController = UnityEngine.GameObject.Find("gameController").gameObject;
		object highlightResultRaw = dataControlScript.pokeLeaguerHighlightResultData;
		if (!(highlightResultRaw is System.Collections.Generic.Dictionary<string, object>)) highlightResultRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(highlightResultRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> highlightResultObj = (System.Collections.Generic.Dictionary<string, object>)highlightResultRaw;
		object openingRaw = dataControlScript.friendLeagueOpeningData;
		if (!(openingRaw is System.Collections.Generic.Dictionary<string, object>)) openingRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(openingRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> friendLeagueOpeningObj = (System.Collections.Generic.Dictionary<string, object>)openingRaw;
		object myScheduleRaw = friendLeagueOpeningObj["my_schedule_number"];
		if (!(myScheduleRaw is System.Collections.Generic.List<object>)) myScheduleRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(myScheduleRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> mySchedule = (System.Collections.Generic.List<object>)myScheduleRaw;
		object scheduleRaw = friendLeagueOpeningObj["friend_league_action_schedule"];
		if (!(scheduleRaw is System.Collections.Generic.List<object>)) scheduleRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(scheduleRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> schedule = (System.Collections.Generic.List<object>)scheduleRaw;
		object membersRaw = friendLeagueOpeningObj["friend_league_members"];
		if (!(membersRaw is System.Collections.Generic.List<object>)) membersRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(membersRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> members = (System.Collections.Generic.List<object>)membersRaw;
		// The same precondition as in Init applies: the current round's my_schedule_number value
		// must be a valid 1-based index into schedule, or this throws.
		int lastGameNum = UnityBuiltins.parseInt(mySchedule[dataControlScript.friendLeagueHighlightCurrentIndex].ToString());
		object lastGameRaw = schedule[lastGameNum - 1];
		if (!(lastGameRaw is System.Collections.Generic.Dictionary<string, object>)) lastGameRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(lastGameRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> lastGameObj = (System.Collections.Generic.Dictionary<string, object>)lastGameRaw;
		System.Collections.Generic.Dictionary<string, object> memberTable = new System.Collections.Generic.Dictionary<string, object>();
		System.Collections.Generic.Dictionary<string, object> memberTable2 = new System.Collections.Generic.Dictionary<string, object>();
		// player_ranking is an ordered list, so the stripe counter n below follows the list's
		// order.
		object rankingDataRaw = dataControlScript.pokeLeaguerFinalResult["player_ranking"];
		if (!(rankingDataRaw is System.Collections.Generic.List<object>)) rankingDataRaw = (System.Collections.Generic.List<object>)RuntimeServices.Coerce(rankingDataRaw, typeof(System.Collections.Generic.List<object>));
		System.Collections.Generic.List<object> rankingData = (System.Collections.Generic.List<object>)rankingDataRaw;
		string[] memberIdArray = new string[6];
		int i = 0;
		// Same seat assignment as Init. The colorBack highlights are not updated here, so they
		// keep whatever state they were last given.
		for (; i < 6; i++)
		{
			object memberRaw = members[i];
			if (!(memberRaw is System.Collections.Generic.Dictionary<string, object>)) memberRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(memberRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
			System.Collections.Generic.Dictionary<string, object> teamObj = (System.Collections.Generic.Dictionary<string, object>)memberRaw;
			((UILabel)topPlayers[i].gameObject.GetComponent(typeof(UILabel))).text = teamObj["team_name"].ToString();
			((UILabel)sidePlayers[i].gameObject.GetComponent(typeof(UILabel))).text = teamObj["team_name"].ToString();
			memberTable[teamObj["user_id"].ToString()] = i + 1;
			memberTable2[teamObj["user_id"].ToString()] = teamObj["team_name"].ToString();
			memberIdArray[i] = teamObj["user_id"].ToString();
		}
		int j = 0;
		// Fifteen matches are marked, the number of distinct pairs among six teams (6×5/2). The
		// schedule must have at least 15 entries, or indexing throws.
		for (; j < 15; j++)
		{
			object gameRaw = schedule[j];
			if (!(gameRaw is System.Collections.Generic.Dictionary<string, object>)) gameRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(gameRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
			System.Collections.Generic.Dictionary<string, object> gameObj = (System.Collections.Generic.Dictionary<string, object>)gameRaw;
			int n0 = RuntimeServices.UnboxInt32(memberTable[gameObj["user_id1"].ToString()]);
			int n1 = RuntimeServices.UnboxInt32(memberTable[gameObj["user_id2"].ToString()]);
			int s0 = UnityBuiltins.parseInt(gameObj["user_goal_count1"].ToString());
			int s1 = UnityBuiltins.parseInt(gameObj["user_goal_count2"].ToString());
			if (s0 > s1)
			{
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_maru";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_batsu";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			}
			else if (s0 < s1)
			{
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_batsu";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_maru";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			}
			else
			{
				// A drawn final match is logged by cell name, and both mirrored cells get sankaku,
				// as in Init.
				UnityEngine.Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()));
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_sankaku";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n0.ToString(), "_"), n1.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
				((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.SetActive(true);
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).spriteName = "pokeriga_result_sankaku";
				((UISprite)((UnityEngine.Component)marksPanel.transform.Find(RuntimeServices.op_Addition(RuntimeServices.op_Addition(n1.ToString(), "_"), n0.ToString()))).gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
			}
		}
		// closure, closure_result and closure_game_ranking must each be a dictionary with a
		// "comment" entry. Their comments fill finalStartMessage0, 1 and 2 in that order.
		object closureRaw = dataControlScript.pokeLeaguerFinalResult["closure"];
		if (!(closureRaw is System.Collections.Generic.Dictionary<string, object>)) closureRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(closureRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> closureObj = (System.Collections.Generic.Dictionary<string, object>)closureRaw;
		object closureCommentRaw = closureObj["comment"];
		if (!(closureCommentRaw is string)) closureCommentRaw = (string)RuntimeServices.Coerce(closureCommentRaw, typeof(string));
		// A comment that is not already a string is coerced to one by the Boo runtime before it is
		// stored.
		finalStartMessage0 = (string)closureCommentRaw;
		object closureResultRaw = dataControlScript.pokeLeaguerFinalResult["closure_result"];
		if (!(closureResultRaw is System.Collections.Generic.Dictionary<string, object>)) closureResultRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(closureResultRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		closureObj = (System.Collections.Generic.Dictionary<string, object>)closureResultRaw;
		object closureResultCommentRaw = closureObj["comment"];
		if (!(closureResultCommentRaw is string)) closureResultCommentRaw = (string)RuntimeServices.Coerce(closureResultCommentRaw, typeof(string));
		finalStartMessage1 = (string)closureResultCommentRaw;
		object closureRankingRaw = dataControlScript.pokeLeaguerFinalResult["closure_game_ranking"];
		if (!(closureRankingRaw is System.Collections.Generic.Dictionary<string, object>)) closureRankingRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(closureRankingRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		closureObj = (System.Collections.Generic.Dictionary<string, object>)closureRankingRaw;
		object closureRankingCommentRaw = closureObj["comment"];
		if (!(closureRankingCommentRaw is string)) closureRankingCommentRaw = (string)RuntimeServices.Coerce(closureRankingCommentRaw, typeof(string));
		finalStartMessage2 = (string)closureRankingCommentRaw;
		// Stripes alternate in player_ranking list order, while team_ranking alone picks which
		// card each entry fills.
		int n = 1;
		foreach (object rankingItem in rankingData)
		{
			object rankingItemRaw = rankingItem;
			if (!(rankingItemRaw is System.Collections.Generic.Dictionary<string, object>)) rankingItemRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(rankingItemRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
			System.Collections.Generic.Dictionary<string, object> tmpObj0 = (System.Collections.Generic.Dictionary<string, object>)rankingItemRaw;
			UnityEngine.Debug.Log("list");
			int tmpNum = UnityBuiltins.parseInt(tmpObj0["team_ranking"].ToString());
			int tmpNum1 = tmpNum;
			// The ranking number selects the card, for example "rankingCenterCardPanel/grid/1" for
			// first place. Each rank in the final list needs its own child.
			UnityEngine.Transform tmpObj1 = ((UnityEngine.Component)animPanel2.transform.Find(RuntimeServices.op_Addition("rankingCenterCardPanel/grid/", tmpNum1))).transform;
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/rankNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = RuntimeServices.op_Addition(tmpNum1, languageControlScript.getWord("788"));
			object teamNameRaw = memberTable2[tmpObj0["user_id"].ToString()];
			if (!(teamNameRaw is string)) teamNameRaw = (string)RuntimeServices.Coerce(teamNameRaw, typeof(string));
			string tmpStr0 = (string)teamNameRaw;
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/teamNameLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpStr0;
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/tokutenNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpObj0["get_goal_count"].ToString();
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/kachiNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpObj0["win_score"].ToString();
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/tokushituNumNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = (UnityBuiltins.parseInt(tmpObj0["get_goal_count"].ToString()) - UnityBuiltins.parseInt(tmpObj0["lost_goal_count"].ToString())).ToString();
			((UILabel)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("rankingPartsPrefab/shittenNumLabel")).gameObject.GetComponent(typeof(UILabel))).text = tmpObj0["lost_goal_count"].ToString();
			// Same colouring rule as Init: orange for the current user's card, otherwise light or
			// dark grey by the parity of n.
			if (tmpObj0["user_id"].ToString() == dataControlScript.userID)
				((UISprite)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/bg")).gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color((float)1, 0.66f, (float)0, 0.2f);
			else if (n % 2 == 0)
				((UISprite)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/bg")).gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.68f, 0.68f, 0.68f, 0.3f);
			else
				((UISprite)((UnityEngine.Component)((UnityEngine.Component)tmpObj1).transform.Find("commonPanel/bg")).gameObject.GetComponent(typeof(UISprite))).color = new UnityEngine.Color(0.3f, 0.3f, 0.3f, 0.3f);
			n++;
		}
	}

	/// <summary>
	/// Coroutine that opens a highlight round. It blanks the announcer, waits a second, types the
	/// round's game_result comment and slides panel 1 in. Clicking panel 1's button then runs
	/// start2.
	/// </summary>
	public virtual System.Collections.IEnumerator start()
	{
		// Blanking first keeps the previous line off screen during the one-second wait.
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, string.Empty);
		UnityEngine.GameObject gameController = UnityEngine.GameObject.Find("gameController").gameObject;
		object afterGameRaw = dataControlScript.friendLeagueAfterHighlight[dataControlScript.friendLeagueHighlightCurrentIndex];
		if (!(afterGameRaw is System.Collections.Generic.Dictionary<string, object>)) afterGameRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(afterGameRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> afterGameObj = (System.Collections.Generic.Dictionary<string, object>)afterGameRaw;
		System.Collections.Generic.List<object> afterHighLightList = dataControlScript.friendLeagueAfterHighlight;
		object afterRaw = afterHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
		if (!(afterRaw is System.Collections.Generic.Dictionary<string, object>)) afterRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(afterRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> afterObj = (System.Collections.Generic.Dictionary<string, object>)afterRaw;
		object gameEndRaw = afterGameObj["game_result"];
		if (!(gameEndRaw is System.Collections.Generic.Dictionary<string, object>)) gameEndRaw = (System.Collections.Generic.Dictionary<string, object>)RuntimeServices.Coerce(gameEndRaw, typeof(System.Collections.Generic.Dictionary<string, object>));
		System.Collections.Generic.Dictionary<string, object> game_end_obj = (System.Collections.Generic.Dictionary<string, object>)gameEndRaw;
		// The comment is read before the wait, so a missing game_result or comment key throws
		// before anything is shown.
		string gameEndText = game_end_obj["comment"].ToString();
		// One second passes between the blank announcer and the new text.
		yield return new UnityEngine.WaitForSeconds(1f);
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, gameEndText);
		((UIButtonMessage)((UnityEngine.Component)animPanel1.transform.Find("backButtonPrefab/clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "start2";
		// The button is pointed at start2 before the panel appears, so the first click on it moves
		// on to the ranking.
		animPanel1.gameObject.SetActive(true);
		((UnityEngine.Component)animPanel1.gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("sideSlidePokeLeaguer");
	}

	/// <summary>
	/// Runs when panel 1's button is clicked and receives that button. It closes panel 1, slides
	/// panel 2 with the ranking in, types rankingComment, and after two seconds points panel 2's
	/// button at returnToPokeLeaguerHighlight.
	/// </summary>
	public virtual System.Collections.IEnumerator start2(UnityEngine.GameObject button)
	{
		// The old announcer line is cleared before the panels change.
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, string.Empty);
		((UnityEngine.BoxCollider)button.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
		((UnityEngine.Component)animPanel1.transform.Find("backButtonPrefab/animPanel")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel1.transform.Find("backButtonPrefab/black")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel2.transform.Find("backButtonPrefab/animPanel")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel2.transform.Find("backButtonPrefab/black")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel1.gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("sideSlidePokeLeaguer2");
		// The 0.15-second pause lets panel 1 begin sliding out before panel 2 starts sliding in.
		yield return new UnityEngine.WaitForSeconds(0.15f);
		animPanel2.gameObject.SetActive(true);
		((UnityEngine.Component)animPanel2.gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("sideSlidePokeLeaguer");
		// rankingComment was stored by Init. If Init did not run, this types an empty line or one
		// left from earlier.
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, rankingComment);
		// Panel 2's button is given its next handler only after this two-second wait.
		yield return new UnityEngine.WaitForSeconds(2f);
		((UIButtonMessage)((UnityEngine.Component)animPanel2.transform.Find("backButtonPrefab/clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "returnToPokeLeaguerHighlight";
	}

	/// <summary>
	/// Coroutine that opens the final results. It blanks the announcer, waits one second, types
	/// finalStartMessage0, waits three more seconds, types finalStartMessage1 and slides panel 1
	/// in. lastInit must have run first so the messages and grid are filled.
	/// </summary>
	public virtual System.Collections.IEnumerator finalStart()
	{
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, string.Empty);
		yield return new UnityEngine.WaitForSeconds(1f);
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, finalStartMessage0);
		// Message 0 stays alone on screen for three seconds before message 1 replaces it.
		yield return new UnityEngine.WaitForSeconds(3f);
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, finalStartMessage1);
		// Panel 1 appears together with message 1, and its button is then pointed at finalStart2.
		animPanel1.gameObject.SetActive(true);
		((UnityEngine.Component)animPanel1.gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("sideSlidePokeLeaguer");
		((UIButtonMessage)((UnityEngine.Component)animPanel1.transform.Find("backButtonPrefab/clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "finalStart2";
	}

	/// <summary>
	/// Runs when panel 1's button is clicked in the final sequence. It follows the same steps as
	/// start2, but types finalStartMessage2 and finally points panel 2's button at endPokeLeaguer.
	/// </summary>
	public virtual System.Collections.IEnumerator finalStart2(UnityEngine.GameObject button)
	{
		((UnityEngine.BoxCollider)button.gameObject.GetComponent(typeof(UnityEngine.BoxCollider))).enabled = false;
		// The old announcer line is cleared while the overlays under both panels' backButtonPrefab
		// are hidden.
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, string.Empty);
		((UnityEngine.Component)animPanel1.transform.Find("backButtonPrefab/animPanel")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel1.transform.Find("backButtonPrefab/black")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel2.transform.Find("backButtonPrefab/animPanel")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel2.transform.Find("backButtonPrefab/black")).gameObject.SetActive(false);
		((UnityEngine.Component)animPanel1.gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("sideSlidePokeLeaguer2");
		// The same 0.15-second stagger as start2, between panel 1 sliding out and panel 2 sliding
		// in.
		yield return new UnityEngine.WaitForSeconds(0.15f);
		animPanel2.gameObject.SetActive(true);
		((UnityEngine.Component)animPanel2.gameObject.GetComponent(typeof(UnityEngine.Animation))).animation.Play("sideSlidePokeLeaguer");
		// finalStartMessage2 holds the closure_game_ranking comment stored by lastInit.
		makeTextAnywhere(((UnityEngine.Component)announceText.transform.Find("texts/01")).gameObject, finalStartMessage2);
		// Panel 2's button only switches to endPokeLeaguer after this two-second wait.
		yield return new UnityEngine.WaitForSeconds(2f);
		((UIButtonMessage)((UnityEngine.Component)animPanel2.transform.Find("backButtonPrefab/clearScreen")).gameObject.GetComponent(typeof(UIButtonMessage))).functionName = "endPokeLeaguer";
	}

	/// <summary>
	/// Shows text through a typewriter effect on the given label object. The object is deactivated
	/// while its label text is replaced and a TypewriterEffect2 is added, then reactivated so the
	/// label and the new component are enabled together.
	/// </summary>
	public virtual void makeTextAnywhere(UnityEngine.GameObject textObj, string text)
	{
		textObj.SetActive(false);
		((UILabel)textObj.gameObject.GetComponent(typeof(UILabel))).text = text;
		// This overload adds a component by its type name string, here TypewriterEffect2.
		textObj.AddComponent("TypewriterEffect2");
		textObj.SetActive(true);
		// The typing speed is scaled by the game's time scale, so the text keeps pace with sped-up
		// play. For example, a time scale of 2 gives 120 characters per second.
		for (;;)
		{
			((TypewriterEffect2)textObj.gameObject.GetComponent(typeof(TypewriterEffect2))).charsPerSecond = 60 * UnityBuiltins.parseInt(UnityEngine.Time.timeScale);
			// A Unity object is true when it exists, and a TypewriterEffect2 was just added, so
			// the loop returns after setting the speed once.
			if (((TypewriterEffect2)textObj.gameObject.GetComponent(typeof(TypewriterEffect2)))) return;
		}
	}

	public virtual void Main()
	{
	}
}
