/*
 * Fills in and animates a four-player league results screen built from NGUI widgets: a 4x4 grid of
 * head-to-head marks, team name labels and one ranking card per place. Init or lastInit reads
 * league data from static fields on dataControlScript, gives each member's user id a seat number
 * from 1 to 4, marks the grid for each match it covers, fills the ranking cards and stores
 * comments for later display. The coroutine pairs start/start2 (after Init) and
 * finalStart/finalStart2 (after lastInit) then slide the two panels in turn and type those
 * comments out. Each step sets a button's functionName so that the next tap calls the next step.
 * resetGraph hides every off-diagonal grid cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Holds inspector-set scene references and the comment strings that Init or lastInit store and the
/// coroutines later display, so an init method must run before its matching coroutine pair.
/// </summary>
[Serializable]
public class Player4Graph : MonoBehaviour
{
    /// <summary>
    /// animPanel1 and animPanel2 each hold a backButtonPrefab with clearScreen, animPanel and black
    /// children that the coroutines use. animPanel2 also holds the ranking cards under
    /// rankingCenterCardPanel/grid.
    /// </summary>
    public   GameObject animPanel1;
    public   GameObject animPanel2;
    /// <summary>
    /// Index i of topPlayers, sidePlayers and colorBack is the member at index i of
    /// friend_league_members, whose seat number is i + 1.
    /// </summary>
    public   GameObject[] topPlayers = new GameObject[4];
    public   GameObject[] sidePlayers = new GameObject[4];
    public   GameObject[] colorBack = new GameObject[4];
    /// <summary>
    /// Parent of the grid cells, each a child named "row_col" (for example "2_4"), with seat
    /// numbers from 1 to 4 and row different from col, each carrying a UISprite.
    /// </summary>
    public   GameObject marksPanel;
    /// <summary>
    /// Its child "texts/01" is the label that every coroutine types comments into through
    /// makeTextAnywhere.
    /// </summary>
    public   GameObject announceText;
    /// <summary>
    /// Set by Init from the "comment" key of game_ranking and typed out by start2.
    /// </summary>
    public   string rankingComment = String.Empty;
    /// <summary>
    /// finalStartMessage0 to 2 are set by lastInit from the comments of closure, closure_result and
    /// closure_game_ranking. finalStart shows 0 and then 1, and finalStart2 shows 2.
    /// </summary>
    public   string finalStartMessage0 = String.Empty;
    public   string finalStartMessage1 = String.Empty;
    public   string finalStartMessage2 = String.Empty;
    /// <summary>
    /// Hides the 12 cells where i differs from k. Diagonal names such as "1_1" are never looked up,
    /// so those children need not exist. Transform.Find returns null for a missing name, so a
    /// missing off-diagonal cell throws here.
    /// </summary>
    public virtual void  resetGraph (){
	for (int i= 1; i<=4; i++) {
for (int k= 1; k<=4; k++) {
			if (i != k) marksPanel.transform.Find(i.ToString()+"_"+ k.ToString()).gameObject.SetActive(false);
		}
	}
}

/// <summary>
/// Builds the screen for the highlight at friendLeagueHighlightCurrentIndex, marking only the
/// matches up to and including it. Both panels start hidden so the coroutines can later activate
/// them and slide them in.
/// </summary>
public virtual void  Init (){
		animPanel1.gameObject.SetActive(false);
	animPanel2.gameObject.SetActive(false);
	var gameController= GameObject.Find("gameController").gameObject;

	var resultData= (Dictionary<string,object>)dataControlScript.pokeLeaguerHighlightResultData;
	
	/*00*/var openingData= (Dictionary<string,object>)dataControlScript.friendLeagueOpeningData;
	/*01*/var myScheduleNumber= (List<object>)openingData["my_schedule_number"];
	/*02*/var scheduleList= (List<object>)openingData["friend_league_action_schedule"];
	/*03*/var membersList= (List<object>)openingData["friend_league_members"];
	/*04*/var gameObj= (Dictionary<string,object>)scheduleList[int.Parse(myScheduleNumber[dataControlScript.friendLeagueHighlightCurrentIndex].ToString())-1];
	/*05*/var afterGameObj= (Dictionary<string,object>)dataControlScript.friendLeagueAfterHighlight[dataControlScript.friendLeagueHighlightCurrentIndex];
	
	/*06*/var afterObj= (Dictionary<string,object>)((List<object>)(dataControlScript.friendLeagueAfterHighlight))[dataControlScript.friendLeagueHighlightCurrentIndex];
	/*07*/Dictionary<string,int> userPlace= new Dictionary<string,int>();
	/*08*/Dictionary<string,string> playerNames= new Dictionary<string,string>();
