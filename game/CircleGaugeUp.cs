/*
 * Lights a ten-slot gauge one slot at a time: Init sets the target and hides all slots,
 * startGaugeUp arms it after a delay, and FixedUpdate advances the count and redraws the slots.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CircleGaugeUp : MonoBehaviour
{
	public int upCount;

	public GameObject[] gauges;

	public bool startFlg;

	public float startDelay;

	public float gaugeMaxTime;

	public float gaugeTimer;

	public int gaugeCurrentCount;

	public CircleGaugeUp()
	{
		gauges = new GameObject[10];
		startDelay = 0.5f;
		gaugeMaxTime = 0.5f;
	}

	public virtual void Init(object up_cout)
	{
		// Only the first upCount slots ever light, and a target above 10 still lights all ten.
		upCount = RuntimeServices.UnboxInt32(up_cout);
		for (int i = 0; i < 10; i++)
		{
			gauges[i].gameObject.SetActive(false);
		}
	}

	public virtual void startGaugeUp(float delay)
	{
		startDelay = delay;
		gaugeTimer = 0f;
		startFlg = true;
	}

	public virtual void FixedUpdate()
	{
		if (!startFlg)
		{
			return;
		}
		if (startDelay > 0f)
		{
			startDelay -= Time.deltaTime;
			return;
		}
		gaugeTimer += Time.deltaTime;
		// Lights one more slot for each 0.02s that builds up, capped at upCount; nothing here
		// resets gaugeCurrentCount, so a restart resumes from the last count.
		if (gaugeTimer > 0.02f)
		{
			gaugeTimer = 0f;
			if (upCount > gaugeCurrentCount)
			{
				gaugeCurrentCount++;
			}
		}
		for (int i = 0; i < 10; i++)
		{
			if (gaugeCurrentCount > i)
			{
				gauges[i].gameObject.SetActive(true);
			}
			else
			{
				gauges[i].gameObject.SetActive(false);
			}
		}
	}

	public void Main()
	{
	}
}
