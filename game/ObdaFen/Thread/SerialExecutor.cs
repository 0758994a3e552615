/*
 * Runs its child threads one after another. Each child is started and waited on until it
 * finalizes, then removed from the front of the list on success. An Error or Interrupt result from
 * any child clears the remaining children and finalizes this executor with that same state.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// Executorクラスの抽象クラスです。直列実行をサポートします。
	/// </summary>
	public class SerialExecutor : Executor
	{
		//-------------------------------------------------------------
		// メンバー変数
		//-------------------------------------------------------------
		/// <summary>
		/// CPUの使用量
		/// </summary>
		protected float _cpuUsedPar = 0.5f;

		//-------------------------------------------------------------
		// パブリック変数
		//-------------------------------------------------------------
		/// <summary>
		/// CPUの使用量
		/// </summary>
		public float cpuUsedPar {
			get { return _cpuUsedPar; }
			set { _cpuUsedPar = value; }
		}
		
		//-------------------------------------------------------------
		// メソッド
		//-------------------------------------------------------------

		//-------------------------------------------------------------
		/// <summary>
		/// スレッドを実行する
		/// </summary>
		protected override IEnumerator OnExecThread ()
		{
			Debug.Log ("SerialExecutor " + threadName + " >> OnExecThread()\nSerialExecutor " + threadName + " >> count = " + (_threadList != null ? _threadList.Count : 0));

			if (_threadList == null) {
				yield break;
			}
			
			if (_threadList.Count == 0)	{
				yield break;
			}

			// With the default of 0.5, the timer allows about 0.0083 s (half a 60 fps frame)
			// before asking for a frame break.
			ThreadTimer timer = new ThreadTimer (_cpuUsedPar);
			int i = 0;
			while (_threadList.Count > 0) {
				// Check
				if (timer.IsRefresh ()) {
					yield return null;
				}
				
				Thread th = _threadList[0];
						
				ResultState resState = ResultState.Success;
				// Start returns the coroutine that waits for the child's finalization. This yield
				// therefore resumes only after the child's callback has stored its result in
				// resState.
				yield return th.Start
				(
					(ResultState res) => {
						resState = res;
					}
				);

				if (resState == ResultState.Error) {
					_threadList.Clear ();
					SendErrorNotify ();
					yield break;
				} else if (resState == ResultState.Interrupt) {
					_threadList.Clear ();
					SendInterruptNotify ();
					yield break;
				} else {
					// The list shrinks by one for each successful child, which is what ends the
					// loop.
					_threadList.RemoveRange(0,1);
				}

				i++;
			}
		}
	}
}
