/*
 * Each frame, sets an object's x and y scale from its distance in the xy plane to a center
 * Transform, and keeps z scale at 1. The settings are in a serializable CenterScaleInfo so the
 * inspector can edit them.
 */
using UnityEngine;

[System.Serializable]
public class CenterScaleInfo
{
    [Tooltip( "中心座標からの距離でスケーリングさせる際のしきい値。この値が大きい程遠くまでスケーリングが適用される。" )]
    [Range( 0.00001f, 4f )]
    public float _scalingDistance = 0.5f; 
    [Tooltip( "中心座標に最も近い時の拡大率" )]
    public float _centerScaling = 1f;
    [Tooltip( "中心座標から離れた時の拡大率" )]
    public float _farScaling = 0.8f;
}

/// <summary>
/// Gameobjectのxy座標が指定した点に近づくほどScaleを大きくする
/// </summary>
public class CenterScalingObject : MonoBehaviour 
{
	public Transform	_centerTransform;
	public CenterScaleInfo	_centerScaleInfo = new CenterScaleInfo();

    void Update()
    {
        _Update();
    }

    protected virtual void _Update()
    {
        UpdateDistanceScale();
    }

    protected void UpdateDistanceScale()
    {
        if(_centerScaleInfo != null)
        {
            var scaleSetting = _centerScaleInfo;
            var tgtX = _centerTransform.position.x;
            var tgtY = _centerTransform.position.y;
            var dx = tgtX - transform.position.x;
            var dy = tgtY - transform.position.y;
            var r = Mathf.Min( scaleSetting._scalingDistance, Mathf.Abs( Mathf.Sqrt( dx * dx + dy * dy ) ) );
            // Capping r keeps the ratio in 0..1. At distance 0.25 with _scalingDistance 0.5 the
            // ratio is 0.5, and at 0.5 or beyond it stays at 1, so the far end holds steady.
            var s = ObdaFen.EaseUtil.Flat( scaleSetting._centerScaling, scaleSetting._farScaling - scaleSetting._centerScaling, r / scaleSetting._scalingDistance, 1.0f );

            transform.localScale = new Vector3( s, s, 1f );
        }
    }
}
