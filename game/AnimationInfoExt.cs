/*
 * Adds an exit phase to the timed animation. After the enter curve has run as in the base class,
 * it waits exitDelay, then plays exitAnimationCurve over exitDuration through cbExitUpdate. Both
 * phases run in one coroutine, so cbEnd fires only after the exit phase ends.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class AnimationInfoExt : AnimationInfo
{
    [Range(0, 5)]
    public float exitDelay;
    [Range(0, 10)]
    public float exitDuration;
    public AnimationCurve exitAnimationCurve = new AnimationCurve();

    /// <summary>
    /// Its parameter list differs from the base method, so this is an overload, not an override;
    /// the exit phase runs only when this version is called.
    /// </summary>
    public IEnumerator StartAnimation(System.Action<float> cbUpdate, System.Action<float> cbExitUpdate, System.Action cbStart = null, System.Action cbEnd = null)
    {
        // NullReferenceチェック.
        if (cbUpdate == null) { yield break; }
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
        var startTime = Time.time;

        var frame = 0;
        // The exit phase is inside this branch, so it runs only after the enter curve has played.
        if (isSetAnimationCurve)
        {
            // Enter
            while(nowTime <= duration)
            {
                // NOTE : WebGLのバグでupdateで呼ばれた間隔が微小すぎると0を返してしまうので、最初の1フレームは処理しないようにする.
                if (frame++ > 0) { yield return null; }

                nowTime = Time.time - startTime;
                cbUpdate(animationCurve.Evaluate(nowTime / duration));
            }

            // Exit
            if (exitDelay > 0.0f) {
                yield return new WaitForSeconds(exitDelay);
            }

            // The exit timer restarts after exitDelay so the exit curve starts at 0. With
            // exitDuration 0, the exit curve is evaluated once at its end.
            startTime = Time.time;
            nowTime = Time.time - startTime;
            // Resetting frame makes the first exit pass run without yielding, in the same frame
            // that the exit delay ended.
            frame = 0;
            while (nowTime <= exitDuration)
            {
                // NOTE : WebGLのバグでupdateで呼ばれた間隔が微小すぎると0を返してしまうので、最初の1フレームは処理しないようにする.
                if (frame++ > 0) { yield return null; }

                nowTime = Time.time - startTime;
                // Example: with exitDuration 0.5 and 0.25 seconds elapsed, the exit curve is
                // evaluated at 0.5.
                cbExitUpdate(exitAnimationCurve.Evaluate(exitDuration > 0 ? nowTime / exitDuration : 1f));
            }
        }

        // 完了コールバック.
        if (cbEnd != null)
        {
            cbEnd();
        }
    }
}