var playerIDs= new string[4];
        // Seats follow the order of the member list, not the ranking: member 0 gets seat 1. The
        // list must hold at least four entries. colorBack lights only the entry whose user_id
        // equals dataControlScript.userID.
        for (var i = 0; i < 4; i++) {
            /*10*/var memObj= (Dictionary<string,object>)membersList[i];
            /*11*/UILabel tp= (UILabel)topPlayers[i].gameObject.GetComponent(typeof(UILabel));
            /*12*/tp.text= (string)memObj["team_name"];
            /*13*/UILabel sp= (UILabel)sidePlayers[i].gameObject.GetComponent(typeof(UILabel));
            /*14*/sp.text= (string)memObj["team_name"];
            /*15*/userPlace[(string)memObj["user_id"]]= i + 1;
            /*16*/playerNames[(string)memObj["user_id"]]= (string)memObj["team_name"];
            /*17*/playerIDs[i]= (string)memObj["user_id"];
            /*18*/if ((memObj["user_id"]).ToString()  ==  dataControlScript.userID) colorBack[i].SetActive(true); else colorBack[i].SetActive(false);
        };
	/*19*/var oii= 0;
        // Each highlight index covers two schedule entries through integer division. For index 1,
        // oii runs 0, 1, 2 and 3 (0/2 through 3/2 are all at most 1) and stops at 4. Every earlier
        // pair of matches is therefore redrawn as well. The loop needs at least 2 × (index + 1)
        // schedule entries.
        while (oii/2 <= dataControlScript.friendLeagueHighlightCurrentIndex) {
            /*20*/var memObj= (Dictionary<string,object>)scheduleList[oii];
            /*21*/var user1= (int)(userPlace[memObj["user_id1"].ToString()]);
            /*22*/var user2= (int)(userPlace[memObj["user_id2"].ToString()]);
            /*23*/var goalCount1= int.Parse((string)memObj["user_goal_count1"].ToString());
            /*24*/var goalCount2= int.Parse((string)memObj["user_goal_count2"].ToString());
            /*25*/if (goalCount1 > goalCount2) {
			// If seat 2 beats seat 4 by 3–1, cell "2_4" gets pokeriga_result_maru and its mirror
			// "4_2" gets pokeriga_result_batsu. Both cells are set so the two halves of the grid
			// agree. The goal counts are parsed from text, so a non-numeric value throws
			// FormatException.
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_maru";
			// MakePixelPerfect is called after each sprite change so the widget is resized to fit
			// the newly assigned sprite.
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
			
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_batsu";
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
		} else if (goalCount1 < goalCount2) {
                // Mirror of the branch above: user1's cell gets pokeriga_result_batsu and user2's
                // cell gets pokeriga_result_maru.
                marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_batsu";
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();

			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_maru";
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
		} else {
                /*31*/Debug.Log("" + user1 + "_" + user2);
			// On equal goal counts, both cells get pokeriga_result_sankaku.
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_sankaku";
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
			
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_sankaku";
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
		}
			oii++;
	};
	
	/*32*/var gameRanking= (Dictionary<string,object>)afterObj["game_ranking"];
	
        /*33*/var rankUserObjs= new List<object>();
        // Every key other than "comment" is treated as one team's ranking object, and the cast
        // throws if such a key holds anything else.
        foreach (var k in gameRanking.Keys) {
            /*34*/if (k  !=  "comment") {
                /*35*/var rankingObject= (Dictionary<string,object>)gameRanking[k];
                /*36*/rankUserObjs.Add(rankingObject);
            }
            else {
                /*37*/rankingComment= gameRanking[k].ToString();
            }
        };


        /*38*/int jj = 1;
        // Each entry's card is picked by team_ranking, so rank 1 fills grid child "1". The order
        // of iteration only affects jj and the stripe colour.
        foreach (Dictionary<string,object> rankUser in rankUserObjs) {
            /*39*/Debug.Log("list");
            /*40*/var ranking= int.Parse(rankUser["team_ranking"].ToString());
            /*41*/var pans= animPanel2.transform.Find("rankingCenterCardPanel/grid/" + ranking).transform;
            /*42*/UILabel rnl= (UILabel)pans.transform.Find("commonPanel/rankNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*43*/rnl.text= ranking + languageControlScript.getWord("788");
		// The user_id must belong to one of the four members, or the lookup throws
		// KeyNotFoundException. The name shown is the team_name from the member list.
		var userName= playerNames[rankUser["user_id"].ToString()];
		UILabel tnl= (UILabel)pans.transform.Find("commonPanel/teamNameLabel").gameObject.GetComponent(typeof(UILabel));
            /*45*/tnl.text= userName;
		UILabel tetokuten= (UILabel)pans.transform.Find("rankingPartsPrefab/tokutenNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*46*/tetokuten.text= rankUser["get_goal_count"].ToString();
		UILabel kachikate= (UILabel)pans.transform.Find("rankingPartsPrefab/kachiNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*47*/kachikate.text= rankUser["win_score"].ToString();
		// Goal difference is computed here: get_goal_count 5 and lost_goal_count 2 show "3", and 1
		// against 4 shows "-3".
		UILabel tetokusitsu= (UILabel)pans.transform.Find("rankingPartsPrefab/tokushituNumNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*48*/tetokusitsu.text= (int.Parse(rankUser["get_goal_count"].ToString()) - int.Parse(rankUser["lost_goal_count"].ToString())).ToString();
		UILabel sitten= (UILabel)pans.transform.Find("rankingPartsPrefab/shittenNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*49*/sitten.text= rankUser["lost_goal_count"].ToString();
            /*50*/if ((rankUser["user_id"]).ToString()  ==  dataControlScript.userID) ((UIWidget)((UISprite)pans.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite)))).color= new Color(1.0f, 0.66f, 0.0f, 0.2f); else if (jj % 2 == 0) ((UIWidget)((UISprite)pans.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite)))).color= new Color(0.68f, 0.68f, 0.68f, 0.3f); else ((UIWidget)((UISprite)pans.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite)))).color= new Color(0.3f, 0.3f, 0.3f, 0.3f);
		// jj starts at 1 and counts cards in iteration order. An odd jj gives the darker grey
		// (0.3) and an even jj the lighter grey (0.68), but the local user's card always takes the
		// orange tint whatever jj is.
		jj++;
	}
}

