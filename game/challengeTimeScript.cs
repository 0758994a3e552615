/*
 * Shows a countdown in the child Label while the object is active, refreshing about every two
 * seconds from a shifted clock, and stops once the text equals word 1035.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Security.Cryptography;

[Serializable]
public class challengeTimeScript : MonoBehaviour {
	public string endTimeString = String.Empty;
	public string startTimeString = String.Empty;
	
	private int tempSecond;
	
	private windowGeneratorScript windowGenerator;
	
	public virtual void  Awake (){
		// Looked up once here so the loop can ask it for the remaining-time text.
		windowGenerator = ((windowGeneratorScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(windowGeneratorScript)));
	}
	
	public virtual void  OnEnable (){
		// An empty end time means there is no countdown, so no loop starts.
		if (endTimeString != String.Empty)
		StartCoroutine(checkLoop());
	}
	
	public virtual IEnumerator checkLoop (){
		while (gameObject.activeInHierarchy){
			var dateTimeTemp = DateTime.Now.AddSeconds(gameControlScript.timeShift);
			// Seconds since midnight of the shifted clock; this wraps to zero at midnight, so
			// tempSecond wraps the same way.
			int currentSecond = (dateTimeTemp.Hour * 60*60) + (dateTimeTemp.Minute * 60) + dateTimeTemp.Second;
			if (currentSecond >= tempSecond){
				// The next refresh waits two seconds; e.g. second 100 sets 102, so the frames in
				// between only yield.
				tempSecond = (currentSecond + 2) % 86400;
				string remainTimeText = this.windowGenerator.getChallengeEventRemainTime(startTimeString,endTimeString);
				((UILabel)((GameObject)transform.Find("Label").gameObject).GetComponent(typeof(UILabel))).text = remainTimeText;
				// Once the text matches word 1035, the label moves to y 137 and the loop ends,
				// leaving that text fixed.
				if (remainTimeText == languageControlScript.getWord("1035")){
					Vector3 labelPos = transform.Find("Label").transform.localPosition;
					int visitExp = 137;
					labelPos.y = visitExp;
					transform.Find("Label").transform.localPosition = labelPos;
					break;
				}
			}
			yield return null;
		}
	}
	
	public virtual void  Main (){
	}
}
