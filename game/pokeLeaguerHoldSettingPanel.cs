/*
 * Holds the settings for creating a friend league (name, 4 or 6 participants, invite pass on or
 * off, and power, rarity and cost limit indexes) and mirrors each value into child UI objects.
 * Init resets everything through paramInit and then redraws, while InitFromEvent and Init2 take
 * the three limits as numeric strings and redraw from those. The limit popups are opened by the
 * onRegurationSetting coroutines, which set their callBackObject to this panel, and
 * settingPlayerPower, settingPlayerRare and settingPlayerCost store a value and redraw it.
 * onHoldCheckButton needs a non-empty name before showing a confirmation popup, and onHoldButton
 * turns the stored indexes into send keys for sendCreateFriendLeague, moving on only when
 * dataControlScript.result is 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class pokeLeaguerHoldSettingPanel : MonoBehaviour {
	/// <summary>
	/// An empty string means no name was entered, and onHoldCheckButton refuses to continue while
	/// it stays empty.
	/// </summary>
	public string holdName;
	/// <summary>
	/// Participant count, read by settingPlayerNumButtonReplace, where 4 selects the four-player
	/// button and any other value selects the six-player button.
	/// </summary>
	public int participate;
	public bool invite;
	/// <summary>
	/// Power limit index from 0 to 7, where 0 means no limit; setPower maps it to a rank sprite and
	/// getPlayerPowerSendKey sends it as a digit.
	/// </summary>
	public int playerPower;
	/// <summary>
	/// Rarity limit index where 0 means no limit; the rest of the class handles 1 to 5, 7 and 8.
	/// </summary>
	public int playerRare;
	/// <summary>
	/// Cost limit index from 0 to 5, shown and sent as 330 up to 410 in steps of 20.
	/// </summary>
	public int playerCost;
	/// <summary>
	/// Each of these two buttons needs direct children named "active" and "inActive", which the
	/// button-replace method toggles in opposite states.
	/// </summary>
	public GameObject player4Button;
	public GameObject player6Button;
	/// <summary>
	/// Like the player-count buttons, each needs "active" and "inActive" children.
	/// </summary>
	public GameObject onPass;
	public GameObject offPass;

	/// <summary>
	/// Sets the same defaults for name and participant count that paramInit uses.
	/// </summary>
	public pokeLeaguerHoldSettingPanel() {
		holdName = string.Empty;
		participate = 4;
	}

	/// <summary>
	/// paramInit runs first and zeroes every limit, so the set calls that follow always show the
	/// no-limit state, four players and invite off.
	/// </summary>
	public virtual void Init()
	{
		paramInit();
		setPower(playerPower);
		setCost(playerCost);
		setRare(playerRare);
		settingPlayerNumButtonReplace(participate);
		settingInvitePassButtonReplace(invite);
	}
	
	/// <summary>
	/// The fields are parsed before paramInitFromEvent because that method redraws the player-count
	/// buttons from participate. For example, cost "3" becomes playerCost 3 and is shown as 370. A
	/// non-numeric string makes Int32.Parse throw a FormatException, which leaves any fields parsed
	/// before it already assigned.
	/// </summary>
	public virtual void InitFromEvent( int num ,  string  cost ,  string rare  ,  string power  ){
		participate = num;
		playerCost = System.Int32.Parse(cost);
		playerRare = System.Int32.Parse(rare);
		playerPower = System.Int32.Parse(power);
		paramInitFromEvent(num,cost,rare,power);
		setPower(playerPower);
		setCost(playerCost);
		setRare(playerRare);
	}
	/// <summary>
	/// paramInit resets participate to 4 and invite to off, so only the three limits are taken from
	/// the strings. The set calls then redraw them.
	/// </summary>
	public virtual void Init2( int num ,  string  cost ,  string rare  ,  string power  ){
		paramInit();
		playerCost = System.Int32.Parse(cost);
		playerRare= System.Int32.Parse(rare);
		playerPower = System.Int32.Parse(power);
		setPower(playerPower);
		setCost(playerCost);
		setRare(playerRare);
		settingPlayerNumButtonReplace(participate);
		settingInvitePassButtonReplace(invite);
	}
	
	/// <summary>
	/// Sets the name field's label to the localized placeholder word "1189" in mid grey, then
	/// zeroes every field. Each limit popup is looked up under userMatchPopUpPanel on this object's
	/// grandparent, so this object must have a grandparent.
	/// </summary>
	public virtual void paramInit()
	{
		holdName = string.Empty;
		((UILabel)transform.Find("holdNameSettingPanel/animPanel/userIDInput/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1189");
		((UILabel)transform.Find("holdNameSettingPanel/animPanel/userIDInput/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color(0.5f,0.5f,0.5f,1.0f);
		participate = 4;
		invite = false;
		playerPower = 0;
		playerRare = 0;
		playerCost = 0;
		
		// A popup that cannot be found is skipped. One that is found gets settingNumber 0 and is
		// re-initialised, so it opens at no limit.
		if(transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerPowerLimit"))
		{
			((SettingPopUpPlayerPower)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPower))).settingNumber = 0;
			((SettingPopUpPlayerPower)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPower))).Init();	
		}
		if(transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerRareLimit"))
		{
			((SettingPopUpPlayerRare)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRare))).settingNumber = 0;
			((SettingPopUpPlayerRare)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRare))).Init();	
		}
		if(transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit"))
		{
			((SettingPopUpPlayerCost)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCost))).settingNumber = 0;
			((SettingPopUpPlayerCost)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCost))).Init();	
		}
	}
	
	/// <summary>
	/// Unlike paramInit, this leaves participate and the limit fields as the caller set them and
	/// only redraws the buttons, clears the name and sets invite off. The strings are parsed again
	/// here so each popup opens at the event's values.
	/// </summary>
	public virtual void paramInitFromEvent(  int num ,  string cost,  string rare,  string power){
		settingPlayerNumButtonReplace(participate);
		invite = false;
		settingInvitePassButtonReplace(invite);
		holdName = string.Empty;
		((UILabel)transform.Find("holdNameSettingPanel/animPanel/userIDInput/Label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1189");
		((UILabel)transform.Find("holdNameSettingPanel/animPanel/userIDInput/Label").gameObject.GetComponent(typeof(UILabel))).color = new Color(0.5f,0.5f,0.5f,1.0f);
		invite = false;
		
		// Each popup that is present gets the event value as settingNumber before its Init runs,
		// and a missing popup is skipped.
		if(transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerPowerLimit"))
		{
			((SettingPopUpPlayerPower)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPower))).settingNumber = System.Int32.Parse(power);
			((SettingPopUpPlayerPower)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerPowerLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerPower))).Init();	
		}
		if(transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerRareLimit"))
		{
			((SettingPopUpPlayerRare)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRare))).settingNumber = System.Int32.Parse(rare);
			((SettingPopUpPlayerRare)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLPlayerRareLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerRare))).Init();	
		}
		if(transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit"))
		{
			((SettingPopUpPlayerCost)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCost))).settingNumber = System.Int32.Parse(cost);
			((SettingPopUpPlayerCost)transform.parent.parent.transform.Find("userMatchPopUpPanel/userMatchPopUpSetPLCostLimit").gameObject.GetComponent(typeof(SettingPopUpPlayerCost))).Init();	
		}
	}
	
	/// <summary>
	/// The text is stored exactly as given, with no trimming, so only a truly empty string fails
	/// the check in onHoldCheckButton.
	/// </summary>
	public virtual void setHoldNameInput( string holdNameStr  ){
		holdName = holdNameStr;
	}
	
	/// <summary>
	/// The button's own name carries the count: a button named "6" sets participate to 6. A
	/// non-numeric name makes the parse throw.
	/// </summary>
	public virtual void onSettingPlayerNumButton( GameObject button  ){
		participate = System.Int32.Parse(button.gameObject.name.ToString());
		settingPlayerNumButtonReplace(participate);
	}
	
	/// <summary>
	/// Shows exactly one of the two buttons as active: 4 selects the four-player button and every
	/// other value, 6 included, selects the six-player button.
	/// </summary>
	public virtual void settingPlayerNumButtonReplace( int  num  ){
		if(num == 4){
			player4Button.transform.Find("active").gameObject.SetActive(true);
			player4Button.transform.Find("inActive").gameObject.SetActive(false);
			player6Button.transform.Find("active").gameObject.SetActive(false);
			player6Button.transform.Find("inActive").gameObject.SetActive(true);
		}else{
			player4Button.transform.Find("active").gameObject.SetActive(false);
			player4Button.transform.Find("inActive").gameObject.SetActive(true);
			player6Button.transform.Find("active").gameObject.SetActive(true);
			player6Button.transform.Find("inActive").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Only a button named exactly "on" turns invite on, and a button with any other name turns it
	/// off.
	/// </summary>
	public virtual void onSettingInvitePassButton( GameObject  button  ){
		if((((((UnityEngine.Object)(button.gameObject)).name)).ToString() == "on")){
			invite = true;
		}else{
			invite = false;
		}
		settingInvitePassButtonReplace(invite);
	}
	
	/// <summary>
	/// The on and off pass buttons always mirror each other, so one shows active while the other
	/// shows inactive.
	/// </summary>
	public virtual void settingInvitePassButtonReplace( bool needInvite  ){
		if(needInvite){
			onPass.transform.Find("active").gameObject.SetActive(true);
			onPass.transform.Find("inActive").gameObject.SetActive(false);
			offPass.transform.Find("active").gameObject.SetActive(false);
			offPass.transform.Find("inActive").gameObject.SetActive(true);
		}else{
			onPass.transform.Find("active").gameObject.SetActive(false);
			onPass.transform.Find("inActive").gameObject.SetActive(true);
			offPass.transform.Find("active").gameObject.SetActive(true);
			offPass.transform.Find("inActive").gameObject.SetActive(false);

		}
	}
	
	/// <summary>
	/// Waits for SetTransitionAll, then finds the power popup on the button's openPopUp. It sets
	/// the popup's callBackObject to this panel and calls the popup's Init before waiting on
	/// doTransition, so the popup is set up before the transition starts.
	/// </summary>
	public virtual IEnumerator  onRegurationSettingPlayerPower( GameObject button  ){
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((SettingPopUpPlayerPower)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.GetComponent(typeof(SettingPopUpPlayerPower))).callBackObject = gameObject;
		((SettingPopUpPlayerPower)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.GetComponent(typeof(SettingPopUpPlayerPower))).Init();
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	/// <summary>
	/// Same sequence as the power handler, but aimed at the rarity popup.
	/// </summary>
	public virtual IEnumerator  onRegurationSettingPlayerRare( GameObject button  ){
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((SettingPopUpPlayerRare)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.GetComponent(typeof(SettingPopUpPlayerRare))).callBackObject = gameObject;
		((SettingPopUpPlayerRare)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.GetComponent(typeof(SettingPopUpPlayerRare))).Init();
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	/// <summary>
	/// Same sequence as the power handler, but aimed at the cost popup.
	/// </summary>
	public virtual IEnumerator  onRegurationSettingPlayerCost( GameObject button  ){
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		((SettingPopUpPlayerCost)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.GetComponent(typeof(SettingPopUpPlayerCost))).callBackObject = gameObject;
		((SettingPopUpPlayerCost)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.gameObject.GetComponent(typeof(SettingPopUpPlayerCost))).Init();
		yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	/// <summary>
	/// Stores the chosen index, logs it, and redraws the power display.
	/// </summary>
	public virtual void settingPlayerPower( int power  ){
		playerPower = power;
		NDebug.NDebugLog(playerPower.ToString());
		setPower(playerPower);
	}
	
	/// <summary>
	/// Zero shows the no-limit object and hides the rank group. For a nonzero value, 1 is D, 2 is
	/// C, 3 is C plus, 4 is B, 5 is B plus, 6 is A, and 7 is A plus, drawn by playerPowerReplace2.
	/// </summary>
	public virtual void  setPower( int power  ){
		if(power == 0){
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPowerNotting").gameObject.SetActive(true);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower").gameObject.SetActive(false);
		}else{
			if(power == 1){
				playerPowerReplace("D",false);
			}else if(power == 2){
				playerPowerReplace("C",false);
			}else if(power == 3){
				playerPowerReplace("C",true);
			}else if(power == 4){
				playerPowerReplace("B",false);
			}else if(power == 5){
				playerPowerReplace("B",true);
			}else if(power == 6){
				playerPowerReplace("A",false);
			}else if(power == 7){
				playerPowerReplace2("A",true);
			}
			// These lines show the rank group for any nonzero value, after its sprites have been
			// set above.
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPowerNotting").gameObject.SetActive(false);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Builds the sprite name from the rank, so "B" becomes "edit_B" and its plus mark becomes
	/// "edit_Bplus". MakePixelPerfect sizes each sprite to its native size. When plus is false the
	/// plus object is hidden and its sprite is left unchanged.
	/// </summary>
	public virtual void playerPowerReplace( string rank  ,  bool plus  ){
		((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject.GetComponent(typeof(UISprite))).spriteName = ("edit_"+((string)(rank)));
		((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label").gameObject.SetActive(true);
		transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label2").gameObject.SetActive(false);
		transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.SetActive(plus);
		if(plus){
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.GetComponent(typeof(UISprite))).spriteName = ("edit_"+((string)(rank)))+"plus";
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();	
		}
	}
	
	/// <summary>
	/// Matches playerPowerReplace except that it shows label2 and hides label. In this class it is
	/// called only for power 7.
	/// </summary>
	public virtual void playerPowerReplace2( string rank  ,  bool plus  ){
		((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject.GetComponent(typeof(UISprite))).spriteName = ("edit_"+((string)(rank)));
		((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPower").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label").gameObject.SetActive(false);
		transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/label2").gameObject.SetActive(true);
		transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.SetActive(plus);
		if(plus){
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.GetComponent(typeof(UISprite))).spriteName = ("edit_"+((string)(rank)))+"plus";
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationPlayerPower/playerPowerPlus").gameObject.GetComponent(typeof(UISprite))).MakePixelPerfect();
		}
	}
	
	/// <summary>
	/// Stores the chosen rarity index and redraws it.
	/// </summary>
	public virtual void  settingPlayerRare( int rare  ){
		playerRare = rare;
		setRare(playerRare);
	}
	
	/// <summary>
	/// The zero test uses the parameter but playerRareReplace receives the field. Every call in
	/// this class passes playerRare, so both values are the same.
	/// </summary>
	public virtual void setRare( int rare  ){
		if(rare == 0){
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRareNotting").gameObject.SetActive(true);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare").gameObject.SetActive(false);
		}else{
			playerRareReplace(playerRare);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRareNotting").gameObject.SetActive(false);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// A value of 7 shows "stand_04" and 8 shows "stand_05", both with the word "1148". Any other
	/// value builds the sprite name from its digit, so 3 becomes "stand_03", and uses the word
	/// "1448".
	/// </summary>
	public virtual void playerRareReplace( int rare  ){
		if(rare == 7){
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_04";
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1148");
		}else if(rare == 8){
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject.GetComponent(typeof(UISprite))).spriteName = "stand_05";
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1148");
		}else{
			((UISprite)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/stand").gameObject.GetComponent(typeof(UISprite))).spriteName = ("stand_0"+rare);
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationRare/label").gameObject.GetComponent(typeof(UILabel))).text = languageControlScript.getWord("1448");
		}
	}
	
	/// <summary>
	/// Stores the chosen cost index and redraws it.
	/// </summary>
	public virtual void settingPlayerCost( int cost  ){
		playerCost = cost;
		setCost(playerCost);
	}
	
	/// <summary>
	/// Zero shows the no-limit object. Any other value writes the cost text first and then shows
	/// the cost group.
	/// </summary>
	public virtual void setCost( int cost  ){
		if(cost == 0){
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCostNotting").gameObject.SetActive(true);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost").gameObject.SetActive(false);
		}else{
			playerCostReplace(cost);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCostNotting").gameObject.SetActive(false);
			transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost").gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Index 1 shows 330, and each step up adds 20, up to 410 for index 5. This table must match
	/// getCostSendKey, which sends these same numbers. Any other index leaves the label text as it
	/// was.
	/// </summary>
	public virtual void playerCostReplace( int costlimit  ){
		if(costlimit == 1){
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "330";
		}else if(costlimit == 2){
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "350";
		}else if(costlimit == 3){
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "370";
		}else if(costlimit == 4){
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "390";
		}else if(costlimit == 5){
			((UILabel)transform.Find("regulationSettingPanel/animPanel/selectPanel/ragulationCost/Cost").gameObject.GetComponent(typeof(UILabel))).text = "410";
		}
	}
	
	/// <summary>
	/// With an empty name, this opens an info popup with the word "1297" through the
	/// UIControlScript on the object named gameController. Otherwise it points the confirmation
	/// popup's okButton message target at this panel and sets its text to the name followed by the
	/// word "1296".
	/// </summary>
	public virtual IEnumerator  onHoldCheckButton( GameObject  button  ){
		if(holdName != string.Empty){
			yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
			((UIButtonMessage)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform.Find("okButton").gameObject.GetComponent(typeof(UIButtonMessage))).target = gameObject;
			((UILabel)((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).openPopUp.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = ((string)(holdName))+((string)(languageControlScript.getWord("1296")));
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}else{
			GameObject gameController = ((GameObject)GameObject.Find("gameController").gameObject);
			yield return StartCoroutine(((UIControlScript)gameController.gameObject.GetComponent(typeof(UIControlScript))).openInfoPopUp(languageControlScript.getWord("1297")));
		}
	}
	
	/// <summary>
	/// The transition is prepared first, then the stored indexes are turned into send keys and the
	/// create request is awaited. Its arguments go in the order name, participate, cost, rare,
	/// power, invite.
	/// </summary>
	public virtual IEnumerator  onHoldButton( GameObject  button  ){
		yield return StartCoroutine(((transitionInfos)button.gameObject.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		GameObject gameController = ((GameObject)GameObject.Find("gameController").gameObject);
		string playerPowerSendStr = getPlayerPowerSendKey();
		string  costSendStr  = getCostSendKey();
		string  rareSEndStr  = getRareSendKey();
		yield return StartCoroutine(((dataControlScript)gameController.GetComponent(typeof(dataControlScript))).sendCreateFriendLeague(holdName,participate,costSendStr,rareSEndStr,playerPowerSendStr,invite));
		// The transition runs only when the static result equals 1. With any other result the
		// panel stays where it is.
		if(dataControlScript.result == 1){
			yield return StartCoroutine(((transitionButtonScript)button.gameObject.GetComponent(typeof(transitionButtonScript))).doTransition());
		}
	}
	
	/// <summary>
	/// Each index from 0 to 7 is sent as its own digit. Any other value falls through to the
	/// starting value "0", the same key as no limit.
	/// </summary>
	public virtual string getPlayerPowerSendKey(){
		string playerPowerStr = "0";
		switch(playerPower){
		case 0:
			playerPowerStr="0";
			break;
		case 1:
			playerPowerStr="1";
			break;
		case 2:
			playerPowerStr="2";
			break;
		case 3:
			playerPowerStr="3";
			break;
		case 4:
			playerPowerStr="4";
			break;
		case 5:
			playerPowerStr="5";
			break;
		case 6:
			playerPowerStr="6";
			break;
		case 7:
			playerPowerStr="7";
			break;
		}
		return( playerPowerStr );
	}
	
	/// <summary>
	/// Sends the displayed cost rather than the index, so index 2 sends "350". Values outside 0 to
	/// 5 send "0".
	/// </summary>
	public virtual string getCostSendKey(){
		string costStr = "0";
		switch(playerCost){
		case 0:
			costStr="0";
			break;
		case 1:
			costStr="330";
			break;
		case 2:
			costStr="350";
			break;
		case 3:
			costStr="370";
			break;
		case 4:
			costStr="390";
			break;
		case 5:
			costStr="410";
			break;
		}
		return( costStr );
	}
	
	/// <summary>
	/// Indexes 0 to 5, 7 and 8 are sent as their own digit. Any other value, 6 included, sends "0".
	/// </summary>
	public virtual string getRareSendKey(){
		string rareStr = "0";
		switch(playerRare){
		case 0:
			rareStr="0";
			break;
		case 1:
			rareStr="1";
			break;
		case 2:
			rareStr="2";
			break;
		case 3:
			rareStr="3";
			break;
		case 4:
			rareStr="4";
			break;
		case 5:
			rareStr="5";
			break;
		case 7:
			rareStr="7";
			break;
		case 8:
			rareStr="8";
			break;
		}
		return( rareStr );
	}
	
	/// <summary>
	/// All three coroutines are started without waiting on each other. SetTransitionAll is
	/// therefore not finished before doTransition begins, unlike in the other button handlers.
	/// </summary>
	public virtual void  onBackFriendMatchTop( GameObject button  ){
		StartCoroutine(((transitionInfos) button.GetComponent(typeof(transitionInfos))).SetTransitionAll());
		StartCoroutine(((transitionButtonScript) button.GetComponent(typeof(transitionButtonScript))).activeWindow());
		StartCoroutine(((transitionButtonScript) button.GetComponent(typeof(transitionButtonScript))).doTransition());
	}
	
	public void Main(){
	}
}
