/*
 * Drives a cup-tournament progress bar by stretching its Foreground child's x scale along seven
 * scheduled dates, and triggers match-control actions as each scheduled game and its result time
 * pass. OnEnable loads the dates into schedule and starts ctProgressBarLoop. Each frame, that loop
 * finds the segment the shifted clock falls in and first awaits progressTimecheck for that segment
 * index. progressTimecheck keeps scheduleTime, timeIndexCache and the check times across frames so
 * that each action fires once per threshold. Awake must run first, since both coroutines use the
 * controllers it caches.
 */
using System;
using UnityEngine;

[Serializable]
public class CTProgressBarScript : MonoBehaviour
{
	private UISlider progressBar;

	private float currentSecond;

	private int tempSecond;

	private DateTime tempDate;

	private int duringMatch;

	private matchControlScript matchControl;

	private gameControlScript gameControl;

	private scheduleControlScript scheduleControl;

	private dataControlScript dataControl;

	private DateTime currentCheckTime1;

	private DateTime currentCheckTime2;

	private DateTime currentCheckTime3;

	private DateTime scheduleTime;

	private bool rankingCheckFlag;

	/// <summary>
	/// Index whose check times are currently loaded; -1 forces a load on the first
	/// progressTimecheck call.
	/// </summary>
	private int timeIndexCache= -1;

	private float tempLength;

	private float currentLength;

	/// <summary>
	/// One execution date per segment; the branch conditions in the loop assume they are in
	/// ascending order.
	/// </summary>
	private DateTime[] schedule= new DateTime[7];

	private int baseTime;

	private int currentStatus= -1;

	private int oldStatus= -1;

	private DateTime currentDate;

	public virtual void Awake()
	{
		progressBar = (UISlider)gameObject.GetComponent(typeof(UISlider));
		gameControl = (gameControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(gameControlScript));
		matchControl = (matchControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(matchControlScript));
		scheduleControl = (scheduleControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(scheduleControlScript));
		dataControl = (dataControlScript)GameObject.Find("gameController").gameObject.GetComponent(typeof(dataControlScript));
		// Starting point for progressTimecheck: a threshold triggers only if it lies after
		// scheduleTime, and each action moves scheduleTime up to the current time.
		scheduleTime = scheduleControl.getDateNow();
	}

