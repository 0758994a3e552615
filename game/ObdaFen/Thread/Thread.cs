/*
 * A coroutine-based unit of work run on the shared ThreadManager. Start registers it with the
 * manager, runs the overridable OnExecThread, and starts a separate waiter that finalizes with
 * Success when OnExecThread ends normally. SendErrorNotify and SendInterruptNotify instead stop
 * the tracked coroutines and finalize early with their own state. Finalization calls the matching
 * hook, then OnFinalizeThread, then the completion callback once, and finally unregisters the
 * thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// スレッドクラス
	/// </summary>
	[Serializable]
	public class Thread
	{
	    //-------------------------------------------------------------
	    // メンバー変数
	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドのメインの変数
		/// </summary>
		private Coroutine _execThreadCoroutine;

		/// <summary>
		/// スレッドの待機の変数
		/// </summary>
		private Coroutine _waitForFinalizeCoroutine;
		
		/// <summary>
		/// コルーチンリスト
		/// </summary>
		private CoroutineList _coroutineList;

		/// <summary>
		/// スレッドを実行した後の結果
		/// </summary>
		private ResultState _resultState;

		/// <summary>
		/// スレッド終了した時のコールバックメソッド
		/// </summary>
		private Action <ResultState> _cbComplete;

		/// <summary>
		/// スレッド名
		/// </summary>
		[SerializeField]
		private string _threadName = typeof (Thread).Name;

		/// <summary>
		/// スレッドの状態
		/// </summary>
		private ThreadState _threadState;

	    //-------------------------------------------------------------
	    // プロパティ
	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドの状態の取得
		/// </summary>
		public ThreadState threadState {
			get { return _threadState; }
		}

		/// <summary>
		/// スレッド名
		/// </summary>
		public string threadName {
			get { return _threadName; }
			set { _threadName = value; }
		}

		/// <summary>
		/// スレッドを実行した後の結果
		/// </summary>
		public ResultState resultState { 
			get {
				return _resultState;
			}
		}

	    //-------------------------------------------------------------
	    // メソッド
	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドのメイン処理
		/// </summary>
		protected virtual IEnumerator OnExecThread ()
		{
			yield return null;
		}

	    //-------------------------------------------------------------
	    /// <summary>
		/// スレッドが終了した場合の処理.
		/// </summary>
		protected virtual void OnFinalizeThread ()
	    {
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドがエラーになった場合の処理.
		/// </summary>
		protected virtual void OnErrorThread ()
	    {
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドが中断された場合の処理.
		/// </summary>
		protected virtual void OnInterruptedThread ()
	    {
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// スレッド開始する
		/// </summary>
		public Coroutine Start (Action <ResultState> cb_complete = null)
	    {
			// 状態遷移
			_threadState = ThreadState.Runnable;
			// Invalid marks a result that is not yet known. It stays until _Finalize sets Success,
			// Error or Interrupt.
			_resultState = ResultState.Invalid;

			// スレッドの追加
			ThreadManager.instance.threadList.Add (this);

			// スレッド終了した時のコールバックメソッド
			_cbComplete = cb_complete;

			// スレッドのメインの変数
			_execThreadCoroutine = StartCoroutine (OnExecThread ());

			// スレッドの待機の変数
			_waitForFinalizeCoroutine = ThreadManager.instance.StartCoroutine (_WaitForFinalize (_execThreadCoroutine));

			// 途中で止めることができます。
			// 戻る値はスレッド終了待機のコルーチンです。
			return _waitForFinalizeCoroutine;
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// Interrupt用のノティファイを送る
		/// </summary>
		public void SendInterruptNotify ()
	    {
			// Stops the work and finalizes with Interrupt within this call, so once Start has run,
			// the hooks and callback have already run when this returns.
			StopAllCoroutines(ResultState.Interrupt);
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// Error用のノティファイを送る
		/// </summary>
		public void SendErrorNotify ()
	    {
			StopAllCoroutines(ResultState.Error);
		}

		//-------------------------------------------------------------
		/// <summary>
		/// スレッドが終了するまでの待機
		/// </summary>
		private IEnumerator _WaitForFinalize (Coroutine c)
	    {
			// Threadを待機
			yield return c;

			// 完了処理
			if (_threadState == ThreadState.Runnable) {
				// The state check keeps a thread that a notify has already finalized from being
				// finalized again as Success.
				_Finalize (ResultState.Success);
			}
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// スレッドが終了時の処理
		/// </summary>
		private void _Finalize (ResultState state)
	    {
			// The state is Terminating while the hooks and callback run, and becomes Terminated
			// only after they return.
			_threadState = ThreadState.Terminating;
			_resultState = state;

			switch (state) {
				// Errorだった場合
				case ResultState.Error:
				{
					OnErrorThread();
					break;
				}
				
				// Interruptだった場合
				case ResultState.Interrupt:
				{
					OnInterruptedThread();
					break;
				}

				default:
				{
					break;
				}
			}

			// 完了処理
			OnFinalizeThread ();
			
			// コールバックこのスレッドのコールバックを呼び出す。
			if (_cbComplete != null) {
				_cbComplete(state);
				// Cleared so the callback runs at most once per Start.
				_cbComplete = null;
			}

			// 状態遷移
			_threadState = ThreadState.Terminated;
			// Because unregistering comes last, the manager's list still holds the thread while
			// its callback runs.
			ThreadManager.instance.threadList.Remove(this);
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// MonoBehaviourのStartCoroutineを実行する
		/// ※スレッドが終了する時リストのすべてのコルーチンが停止される。
		/// </summary>
		/// <param name="routine">開始したいコルーチン</param>
		protected Coroutine StartCoroutine (IEnumerator routine)
	    {
			// Listの初期化
			if (_coroutineList == null) {
				// The list is bound to ThreadManager, so every coroutine a thread starts lives on
				// that one MonoBehaviour.
				_coroutineList = new CoroutineList (ThreadManager.instance);
			}

			// Returns null without starting anything when ThreadManager is inactive or disabled.
			return _coroutineList.AddWithStartCoroutine (routine);
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// MonoBehaviourのStopCoroutineを実行する
		/// </summary>
		/// <param name="coroutine">停止したいコルーチン</param>
		protected void StopCoroutine (Coroutine coroutine)
	    {
			// Listの確認
			if (_coroutineList == null) {
				return;
			}
			
			// Stopping also removes the coroutine from the list.
			_coroutineList.RemoveWithStopCoroutine (coroutine);
		}

	    //-------------------------------------------------------------
		/// <summary>
		/// MonoBehaviourのStopCoroutineを実行する
		/// ※スレッドが終了する時StopAllCoroutinesと同じ処理です。
		/// </summary>
		/// <param name="result_state">スレッドの結果</param>
		private void StopAllCoroutines (ResultState result_state)
	    {
			// Listの確認
			if (_coroutineList == null) {
				// Before the first Start there is no list, so a notify then neither stops anything
				// nor finalizes.
				return;
			}

			// The waiter was started on the manager directly and is not in the list. It is stopped
			// separately below, which also keeps it from finalizing a second time.
			_coroutineList.RemoveAllWithStopCoroutine ();
			
			// スレッドのメインの変数
			ThreadManager.instance.StopCoroutine (_execThreadCoroutine);
		
			// スレッドの待機の変数
			ThreadManager.instance.StopCoroutine (_waitForFinalizeCoroutine);

			_Finalize (result_state);
		}
	}
}
