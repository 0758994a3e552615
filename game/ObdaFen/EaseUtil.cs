/*
 * Easing curves that all share one signature: start value, total change, elapsed time and
 * duration. Each maps elapsed time to a value that runs from startValue toward startValue +
 * diffValue, and they differ only in the shape of the path. Most first divide nowTime by duration.
 * The InOut variants divide by half the duration, so the first half runs an accelerating curve
 * over half the change and the second half runs a decelerating one over the rest. Nothing clamps
 * nowTime, so times outside 0..duration extrapolate. Duration must be nonzero, because float
 * division by zero gives infinity or NaN instead of throwing.
 */
using UnityEngine;

namespace ObdaFen
{
	/// <summary>
	/// イージング計算クラス
	/// </summary>
	public class EaseUtil
	{
		/// <summary>
		/// 等速移動return
		/// </summary>
		public static float Flat (float startValue, float diffValue, float nowTime, float duration)
		{
			// Straight line: with start 0, change 10, duration 2 and nowTime 0.5, the result is
			// 2.5.
			return startValue + (diffValue * nowTime / duration);
		}

		/// <summary>
		/// Quadratic easing in
		/// </summary>
		public static float QuadraticIn (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			return diffValue * nowTime * nowTime + startValue;
		}

		/// <summary>
		/// Quadratic easing out
		/// </summary>
		public static float QuadraticOut (float startValue, float diffValue, float nowTIme, float duration)
		{
			nowTIme /= duration;
			// With t already divided by duration, -t(t-2) equals 1-(1-t)^2. For example, start 0,
			// change 10 and t 0.5 give 7.5.
			return -diffValue * nowTIme * (nowTIme - 2) + startValue;
		}

		/// <summary>
		/// Quadratic easing in/out
		/// </summary>
		public static float QuadraticInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			// Scales time to 0..2, so any value below 1 falls in the first half of the duration.
			nowTime /= duration / 2;
			if (nowTime < 1)
				return diffValue / 2 * nowTime * nowTime + startValue;

			nowTime--;
			// After the shift, take start 0, change 10, duration 2: nowTime 1 gives 5 and nowTime
			// 2 gives 10, so both halves meet at the midpoint.
			return -diffValue / 2 * (nowTime * (nowTime - 2) - 1) + startValue;
		}

		/// <summary>
		/// Cubic easing in
		/// </summary>
		public static float CubicIn (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			return diffValue * nowTime * nowTime * nowTime + startValue;
		}

