/*
 * UpdatePosition adds the base's scale change since InitKeepPosition, multiplied axis by axis by
 * _followRate, to the kept position. If UpdatePosition runs before InitKeepPosition, both kept
 * vectors are zero, so the target lands at the base's full scale times the rate.
 */
using UnityEngine;
using System;

/// <summary>
/// 伸縮するオブジェクト（ウィンドウ背景など）に合わせて、別のオブジェクトの位置を追従させる。
/// InitKeepPosition で伸縮前の位置と大きさを記憶し、UpdatePosition で
/// 「記憶した位置 + 基準オブジェクトの localScale の増分 × 追従率」に配置しなおす。
/// </summary>
[Serializable]
public class RelativeLayoutPos {

    [Tooltip("位置を調整するオブジェクト")]
    [SerializeField]
    private GameObject _objTarget;
    [Tooltip("伸縮する基準のオブジェクト")]
    [SerializeField]
    private GameObject _objBase;
    [Tooltip("基準オブジェクトの大きさの増分に対する移動量の率 (例: 上端基準で下に伸びる背景の下端に付けるなら (0, -1, 0))")]
    [SerializeField]
    private Vector3 _followRate;

    private Vector3 _keepPosition;
    private Vector3 _keepBaseScale;

    /// <summary>
    /// 伸縮前の状態を記憶する（伸縮させる前に一度だけ呼ぶ）
    /// </summary>
    public void InitKeepPosition () {
        _keepPosition = _objTarget.transform.localPosition;
        _keepBaseScale = _objBase.transform.localScale;
    }

    /// <summary>
    /// 基準オブジェクトの現在の大きさに合わせて位置を更新する
    /// </summary>
    public void UpdatePosition () {
        // For example, a base scale grown from (1,1,1) to (1,3,1) gives diff (0,2,0); with rate
        // (0,-1,0), Vector3.Scale makes (0,-2,0), which puts the target 2 units below its kept
        // position.
        Vector3 diff = _objBase.transform.localScale - _keepBaseScale;
        _objTarget.transform.localPosition = _keepPosition + Vector3.Scale(diff, _followRate);
    }
}
