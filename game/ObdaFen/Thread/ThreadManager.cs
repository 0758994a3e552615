/*
 * A persistent singleton MonoBehaviour that hosts the Thread coroutines and keeps the list of
 * running Threads. The instance property finds an existing manager or creates one on a new
 * GameObject. Awake destroys any duplicate component and marks the surviving one to outlive scene
 * loads. Update records the real time at the start of each frame.
 */
using System.Collections.Generic;

using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// スレッドを管理のクラス
	/// </summary>
	public class ThreadManager : MonoBehaviour
	{
		//-------------------------------------------------------------
		// メンバー変数
		//-------------------------------------------------------------
		/// <summary>
		/// シーンの開始時間
		/// </summary>
		private float _startFrameTime = -1.0f;

		/// <summary>
		/// keep this instance alive across scenes
		/// </summary>
		private static ThreadManager _instance;
		
		/// <summary>
		/// Threadリスト
		/// </summary>
		private List <Thread> _threadList = new List <Thread> ();
		
		//--------------------------------------------------
		// パブリック変数
		//--------------------------------------------------
		
		/// <summary>
		/// ThreadManager instance
		/// </summary>
		public static ThreadManager instance {
			get {
				// The search runs only while no instance is cached, including after the cached one
				// has been destroyed, because Unity's == null is true for destroyed objects.
				if (_instance == null) {
					// FindObjectOfTypeは重いためinstance取得時のみに制限
					// Resources.FindObjectsOfTypeAll(typeof(T))も可
					_instance = (ThreadManager)FindObjectOfType(typeof(ThreadManager));
					if (null == _instance) {
						_instance = CreateInstance ();
					}
				}
				return _instance;
			}
		}
		//--------------------------------------------------
		
		/// <summary>
		/// シーンの開始時間
		/// </summary>
		internal float startFrameTime {
			get { return _startFrameTime; }
		}

		/// <summary>
		/// Threadリスト
		/// </summary>
		public List <Thread> threadList {
			get {
				return _threadList;
			}

			set {
				// Replacing the list changes where Thread.Start adds entries and where _Finalize
				// removes them from then on.
				_threadList = value;
			}
		}
		//--------------------------------------------------
		// メソッド
		//--------------------------------------------------

		//-------------------------------------------------------------
		//-------------------------------------------------------------
		private void Awake ()
		{
			// シングルトンの確認
			CheckExistedSingleton ();
		}

		//-------------------------------------------------------------
		//-------------------------------------------------------------
		private void Update ()
		{
			// 呼び出されたフレームの開始時間を取得
			_startFrameTime = Time.realtimeSinceStartup;
		}

		//-------------------------------------------------------------
		//-------------------------------------------------------------
		private static ThreadManager CreateInstance ()
		{
			GameObject managerObj = new GameObject ("ThreadManager");
			// AddComponent runs Awake before returning, so CheckExistedSingleton reads the
			// instance property while _instance is still unset.
			return managerObj.AddComponent <ThreadManager> ();
		}

		//-------------------------------------------------------------
		//-------------------------------------------------------------
		protected bool CheckExistedSingleton ()
		{
			// そこにあなたは既にある場合new一つを削除
			if (this != instance) {
				// Destroy(this) removes only this component; its GameObject stays.
				Destroy(this);
				return true;
			} else {
				// Keeps the manager, and with it all running thread coroutines, alive across scene
				// loads.
				DontDestroyOnLoad (gameObject);
				return false;
			}
		}

		//-------------------------------------------------------------
		// インスペクターを更新する
		//-------------------------------------------------------------
		protected void RepaintInspector ()
		{
		}
	}
}