	/// <summary>
	/// Fills schedule in list order from each entry's execution_date; slots past the end of a
	/// shorter list keep whatever value they held before.
	/// </summary>
	public virtual void setSchedule()
	{
		int index = 0;
		{
			System.Collections.IEnumerator enumerator = global::UnityScript.Lang.UnityRuntimeServices.GetEnumerator(dataControlScript.CTScheduleTime);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				global::System.Collections.Generic.Dictionary<string, object> scheduleData = ((!(current is global::System.Collections.Generic.Dictionary<string, object>)) ? ((global::System.Collections.Generic.Dictionary<string, object>)global::Boo.Lang.Runtime.RuntimeServices.Coerce(current, typeof(global::System.Collections.Generic.Dictionary<string, object>))) : ((global::System.Collections.Generic.Dictionary<string, object>)current));
				DateTime executionDate = scheduleControl.strToDate(scheduleData["execution_date"].ToString());
				global::UnityScript.Lang.UnityRuntimeServices.Update(enumerator, scheduleData);
				schedule[index] = executionDate;
				index++;
			}
		}
	}

	/// <summary>
	/// Runs on every enable, but currentLength and tempLength are not reset, so the bar resumes
	/// from its last length.
	/// </summary>
	public virtual void OnEnable()
	{
		setSchedule();
		oldStatus = -1;
		currentStatus = -1;
		StartCoroutine_Auto(ctProgressBarLoop());
	}

	public virtual global::System.Collections.IEnumerator ctProgressBarLoop()
	{
		while (true)
		{
			matchControl.CupInfoLabelReplace();
			float addScale = 0;
			currentSecond = gameControl.getCurrentSecond();
			// Shifted clock; every comparison and elapsed time below uses this value rather than
			// DateTime.Now.
			currentDate = DateTime.Now.AddSeconds((double)gameControlScript.timeShift);
			// Before the first date, the bar creeps toward 142: each frame adds the remaining gap
			// divided by the seconds left. For example, from 0 with 100 s left it adds 1.42 that
			// frame.
			if (schedule[0] > currentDate)
			{
				TimeSpan time = schedule[0].Subtract(currentDate);
				float seconds = global::UnityScript.Lang.UnityBuiltins.parseFloat(time.TotalSeconds.ToString());
				addScale = (142f - tempLength) / seconds;
				currentLength += addScale;
				tempLength = currentLength;
			}
			else if (currentDate >= schedule[0] && schedule[1] > currentDate)
			{
				// Segments sit end to end at 142, 378, 664, 898, 1182, 1418 and 1704, and the last
				// one ends at 2056. Each branch first awaits the segment's checks, then sets base
				// plus width times the elapsed fraction of its span. For example, a 1200 s span
				// with 300 s elapsed gives 142 + 236 * 300 / 1200 = 201.
				yield return StartCoroutine_Auto(progressTimecheck(0));
				TimeSpan time1 = schedule[1].Subtract(schedule[0]);
				float time1Length = 236f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[0]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 142f + addScale;
			}
			else if (currentDate >= schedule[1] && schedule[2] > currentDate)
			{
				yield return StartCoroutine_Auto(progressTimecheck(1));
				TimeSpan time1 = schedule[2].Subtract(schedule[1]);
				float time1Length = 286f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[1]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 378f + addScale;
			}
			else if (currentDate >= schedule[2] && schedule[3] > currentDate)
			{
				yield return StartCoroutine_Auto(progressTimecheck(2));
				TimeSpan time1 = schedule[3].Subtract(schedule[2]);
				float time1Length = 234f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[2]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 664f + addScale;
			}
			else if (currentDate >= schedule[3] && schedule[4] > currentDate)
			{
				yield return StartCoroutine_Auto(progressTimecheck(3));
				TimeSpan time1 = schedule[4].Subtract(schedule[3]);
				float time1Length = 284f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[3]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 898f + addScale;
			}
			else if (currentDate >= schedule[4] && schedule[5] > currentDate)
			{
				yield return StartCoroutine_Auto(progressTimecheck(4));
				TimeSpan time1 = schedule[5].Subtract(schedule[4]);
				float time1Length = 236f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[4]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 1182f + addScale;
			}
			else if (currentDate >= schedule[5] && schedule[6] > currentDate)
			{
				yield return StartCoroutine_Auto(progressTimecheck(5));
				TimeSpan time1 = schedule[6].Subtract(schedule[5]);
				float time1Length = 286f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[5]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 1418f + addScale;
			}
			else if (currentDate >= schedule[6] && !(progressBar.transform.Find("Foreground").transform.localScale.x >= 2056f))
			{
				// The last segment runs from the final date to 23:59:59 that same day and is no
				// longer recomputed once the Foreground scale reaches 2056.
				yield return StartCoroutine_Auto(progressTimecheck(6));
				DateTime endSchedule = new DateTime(schedule[6].Year, schedule[6].Month, schedule[6].Day, 23, 59, 59);
				TimeSpan time1 = endSchedule.Subtract(schedule[6]);
				float time1Length = 352f / global::UnityScript.Lang.UnityBuiltins.parseFloat(time1.TotalSeconds.ToString());
				TimeSpan time2 = currentDate.Subtract(schedule[6]);
				addScale = time1Length * global::UnityScript.Lang.UnityBuiltins.parseFloat(time2.TotalSeconds.ToString());
				currentLength = 1704f + addScale;
			}
			// Written every frame, even when no branch matched, so the bar holds its last computed
			// length.
			Vector3 localScale = progressBar.transform.Find("Foreground").transform.localScale;
			localScale.x = currentLength;
			progressBar.transform.Find("Foreground").transform.localScale = localScale;
			yield return null;
		}
	}

	/// <summary>
	/// Takes at most one action per call; the loop awaits it every frame while the clock is inside
	/// segment timeIndex.
	/// </summary>
	public virtual global::System.Collections.IEnumerator progressTimecheck(int timeIndex)
	{
		// Recomputed only when the segment changes: game start, start plus the admin game time,
		// and that plus the admin rank time, with both admin values in seconds.
		if (timeIndex != timeIndexCache)
		{
			object obj = dataControlScript.CTScheduleTime[timeIndex];
			global::System.Collections.Generic.Dictionary<string, object> scheduleObj = ((!(obj is global::System.Collections.Generic.Dictionary<string, object>)) ? ((global::System.Collections.Generic.Dictionary<string, object>)global::Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(global::System.Collections.Generic.Dictionary<string, object>))) : ((global::System.Collections.Generic.Dictionary<string, object>)obj));
			currentCheckTime1 = scheduleControl.strToDate(scheduleObj["execution_date"].ToString());
			currentCheckTime2 = currentCheckTime1.AddSeconds((double)global::UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.admin["cup_tornament_game_time"].ToString()));
			currentCheckTime3 = currentCheckTime2.AddSeconds((double)global::UnityScript.Lang.UnityBuiltins.parseInt(dataControlScript.admin["cup_tornament_rank_time"].ToString()));
			timeIndexCache = timeIndex;
			rankingCheckFlag = false;
		}
		// Inside the game window this fires once, because setting scheduleTime to now means
		// currentCheckTime1 is no longer after it.
		if (currentCheckTime1 > scheduleTime && currentDate >= currentCheckTime1 && currentCheckTime2 > currentDate)
		{
			matchControl.CTCardReload();
			scheduleTime = currentDate;
		}
		else if (currentCheckTime2 > scheduleTime && currentDate >= currentCheckTime2)
		{
			matchControl.CTTournamentCheckFlag = false;
			if (!PlayerPrefs.HasKey("CTHighlightAllChecked"))
			{
				// Without the CTHighlightAllChecked key, waits for the schedule reload. A result
				// of 1 opens the status window and marks the threshold handled; any other result
				// moves the threshold 60 s ahead, so the reload is retried about a minute later.
				yield return StartCoroutine_Auto(matchControl.CTScheduleDataReload(timeIndex));
				if (dataControlScript.result == 1)
				{
					((widgetControlScript)((Component)matchControl).gameObject.GetComponent(typeof(widgetControlScript))).statusWindowInit();
					scheduleTime = currentDate;
				}
				else
				{
					currentCheckTime2 = currentDate.AddSeconds(60.0);
				}
			}
			else
			{
				// With the key present, only the final segment swaps the tournament button; in
				// either case the threshold is marked handled.
				if (timeIndex == 6)
				{
					Debug.Log("checkCeremonyyyyyyyyyyyyyy");
					matchControl.replaceCTTournamentButton();
				}
				scheduleTime = currentDate;
			}
		}
		yield return null;
	}

	public virtual void Main()
	{
	}
}
