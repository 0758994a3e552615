/*
 * Runs a list of callback-style tasks in order. Each task receives a completion action, and the
 * next task starts only after that action has been invoked.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// 直列実行専用のクラス
	/// </summary>
	public class SerialTask : Thread
	{
		//-------------------------------------------------------------
		// メンバー変数
		//-------------------------------------------------------------
		/// <summary>
		/// タスクリスト
		/// </summary>
		private List <Action<Action>> _taskList = new List<Action<Action>> ();

		//-------------------------------------------------------------
		// メソッド
		//-------------------------------------------------------------

		//-------------------------------------------------------------
		/// <summary>
		/// タスクの追加
		/// </summary>
		public void Add (Action <Action> task)
		{
			if (task == null) {
				return;
			}
			
			if (_taskList == null) {
				_taskList = new List<Action<Action>> ();
			}
			
			_taskList.Add (task);
		}

		//-------------------------------------------------------------
		/// <summary>
		/// スレッドを実行する
		/// </summary>
		protected override IEnumerator OnExecThread ()
		{
			// Allows half a 60 fps frame, about 0.0083 s, of work between frame breaks.
			ThreadTimer timer = new ThreadTimer (0.5f);
			
			foreach (Action <Action> task in _taskList) {
				if (task == null) {
					continue;
				}
				
				// Check
				if (timer.IsRefresh ()) {
					// 一定時間経過したらフレーム待機
					yield return null;
				}

				// タスク終了まで待機
				Coroutine waitCompleteTask = StartCoroutine (WaitCompleteTask (task));
				// The waiting coroutine is started through the thread's tracked list on
				// ThreadManager, so an error or interrupt notify stops it too.
				yield return waitCompleteTask;
				StopCoroutine(waitCompleteTask);
			}

			yield return null;
		}

		//-------------------------------------------------------------
		/// <summary>
		/// コールバック処理が終わるまで待機
		/// </summary>
		private IEnumerator WaitCompleteTask (Action <Action> task)
		{
			bool isComplete = false;
			// The task is invoked synchronously. If it calls its completion action right away, the
			// loop below never yields.
			task.Invoke (() => {
				isComplete = true;
			});

			while (!isComplete) {
				yield return null;
			}
		}
	}
}
