/*
 * Drives a cup progress bar by setting the x scale of its Foreground child every frame from the
 * current date, measured against six stage start times read from dataControlScript.CPScheduleTime.
 * OnEnable loads those times and starts cpProgressBarLoop. The loop finds the stage window that
 * holds the current date and maps the elapsed time linearly onto that stage's width. In a stage
 * window it first waits on progressTimecheck, which derives three checkpoints per stage and
 * triggers card reloads, schedule reloads and a user info request, retrying failed requests 30
 * seconds later.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class CPProgressBarScript : MonoBehaviour
{
	UISlider progressBar;
	float currentSecond;
	int tempSecond;
	
	DateTime tempDate;
	int duringMatch;
	
	matchControlScript matchControl;
	gameControlScript gameControl;
	scheduleControlScript scheduleControl;
	dataControlScript dataControl;
	
	DateTime currentCheckTime1;
	DateTime currentCheckTime2;
	DateTime currentCheckTime3;
	/// <summary>
	/// Date of the last handled card or schedule reload, starting at the Awake time; checkpoints 1
	/// and 2 fire only when later than it.
	/// </summary>
	DateTime scheduleTime;
	
	/// <summary>
	/// Set once the user info request for the current stage succeeds, and cleared when the stage
	/// changes.
	/// </summary>
	bool rankingCheckFlag = false;
	
	/// <summary>
	/// Stage index whose checkpoints are held now; -1 forces the first progressTimecheck call to
	/// compute them.
	/// </summary>
	int timeIndexCache = -1;
	
	/// <summary>
	/// Length reached in the pre-start phase, used as the base for the next frame's step.
	/// </summary>
	float tempLength = 0;
	float currentLength = 0;
		
	/// <summary>
	/// Stage start times in CPScheduleTime order; the loop reads all six entries.
	/// </summary>
	DateTime[] schedule = new DateTime[6];
	
	int baseTime;		
	int currentStatus=-1;
	int oldStatus=-1;
									
	DateTime currentDate;
	
	public virtual void Awake ()
	{
		// All four controllers come from the object named gameController, which must carry those
		// components when this runs.
		progressBar = GetComponent(typeof(UISlider)) as UISlider;
		gameControl = GameObject.Find("gameController").gameObject.GetComponent(typeof(gameControlScript)) as gameControlScript;
		matchControl = GameObject.Find("gameController").gameObject.GetComponent(typeof(matchControlScript)) as matchControlScript;
				
		scheduleControl = GameObject.Find("gameController").gameObject.GetComponent(typeof(scheduleControlScript)) as scheduleControlScript;
		dataControl = GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript)) as dataControlScript;
		scheduleTime = scheduleControl.getDateNow();		
	}
	
	public virtual void  setSchedule ()
	{
	
		int x = 0;
		// Entries fill schedule from index 0 in list order, each execution_date parsed by
		// scheduleControl.strToDate.
		foreach (Dictionary<string, object> item in dataControlScript.CPScheduleTime) {
			Dictionary<string, object> temp_item = item;
			DateTime temp_time = scheduleControl.strToDate(temp_item["execution_date"].ToString());		
			schedule[x] = temp_time;
			x++;
		}
	}
	
	public virtual void OnEnable ()
	{
		setSchedule();
		oldStatus=-1;
		currentStatus=-1;
		
		// Each enable re-reads the schedule, clears the status fields and starts a new loop
		// coroutine.
		StartCoroutine_Auto(cpProgressBarLoop());			
		
	}
	
	public virtual IEnumerator cpProgressBarLoop()
	{
		while (true)
		{		
			matchControl.CupInfoLabelReplace2();
			
			float addScale = 0;			
						
			currentSecond = gameControl.getCurrentSecond();			
			currentDate = scheduleControl.getDateNow();
			
			// When currentDate equals a stage time exactly, no branch matches and currentLength
			// keeps its value from the last frame.
			if (schedule[0]>currentDate)	
			{			
				TimeSpan time = schedule[0].Subtract(currentDate);
				
				float seconds = float.Parse(time.TotalSeconds.ToString());
				
				
				// Before the first stage, the gap left to 142 is divided by the seconds remaining,
				// and that share, scaled by the frame's duration, is added every frame.
				addScale = (142-tempLength) / seconds * Time.deltaTime;
				currentLength = currentLength + addScale;
				tempLength = currentLength;
			}
			else if (currentDate>schedule[0] && schedule[1]>currentDate)
			{								
				// The checks for the stage finish before the bar is recomputed, so a slow request
				// delays this frame's update. For example, a 7200 s stage at 3600 s elapsed adds
				// 236/7200*3600 = 118, giving 142+118 = 260.
				yield return StartCoroutine_Auto(progressTimecheck(0));
				 
				TimeSpan time = schedule[1].Subtract(schedule[0]);
				
				float time1Length = 236 / float.Parse(time.TotalSeconds.ToString());								
				
				TimeSpan time2 = currentDate.Subtract(schedule[0]);	
						
				addScale = time1Length * float.Parse(time2.TotalSeconds.ToString());
				
				currentLength = 142 + addScale;
			}
			else if (currentDate>schedule[1] && schedule[2]>currentDate)
			{				
				yield return StartCoroutine_Auto(progressTimecheck(1));
				 
				// Each stage offset adds the widths before it: 142+236 = 378, 378+286 = 664,
				// 664+234 = 898, 898+284 = 1182 and 1182+236 = 1418.
				TimeSpan time = schedule[2].Subtract(schedule[1]);
				
				float time1Length = 286 / float.Parse(time.TotalSeconds.ToString());								
				
				TimeSpan time2 = currentDate.Subtract(schedule[1]);	
						
				addScale = time1Length * float.Parse(time2.TotalSeconds.ToString());
				
				currentLength = 378 + addScale;
			}
			else if (currentDate>schedule[2] && schedule[3]>currentDate)
			{				
				yield return StartCoroutine_Auto(progressTimecheck(2));
				 
				TimeSpan time = schedule[3].Subtract(schedule[2]);
				
				float time1Length = 234 / float.Parse(time.TotalSeconds.ToString());								
				
				TimeSpan time2 = currentDate.Subtract(schedule[2]);	
						
				addScale = time1Length * float.Parse(time2.TotalSeconds.ToString());
				
				currentLength = 664 + addScale;
			}
			else if (currentDate > schedule[3] && schedule[4]>currentDate )
			{				
				yield return StartCoroutine_Auto(progressTimecheck(3));
				 
				TimeSpan time = schedule[4].Subtract(schedule[3]);
				
				float time1Length = 284 / float.Parse(time.TotalSeconds.ToString());								
				
				TimeSpan time2 = currentDate.Subtract(schedule[3]);	
						
				addScale = time1Length * float.Parse(time2.TotalSeconds.ToString());
				
				currentLength = 898 + addScale;
			}
				else if (currentDate > schedule[4] && schedule[5]>currentDate )
			{				
				yield return StartCoroutine_Auto(progressTimecheck(4));
				 
				TimeSpan time = schedule[5].Subtract(schedule[4]);
				
				float time1Length = 236 / float.Parse(time.TotalSeconds.ToString());								
				
				TimeSpan time2 = currentDate.Subtract(schedule[4]);	
						
				addScale = time1Length * float.Parse(time2.TotalSeconds.ToString());
				
				currentLength = 1182 + addScale;
			}
			else if (currentDate > schedule[5])
			{			
				// Once the foreground is 3000 or wider, currentLength is left unchanged.
				if (progressBar.transform.Find("Foreground").transform.localScale.x >= 3000)
				{
					
				}
				else
				{
					yield return StartCoroutine_Auto(progressTimecheck(5));		
					// The final stage runs until 23:59:59 on the day of schedule[5] and adds up to
					// 582, so the bar reaches 1418+582 = 2000 at that moment.
					DateTime endSchedule = new DateTime(schedule[5].Year, schedule[5].Month, schedule[5].Day, 23, 59, 59);
					
					TimeSpan time = endSchedule.Subtract(schedule[5]);
					
					float time1Length = 582 / float.Parse(time.TotalSeconds.ToString());								
					
					TimeSpan time2 = currentDate.Subtract(schedule[5]);	
							
					addScale = time1Length * float.Parse(time2.TotalSeconds.ToString());
					
					currentLength = 1418 + addScale;
				}
				
			}
	
			// Only the x scale changes; y and z are copied from the current scale.
			progressBar.transform.Find("Foreground").transform.localScale = new Vector3(currentLength, progressBar.transform.Find("Foreground").transform.localScale.y, progressBar.transform.Find("Foreground").transform.localScale.z);		
			
			// Yielding one frame per pass keeps Time.deltaTime in the pre-start step matching one
			// loop iteration.
			yield return null;
		}
		
	}
	
	public virtual IEnumerator progressTimecheck(int timeIndex)
	{
		
		if (timeIndex!=timeIndexCache) {
						Dictionary<string, object> scheduleObj = dataControlScript.CPScheduleTime [timeIndex] as Dictionary<string, object>;

						// Checkpoint 1 is the stage's execution_date, checkpoint 2 comes
						// cup_primary_game_time seconds later, and checkpoint 3 comes
						// cup_primary_rank_time seconds after checkpoint 2.
						currentCheckTime1 = scheduleControl.strToDate (scheduleObj ["execution_date"].ToString ());	
						currentCheckTime2 = currentCheckTime1.AddSeconds (int.Parse (dataControlScript.admin ["cup_primary_game_time"].ToString ()));	
						currentCheckTime3 = currentCheckTime2.AddSeconds (int.Parse (dataControlScript.admin ["cup_primary_rank_time"].ToString ()));
		
						timeIndexCache = timeIndex;	
						// A new stage resets the flag so the user info request runs again for that
						// stage.
						rankingCheckFlag = false;
				}
		
		//체크시간1과 체크시간2 두구간으로 나누는 것은, 체크시간1(예선시작)에서 데이터 리로드한 값을 관리해주던 체크시간2가 무력화 되는 현상을 막기 위함.
		//for문으로 정리하면 코드가 예쁘겠지만 상당히 복잡해지므로 그대로 노가다로 합니다.
		
		if (currentCheckTime1 > scheduleTime && currentDate >= currentCheckTime1 && currentCheckTime2 > currentDate)
		{
			matchControl.CPCardReload();
			// Moving scheduleTime to now stops this reload from repeating on later frames in the
			// same window.
			scheduleTime = currentDate;
		}		
		else if (currentCheckTime2 > scheduleTime && currentDate >= currentCheckTime2)
		{	
			yield return StartCoroutine_Auto(matchControl.CPScheduleDataReload(true, timeIndex));
						
			if (dataControlScript.result==1)
			{				
				matchControl.gameObject.GetComponent<widgetControlScript>().statusWindowInit();				
				scheduleTime = currentDate;
				// Sets the highlight index to the stage after this one.
				matchControl.CPOpenHighlightIndex = timeIndex + 1;				
			}
			else
			{
				// On failure, checkpoint 2 is pushed 30 seconds ahead so the schedule reload is
				// retried then.
				currentCheckTime2 = currentDate.AddSeconds(30);
			}
		}
		
		// This check is separate from the reload branches, so it can run in the same call right
		// after a schedule reload.
		if (!rankingCheckFlag && currentDate>=currentCheckTime3)
		{
			yield return StartCoroutine_Auto(matchControl.gameObject.GetComponent<dataControlScript>().sendGetMyUserinfo());
			if (dataControlScript.result == 1)
			{
				rankingCheckFlag = true;	
				matchControl.CPRankingCheckFlag = false;
				matchControl.CPReloadedRankingIndex = timeIndex + 1;  
				matchControl.gameObject.GetComponent<widgetControlScript>().statusWindowInit();
				matchControl.CPRankingButtonReplace();
			}
			else
			{
				// On failure, checkpoint 3 moves 30 seconds ahead, so the request is retried then.
				currentCheckTime3 = currentDate.AddSeconds(30);
			}
		}		
				
		yield return  null;
	}
	
	
	
}
