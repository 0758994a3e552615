using UnityEngine;

namespace ObdaFen
{
	public static class GameObjectExt
	{
		/// <summary>
		/// 指定された文字列パスからコンポーネントを取得します
		/// Find - GetComponent の組み合わせ
		/// </summary>
		/// <typeparam name="T">コンポーネント型</typeparam>
		/// <param name="findObjectName">指定された文字列パス</param>
		public static T FindAndGetComponent<T>(this GameObject self, string findObjectName) where T : Component
		{
			// The path is relative to this object and may use "/" to reach nested children.
			var trans = self.transform.Find(findObjectName);
			// Returns null instead of throwing when no child matches.
			if (trans == null) return null;
			return trans.gameObject.GetComponent<T>();
		}

		/// <summary>
		/// パスから GameObject を探します
		/// 該当するオブジェクトを取得できない場合は null が返ります。
		/// </summary>
		public static GameObject FindObject(this GameObject self, string path)
		{
			var trans = self.transform.Find(path);
			if (trans == null) return null;
			return trans.gameObject;
		}
	}
}
