/*
 * Drives a paged combo book and the player book screen: it resets combo list buttons to a dimmed
 * default, opens a combo detail panel from a list button, moves between pages, redraws the pager,
 * and sets up the player book for one position. A list slot maps to the data through
 * comboList[slot + minIndex], so currentPage, minIndex, maxIndex, pageCount and comboType must
 * agree with the list on screen. The two detail handlers follow a fixed order: they wait for
 * getComboDetail, start createComboInfo, wait for comboInfoPanel to load, and only then look up
 * and wire its header. The string helpers turn ids into position codes, team ids into flag keys,
 * and numbers into zero-padded text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

public partial class bookControlScript : MonoBehaviour {

	/// <summary>
	/// Puts the slot at 0-based index back into its dimmed default state; button names are 1-based,
	/// so index 0 targets playerComboBookButton_1, and the data comes from comboList[index +
	/// minIndex].
	/// </summary>
	public virtual IEnumerator playerComboListButtonDefault(int index){
		Transform replaceTag = target.transform.Find ("grid/playerComboBookButton_" + (index + 1) + "/animPanel").transform;
			
		// Sets x to 0 and keeps y and z, so a panel that slid sideways returns to its resting
		// column.
		replaceTag.transform.localPosition = new Vector3(0,replaceTag.transform.localPosition.y,replaceTag.transform.localPosition.z);
		
		Dictionary<string, object> comboObj = (Dictionary<string, object>)dataControlScript.combo[comboList[(index + minIndex)]];
		
		// Uses the highest-numbered name that is set: combo3_name, else combo2_name, else
		// combo1_name. For example, an empty combo3_name and a combo2_name of "A" give "A". A
		// value that is not a string reads as null through "as" and counts as empty.
		string comboName;
		if(string.IsNullOrEmpty(comboObj ["combo3_name"] as string))
		{
			if(string.IsNullOrEmpty(comboObj ["combo2_name"] as string))
			{
				comboName = (string)comboObj ["combo1_name"];
			}
			else
			{
				comboName = (string)comboObj ["combo2_name"];
			}
		}
		else
		{
			comboName = (string)comboObj ["combo3_name"];
		}
		
		((UILabel)replaceTag.transform.Find ("Labels/comboName").gameObject.GetComponent (typeof(UILabel))).text = comboName;
		// Alpha 0.5 dims the name label, and the description label gets the same treatment.
		replaceTag.transform.Find ("Labels/comboName").gameObject.GetComponent<UILabel> ().color = new Color(1,1,1,0.5f);		
		((UILabel)replaceTag.transform.Find ("Labels/comboDesc").gameObject.GetComponent (typeof(UILabel))).text = languageControlScript.getWord("583");		
		replaceTag.transform.Find ("Labels/comboDesc").gameObject.GetComponent<UILabel> ().color = new Color(1,1,1,0.5f);


		// Handles the three level rows, Level1 to Level3: each label is dimmed and each back
		// sprite is set to opaque black.
		for(int i = 1; i <=3; i++){
			replaceTag.transform.Find ("Levels/Level" + i + "/Label").gameObject.GetComponent<UILabel> ().color = new Color(1,1,1,0.5f);
			replaceTag.transform.Find ("Levels/Level" + i + "/Back").gameObject.GetComponent<UISprite> ().color = new Color((float)0,(float)0,(float)0,(float)1);
		}
		// Waits for the icon sprite replacement to finish before the icon is cleared, the button
		// is re-enabled and the icon is repositioned.
		yield return StartCoroutine(((widgetControlScript)this.gameObject.GetComponent(typeof(widgetControlScript))).comboParamSpriteReplace("99", replaceTag.transform.Find ("iconPanel/icon").gameObject));
		((iconReplaceScript)replaceTag.transform.parent.gameObject.GetComponent(typeof(iconReplaceScript))).setParamStr(null);
		((UIButtonMessage)replaceTag.transform.parent.gameObject.GetComponent (typeof(UIButtonMessage))).enabled = true;
		((UIButtonSound)replaceTag.transform.parent.gameObject.GetComponent (typeof(UIButtonSound))).enabled = true;
		
		
		replaceTag.transform.Find ("Arrow").gameObject.SetActive(true);
		// Only z changes, set to -5 for the icon and -2 for the cover; x and y keep their current
		// values.
		replaceTag.transform.Find ("iconPanel/icon").transform.localPosition = new Vector3(replaceTag.transform.Find ("iconPanel/icon").transform.localPosition.x,replaceTag.transform.Find ("iconPanel/icon").transform.localPosition.y,-5);
		replaceTag.transform.Find ("iconPanel/iconCover").transform.localPosition = new Vector3(replaceTag.transform.Find ("iconPanel/iconCover").transform.localPosition.x,replaceTag.transform.Find ("iconPanel/iconCover").transform.localPosition.y,-2);
	}
	
	/// <summary>
	/// The number after the name prefix is a 1-based slot on the current page, so
	/// "teamComboBookButton_3" with minIndex 20 gives comboList index 22.
	/// </summary>
	public virtual IEnumerator onTeamComboButton( GameObject button ){
		string str = button.name.Replace("teamComboBookButton_",string.Empty);
		int index = str.parseInt () - 1;
		
		index += minIndex;
		// Waits for the detail data, because createComboInfo runs on the same combo right after.
		yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getComboDetail(comboList[(index)]));
		
		// checkCount stays 0 when the combo is missing from alreadyCombo; otherwise it is
		// match_num parsed from its string form.
		int checkCount = 0;
		if(alreadyCombo.ContainsKey(comboList[(index)])){
			Dictionary<string, object> alreadyComboObj =(Dictionary<string, object>)alreadyCombo[comboList[(index)]];
			checkCount = alreadyComboObj["match_num"].ToString().parseInt();
		}
		// Started without yield, so it runs alongside the panel load below.
		StartCoroutine(((comboDetailControlScript)this.gameObject.GetComponent(typeof(comboDetailControlScript))).createComboInfo(button,comboList[(index)], comboType, checkCount));
		
		// Waits until comboInfoPanel exists under otherPanel at origin and unit scale, because the
		// Find calls below expect it.
		yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("comboInfoPanel","comboInfoPanel",((UIControlScript)this.gameObject.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform,new Vector3(0,0,0),new Vector3(1,1,1), "OTHERBOOKDETAIL"));
		((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).openUI = new string[1];
		((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/comboInfoPanel";
		// Starts after openUI is replaced, so the transition reads the single comboInfoPanel
		// entry.
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).SetTransitionAll());
		
		((UILabel)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/titleLabel").gameObject.GetComponent (typeof(UILabel))).text = languageControlScript.getWord("1584");
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI = new string[4];
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/teamComboBookPanel";
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherBookPanel/comboBookListHeaderPanel";
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[2] = "mainPanel/otherPanel/otherBookPanel/pagerPanel";
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[3] = "mainPanel/otherPanel/otherBookPanel/fillterPanel";
		// The cancel button reopens the four list panels named above and sends onBackComboDetail
		// to this object.
		UIButtonMessage uiButtonMessage = (UIButtonMessage)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(UIButtonMessage));
		uiButtonMessage.target = this.gameObject;
		uiButtonMessage.functionName = "onBackComboDetail";
		
		// Each slot 1 to 50 must exist under grid, because the result of Find is used directly; a
		// delay of 0 makes the slot animations run at once.
		for(int i = 1;i <= 50; i++) target.transform.Find("grid/teamComboBookButton_" + i + "/animPanel").gameObject.GetComponent<windowAnimScript> ().animDelay = 0;
		// activeWindow finishes before doTransition starts, and the handler waits for both.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());						
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());						
	}
	
	/// <summary>
	/// Same flow as the team handler, but with the player button prefix, a different title word,
	/// and a cancel button that returns to playerComboBookPanel.
	/// </summary>
	public virtual IEnumerator onPlayerComboButton( GameObject button ){
		string str = button.name.Replace("playerComboBookButton_",string.Empty);
		int index = str.parseInt () - 1;
		
		index += minIndex;
		yield return StartCoroutine(((dataControlScript)this.gameObject.GetComponent(typeof(dataControlScript))).getComboDetail(comboList[(index)]));
		
		int checkCount = 0;
		if(alreadyCombo.ContainsKey(comboList[(index)])){
			Dictionary<string, object> alreadyComboObj =(Dictionary<string, object>)alreadyCombo[comboList[(index)]];
			checkCount = alreadyComboObj["match_num"].ToString().parseInt();
		}
		StartCoroutine(((comboDetailControlScript)this.gameObject.GetComponent(typeof(comboDetailControlScript))).createComboInfo(button,comboList[(index)], comboType, checkCount));
		
		yield return StartCoroutine(((loadControlScript)this.gameObject.GetComponent(typeof(loadControlScript))).LoadAndCreateObject("comboInfoPanel","comboInfoPanel",((UIControlScript)this.gameObject.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform,new Vector3(0,0,0),new Vector3(1,1,1), "OTHERBOOKDETAIL"));
		((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).openUI = new string[1];
		((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/comboInfoPanel";
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent (typeof(transitionInfos))).SetTransitionAll());
		
		((UILabel)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/titleLabel").gameObject.GetComponent (typeof(UILabel))).text = languageControlScript.getWord("1452");		
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI = new string[4];
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[0] = "mainPanel/otherPanel/otherBookPanel/playerComboBookPanel";
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[1] = "mainPanel/otherPanel/otherBookPanel/comboBookListHeaderPanel";
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[2] = "mainPanel/otherPanel/otherBookPanel/pagerPanel";
		((transitionInfos)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(transitionInfos))).openUI[3] = "mainPanel/otherPanel/otherBookPanel/fillterPanel";

		UIButtonMessage uiButtonMessage = (UIButtonMessage)((UIControlScript)this.gameObject.GetComponent(typeof(UIControlScript))).otherPanel.transform.Find("comboInfoPanel/comboBookHeader/animPanel/cancelButton").gameObject.GetComponent (typeof(UIButtonMessage));
		uiButtonMessage.target = this.gameObject;
		uiButtonMessage.functionName = "onBackComboDetail";
		
		for(int i = 1;i <= 50; i++) target.transform.Find("grid/playerComboBookButton_" + i + "/animPanel").gameObject.GetComponent<windowAnimScript> ().animDelay = 0;
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).activeWindow());						
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());						
	}
	
		
	/// <summary>
	/// Runs the button's transition, waits one frame, then finds comboInfo three parents up under
	/// dragPanel. It waits for the length of sideSlideWindowAnim before destroying it, so the
	/// slide-out finishes first.
	/// </summary>
	public virtual IEnumerator backToButtonList(GameObject button){
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());			
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		yield return null;
		GameObject tag = button.transform.parent.parent.parent.Find("dragPanel/comboInfo").gameObject;			
		yield return new WaitForSeconds(((Animation)tag.gameObject.GetComponent(typeof(Animation))).animation["sideSlideWindowAnim"].length);						
		Destroy(tag.gameObject);
		yield return null;
	}
	
	/// <summary>
	/// Moves forward one page only below pageCount. comboType 1 redraws the player list in place, 2
	/// starts the team list coroutine, and any other value changes the page without a redraw.
	/// </summary>
	public virtual void skip(){
		if(currentPage < pageCount){
			currentPage++;
			if(comboType == 1) playerComboListButtonReplace(currentPage);
			else if(comboType == 2) StartCoroutine(teamComboListButtonReplace(currentPage));
		}
	}
	
	/// <summary>
	/// Moves back one page only above page 1, redrawing in the same way as skip.
	/// </summary>
	public virtual void back(){
		if(currentPage > 1){
			currentPage--;
			if(comboType == 1) playerComboListButtonReplace(currentPage);
			else if(comboType == 2) StartCoroutine(teamComboListButtonReplace(currentPage));
		}
	}
	
	/// <summary>
	/// Jumps to page 1 only when not already there.
	/// </summary>
	public virtual void home(){
		if(currentPage > 1){
			currentPage = 1;
			if(comboType == 1) playerComboListButtonReplace(currentPage);
			else if(comboType == 2) StartCoroutine(teamComboListButtonReplace(currentPage));
		}
	}
	
	/// <summary>
	/// Jumps to the last page only when not already there.
	/// </summary>
	public virtual void end(){
		if(currentPage < pageCount){
			currentPage = pageCount;
			if(comboType == 1) playerComboListButtonReplace(currentPage);
			else if(comboType == 2) StartCoroutine(teamComboListButtonReplace(currentPage));
		}
	}
	
	/// <summary>
	/// The label shows a 1-based range and the total: minIndex 0, maxIndex 9 and 35 combos give "1
	/// - 10 / 35".
	/// </summary>
	public virtual void pagerReplace(){
		
		if(comboType == 2){
			((UILabel)otherComboBook.transform.Find ("pagerPanel/animPanel/centerPanel/LeftLabel").gameObject.GetComponent (typeof(UILabel))).text = (minIndex + 1).ToString() + " - " + (maxIndex +1).ToString() + " / " + pagerComboCount.ToString();	
		}
		else{
			((UILabel)otherComboBook.transform.Find ("pagerPanel/animPanel/centerPanel/LeftLabel").gameObject.GetComponent (typeof(UILabel))).text = (minIndex + 1).ToString() + " - " + (maxIndex +1).ToString() + " / " + pagerComboCount.ToString();	
		}
		
		// On page 1 the home and back sprites use the _ef variants; on later pages they use the
		// plain ones.
		if(currentPage == 1){
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/homeButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_allback_ef";	
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/leftArrowButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_back_ef";	
		}
		else if(currentPage > 1){
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/homeButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_allback";	
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/leftArrowButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_back";
		}
		
		// Same rule for end and skip on the last page; when pageCount is 1, all four sprites use
		// _ef.
		if(currentPage == pageCount){
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/endButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_allskip_ef";	
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/rightArrowButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_skip_ef";	
		}
		else if(currentPage < pageCount){
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/endButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_allskip";	
			((UISprite)otherComboBook.transform.Find ("pagerPanel/animPanel/rightArrowButtonPanel/sprite").gameObject.GetComponent (typeof(UISprite))).spriteName = "combo_list_pager_skip";
		}		
	}
	
		
	
	/// <summary>
	/// Wraps id in commas and searches each entry's team_id text for it, so "1" matches ",3,1,5,"
	/// but not ",11,". An id at the very start or end of team_id matches only if team_id also has a
	/// comma there. Returns the first key found in dictionary order, or "" when none matches.
	/// </summary>
	public virtual string nationalFlagCheck(string id){
		string nationalId="";
		id = "," + id + ",";
		foreach (string n in nationalFlag.Keys) {
			Dictionary<string, object> ndic =(Dictionary<string, object>)nationalFlag [n];
			string tid = ndic["team_id"].ToString();
			Debug.Log ("team_id;" + id);
			if(tid.IndexOf(id) != -1){
				nationalId = n;
				break;
			}
		}
		return nationalId;
	}
	
	/// <summary>
	/// Maps "1" to "6" to position codes; any other value, null included, falls to default and
	/// returns "".
	/// </summary>
	public virtual string convertIDtoPos(string id){
		switch(id){
		case "1":
			return "FW";
		case "2":
			return "OMF";
		case "3":
			return "DMF";
		case "4":
			return "SDF";
		case "5":
			return "CDF";
		case "6":
			return "GK";
		default:
			return "";
		}
	}
	
	/// <summary>
	/// Pads to three digits with leading zeros wrapped in [2c2c2c]...[-] color markup. "7" gives
	/// "[2c2c2c]00[-]7", "42" gives "[2c2c2c]0[-]42", and 100 or more is returned unchanged. The
	/// range is judged on the parsed value, but the original string is appended, and a negative
	/// value falls into the two-zero branch.
	/// </summary>
	public virtual string tripleDigit(string percent){
		string replacePercent = "";
		int per = percent.parseInt();
		if(per > 99){
			replacePercent = percent;
		}
		else if(per < 100 && per > 9){
			replacePercent = "[2c2c2c]0[-]" + percent;
		}
		else if(per < 10) {
			replacePercent = "[2c2c2c]00[-]" + percent;
		}
		return replacePercent;
	}
	
	/// <summary>
	/// Runs the transition, then waits for bookTopPanel's animation length if any of the four
	/// panels is found. After that it destroys whichever list grids exist. Find returns null for a
	/// missing child, and null counts as false here.
	/// </summary>
	public virtual IEnumerator backToTopPanel(GameObject button){
		float sec = ((windowAnimScript)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0].gameObject.GetComponent(typeof(windowAnimScript))).getAnimTimeLength ();
		StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());			
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());		
		
		if(teamComboBook.Find ("teamComboListButton/grid") || playerComboBook.Find ("playerComboListButton/grid") || otherComboBook.Find ("bookTopPanel/animPanel") || otherComboBook.Find ("pagerPanel")) yield return new WaitForSeconds(((windowAnimScript)otherComboBook.Find ("bookTopPanel").gameObject.GetComponent(typeof(windowAnimScript))).getAnimTimeLength ());
		if(teamComboBook.Find ("teamComboListButton/grid")) Destroy(teamComboBook.Find ("teamComboListButton/grid").gameObject);
		if(playerComboBook.Find ("playerComboListButton/grid")) Destroy(playerComboBook.Find ("playerComboListButton/grid").gameObject);
		
	}
	
	/// <summary>
	/// Sets the six filter flags to true and havePlayerFlg to false. It rebuilds playerDict keyed
	/// by player_id text, so a repeated id keeps the last player. Button names BookButton01 to
	/// BookButton04 choose position ids "1" to "4"; any other name keeps the previous position.
	/// </summary>
	public virtual IEnumerator playerBookInit(GameObject button){
		nFlg = true;
		npFlg = true;
		rFlg = true;
		rpFlg = true;
		srFlg = true;
		srpFlg = true;
		havePlayerFlg = false;
		
		playerDict = new Dictionary<string, object>();
		foreach(Dictionary<string, object> player in DataControlBase.player.Values){
			playerDict[player["player_id"].ToString()] = player;
		}
				
		popUpBlocker.gameObject.SetActive(true);
		if (button.name == "BookButton01") {
			currentPosName = languageControlScript.getWord("1585");
			currentPosID = "1";
		} else if (button.name == "BookButton02") {
			currentPosName = languageControlScript.getWord("1586");
			currentPosID = "2";
		} else if (button.name == "BookButton03") {
			currentPosName = languageControlScript.getWord("1587");
			currentPosID = "3";
		} else if (button.name == "BookButton04") {
			currentPosName = languageControlScript.getWord("1588");
			currentPosID = "4";
		}
		
		// alreadyPlayerCount is 0-based, so position "2" reads element 1.
		currentAlreadyPlayerCount = alreadyPlayerCount[currentPosID.parseInt() - 1];
		// The total for the position is converted to float, and the header shows it as "owned /
		// total".
		currentPlayerCount = System.Convert.ToSingle(dataControlScript.playerBookPos[currentPosID]);
		((UILabel)otherPlayerBook.Find ("playerBookListHeaderPanel/animPanel/leftCountLabel").gameObject.GetComponent (typeof(UILabel))).text = currentAlreadyPlayerCount.ToString() + " / " + currentPlayerCount.ToString();
		((UILabel)otherPlayerBook.Find ("playerBookListHeaderPanel/animPanel/titleLabel").gameObject.GetComponent (typeof(UILabel))).text = currentPosName;
		currentAlreadyPlayerCount = alreadyPlayerCount[currentPosID.parseInt() - 1];
		// The data for the position is merged first; the list is then cleared and rebuilt before
		// the grid, the pager and the list objects are created.
		currentDicMarge(currentPosID);
		currentList.Clear ();
		createCurrentList();
		yield return StartCoroutine(playerBookGrid());
		playerBookPagerInit ();
		yield return StartCoroutine(createPlayerBookList());
		yield return null;
		// Page 1 is filled without waiting; the frame yield lets it start before the transition.
		StartCoroutine(playerBookListReplace(1));			
		yield return null;
		// The blocker is hidden only after the transition has finished, so it stays up for the
		// whole build and animation.
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		popUpBlocker.gameObject.SetActive(false);				
	}
	
}
