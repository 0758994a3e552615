/*
 * Runs a timed animation as a Unity coroutine. It waits delay seconds, calls cbStart, then once
 * per frame passes the curve's value at the elapsed/duration progress to cbUpdate until more than
 * duration seconds have passed, and finally calls cbEnd. The Range limits apply only in the
 * Inspector.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class AnimationInfo
{
    [Range(0, 5)]
    public float delay;
    [Range(0, 10)]
    public float duration;
    public string name = string.Empty;
    public AnimationCurve animationCurve = new AnimationCurve();

    public virtual IEnumerator StartAnimation(System.Action<float> cbUpdate, System.Action cbStart = null, System.Action cbEnd = null)
    {
        // NullReferenceチェック.
        if (cbUpdate == null) { yield break; }
        // Any failed check ends the coroutine at once, so neither cbStart nor cbEnd is called; a
        // duration of 0 or less also takes this path.
        if (animationCurve == null) { yield break; }
        if (animationCurve.keys == null) { yield break; }
        if (animationCurve.keys.Length == 0) { yield break; }
        if (duration <= 0) { yield break; }

        // 遅延開始.
        if (delay > 0.0f) { yield return new WaitForSeconds(delay); }

        // アニメーション処理中は各パラメータの更新を止める.
        bool isSetAnimationCurve = true;
        if (animationCurve == null) { isSetAnimationCurve = false; }
        if (animationCurve.keys == null) { isSetAnimationCurve = false; }
        if (animationCurve.keys.Length == 0) { isSetAnimationCurve = false; }

        // 開始コールバック.
        if (cbStart != null)
        {
            cbStart();
        }

        var nowTime = 0f;
        // Time.time does not change within a frame, so the first pass below, which does not yield,
        // sends progress 0 in the same frame as cbStart.
        var startTime = Time.time;

        var frame = 0;
        if (isSetAnimationCurve)
        {
            while(nowTime <= duration)
            {
                // NOTE : WebGLのバグでupdateで呼ばれた間隔が微小すぎると0を返してしまうので、最初の1フレームは処理しないようにする.
                if (frame++ > 0) { yield return null; }

                nowTime = Time.time - startTime;
                // Elapsed time is not clamped here, so the last call passes a ratio slightly over
                // 1; with duration 2, one second elapsed gives Evaluate(0.5).
                cbUpdate(animationCurve.Evaluate(nowTime / duration));
            }
        }
        else
        {
            while(nowTime <= duration)
            {
                // NOTE : WebGLのバグでupdateで呼ばれた間隔が微小すぎると0を返してしまうので、最初の1フレームは処理しないようにする.
                if (frame++ > 0) { yield return null; }

                nowTime  = Mathf.Min(Time.time - startTime, duration);
                cbUpdate(nowTime / duration);
            }
        }

        // 完了コールバック.
        if (cbEnd != null)
        {
            cbEnd();
        }
    }
}
