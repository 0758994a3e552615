/*
 * Tracks coroutines started on one MonoBehaviour so they can be stopped together.
 * AddWithStartCoroutine starts a routine and records its IEnumerator. The RemoveWithStop overloads
 * stop one entry and drop it, and RemoveAllWithStopCoroutine stops every recorded entry and
 * empties the list. The list holds plain objects, so it can keep either IEnumerator or Coroutine
 * entries.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// 独自のコルーチンリストクラス
	/// </summary>
	public class CoroutineList
	{
	    //-------------------------------------------------------------
	    // メンバー変数
	    //-------------------------------------------------------------
		/// <summary>
		/// コルーチンリスト
		/// </summary>
		private List <object> _coroutineList;
		/// <summary>
		/// MonoBehaviour
		/// </summary>
		private MonoBehaviour _monoBehaviour;

	    //-------------------------------------------------------------
	    // メソッド
	    //-------------------------------------------------------------
	    /// <summary>
	    /// コンストラクター.
	    /// </summary>
	    public CoroutineList (MonoBehaviour mono)
	    {
			// The list itself is created on the first Add, so the removal methods treat a null
			// list as empty.
			_monoBehaviour = mono;
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// IEnumeratorリストに追加
		/// </summary>
		public void Add (IEnumerator c)
	    {
			// Null routines are ignored instead of stored.
			if (c == null) {
				return;
			}

			if (_coroutineList == null) {
				_coroutineList = new List<object> ();
			}
			
			// There is no duplicate check: the same enumerator added twice is kept twice.
			_coroutineList.Add (c);
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// Coroutineリストから削除.
		/// </summary>
		public void Remove (Coroutine c)
	    {
			if (c == null) {
				return;
			}

			if (_coroutineList == null) {
				return;
			}
			
			if (_coroutineList.Count == 0) {
				return;
			}

			// List.Remove drops only the first matching entry.
			_coroutineList.Remove (c);
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// IEnumeratorリストから削除.
		/// </summary>
		public void Remove (IEnumerator c)
	    {
			if (c == null) {
				return;
			}

			if (_coroutineList == null) {
				return;
			}
			
			if (_coroutineList.Count == 0) {
				return;
			}

			_coroutineList.Remove (c);
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// Coroutineリストを全消去する.
		/// </summary>
		public void RemoveAll ()
	    {
			if (_coroutineList == null) {
				return;
			}
			
			if (_coroutineList.Count == 0) {
				return;
			}

			_coroutineList.Clear ();
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// Coroutineを開始し、Coroutineリストに追加する.
		/// </summary>
		public Coroutine AddWithStartCoroutine (IEnumerator routine)
	    {
			if (routine == null) {
				return null;
			}

			Coroutine c = null;
			// When the behaviour is inactive or disabled, nothing is started or recorded and null
			// is returned.
			if (_monoBehaviour.isActiveAndEnabled) {
				c = _monoBehaviour.StartCoroutine (routine);
				// The IEnumerator, not the returned Coroutine, is what goes into the list.
				Add (routine);
			}
			
			return c;
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// Coroutineを停止し、Coroutineリストから削除.
		/// </summary>
		public void RemoveWithStopCoroutine (Coroutine c)
	    {
			if (c == null) {
				return;
			}

			// StopCoroutine runs before the list removal, and the removal happens even if the
			// coroutine had already finished.
			_monoBehaviour.StopCoroutine (c);
			Remove (c);
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// IEnumeratorを停止し、IEnumeratorリストから削除.
		/// </summary>
	    public void RemoveWithStopCoroutine (IEnumerator c)
	    {
			if (c == null) {
				return;
			}

			_monoBehaviour.StopCoroutine (c);
			Remove (c);
	    }

	    //-------------------------------------------------------------
		/// <summary>
		/// コルーチンリスト内のすべてのコルーチンを停止する.
		/// </summary>
		public void RemoveAllWithStopCoroutine ()
	    {
			if (_coroutineList == null) {
				return;
			}

			object obj = null;
			for (int i = 0; i < _coroutineList.Count; i++) {
				obj = _coroutineList [i];

				IEnumerator ienu = obj as IEnumerator;
				Coroutine coroutine = obj as Coroutine;
				
				// Entries of any other type are skipped.
				if (ienu == null && coroutine == null) {
					continue;
				}
				
				// ※IEnumeratorの場合、MoveNext()しないと_monoBehaviour.StopCoroutineは、
				// 最初から最後まで実行するまでTrueで返されるため削除できない
				if (ienu != null && !ienu.MoveNext ()) {
					// A false MoveNext means the enumerator has run out, so it is left unstopped.
					continue;
				}

				if (ienu != null) {
					_monoBehaviour.StopCoroutine (ienu);
				} else if (coroutine != null) {
					_monoBehaviour.StopCoroutine (coroutine);
				}
			}
			// Every entry is cleared afterwards, whether it was stopped or not.
			RemoveAll ();
		}
	}
}
