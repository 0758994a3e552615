/*
 * Measures elapsed real time in windows and reports when a work slice has used its share of a 60
 * fps frame, so callers know when to yield.
 */
using UnityEngine;

namespace ObdaFen.Thread
{
	/// <summary>
	/// Threadタイマークラス
	/// </summary>
	public class ThreadTimer
	{
		//-------------------------------------------------------------
		// メンバー変数
		//-------------------------------------------------------------
		/// <summary>
		/// 時間を比較する時に使われる時間
		/// </summary>
		private float _oldTime = -1f;
		
		/// <summary>
		/// 目的のCPU使用率
		/// </summary>
		private float _targetCpuUsed = 0.3f;
		
		/// <summary>
		/// もう少しで時間下げる
		/// </summary>
		private float _targetPassageOfTime = -1f;

		//-------------------------------------------------------------
		/// <summary>
		/// 基本的な処理時間
		/// </summary>
		/// <param name="cpu_used">目的のCPU使用率</param>
		public ThreadTimer (float cpu_used = 0.3f)
		{
			_targetCpuUsed = cpu_used;
			// The budget is one 60 fps frame times the share: 0.3 gives 0.005 s, and 0.5 gives
			// about 0.0083 s.
			_targetPassageOfTime = 0.016666668f * _targetCpuUsed;
		}

		//-------------------------------------------------------------
		/// <summary>
		/// リフレッシュが必要かにチェック
		/// 処理時間を60fpsで下げることを判定する
		/// </summary>
		public bool IsRefresh ()
		{
			float cur_time = Time.realtimeSinceStartup;
			
			if (_oldTime < 0.0f) {
				_oldTime = cur_time;
				// The first call only starts the window.
				return false;
			}
			
			bool b  = (cur_time - _oldTime) > _targetPassageOfTime;
			if (b == true) {
				// Once the budget is exceeded the window resets, so the following call starts a
				// new one and returns false.
				_oldTime = -1;
			}
			
			return b;
		}
	}
}
