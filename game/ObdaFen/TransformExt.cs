using UnityEngine;

namespace ObdaFen
{
	public static class TransformExt
	{
		/// <summary>
		/// path からコンポーネントを取得します
		/// Find と GetComponent の組み合わせです
		/// </summary>
		/// <typeparam name="T">取得するコンポーネント</typeparam>
		/// <param name="findObjectName">パス</param>
		public static T FindAndGetComponent<T>(this Transform self, string findObjectName) where T : Component
		{
			// Returns null when no child matches the path or the match has no T component.
			var trans = self.Find(findObjectName);
			if (trans == null) { return null; }
			return trans.gameObject.GetComponent<T>();
		}
	}
}
