/*
 * Runs a flip-style date display: each calendar block shows one character of the dates around
 * dateIndex, and dragging springPanel far enough flips the blocks one date up or down.
 * calenderLoop watches the panel's x every frame and calls calenderAnimUP or calenderAnimDown.
 * These play the flip clips, step dateIndex and re-run makeCalendarDate to relabel the blocks.
 * centerPos then moves by one or two listSize steps so the next flip needs a fresh drag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class calendarScript : MonoBehaviour
{
	public string[] calendarBase;
	public int dateIndex;
	public GameObject[] calendarBlocks;
	public GameObject springPanel;
	private int[] stringNum;
	private float listSize;
	private bool calendarInit;
	public float centerPos;

	public calendarScript()
	{
		this.calendarBase = new string[14];
		// Block j shows the character at position stringNum[j] of each date string.
		this.stringNum = new int[]{0, 1, 3, 4};
	}

	public virtual void Awake()
	{
		this.listSize = leagueControlScript.listSize;
	}

	public virtual void Start()
	{
		this.StartCoroutine_Auto(this.calenderLoop());
	}

	public virtual void OnEnable()
	{
		// OnEnable also runs before Start on the first enable, so this flag stops a second loop;
		// later re-enables restart the loop that disabling stopped.
		if (this.calendarInit)
		{
			this.StartCoroutine_Auto(this.calenderLoop());
		}
	}

	public virtual System.Collections.IEnumerator calenderLoop()
	{
		if (!this.calendarInit)
		{
			this.StartCoroutine_Auto(this.makeCalendarDate());
			this.calendarInit = true;
		}
		while (true)
		{
			// With listSize 100 and centerPos 0 the margin is 70: x from 70 to 200 flips down, x
			// at or below -170 flips up, and x from -170 to -70 flips up only when dateIndex is 6.
			if (!(this.springPanel.transform.localPosition.x < this.centerPos + (this.listSize / 2f + 20f)))
			{
				if (!(this.springPanel.transform.localPosition.x > 200f))
				{
					yield return this.StartCoroutine_Auto(this.calenderAnimDown());
					// dateIndex has already been decremented by calenderAnimDown here.
					if (this.dateIndex == 6)
					{
						this.centerPos = this.centerPos + this.listSize;
					}
					else
					{
						this.centerPos = this.centerPos + this.listSize * 2;
					}
				}
			}
			else if (!(this.springPanel.transform.localPosition.x > this.centerPos - (this.listSize / 2f + 20f + this.listSize)))
			{
				yield return this.StartCoroutine_Auto(this.calenderAnimUP());
				this.centerPos = this.centerPos - this.listSize * 2;
			}
			else if (!(this.springPanel.transform.localPosition.x > this.centerPos - (this.listSize / 2f + 20f)) && this.dateIndex == 6)
			{
				yield return this.StartCoroutine_Auto(this.calenderAnimUP());
				this.centerPos = this.centerPos - this.listSize;
			}
			yield return null;
		}
	}

	public virtual void getCalendar()
	{
		int nullAdd = 0;
		if (UnityBuiltins.parseInt((int)System.DateTime.Now.DayOfWeek) == 0)
		{
			nullAdd = 1;
		}
		this.calendarBase = new string[14];
		int i;
		for (i = 0; i < 7; i++)
		{
			// Example with dateIndex 3 on a weekday: entries 0..6 are today -4..+2 days and
			// entries 7..13 are +4..+10; on Sunday every offset is one day later.
			this.calendarBase[i] = System.DateTime.Now.AddDays(this.dateIndex * -1 - 1 + i + nullAdd).ToShortDateString();
			this.calendarBase[i + 7] = System.DateTime.Now.AddDays(7 - this.dateIndex + i + nullAdd).ToShortDateString();
		}
	}

	public virtual System.Collections.IEnumerator makeCalendarDate()
	{
		int j = 0;
		GameObject[] items = this.calendarBlocks;
		for (int index = 0; index < items.Length; index++)
		{
			for (int k = 0; k <= 4; k++)
			{
				// Label k shows calendarBase[dateIndex + k - 2], so k = 2 is the current date;
				// indices outside 0..13 get a blank.
				UILabel label = (UILabel)this.transform.Find(items[index].name + "/cBlock" + k.ToString() + j.ToString()).GetComponent(typeof(UILabel));
				if (this.dateIndex + k - 2 < 0)
				{
					label.text = " ";
				}
				else if (this.dateIndex + k > UnityScript.Lang.Extensions.get_length((System.Array)this.calendarBase) + 1)
				{
					label.text = " ";
				}
				else
				{
					label.text = this.calendarBase[this.dateIndex + k - 2].Substring(this.stringNum[j], 1);
				}
			}
			// Both clips are posed at frame 0 with speed 0, which undoes the previous flip before
			// the new text shows.
			items[index].animation["currenderUpAnim"].time = 0f;
			items[index].animation["currenderUpAnim"].speed = 0f;
			items[index].animation.Play("currenderUpAnim");
			items[index].animation["currenderDownAnim"].time = 0f;
			items[index].animation["currenderDownAnim"].speed = 0f;
			items[index].animation.Play("currenderDownAnim");
			j++;
		}
		yield return null;
	}

	public virtual System.Collections.IEnumerator calenderAnimUP()
	{
		int i = 0;
		GameObject[] items = this.calendarBlocks;
		for (int index = 0; index < items.Length; i++, index++)
		{
			// Only blocks whose character differs between the current and next date flip.
			if (((UILabel)items[index].transform.Find("cBlock2" + i.ToString()).GetComponent(typeof(UILabel))).text != ((UILabel)items[index].transform.Find("cBlock3" + i.ToString()).GetComponent(typeof(UILabel))).text)
			{
				items[index].animation["currenderUpAnim"].time = 0f;
				items[index].animation["currenderUpAnim"].speed = 1f;
				items[index].animation.Play("currenderUpAnim");
			}
		}
		// The wait uses the first block's clip length for all blocks.
		yield return new WaitForSeconds(this.calendarBlocks[0].animation["currenderUpAnim"].length);
		this.dateIndex++;
		yield return this.StartCoroutine_Auto(this.makeCalendarDate());
	}

	public virtual System.Collections.IEnumerator calenderAnimDown()
	{
		int i = 0;
		GameObject[] items = this.calendarBlocks;
		for (int index = 0; index < items.Length; i++, index++)
		{
			if (((UILabel)items[index].transform.Find("cBlock2" + i.ToString()).GetComponent(typeof(UILabel))).text != ((UILabel)items[index].transform.Find("cBlock1" + i.ToString()).GetComponent(typeof(UILabel))).text)
			{
				items[index].animation["currenderDownAnim"].time = 0f;
				items[index].animation["currenderDownAnim"].speed = 1f;
				items[index].animation.Play("currenderDownAnim");
			}
		}
		yield return new WaitForSeconds(this.calendarBlocks[0].animation["currenderDownAnim"].length);
		this.dateIndex--;
		yield return this.StartCoroutine_Auto(this.makeCalendarDate());
	}

	public virtual void Main()
	{
	}
}