/// <summary>
/// Final-results counterpart of Init. It uses the same seats and names, but draws the first six
/// schedule entries whatever the current index is, and takes the ranking from the player_ranking
/// list of pokeLeaguerFinalResult. It does not touch colorBack, so those backgrounds keep whatever
/// state they already had.
/// </summary>
public virtual void  lastInit (){
		animPanel1.gameObject.SetActive(false);
	animPanel2.gameObject.SetActive(false);
	var gameController= GameObject.Find("gameController").gameObject;

	var resultData= (Dictionary<string,object>)dataControlScript.pokeLeaguerHighlightResultData;
	
	/*00*/var openingData= (Dictionary<string,object>)dataControlScript.friendLeagueOpeningData;
	/*01*/var myScheduleNumber= (List<object>)openingData["my_schedule_number"];
	/*02*/var scheduleList= (List<object>)openingData["friend_league_action_schedule"];
	/*03*/var membersList= (List<object>)openingData["friend_league_members"];
	/*04*/var gameObj= (Dictionary<string,object>)scheduleList[int.Parse(myScheduleNumber[dataControlScript.friendLeagueHighlightCurrentIndex].ToString())-1];
	
	/*06*/var finalObj= (Dictionary<string,object>)(dataControlScript.pokeLeaguerFinalResult);
	/*07*/Dictionary<string,int> userPlace= new Dictionary<string,int>();
	/*08*/Dictionary<string,string> playerNames= new Dictionary<string,string>();
	/*09*/var playerRankings= (List<object>)(finalObj["player_ranking"]);
var playerIDs= new string[4];
        // Same seat mapping as in Init: member i gets seat i + 1.
        for (var i = 0; i < 4; i++) {
            /*10*/var memObj= (Dictionary<string,object>)membersList[i];
            /*11*/UILabel tp= (UILabel)topPlayers[i].gameObject.GetComponent(typeof(UILabel));
            /*12*/tp.text= (string)memObj["team_name"];
            /*13*/UILabel sp= (UILabel)sidePlayers[i].gameObject.GetComponent(typeof(UILabel));
            /*14*/sp.text= (string)memObj["team_name"];
            /*15*/userPlace[(string)memObj["user_id"]]= i + 1;
            /*16*/playerNames[(string)memObj["user_id"]]= (string)memObj["team_name"];
            /*17*/playerIDs[i]= (string)memObj["user_id"];
        };
	/*19*/var oii= 0;
        // Fixed count of six entries, independent of friendLeagueHighlightCurrentIndex;
        // scheduleList must hold at least six.
        while (oii < 6) {
            /*20*/var memObj= (Dictionary<string,object>)scheduleList[oii];
            /*21*/var user1= (int)(userPlace[memObj["user_id1"].ToString()]);
            /*22*/var user2= (int)(userPlace[memObj["user_id2"].ToString()]);
            /*23*/var goalCount1= int.Parse((string)memObj["user_goal_count1"].ToString());
            /*24*/var goalCount2= int.Parse((string)memObj["user_goal_count2"].ToString());
            /*25*/if (goalCount1 > goalCount2) {
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_maru";
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
			
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_batsu";
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
		} else if (goalCount1 < goalCount2) {
                marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_batsu";
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();

			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_maru";
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
		} else {
                /*31*/Debug.Log("" + user1 + "_" + user2);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_sankaku";
			marksPanel.transform.Find(user1.ToString()+"_"+user2.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
			
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.SetActive(true);
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().spriteName = "pokeriga_result_sankaku";
			marksPanel.transform.Find(user2.ToString()+"_"+user1.ToString()).gameObject.GetComponent<UISprite>().MakePixelPerfect();
		}
			oii++;
	};
	
	// closure, closure_result and closure_game_ranking must each be a dictionary whose "comment"
	// is a string, or these casts throw.
	var finalMessageObj= (Dictionary<string,object>)finalObj["closure"];
	finalStartMessage0 = (string)finalMessageObj["comment"];
	finalMessageObj= (Dictionary<string,object>)finalObj["closure_result"];
	finalStartMessage1 = (string)finalMessageObj["comment"];
	finalMessageObj= (Dictionary<string,object>)finalObj["closure_game_ranking"];
	finalStartMessage2 = (string)finalMessageObj["comment"];
	
        /*38*/int jj = 1;
        // Each element of player_ranking is cast to Dictionary<string,object> by the foreach, and
        // each must carry the same keys that Init reads from game_ranking.
        foreach (Dictionary<string,object> rankUser in playerRankings) {
            /*39*/Debug.Log("list");
            /*40*/var ranking= int.Parse(rankUser["team_ranking"].ToString());
            /*41*/var pans= animPanel2.transform.Find("rankingCenterCardPanel/grid/" + ranking).transform;
            /*42*/UILabel rnl= (UILabel)pans.transform.Find("commonPanel/rankNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*43*/rnl.text= ranking + languageControlScript.getWord("788");
		var userName= playerNames[rankUser["user_id"].ToString()];
		UILabel tnl= (UILabel)pans.transform.Find("commonPanel/teamNameLabel").gameObject.GetComponent(typeof(UILabel));
            /*45*/tnl.text= userName;
		UILabel tetokuten= (UILabel)pans.transform.Find("rankingPartsPrefab/tokutenNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*46*/tetokuten.text= rankUser["get_goal_count"].ToString();
		UILabel kachikate= (UILabel)pans.transform.Find("rankingPartsPrefab/kachiNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*47*/kachikate.text= rankUser["win_score"].ToString();
		UILabel tetokusitsu= (UILabel)pans.transform.Find("rankingPartsPrefab/tokushituNumNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*48*/tetokusitsu.text= (int.Parse(rankUser["get_goal_count"].ToString()) - int.Parse(rankUser["lost_goal_count"].ToString())).ToString();
		UILabel sitten= (UILabel)pans.transform.Find("rankingPartsPrefab/shittenNumLabel").gameObject.GetComponent(typeof(UILabel));
            /*49*/sitten.text= rankUser["lost_goal_count"].ToString();
            /*50*/if ((rankUser["user_id"]).ToString()  ==  dataControlScript.userID) ((UIWidget)((UISprite)pans.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite)))).color= new Color(1.0f, 0.66f, 0.0f, 0.2f); else if (jj % 2 == 0) ((UIWidget)((UISprite)pans.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite)))).color= new Color(0.68f, 0.68f, 0.68f, 0.3f); else ((UIWidget)((UISprite)pans.transform.Find("commonPanel/bg").gameObject.GetComponent(typeof(UISprite)))).color= new Color(0.3f, 0.3f, 0.3f, 0.3f);
		jj++;
	}
}

/// <summary>
/// Coroutine for a regular highlight, meant to follow Init. It blanks the announcement, waits one
/// second, types the game_result comment of the current highlight entry, then makes the clearScreen
/// button on animPanel1 call start2 and slides that panel in.
/// </summary>
public virtual IEnumerator  start (){
		makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, string.Empty);
	var gameController= GameObject.Find("gameController").gameObject;
	var afterGameObj= (Dictionary<string,object>)dataControlScript.friendLeagueAfterHighlight[dataControlScript.friendLeagueHighlightCurrentIndex];
	var afterHighLightList= (List<object>)dataControlScript.friendLeagueAfterHighlight;
	var afterObj= (Dictionary<string,object>)afterHighLightList[dataControlScript.friendLeagueHighlightCurrentIndex];
	// The current highlight entry must contain a game_result dictionary with a comment, or this
	// cast or lookup throws.
	var game_end_obj= (Dictionary<string,object>)(afterGameObj["game_result"]);
	string gameEndText= game_end_obj["comment"].ToString();
        yield return new WaitForSeconds(1.0f);
	makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, gameEndText);
	
	/*49*/((UIButtonMessage)animPanel1.transform.Find("backButtonPrefab/clearScreen").gameObject.GetComponent(typeof(UIButtonMessage))).functionName= "start2";
	
	// The button is set to call start2 before the panel becomes visible, so the first tap on the
	// shown panel reaches start2.
	animPanel1.gameObject.SetActive(true);
	animPanel1.gameObject.GetComponent<Animation>().Play("sideSlidePokeLeaguer");			
	
}
	
