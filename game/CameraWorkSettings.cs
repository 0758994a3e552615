/*
 * Moves a target Transform from where it stands to the position of _position over duration seconds
 * after a delay, easing each axis by its own curve. StartAnimation is a coroutine, so a
 * MonoBehaviour has to run it; cbStart fires after the wait and cbEnd after the last step. Nothing
 * runs unless all three position curves exist with keys and duration is above zero.
 */
using UnityEngine;
using System.Collections;

// カメラワーク設定用クラス
[System.Serializable]
public class CameraWorkSettings
{
	public string			_name;					// カメラワーク名
	public Transform		_position;				// カメラポジション

	[Range(0f, 5f)]
	public float			delay	= 0f;			// カメラを振る前の待ち時間
	[Range(0f, 10f)]
	public float 			duration = 1f;			// カメラを振る時間
    
	public AnimationCurve	_animPosX;				// 位置アニメーション設定 X
	public AnimationCurve	_animPosY;				// 位置アニメーション設定 Y
	public AnimationCurve	_animPosZ;				// 位置アニメーション設定 Z
	[HideInInspector]
    public AnimationCurve	_animRotX;				// 角度アニメーション設定 X
    [HideInInspector]
    public AnimationCurve	_animRotY;				// 角度アニメーション設定 Y
    [HideInInspector]
    public AnimationCurve	_animRotZ;				// 角度アニメーション設定 Z

    // アニメーション開始
    public IEnumerator	StartAnimation(Transform target, System.Action cbStart = null, System.Action cbEnd = null)
    {
        // ポジションアニメーションが空なら何もしない.
        if (IsNoAnimation(_animPosX) == false)
        {
            // Leaving here skips both callbacks, so no cbEnd arrives for a missing or keyless
            // curve.
            yield break;
        }
        if (IsNoAnimation(_animPosY) == false)
        {
            yield break;
        }
        if (IsNoAnimation(_animPosZ) == false)
        {
            yield break;
        }

        // 持続時間が0なら何もしない.
        if (duration <= 0f)
        {
            yield break;
        }

        // 待ち
        if (delay > 0f)
        {
            yield return new WaitForSeconds(delay);
        }
        
        // アニメーション開始処理
        if (cbStart != null)
        {
            cbStart();
        }
        
        float	nowTime		= 0f;
        float	startTime	= Time.time;
        int		frame		= 0;
        
        // Read after the delay and cbStart, so a move made by cbStart becomes the start point.
        Vector3		stPos	= target.position;
        Vector3		edPos	= _position.position;

        while (nowTime <= duration)
        {
            // 最終フレーム前に値をセットするため、処理を入れ替える.
			if (frame++ > 0)
            {
                yield return null;
            }
            // 経過時間を計算.
            nowTime			= Time.time - startTime;
            // The loop tests nowTime before this update, so the final pass can evaluate past 1,
            // e.g. 1.03 with duration 1.
            float	time	= nowTime / duration;
        
            // 各アニメーション値を計算.
            float	posX		= Mathf.Lerp(stPos.x, edPos.x, _animPosX.Evaluate(time));
            float	posY		= Mathf.Lerp(stPos.y, edPos.y, _animPosY.Evaluate(time));
            float	posZ		= Mathf.Lerp(stPos.z, edPos.z, _animPosZ.Evaluate(time));

			// Mathf.Lerp clamps its factor to 0..1, so curve values outside that range hold the
			// axis at an end point.
			target.position	= new Vector3(posX, posY, posZ);
        }
        
        // アニメーション終了処理
        if (cbEnd != null)
        {
            cbEnd();
        }
    }

    // キー情報のないアニメーションカーブは何もしない.
    private bool	IsNoAnimation(AnimationCurve animCurve)
    {
        // True only for a curve with at least one key.
        if (animCurve == null)
        {
            return false;
        }

        if (animCurve.keys == null)
        {
            return false;
        }

        if (animCurve.keys.Length == 0)
        {
            return false;
        }

        return true;
    }
}