		/// <summary>
		/// Cubic easing out
		/// </summary>
		public static float CubicOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			// Shifting into -1..0 makes the cube rise from -1 to 0, and adding 1 puts the output
			// on 0..1. A t of 0.5 gives 0.875 of the change.
			nowTime--;
			return diffValue * (nowTime * nowTime * nowTime + 1) + startValue;
		}

		/// <summary>
		/// Cubic easing in/out
		/// </summary>
		public static float CubicInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration / 2;
			if (nowTime < 1)
				return diffValue / 2 * nowTime * nowTime * nowTime + startValue;
			// Moves the second half into -1..0, so the cube plus 2 runs from 1 to 2, multiplied by
			// half the change.
			nowTime -= 2;
			return diffValue / 2 * (nowTime * nowTime * nowTime + 2) + startValue;
		}

		/// <summary>
		/// Quartic easing in
		/// </summary>
		public static float QuarticIn (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			return diffValue * nowTime * nowTime * nowTime * nowTime + startValue;
		}

		/// <summary>
		/// Quartic easing out
		/// </summary>
		public static float QuarticOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			nowTime--;
			// Here the fourth power falls from 1 to 0, so negating (t^4 - 1) runs from 0 to 1. A t
			// of 0.5 gives 0.9375.
			return -diffValue * (nowTime * nowTime * nowTime * nowTime - 1) + startValue;
		}

		/// <summary>
		/// Quartic easing in/out
		/// </summary>
		public static float QuarticInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration / 2;
			if (nowTime < 1)
				return diffValue / 2 * nowTime * nowTime * nowTime * nowTime + startValue;
			nowTime -= 2;
			return -diffValue / 2 * (nowTime * nowTime * nowTime * nowTime - 2) + startValue;
		}

		/// <summary>
		/// Quintic easing in
		/// </summary>
		public static float QuinticIn (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			return diffValue * nowTime * nowTime * nowTime * nowTime * nowTime + startValue;
		}

		/// <summary>
		/// Quintic easing out
		/// </summary>
		public static float QuinticOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			nowTime--;
			return diffValue * (nowTime * nowTime * nowTime * nowTime * nowTime + 1) + startValue;
		}

		/// <summary>
		/// Quintic easing in/out
		/// </summary>
		public static float QuinticInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration / 2;
			if (nowTime < 1)
				return diffValue / 2 * nowTime * nowTime * nowTime * nowTime * nowTime + startValue;
			nowTime -= 2;
			return diffValue / 2 * (nowTime * nowTime * nowTime * nowTime * nowTime + 2) + startValue;
		}

		/// <summary>
		/// Sinusoidal easing in
		/// </summary>
		public static float SinusoidalIn (float startValue, float diffValue, float nowTime, float duration)
		{
			// 1 - cos(t·π/2) goes from 0 to 1 as nowTime goes from 0 to duration.
			return -diffValue * Mathf.Cos (nowTime / duration * (Mathf.PI / 2)) + diffValue + startValue;
		}

		/// <summary>
		/// Sinusoidal easing out
		/// </summary>
		public static float SinusoidalOut (float startValue, float diffValue, float nowTime, float duration)
		{
			return diffValue * Mathf.Sin (nowTime / duration * (Mathf.PI / 2)) + startValue;
		}

		/// <summary>
		/// Sinusoidal easing in/out
		/// </summary>
		public static float SinusoidalInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			return -diffValue / 2 * (Mathf.Cos (Mathf.PI * nowTime / duration) - 1) + startValue;
		}

		/// <summary>
		/// Exponential easing in
		/// </summary>
		public static float ExponentialIn (float startValue, float diffValue, float nowTime, float duration)
		{
			// At nowTime 0 this yields startValue + diffValue/1024, not exactly startValue,
			// because 2^-10 is not zero.
			return diffValue * Mathf.Pow (2, 10 * (nowTime / duration - 1)) + startValue;
		}

		/// <summary>
		/// Exponential easing out
		/// </summary>
		public static float ExponentialOut (float startValue, float diffValue, float nowTime, float duration)
		{
			// In the same way, at nowTime equal to duration this ends at startValue + diffValue·(1
			// - 1/1024).
			return diffValue * (-Mathf.Pow (2, -10 * nowTime / duration) + 1) + startValue;
		}

		/// <summary>
		/// Exponential easing in/out
		/// </summary>
		public static float ExponentialInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration / 2;
			if (nowTime < 1)
				return diffValue / 2 * Mathf.Pow (2, 10 * (nowTime - 1)) + startValue;
			nowTime--;
			return diffValue / 2 * (-Mathf.Pow (2, -10 * nowTime) + 2) + startValue;
		}

		/// <summary>
		/// Circular easing in
		/// </summary>
		public static float CircularIn (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration;
			// The square root of a negative number is NaN, so a nowTime beyond duration has no
			// meaningful result here.
			return -diffValue * (Mathf.Sqrt (1 - nowTime * nowTime) - 1) + startValue;
		}

		/// <summary>
		/// Circular easing out
		/// </summary>
		public static float CircularOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration; nowTime--;
			return diffValue * Mathf.Sqrt (1 - nowTime * nowTime) + startValue;
		}

		/// <summary>
		/// Circular easing in/out
		/// </summary>
		public static float CircularInOut (float startValue, float diffValue, float nowTime, float duration)
		{
			nowTime /= duration / 2;
			if (nowTime < 1)
				return -diffValue / 2 * (Mathf.Sqrt (1 - nowTime * nowTime) - 1) + startValue;
			nowTime -= 2;
			return diffValue / 2 * (Mathf.Sqrt (1 - nowTime * nowTime) + 1) + startValue;
		}
	}
}