/// <summary>
/// Receives the tapped button through the button message. Its BoxCollider is disabled first, so a
/// second tap cannot start start2 again while this coroutine runs.
/// </summary>
public virtual IEnumerator  start2 ( GameObject button ){
		button.gameObject.GetComponent<BoxCollider>().enabled= false;
	makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, string.Empty);
	
	// Hides the back-button overlay and the black layer on both panels before the transition.
	animPanel1.transform.Find("backButtonPrefab/animPanel").gameObject.SetActive(false);
	animPanel1.transform.Find("backButtonPrefab/black").gameObject.SetActive(false);
	animPanel2.transform.Find("backButtonPrefab/animPanel").gameObject.SetActive(false);
	animPanel2.transform.Find("backButtonPrefab/black").gameObject.SetActive(false);
	
	// Panel 1 slides out, and 0.15 s later panel 2 is activated and slides in, so the two
	// animations overlap only briefly.
	animPanel1.gameObject.GetComponent<Animation>().Play("sideSlidePokeLeaguer2");			
	yield return new WaitForSeconds(0.15f);
	animPanel2.gameObject.SetActive(true);
	animPanel2.gameObject.GetComponent<Animation>().Play("sideSlidePokeLeaguer");			
	/*25*/makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, rankingComment);
	// For these two seconds, animPanel2's button keeps whatever functionName it already had. Only
	// after the wait does a tap there reach returnToPokeLeaguerHighlight.
	yield return new WaitForSeconds(2.0f);
	/*52*/((UIButtonMessage)animPanel2.transform.Find("backButtonPrefab/clearScreen").gameObject.GetComponent(typeof(UIButtonMessage))).functionName= "returnToPokeLeaguerHighlight";
}

