/*
 * Fills in one challenge card. setName attaches the card to the grid with z and scale reset,
 * renames the inner button to the challenge id, points the button's first openUI slot at the
 * formation select panel, names the card and sets its labels. isNewChallenge then adjusts standard
 * cards, and setVal fills in event cards.
 */
using System;
using UnityEngine;

[System.Serializable]
public class setChallengeWindowScript :	MonoBehaviour {
	/// <summary>
	/// Set only by the three-argument setName. makeEventWindow reads it after sorting to look up
	/// the priority.
	/// </summary>
	public string challenge_id = string.Empty;
	
	public virtual void setName ( Transform newGrid ,  string id,  GameObject challengeFormationSelectPanel ,  bool priorityFlg ,  int priority ){
		transform.parent = newGrid.transform;
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0);

		transform.localScale = new Vector3(1,1,1);
		GameObject animPanel = transform.Find("animPanel/challengeWindowButton").gameObject;
		animPanel.name = id;
		((transitionButtonScript)animPanel.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = challengeFormationSelectPanel;
		// With a priority, id "45" and priority 3 give "window0_0003_000045"; without one it
		// becomes "window1_0000_000045". The id must parse as an int.
		if(priorityFlg){
			gameObject.name = "window0_"+priority.ToString("0000")+"_"+ int.Parse(id).ToString( "000000" );
		}else{
			gameObject.name ="window1_0000_"+int.Parse(id).ToString( "000000" );
		}
		((setLabelTextScript)gameObject.GetComponent(typeof(setLabelTextScript))).setLabelTextAll(id , animPanel.transform);
		
	}

	public virtual void setName ( Transform newGrid ,  string id,  GameObject challengeFormationSelectPanel ){
		challenge_id = id;
		transform.parent = newGrid.transform;
		transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,0);
		transform.localScale = new Vector3(1,1,1);
		GameObject animPanel = transform.Find("animPanel/challengeWindowButton").gameObject;
		animPanel.name = id;
		((transitionButtonScript)animPanel.gameObject.GetComponent(typeof(transitionButtonScript))).openUI[0] = challengeFormationSelectPanel;
		// Id "45" becomes "000045". The list builders later replace this name with their sorted
		// index.
		this.name = int.Parse(id).ToString( "D6" );
		((setLabelTextScript)gameObject.GetComponent(typeof(setLabelTextScript))).setLabelTextAll(id , animPanel.transform);
		
	}

	public virtual void isNewChallenge(string id){
		// Compares the id with the highest cleared id stored under "challenge_id". With a stored
		// 10, id 12 keeps its new badge and has its match label moved to x 68, while id 8 has
		// newPanel destroyed. With no stored value, every card is treated as new.
		if(PlayerPrefs.HasKey("challenge_id")){
			int maxClearChallengeId = PlayerPrefs.GetInt("challenge_id");
			if(int.Parse(id)>maxClearChallengeId){
				int newLabelLeftMargin = 68;
				transform.Find("animPanel/matchLabelPanel").transform.localPosition = new Vector3(newLabelLeftMargin,transform.Find("animPanel/matchLabelPanel").transform.localPosition.y,transform.Find("animPanel/matchLabelPanel").transform.localPosition.z);
			}else{
				Destroy(transform.Find("animPanel/newPanel").gameObject);
			}
		}else{
			int newLabelLeftMargin = 68;
			transform.Find("animPanel/matchLabelPanel").transform.localPosition = new Vector3(newLabelLeftMargin,transform.Find("animPanel/matchLabelPanel").transform.localPosition.y,transform.Find("animPanel/matchLabelPanel").transform.localPosition.z);
		}
	}

	/// <summary>
	/// Event cards: the card's challengeTimeScript gets the event's period, and its label the time
	/// left that makeEventWindow worked out.
	/// </summary>
	public virtual void setVal ( string remainTime , System.Collections.Generic.Dictionary<string, object> challengeMaster ){
		// The true argument also includes inactive children, so hidden time widgets get filled
		// too.
		foreach (challengeTimeScript timeScript in GetComponentsInChildren(typeof(challengeTimeScript), true)) {
			timeScript.startTimeString = challengeMaster["start_time"].ToString();
			timeScript.endTimeString = challengeMaster["end_time"].ToString();
			((UILabel)timeScript.transform.Find("Label").gameObject.GetComponent(typeof(UILabel))).text = remainTime;
		}
	}

    public virtual void Main () {}
    
}
