/*
 * Builds the scrolling list of challenge cards for the standard or event tab. makeChallengeWindow
 * fetches the controller components, creates the grid through windowGenerator and resets the
 * panel's scroll position. It then fills the grid with makeStandardWindow or makeEventWindow,
 * which share newGrid and leave the card count in windowNum for the clipping adjustment. When the
 * event tab's CheckChallengeData result equals true, the grid offset, the clipping call and an
 * extra header UI all switch to an alternate variant. Cards get zero-padded names that sort in
 * list order, which matters if the grid orders children by name.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class makeChallengeWindowScript :	MonoBehaviour {
	dataControlScript dataControl;
	widgetControlScript widgetControl;
	windowGeneratorScript windowGenerator;
	/// <summary>
	/// Assigned in makeChallengeWindow before either builder runs. Both builders parent their cards
	/// under it, so calling a builder on its own would use a null or earlier grid.
	/// </summary>
	Transform newGrid;
	/// <summary>
	/// Number of cards the last builder placed in its sorted list. The clipping adjustment reads it
	/// after the build.
	/// </summary>
	int windowNum;

	public IEnumerator makeChallengeWindow(int challengeType){
		bool no = true;
		dataControl = (dataControlScript)GameObject.Find("gameController").GetComponent(typeof(dataControlScript));
		widgetControl = (widgetControlScript)GameObject.Find("gameController").GetComponent(typeof(widgetControlScript));
		windowGenerator = (windowGeneratorScript)GameObject.Find("gameController").GetComponent(typeof(windowGeneratorScript));
		Transform challengeWindowGrid = (Transform)Resources.Load("challengeWindowGrid",typeof(Transform));

		// The same CheckChallengeData test is evaluated three times in this method. Here it
		// chooses the grid offset passed to checkAndMakeGrid: -30 for the alternate event layout,
		// 120 otherwise.
		if (challengeType == 2 && ChallengeVictoryCounter.instance.CheckChallengeData(dataControlScript.challenge) == no)
		{
			newGrid = windowGenerator.checkAndMakeGrid(challengeWindowGrid, transform,-30);
		}
		else
		{
			newGrid = windowGenerator.checkAndMakeGrid(challengeWindowGrid,transform,120);
		}

		// Puts the panel at y -120 and zeroes the clip range's y offset, while keeping its x, z
		// and w, so each rebuild starts at the same scroll position.
		transform.localPosition = new Vector3(transform.localPosition.x,-120f,transform.localPosition.z);
		((UIPanel)gameObject.GetComponent(typeof(UIPanel))).clipRange = new Vector4(((UIPanel)gameObject.GetComponent(typeof(UIPanel))).clipRange.x,0,((UIPanel)gameObject.GetComponent(typeof(UIPanel))).clipRange.z ,((UIPanel)gameObject.GetComponent(typeof(UIPanel))).clipRange.w);

		if(challengeType==1){
			makeStandardWindow();
		}else if(challengeType==2){
			makeEventWindow();
		}
		if (challengeType == 2 && ChallengeVictoryCounter.instance.CheckChallengeData(dataControlScript.challenge) == no)
		{
			windowGenerator.panelClippingAdjust2(transform, newGrid, windowNum);
		}
		else
		{
			windowGenerator.panelClippingAdjust(transform,newGrid,windowNum);
		}
		((UIGrid)newGrid.GetComponent(typeof(UIGrid))).Reposition();
	
		// The victory-counter UI is attached to the event header only in the alternate event
		// layout.
		if(challengeType==2 && ChallengeVictoryCounter.instance.CheckChallengeData(dataControlScript.challenge) == no)
		{
			GameObject challengeTop2Panel = transform.parent.gameObject;
			ChallengeVictoryCounter.instance.CreateUI(GameObject.Find("challengeTop2Headder"));
		}

		yield return null;

	}

	public virtual void makeStandardWindow(){
		List<Dictionary<string,object>> windows = new List<Dictionary<string,object>>();
		Dictionary<string,object> window = null;
		UIControlScript uiControl = (UIControlScript)GameObject.Find("gameController").GetComponent(typeof(UIControlScript));
		Transform challengeFormationSelectPanel = uiControl.challengePanel.transform.Find("challengeFormationSelectPanel");

		// Walks every challenge and skips events. Each remaining one gets a card loaded from
		// Resources and placed in newGrid. Only cards that IsNonEvent accepts are marked new or
		// old, added to the sort list, and later renamed and delayed.
		foreach(Dictionary<string,object> c in dataControlScript.challenge.Values){
			Dictionary<string, object> challengeMaster  = (Dictionary<string, object>)c["master"];
			if (!PKSC.EventChallengeFlag.IsEvent (challengeMaster)) {
				window = new Dictionary<string,object>();
				Transform newWindow = Instantiate(Resources.Load("newChallengeWindowPrefab",typeof(Transform))) as Transform;
				newWindow.gameObject.GetComponent<setChallengeWindowScript>().setName(newGrid,c["challenge_id"].ToString(),challengeFormationSelectPanel.gameObject);
				if(PKSC.EventChallengeFlag.IsNonEvent (challengeMaster)){
					newWindow.gameObject.GetComponent<setChallengeWindowScript>().isNewChallenge(c["challenge_id"].ToString());
					window.Add("name",newWindow.name);
					window.Add("window",newWindow.transform);
					
					windows.Add(window);
					Debug.Log(newWindow.name);
				}
				Dictionary<string,object> master = (Dictionary<string,object>)c["master"];
				// get_player_ids is a comma-separated list, and the first three ids fill player0
				// to player2. For example, "12,7,30" puts 12 on player0. A list with fewer than
				// three ids throws IndexOutOfRangeException.
				string[] formationId = master["get_player_ids"].ToString().Split(char.Parse(","));

				for(int i = 0;i<3;i++){
					widgetControl.spriteReplace(formationId[i], newWindow.transform.Find("animPanel/player"+i).gameObject,1);
				}
				// The substitution panel is shown only when substitution_flg is present, non-null
				// and the string "1". Otherwise it is hidden.
				if(challengeMaster.ContainsKey("substitution_flg") && challengeMaster["substitution_flg"]!=null && challengeMaster["substitution_flg"].ToString()=="1"){
					newWindow.transform.Find("animPanel/substitutionPanel").gameObject.SetActive(true);
				}else{
					newWindow.transform.Find("animPanel/substitutionPanel").gameObject.SetActive(false);
				}
			}
		}
		
		windows.Sort(windowGenerator.challengeDescendingOrder);

		windowNum = 0;
		foreach(Dictionary<string,object> c in windows){
			Transform s = (Transform)c["window"];
			// Staggers the entry animations 0.1 per position, so the fourth card (windowNum 3)
			// gets a delay of 0.3. The card is then renamed "000003" to follow the sorted order.
			s.transform.Find("animPanel").gameObject.GetComponent<windowAnimScript>().animDelay =0.1f*windowNum;
			s.gameObject.name = windowNum.ToString("D6");
			windowNum++;
		}
		windows = null;
	}

	public virtual void makeEventWindow(){
		List<Dictionary<string,object>> windows = new List<Dictionary<string,object>>();
		Dictionary<string,object> window = null;
		UIControlScript uiControl = (UIControlScript)GameObject.Find("gameController").GetComponent(typeof(UIControlScript));
		Transform challengeFormationSelectPanel = uiControl.challengePanel.transform.Find("challengeFormationSelectPanel");
		string remainTime = null;

		foreach(Dictionary<string,object> c in dataControlScript.challenge.Values){
			bool end = false;
			Dictionary<string, object> challengeMaster  = (Dictionary<string, object>)c["master"];
			bool can_display = true;
			// Only event challenges can produce a card here, because end stays false for all
			// others. remainTime is recomputed for each event before it is used.
			if (PKSC.EventChallengeFlag.IsEvent (challengeMaster)) {
				end = true;
				remainTime = windowGenerator.getChallengeEventRemainTime(challengeMaster["start_time"].ToString(),challengeMaster["end_time"].ToString());

				// The event is hidden when the time-left text equals language word "1035" or when
				// the PlayerPrefs key "ttrEdit" is absent.
				if (remainTime == languageControlScript.getWord ("1035") || !PlayerPrefs.HasKey("ttrEdit")) {
					can_display = false;
				}
			}
			if (can_display) {
				if(end){
					window = new Dictionary<string,object>();
					Transform newWindow = Instantiate(Resources.Load("newChallengeWindowPrefab",typeof(Transform))) as Transform;
					newWindow.gameObject.GetComponent<setChallengeWindowScript>().setName(newGrid,c["challenge_id"].ToString(),challengeFormationSelectPanel.gameObject);
					newWindow.gameObject.GetComponent<setChallengeWindowScript>().setVal(remainTime,challengeMaster);
					window.Add("name",newWindow.name);
					window.Add("challengeMaster",challengeMaster);
					window.Add("window",newWindow.transform);
					
					windows.Add(window);
					Debug.Log(newWindow.name);
					Dictionary<string,object> master = (Dictionary<string,object>)c["master"];
					string[] formationId = master["get_player_ids"].ToString().Split(char.Parse(","));
					for(int i = 0;i<3;i++){
						widgetControl.spriteReplace(formationId[i], newWindow.transform.Find("animPanel/player"+i).gameObject,1);
					}
					if(challengeMaster.ContainsKey("substitution_flg") && challengeMaster["substitution_flg"]!=null && challengeMaster["substitution_flg"].ToString()=="1"){
						newWindow.transform.Find("animPanel/substitutionPanel").gameObject.SetActive(true);
					}else{
						newWindow.transform.Find("animPanel/substitutionPanel").gameObject.SetActive(false);
					}
				}
			}
		}
		
		windows.Sort(windowGenerator.eventChallengeDescendingOrder);
		
		windowNum = 0;
		foreach(Dictionary<string,object> c in windows){
			Transform s = (Transform)c["window"];
			s.transform.Find("animPanel").gameObject.GetComponent<windowAnimScript>().animDelay =0.1f*windowNum;
			string challenge_id = s.gameObject.GetComponent<setChallengeWindowScript>().challenge_id;
			// Events listed in challengeOrder get an "a" name built from their priority, so they
			// sort ahead of "b" names. For example, priority 7 at index 2 gives "a00007_000002",
			// and an unlisted event at index 2 gives "b00000_000002". A priority that is not an
			// integer makes int.Parse throw.
			if(dataControlScript.challengeOrder.ContainsKey(challenge_id)){
				Dictionary<string,object> challengeMenu = (Dictionary<string,object>)dataControlScript.challengeOrder[challenge_id];
				s.gameObject.name = "a" + int.Parse(challengeMenu["priority"].ToString()).ToString("00000_") + windowNum.ToString("D6");
			}else{
				s.gameObject.name = "b" + "00000_" + windowNum.ToString("D6");
			}
			
			windowNum++;
		}
		windows = null;
	}

    public virtual void Main () {}
    
}
