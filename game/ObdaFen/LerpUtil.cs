using UnityEngine;

namespace ObdaFen
{
	/// <summary>
	/// Vector型とColor型の線形補間を行うメソッドです。
	/// </summary>
	public static class LerpUtil
	{
		/// <summary>
		/// Vector2型の線形補間のメソッドです。
		/// </summary>
		/// <param name="fromVec">Vector2の始点</param>
		/// <param name="toVec">Vector2の終点</param>
		/// <param name="t">補間する時間</param>
		public static Vector2 LerpVector2 (Vector2 fromVec, Vector2 toVec, float t)
		{
			// Mathf.Lerp clamps t to 0..1, so values outside that range return the end points
			// instead of extrapolating. Example: from (0, 0) to (10, 20) with t 0.25 gives (2.5,
			// 5).
			return new Vector2 (Mathf.Lerp (fromVec.x, toVec.x, t), Mathf.Lerp (fromVec.y, toVec.y, t));
		}

		/// <summary>
		/// Vector3型の線形補間のメソッドです。
		/// </summary>
		/// <param name="fromVec">Vector3の始点</param>
		/// <param name="toVec">Vector3の終点</param>
		/// <param name="t">補間する時間</param>
		public static Vector3 LerpVector3 (Vector3 fromVec, Vector3 toVec, float t)
		{
			return new Vector3 (Mathf.Lerp (fromVec.x, toVec.x, t), Mathf.Lerp (fromVec.y, toVec.y, t), Mathf.Lerp (fromVec.z, toVec.z, t));
		}

		/// <summary>
		/// Vector4型の線形補間のメソッドです。
		/// </summary>
		/// <param name="fromVec">Vector4の始点</param>
		/// <param name="toVec">Vector4の終点</param>
		/// <param name="t">補間する時間</param>
		public static Vector4 LerpVector4 (Vector4 fromVec, Vector4 toVec, float t)
		{
			return new Vector4 (Mathf.Lerp (fromVec.x, toVec.x, t), Mathf.Lerp (fromVec.y, toVec.y, t), Mathf.Lerp (fromVec.z, toVec.z, t), Mathf.Lerp (fromVec.w, toVec.w, t));
		}

		/// <summary>
		/// Color型の線形補間のメソッドです。
		/// </summary>
		/// <param name="fromColor">Colorの始点</param>
		/// <param name="toColor">Colorの終点</param>
		/// <param name="t">補間する時間</param>
		public static Color LerpColor (Color fromColor, Color toColor, float t)
		{
			// Every channel, including alpha, is interpolated separately in whatever colour space
			// the values are stored.
			return new Color (Mathf.Lerp (fromColor.r, toColor.r, t), Mathf.Lerp (fromColor.g, toColor.g, t), Mathf.Lerp (fromColor.b, toColor.b, t), Mathf.Lerp (fromColor.a, toColor.a, t));
		}
	}
}
