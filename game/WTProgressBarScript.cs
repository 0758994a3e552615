/*
 * Drives a slider that shows how far the current day has progressed through a tournament schedule,
 * and fires schedule updates at fixed check times. On Sunday, progressBarLoop polls the game clock
 * each frame and acts once per new second. It refreshes the league label, runs progressTimecheck
 * for the current segment, and maps the second into six linear slider segments of 0.094, 0.152,
 * 0.182, 0.152, 0.182 and 0.238, which sum to 1.0. On any other day the bar is simply set full.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WTProgressBarScript : MonoBehaviour {
	
private UISlider progressBar;
private float currentSecond;
private int tempSecond;
private int duringMatch;
private leagueControlScript leagueControl;
private gameControlScript gameControl;
private int currentCheckTime1;
private int currentCheckTime2;
private int scheduleTime;

/// <summary>
/// Starting at -1 makes the first progressTimecheck call load its window bounds; afterwards the
/// bounds reload only when the index changes, so a retry deadline pushed forward later survives
/// between calls.
/// </summary>
private int timeIndexCache = -1;


public void Awake (){
	progressBar = (UISlider)gameObject.GetComponent(typeof(UISlider));
	leagueControl = (leagueControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(leagueControlScript));
	gameControl = (gameControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(gameControlScript));
	
	// Windows that closed before this component awoke are treated as already handled.
	scheduleTime = gameControl.getCurrentSecond();
}

public void OnEnable (){
	StartCoroutine_Auto(progressBarLoop());
}

public IEnumerator progressBarLoop (){
	
	if(leagueControlScript.dayOfWeek.ToString() == "Sunday"){
		while(true){
			currentSecond = gameControl.getCurrentSecond();
			if(currentSecond >= tempSecond){
				leagueControl.leagueInfoLabelReplace();
				// Sets the next second to act on; after 86399 it wraps to 0.
				tempSecond = (int)(currentSecond+1) % 86400;
				if(currentSecond < leagueControl.WTcheckTime[0]){
					// If WTcheckTime[0] were 36000, second 18000 gives 18000 / (36000 / 0.094) =
					// 0.047.
					currentSecond = (currentSecond / (leagueControl.WTcheckTime[0] / 0.094f));
				}else if(currentSecond >= leagueControl.WTcheckTime[0] && currentSecond < leagueControl.WTcheckTime[1]){
					// progressTimecheck must run before the reassignment below, because it reads
					// currentSecond as a raw second of the day.
					yield return StartCoroutine_Auto(progressTimecheck(0));
					currentSecond = ((currentSecond - leagueControl.WTcheckTime[0]) / ((leagueControl.WTcheckTime[1] - leagueControl.WTcheckTime[0])/0.152f))+0.094f;
				}else if(currentSecond >= leagueControl.WTcheckTime[1] && currentSecond < leagueControl.WTcheckTime[2]){
					yield return StartCoroutine_Auto(progressTimecheck(1));
					currentSecond = ((currentSecond - leagueControl.WTcheckTime[1]) / ((leagueControl.WTcheckTime[2] - leagueControl.WTcheckTime[1])/0.182f))+0.246f;
				}else if(currentSecond >= leagueControl.WTcheckTime[2] && currentSecond < leagueControl.WTcheckTime[3]){
					yield return StartCoroutine_Auto(progressTimecheck(2));
					currentSecond = ((currentSecond - leagueControl.WTcheckTime[2]) / ((leagueControl.WTcheckTime[3] - leagueControl.WTcheckTime[2])/0.152f))+0.428f;
				}else if(currentSecond >= leagueControl.WTcheckTime[3] && currentSecond < leagueControl.WTcheckTime[4]){
					yield return StartCoroutine_Auto(progressTimecheck(3));
					currentSecond = ((currentSecond - leagueControl.WTcheckTime[3]) / ((leagueControl.WTcheckTime[4] - leagueControl.WTcheckTime[3])/0.182f))+0.58f;
				}else{
					yield return StartCoroutine_Auto(progressTimecheck(4));
					// The last segment runs to midnight, so the bar reaches 0.762 + 0.238 = 1.0.
					currentSecond = ((currentSecond - leagueControl.WTcheckTime[4]) / ((86400 - leagueControl.WTcheckTime[4])/0.238f))+0.762f;
				}
				progressBar.sliderValue = currentSecond;
			}
			yield return null;
		}
	}else{
		progressBar.sliderValue = 1;
	}
}

public IEnumerator progressTimecheck ( int timeIndex  ){
	
	if(timeIndex != timeIndexCache){
		currentCheckTime1 = leagueControl.WTcheckTime[timeIndex];
		currentCheckTime2 = (leagueControl.WTcheckTime[timeIndex]+leagueControl.WTmatchResultTime);
		timeIndexCache = timeIndex;
	}

	// Reloads the schedule cards once per window, at [check time, check time + WTmatchResultTime);
	// setting scheduleTime stops it repeating.
	if(scheduleTime < leagueControl.WTcheckTime[timeIndex] && currentSecond >= currentCheckTime1 && currentSecond < currentCheckTime2){
		leagueControl.WTScheduleCardReload();
		scheduleTime = (int)currentSecond;
	}else if(scheduleTime < currentCheckTime2 && currentSecond >= currentCheckTime2){
		leagueControl.WTTournamentCheckFlag = false;
		if(!PlayerPrefs.HasKey("WTHighlightAllChecked")){
			yield return StartCoroutine_Auto(leagueControl.WTScheduleDataReload(timeIndex));
			// Only result 1 marks the index handled.
			if(dataControlScript.result == 1){
				((widgetControlScript)leagueControl.gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();
				scheduleTime = (int)currentSecond;
			}else{
				// Any other result moves the deadline forward by reCheckTime, so the reload is
				// tried again later.
				currentCheckTime2 = (int)(currentSecond + leagueControl.reCheckTime);
			}
		}else{
			if(timeIndex == 4)
				leagueControl.replaceTournamentButton();
			scheduleTime = (int)currentSecond;
		}
	}
	yield return null;
}
}
