/*
 * Finds the Sunday that starts the current week, using the clock shifted by
 * gameControlScript.timeShift seconds, and stores it as a short date string. It then writes one
 * character of that string into all five labels of each calendar block. Each block's two flip
 * clips are rewound and frozen.
 */
using UnityEngine;
using System;
using System.Collections;

public class wtCalendarScript : MonoBehaviour {
	public string calendarBase;
	/// <summary>
	/// One character position of calendarBase for each calendar block, taken in block order.
	/// </summary>
	private int[] stringNum=new int[]{0, 1, 3, 4};
	public GameObject[] calendarBlocks;

	public void getCalendar (GameObject gameController){
		DateTime time = DateTime.Now.AddSeconds(gameControlScript.timeShift);
		var week = time.DayOfWeek;
		var todaynum = 0;
		// Maps the day name to an offset from Sunday: Wednesday gives 3, so AddDays(-3) lands on
		// Sunday.
		switch (week.ToString()) {
			case "Sunday":
				todaynum = 0;
				break;
			case "Monday":
				todaynum = 1;
				break;
			case "Tuesday":
				todaynum = 2;
				break;
			case "Wednesday":
				todaynum = 3;
				break;
			case "Thursday":
				todaynum = 4;
				break;
			case "Friday":
				todaynum = 5;
				break;
			case "Saturday":
				todaynum = 6;
				break;
			default:
				todaynum = 0;
				break;
			}
		calendarBase = time.AddDays (-1 * todaynum).ToShortDateString ();
		StartCoroutine (this.makeCalendarDate ());

	}
	public IEnumerator makeCalendarDate(){
		int t=0;
		foreach (GameObject w in calendarBlocks) {
			// Labels are named "cBlock" + i + t, so label 3 of the second block is "cBlock31". All
			// five get the same character.
			for (int i=0; i<=4; i++) {
				((UILabel)this.transform.Find (w.name + "/" + "cBlock" + i + t).GetComponent (typeof(UILabel))).text = calendarBase.Substring (stringNum [t], 1);
			}
			// Setting speed 0 after Play holds each clip on its first frame.
			w.animation["currenderUpAnim"].time = 0;
			w.animation["currenderUpAnim"].speed = 0;
			w.animation.Play("currenderUpAnim");
			w.animation["currenderDownAnim"].time = 0;
			w.animation["currenderDownAnim"].speed = 0;
			w.animation.Play("currenderDownAnim");
			t++;
		}
		yield return null;
	}
}
