using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ObdaFen;
using NetworkDefine;
using P31RestKit;

/// <summary>
/// Looping carousel of recruit panels under "ScrollOffset/Scroll". Each flick scrolls one interval
/// and moves the panel that fell off one edge over to the other edge, so the ring never runs out.
/// </summary>
public class ScoutInfoScroll : MonoBehaviour
{
    [Header("==== スクロールの設定 ====")]
    public AnimationCurve			_scrollAnimationCurve	= new AnimationCurve();	// スクロールのアニメーションカーブ
    [Range(0.010f, 10.0f)]
    public float					_dragThreshold			= 5;
    [Range(0.0f, 1.0f)]
    public float					_scrollDuration			= 0.4f;					// スクロールのアニメーションの長さ
    /// <summary>
    /// Only x is used. It is the distance between neighbouring items, and it is also the distance
    /// one flick scrolls.
    /// </summary>
    public Vector3					_listIntervalPos		= new Vector3(500, 0, 0);
    public CenterScaleInfo			_centerScaleInfo		= new CenterScaleInfo();	// 距離に応じたスケーリングの情報
    
    private float					_scrollWidth;				// スクロール領域の横幅
    private int						_selectedListItemIndex;		// 選択中のアイテムのインデックス
    private List< GameObject >		_listItemObjects;
    public int						centerListItemIndex	= 0;
    protected Coroutine				_scrollAnimCoroutine;		// スクロールアニメーション用のコルーチン
    
