/*
 * Each frame, measures the distance between this object and a base Transform over only the enabled
 * axes, turns it into a 0..1 value and passes it to the _onUpdateDistance callback. Nothing is
 * sent when the callback or the base Transform is null, or when every axis is disabled.
 */
using UnityEngine;
using System;

/// 指定座標からの距離を求めて指定したActionで返却する
public class DistanceAction : MonoBehaviour 
{
    public Transform        _basePointTransform;

    /// <summary>
    /// 影響を与えない距離
    /// </summary>
    [Range(0f, 2f)]
    public float            _nonAffectDistance = 0.0f;
    /// <summary>
    /// 影響を与える距離
    /// </summary>
    [Range(0f, 2f)]
    public float            _affectDistance = 1.0f;
    public bool             _affectAxisX = true;
    public bool             _affectAxisY = true;
    public bool             _affectAxisZ = true;

    public Action<float>    _onUpdateDistance = null;

    void Update()
    {
        if(_onUpdateDistance == null)
        {
            return;
        }
        if(_basePointTransform == null)
        {
            return;
        }

        float d = 0;
        int axis = 0;
        // Stores one (base, self) pair for each enabled axis, packed from the front. With only Y
        // and Z on, indices 0–1 hold y and indices 2–3 hold z, so the switch reads pairs by count,
        // not by axis.
        var tmpAxis = new float[3 * 2];
        if( _affectAxisX )
        {
            tmpAxis[ axis * 2 + 0 ] = _basePointTransform.position.x;
            tmpAxis[ axis * 2 + 1 ] = transform.position.x;
            ++axis;
        }
        if( _affectAxisY )
        {
            tmpAxis[ axis * 2 + 0 ] = _basePointTransform.position.y;
            tmpAxis[ axis * 2 + 1 ] = transform.position.y;
            ++axis;
        }
        if( _affectAxisZ )
        {
            tmpAxis[ axis * 2 + 0 ] = _basePointTransform.position.z;
            tmpAxis[ axis * 2 + 1 ] = transform.position.z;
            ++axis;
        }
        switch( axis ) 
        {
        case 1:
            d = CalcDistance1Axis(tmpAxis[0], tmpAxis[1]);
            break;
        case 2:
            // Arguments are reordered so the first point gets each axis's base value and the
            // second point gets each self value.
            d = CalcDistance2Axis(tmpAxis[0], tmpAxis[2], tmpAxis[1], tmpAxis[3]);
            break;
        case 3:
            d = CalcDistance3Axis(tmpAxis[0], tmpAxis[2], tmpAxis[4], tmpAxis[1], tmpAxis[3], tmpAxis[5]);
            break;
        default:
            return;
        }
        // The distance is divided by _affectDistance, shifted by _nonAffectDistance, and rescaled
        // to 0..1. With d = 0.5, _affectDistance = 1 and _nonAffectDistance = 0.2, the result is
        // clamp01(0.3 / 0.8) = 0.375.
        var invokeValue = Mathf.Clamp01((d / _affectDistance - _nonAffectDistance) / Mathf.Max(1f - _nonAffectDistance, float.Epsilon));
        // The value is already clamped, and the Max on the line above keeps its divisor at least
        // float.Epsilon when _nonAffectDistance is 1 or more.
        _onUpdateDistance( invokeValue );
    }


    float CalcDistance1Axis(float x1, float x2)
    {
        return Mathf.Abs( x2 - x1 );
    }
    float CalcDistance2Axis(float x1, float y1, float x2, float y2)
    {
        var x = x2 - x1;
        var y = y2 - y1;
        return Mathf.Abs( Mathf.Sqrt( x * x + y * y ));
    }
    float CalcDistance3Axis(float x1, float y1, float z1, float x2, float y2, float z2)
    {
        var x = x2 - x1;
        var y = y2 - y1;
        var z = z2 - z1;
        return Mathf.Abs( Mathf.Sqrt( x * x + y * y + z * z ));
    }
}
