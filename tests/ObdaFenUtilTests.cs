/*
 * Checks the static helpers on their own: string parsing with fallbacks, the time difference
 * against a shifted clock, the easing curves at their ends and middle, and component-wise lerps.
 */
using System;
using ObdaFen;
using PKSC;
using UnityEngine;
using Xunit;

public class ObdaFenUtilTests
{
	[Fact]
	public void StringUtilParsesWithDefaultsForBlankInput()
	{
		// A fractional string gives its whole part, and a blank one gives the default passed in.
		Assert.Equal(12, StringUtil.ParseInt("12.7"));
		Assert.Equal(5, StringUtil.ParseInt("  ", 5));
		Assert.Equal(7L, StringUtil.ParseInt64(null, 7L));
		Assert.Equal(1.5f, StringUtil.ParseFloat("1.5"));
		Assert.Equal(new DateTime(), StringUtil.ParseDateTimeFormat("0000-00-00 00:00:00"));
		Assert.Equal(new DateTime(2016, 3, 4, 5, 6, 7), StringUtil.ParseDateTimeFormat("2016-03-04 05:06:07"));
		Assert.Equal("a-b", StringUtil.ReplaceRegex("a<x>b", "<[a-z]+>", "-"));
	}

	[Fact]
	public void GameTimeUtilCountsFromTheShiftedClock()
	{
		// GameSettings.instance is shared, so the shift delegate is put back in finally even when
		// an assert fails.
		Func<int> shift = GameSettings.instance.GetTimeShift;
		try
		{
			GameSettings.instance.GetTimeShift = () => 3600;
			int diff = GameTimeUtil.DiffNowDateTimeStr(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
			// The current time, formatted and read back with a 3600-second shift, gives about
			// 3600. The range allows for the second changing between calls.
			Assert.InRange(diff, 3599, 3602);
		}
		finally { GameSettings.instance.GetTimeShift = shift; }
	}

	[Fact]
	public void EasingsRunFromTheStartToTheEndValue()
	{
		Func<float, float, float, float, float>[] eases = { EaseUtil.Flat, EaseUtil.QuadraticIn, EaseUtil.QuadraticOut, EaseUtil.QuadraticInOut,
			EaseUtil.CubicIn, EaseUtil.CubicOut, EaseUtil.CubicInOut, EaseUtil.QuarticIn, EaseUtil.QuarticOut, EaseUtil.QuarticInOut,
			EaseUtil.QuinticIn, EaseUtil.QuinticOut, EaseUtil.QuinticInOut, EaseUtil.SinusoidalIn, EaseUtil.SinusoidalOut,
			EaseUtil.SinusoidalInOut, EaseUtil.ExponentialIn, EaseUtil.ExponentialOut, EaseUtil.ExponentialInOut,
			EaseUtil.CircularIn, EaseUtil.CircularOut, EaseUtil.CircularInOut };
		foreach (var ease in eases)
		{
			// The arguments are start, change, time and duration. Start 10 with change 20 gives 10
			// at time 0 and 30 at time 2 of 2.
			Assert.InRange(ease(10f, 20f, 0f, 2f), 9.95f, 10.05f);
			Assert.InRange(ease(10f, 20f, 2f, 2f), 29.95f, 30.05f);
		}
		// At the halfway point the in curve is below 0.5, the out curve is above it, and the
		// in-out curve meets it.
		Assert.True(EaseUtil.QuadraticIn(0f, 1f, 1f, 2f) < 0.5f);
		Assert.True(EaseUtil.QuadraticOut(0f, 1f, 1f, 2f) > 0.5f);
		Assert.Equal(0.5f, EaseUtil.QuadraticInOut(0f, 1f, 1f, 2f), 3);
	}

	[Fact]
	public void LerpUtilMixesEachComponent()
	{
		Assert.Equal(new Vector3(1f, 2f, 3f), LerpUtil.LerpVector3(Vector3.zero, new Vector3(2f, 4f, 6f), 0.5f));
		Color c = LerpUtil.LerpColor(new Color(0f, 0f, 0f, 0f), new Color(1f, 1f, 1f, 1f), 0.25f);
		Assert.Equal(0.25f, c.a, 3);
		Assert.Equal(new Vector2(2f, 2f), LerpUtil.LerpVector2(Vector2.zero, new Vector2(4f, 4f), 0.5f));
	}
}
