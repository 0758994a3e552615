/*
 * A Thread that owns a list of child Threads for subclasses to run. This class only builds and
 * clears that list, which is marked for Unity serialization.
 */
using System.Collections.Generic;

using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// Thread管理クラス
	/// </summary>
	[System.Serializable]
	public class Executor : Thread
	{
	    //-------------------------------------------------------------
	    // メンバー変数
	    //-------------------------------------------------------------
		/// <summary>
		/// Thread(Executorメソッドすでもある)リスト
		/// </summary>
		[SerializeField]
		protected List <Thread> _threadList;

	    //-------------------------------------------------------------
	    // メソッド
	    //-------------------------------------------------------------
	    /// <summary>
	    /// コンストラクター.
	    /// </summary>
	    public Executor ()
	    {
		}
		
	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドを追加する
		/// </summary>
		public void AddThread (Thread thread)
	    {
			if (thread == null) {
				return;
			}

			// Created on the first add, so RemoveAll leaves a list that was never filled as null.
			if (_threadList == null) {
				_threadList = new List<Thread> ();
			}

			// Duplicates are allowed, so the same thread can appear twice.
			_threadList.Add (thread);
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドを全削除する
		/// </summary>
		public void RemoveAll ()
	    {
			if (_threadList == null) {
				return;
			}

			_threadList.Clear();
		}
	}
}