    /// <summary>
    /// アイテムの数
    /// </summary>
    /// <value>The list item count.</value>
    public int listItemCount { get  { return ( _listItemObjects != null ) ? _listItemObjects.Count : 0; } }


    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        UpdateFlickInfo();
    }
    
    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        // Coroutines stop on disable, so the running scroll will never clear its own handle.
        this._scrollAnimCoroutine = null;
    }
   
    /// <summary>
    /// ドラッグ値の取得
    /// </summary>
    /// <param name="delta">Delta.</param>
    void OnDrag( Vector2 delta )
    {
        // Only the last drag delta is kept, not a sum. A flick is judged by the speed of the final
        // drag frame, not by the total distance dragged.
        _diffDragPosX = delta.x;
    }
    
    /// <summary>
    /// Updates the flick info.
    /// </summary>
    private Vector2		oldPos;
    private Vector2		newPos;
    private float       _diffDragPosX = 0;
    private void UpdateFlickInfo()
    {      
        // マウスボタンのアップの判定
        if ( Input.GetMouseButtonUp( 0 ) )
        {  
            // 右方向のフリックの判定
            if ( _diffDragPosX > this._dragThreshold )
            {            
                OnRightFlick();
            }
            // 左方向のフリックの判定
            else if ( _diffDragPosX < this._dragThreshold * -1f )
            {            
                OnLeftFlick();
            }
            
            // The delta is reset on every release. Without this, a stale delta would fire a flick
            // on the next tap.
            _diffDragPosX = 0;           
        }
        
        oldPos	= newPos;
        newPos	= new Vector2( Input.mousePosition.x, Input.mousePosition.y );
    }
        
    Rect    _rect;   // リストのRect
    public Action   onLeftFlick;
    private void OnLeftFlick()
    {
        if( onLeftFlick != null ){
            onLeftFlick();
        }
        // The callback runs even when a scroll is already under way. The scroll itself is then
        // ignored, so listeners can receive a flick that does not move the carousel.
        StartLeftScrollAnimation();
    }
    
    public Action	onRightFlick;
    private void OnRightFlick()
    {
        if( onRightFlick != null )
        {
            onRightFlick();
        }
        StartRightScrollAnimation();
    }
    
    /// <summary>
    /// Adds the list item.
    /// </summary>
    /// <returns>The list item.</returns>
    /// <param name="scoutData">Scout data.</param>
    /// <param name="listItemPrefab">List item prefab.</param>
    public GameObject AddListItem( Dictionary< string, object > scoutData, GameObject listItemPrefab )
    {
        // 一番最初に呼ばれた時にリストの作成を行う
        if ( _listItemObjects == null
           )
        {
            _listItemObjects = new List< GameObject >();
        }

        // The "ScrollOffset/Scroll" child must exist. Find returns null if it does not, and
        // .gameObject then throws.
        GameObject scrollRoot   = this.transform.Find( "ScrollOffset/Scroll" ).gameObject;
        GameObject go			= GameObject.Instantiate( listItemPrefab ) as GameObject;
        go.transform.parent          = scrollRoot.transform;
        go.transform.localScale      = Vector3.one;
        go.transform.localEulerAngles= Vector3.zero;
        go.transform.localPosition   = Vector3.zero;
        // Items are only appended, so list order is ring order. Call UpdateListItem after adding
        // items to lay them out.
        this._listItemObjects.Add( go );

        {
            /* ScoutInfoPanel */
            ScoutInfoPanel scoutInfoItem = go.GetComponent<ScoutInfoPanel>();
            if ( scoutInfoItem != null)
            {
                scoutInfoItem.scoutData				= scoutData;
                scoutInfoItem.Init();
                // The panel copies these values as plain numbers. Editing _centerScaleInfo later
                // does not change panels that have already been added.
                scoutInfoItem._centerScaling		= this._centerScaleInfo._centerScaling;
                scoutInfoItem._farScaling			= this._centerScaleInfo._farScaling;
                scoutInfoItem._centerBodyAlpha		= 1f;
                scoutInfoItem._farBodyAlpha			= 0f;
            }

            DistanceAction distAction = go.GetComponent< DistanceAction >();
            if ( distAction != null )
            {
                distAction._basePointTransform		= this.transform;
                distAction._affectDistance			= this._centerScaleInfo._scalingDistance;
            }
        }

        return go;
    }
    
    /// <summary>
    /// Clears the list item.
    /// </summary>
    public void ClearListItem()
    {
        if ( this._scrollAnimCoroutine != null )
        {
            this.StopCoroutine( this._scrollAnimCoroutine );
            this._scrollAnimCoroutine = null;
        }
        Transform tfScroll = this.transform.FindAndGetComponent< Transform >( "ScrollOffset/Scroll" );
        foreach( Transform tf in tfScroll )
        {
            // Destroy takes effect at the end of the frame, so the children still exist until
            // then. The list is cleared now so no code uses them in the meantime.
            GameObject.Destroy( tf.gameObject );
        }
        if ( this._listItemObjects != null )
        {
            this._listItemObjects.Clear();
        }
        tfScroll.localPosition  = Vector3.zero;
        this._selectedListItemIndex = 0;
        
        /* リストの更新 */
        this.UpdateListItem();
    }
       
    /// <summary>
    /// Updates the list item.
    /// </summary>
    public void UpdateListItem()
    {
        // One full lap of the ring. An item moved across the ring shifts by this width; for
        // example 5 items × 500 = 2500.
        this._scrollWidth			= this._listIntervalPos.x * listItemCount;

        // ScrollOffsetのローカル座標を初期位置に
        Transform tfScrollOffset	= this.transform.FindAndGetComponent< Transform >( "ScrollOffset" );
        Vector3 pos					= tfScrollOffset.localPosition;
        // Shifts the parent left by half the ring. With 5 items and 500 spacing, this is -1000, so
        // slot 2 (x=1000) lands on the centre. Integer division means an even count centres on
        // slot count/2.
        pos.x						= this._listIntervalPos.x * (listItemCount / 2) * -1;
        tfScrollOffset.localPosition= pos;
        // The item laid out at the centre is the selected one.
        this._selectedListItemIndex = this.centerListItemIndex;
        
        float widthSum				= tfScrollOffset.localPosition.x;
        if ( this._listItemObjects != null)
        {
            int i = 0;
            foreach( GameObject go in _listItemObjects )
            {
                go.transform.localPosition	= this.GetListItemPosition( i++ );
            }                
        }
    }

    
    /// <summary>
    /// Scrolls the animation coroutine.
    /// </summary>
    /// <returns>The animation coroutine.</returns>
    /// <param name="duration">Duration.</param>
    /// <param name="moveCell">Move cell.</param>
    protected IEnumerator ScrollAnimationCoroutine( float duration, int moveCell )
    {
        Transform	tfScroll	= this.transform.FindAndGetComponent<Transform>( "ScrollOffset/Scroll" );
        {
            float	oldTime		= Time.time;
            float	startPos	= tfScroll.localPosition.x;
            float	endPos		= this._listIntervalPos.x * -moveCell;
            float	nowTime		= Time.time - oldTime;
            Vector3 pos			= tfScroll.localPosition;

            /* インスタンス用 */
            int oldIndex = this._selectedListItemIndex;
            // Adding listItemCount before the modulo keeps a -1 step from going negative; for
            // example (0 - 1 + 5) % 5 = 4. The start methods never run this on an empty list, where
            // it would be a modulo by zero.
            this._selectedListItemIndex = ( this._selectedListItemIndex + moveCell + listItemCount ) % listItemCount;
                
            // Requires every item to have a ScoutInfoPanel. A missing component throws here and
            // leaves _scrollAnimCoroutine set, which blocks all later scrolls.
            this._listItemObjects[oldIndex].GetComponent<ScoutInfoPanel>().StopAutoChangePickup();
            this._listItemObjects[oldIndex].GetComponent<ScoutInfoPanel>().ForceExitAnimation();       
                
            while( nowTime < duration )
            {
                yield return null;
                nowTime             = Mathf.Min( duration, Time.time - oldTime );
                // endPos is an offset from startPos, not an absolute position. The curve should
                // run from 0 to 1 so that each flick moves exactly one interval.
                pos.x				= startPos + ( this._scrollAnimationCurve.Evaluate( nowTime / duration ) * endPos );
                tfScroll.localPosition = pos;
            }
            this._listItemObjects[ this._selectedListItemIndex ].GetComponent<ScoutInfoPanel>().StartAutoChangePickup();        

            // 一番左のPickup情報を一番右のPickup情報へ移動させる
            if ( moveCell < 0)
            {
                // After a right scroll the ring has shifted right. The item now at the far right
                // jumps a full lap to the left so that a neighbour is always waiting on that side.
                GameObject go		= this.GetMostRightObject( oldIndex );
                pos					= go.transform.localPosition;
                pos.x				-= _scrollWidth;
                go.transform.localPosition	= pos;
                                    
            }
            // 一番右のPickup情報を一番左のPickup情報へ移動させる
            else if ( moveCell > 0 )
            {
                GameObject go		= this.GetMostLeftObject( oldIndex );
                pos					= go.transform.localPosition;
                pos.x				+= _scrollWidth;
                go.transform.localPosition	= pos;
            }                      
        }
        // Clearing this handle unlocks the next scroll. Any exception before this line leaves the
        // carousel locked.
        this._scrollAnimCoroutine = null;
    }
    
    /// <summary>
    /// Starts the left scroll animation.
    /// </summary>
    public void StartLeftScrollAnimation()
    {
        // Only one scroll runs at a time. Flicks during an animation are dropped, not queued.
        if ( this._scrollAnimCoroutine != null || this.listItemCount == 0 )
        {
            return;
        }
        
        this._scrollAnimCoroutine	= this.StartCoroutine( ScrollAnimationCoroutine( this._scrollDuration, 1 ) );
    }
    
    /// <summary>
    /// Starts the right scroll animation.
    /// </summary>
    public void StartRightScrollAnimation()
    {
        if ( this._scrollAnimCoroutine != null || this.listItemCount == 0 )
        {
            return;
        }
        
        this._scrollAnimCoroutine	= this.StartCoroutine( ScrollAnimationCoroutine( this._scrollDuration, -1 ) );
    }
    
    /// <summary>
    /// Gets the list item position.
    /// </summary>
    /// <returns>The list item position.</returns>
    /// <param name="num">Number.</param>
    private Vector3 GetListItemPosition( int num )
    {
        // Maps list index to slot. Subtracting centerListItemIndex and adding count/2 puts item
        // centerListItemIndex at the centred slot, and adding count keeps the sum positive; for
        // example with 5 items and index 0, slot 2. An empty list makes this a modulo by zero.
        num						= (num - this.centerListItemIndex + this.listItemCount + this.listItemCount / 2)  % this.listItemCount;
        float distX				= num * this._listIntervalPos.x;
        return new Vector3( distX, 0, 0 );	
    }
    
    /// <summary>
    /// Gets the most left object.
    /// </summary>
    /// <returns>The most left object.</returns>
    /// <param name="index">Index.</param>
    private GameObject GetMostLeftObject( int index )
    {
        int num				= ( listItemCount % 2 == 0 ) ? 0 : 1;
        // The count*2 term keeps the sum positive. The odd or even term picks the edge item
        // relative to the old selection; the offset from the selection differs by one between odd
        // and even counts.
        return _listItemObjects[(index + this.listItemCount * 2 + listItemCount / 2 + num) % this.listItemCount];
    }
    
    /// <summary>
    /// Gets the most right object.
    /// </summary>
    /// <returns>The most right object.</returns>
    /// <param name="index">Index.</param>
    private GameObject GetMostRightObject( int index )
    {
        int num				= ( listItemCount % 2 == 0 ) ? -1 : 0;
        
        return _listItemObjects[(index + this.listItemCount * 2 + listItemCount / 2 + num) % this.listItemCount];
    }
       
    /// <summary>
    /// 現在クローズ画面に表示されているスカウトIDを返す
    /// </summary>
    /// <returns></returns>
    public int GetSelectedScoutId()
    {
        if( _listItemObjects == null )
        {
            return -1;
        }

        // The index can be out of range after items are removed without ClearListItem, so both
        // bounds are checked.
        if( this._selectedListItemIndex >= _listItemObjects.Count )
        {
            return -1;
        }
        if( this._selectedListItemIndex < 0 )
        {
            return -1;
        }

        GameObject objScoutPanel = _listItemObjects[ this._selectedListItemIndex ];
        if( objScoutPanel == null )
        {
            return -1;
        }

        ScoutInfoPanel scoutInfoPanel = objScoutPanel.GetComponent< ScoutInfoPanel >();
        if( scoutInfoPanel == null )
        {
            return -1;
        }

        // Returns -1 for every failure case, so callers cannot tell a missing list apart from a
        // missing panel.
        return scoutInfoPanel._scoutId;
    }

    /// <summary>
    /// 現在クローズ画面に表示されているスカウト画面の参照を返す
    /// </summary>
    /// <returns></returns>
    public  ScoutInfoPanel  GetSelectedScoutInfoPanel()
    {
        if( _listItemObjects == null )
        {
            return  null;
        }

        if( this._selectedListItemIndex >= _listItemObjects.Count )
        {
            return  null;
        }
        if( this._selectedListItemIndex < 0 )
        {
            return  null;
        }

        GameObject objScoutPanel = _listItemObjects[ this._selectedListItemIndex ];
        if( objScoutPanel == null )
        {
            return  null;
        }

        ScoutInfoPanel  scoutInfoPanel = objScoutPanel.GetComponent< ScoutInfoPanel >();
        
        return  scoutInfoPanel;
    }
}