/// <summary>
/// Final-results counterpart of start, meant to follow lastInit. It waits 1 s, types the closure
/// comment, types the closure_result comment 3 s later, then shows animPanel1. Unlike start, it
/// sets the button to call finalStart2 only after the panel is active.
/// </summary>
public virtual IEnumerator  finalStart (){
		makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, string.Empty);
        yield return new WaitForSeconds(1.0f);
	/*48*/makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, finalStartMessage0);
	yield return new WaitForSeconds(3.0f);
	/*49*/makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, finalStartMessage1);
	
	animPanel1.gameObject.SetActive(true);
	animPanel1.gameObject.GetComponent<Animation>().Play("sideSlidePokeLeaguer");			
	
	/*55*/((UIButtonMessage)animPanel1.transform.Find("backButtonPrefab/clearScreen").gameObject.GetComponent(typeof(UIButtonMessage))).functionName= "finalStart2";
}
	
/// <summary>
/// Runs the same sequence as start2, typing the closure_game_ranking comment and finally making
/// animPanel2's button call endPokeLeaguer.
/// </summary>
public virtual IEnumerator  finalStart2 ( GameObject button ){
		button.gameObject.GetComponent<BoxCollider>().enabled= false;
	makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, string.Empty);
	
	animPanel1.transform.Find("backButtonPrefab/animPanel").gameObject.SetActive(false);
	animPanel1.transform.Find("backButtonPrefab/black").gameObject.SetActive(false);
	animPanel2.transform.Find("backButtonPrefab/animPanel").gameObject.SetActive(false);
	animPanel2.transform.Find("backButtonPrefab/black").gameObject.SetActive(false);
	
	animPanel1.gameObject.GetComponent<Animation>().Play("sideSlidePokeLeaguer2");			
	yield return new WaitForSeconds(0.15f);
	animPanel2.gameObject.SetActive(true);
	animPanel2.gameObject.GetComponent<Animation>().Play("sideSlidePokeLeaguer");			
	/*50*/makeTextAnywhere(announceText.transform.Find("texts/01").gameObject, finalStartMessage2);
	yield return new WaitForSeconds(2.0f);
	/*56*/((UIButtonMessage)animPanel2.transform.Find("backButtonPrefab/clearScreen").gameObject.GetComponent(typeof(UIButtonMessage))).functionName= "endPokeLeaguer";
}
	

/// <summary>
/// Restarts the typewriter effect on a label. The object is deactivated, given the new text and a
/// fresh TypewriterEffect2 component, then reactivated so the label shows again with the new text.
/// Passing string.Empty is how each coroutine blanks the announcement before its first wait.
/// </summary>
public virtual void  makeTextAnywhere ( GameObject textObj ,  string text  ){
		textObj.SetActive(false);
	UILabel commentLabel= (UILabel)textObj.gameObject.GetComponent(typeof(UILabel));
	commentLabel.text= text;
	textObj.AddComponent<TypewriterEffect2>();
	textObj.SetActive(true);
        // The loop body runs once: the component was added just above, so the null check passes on
        // the first pass and the method returns. Time.timeScale is cast to int before multiplying,
        // so a scale of 1.0 gives 60 characters per second and 2.5 gives 120.
        while (true) {
            textObj.gameObject.GetComponent<TypewriterEffect2>().charsPerSecond = 60 * (int)Time.timeScale;
            if (textObj.gameObject.GetComponent<TypewriterEffect2>() != null) return;
        }
}

public virtual void  Main (){
	
	
}
}
