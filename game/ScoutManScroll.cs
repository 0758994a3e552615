/*
 * Runs a horizontal, wrapping carousel of scout entries with animated labels. AddListItem places
 * each item under ScrollOffset/Scroll and stores its ScoutManAccessor data in _scoutDataDic.
 * UpdateListItem then lays the items out around a centre slot, and ClearListItem empties the row
 * and lays it out again. Each frame, Update checks whether the mouse button was released. At
 * release, the last drag delta decides whether a flick happened; a flick fires the matching
 * callback and starts ScrollAnimationCoroutine. That coroutine moves the selected index, refreshes
 * the labels and restarts their animations through _changePickupCoroutineMgr. It then slides the
 * row one slot and moves the item at the far edge to the other side, so the row wraps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ObdaFen;
using ObdaFen.Thread;
using NetworkDefine;
using P31RestKit;


public class ScoutManScroll : MonoBehaviour
{
    [Header("==== 各種オブジェクト ====")]
    public GameObject       _objLeftLine;           //!< 左の線
    public GameObject       _objRightLine;          //!< 右の線
    public GameObject       _objNickNameLabel;      //!< ニックネーム
    public GameObject       _objScoutNameLabel;     //!< スカウト名前
    public GameObject       _objPrevScoutLabel;     //!< 一つ前
    public GameObject       _objNextScoutLabel;     //!< 一つ後ろ
    
    [Header("==== スクロールの設定 ====")]
    public AnimationCurve			_scrollAnimationCurve	= new AnimationCurve();	// スクロールのアニメーションカーブ
    [Range(0.010f, 10.0f)]
    public float					_dragThreshold			= 5;
    [Range(0.0f, 1.0f)]
    public float					_scrollDuration			= 0.4f;					// スクロールのアニメーションの長さ
    public Vector3					_listIntervalPos		= new Vector3(500, 0, 0);
    public CenterScaleInfo			_distanceScaleInfo		= new CenterScaleInfo();	// 距離に応じたスケーリングの情報
    private float					_scrollWidth;				// スクロール領域の横幅
    private int						_selectedListItemIndex;		// 選択中のアイテムのインデックス
    private List< GameObject >		_listItemObjects;
    public int						centerListItemIndex	= 0;
    protected Coroutine				_scrollAnimCoroutine;		// スクロールアニメーション用のコルーチン
    private CoroutineList			_changePickupCoroutineMgr;	// スクロールアニメーションの管理
    
    [Header("==== 各種アニメーション情報 ====")]
    [Range(0.01f, 0.1f)]
    public float		            _typewriterAnimationSpeed       = 0.1f;
    public AnimationInfo 			_animNickNameLabel              = new AnimationInfo();
    public AnimationInfo 			_animScoutNameLabel             = new AnimationInfo();

    protected Dictionary<GameObject, string>        _typewriterStringDic    = new Dictionary<GameObject, string>();                     //!< タイプライターアニメーション用の文字列を一時保存してるDic
    protected Dictionary<GameObject, Vector3>       _initLabelPositonDic;                                                       //!< ラベルの初期位置情報のDic
    private Dictionary< GameObject, ScoutManAccessor > _scoutDataDic    = new Dictionary<GameObject, ScoutManAccessor>();
    
    /// <summary>
    /// アイテムの数
    /// </summary>
    /// <value>The list item count.</value>
    public int listItemCount { get  { return ( _listItemObjects != null ) ? _listItemObjects.Count : 0; } }


    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // The label and line coroutines are registered in this list, so each new scroll can stop
        // every one of them with a single call.
        this._changePickupCoroutineMgr = new CoroutineList(this);

        /* スカウトの名前ラベルのポジション */
        if (_initLabelPositonDic == null)
        {
            // Records where the two name labels sit at start-up, so InitOnEnable and
            // InitTypewriterAnimation can put them back after changing their pivot. The two fields
            // must hold different objects, because Dictionary.Add throws on a duplicate key.
            this._initLabelPositonDic = new Dictionary<GameObject, Vector3>();
            this._initLabelPositonDic.Add(_objNickNameLabel,_objNickNameLabel.transform.localPosition);
            this._initLabelPositonDic.Add(_objScoutNameLabel,_objScoutNameLabel.transform.localPosition);
        }    
    }  
    
    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        UpdateFlickInfo();
    }
    
    /// <summary>
    /// Raises the enable event.
    /// </summary>
    void OnEnable()
    {
        StartCoroutine(InitOnEnable());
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
    /// Inits on enable.
    /// </summary>
    /// <returns>The on enable.</returns>
    IEnumerator InitOnEnable()
    {
        // Waits 0.2 s of scaled time before reading the selection; GetSelectedScoutData returns
        // null when there are no items or no data for the selected one.
        yield return new WaitForSeconds(0.2f);
        ScoutManAccessor scout = GetSelectedScoutData();

        /* ニックネーム */
        var go = _objNickNameLabel;
        var label = go.GetComponent<UILabel>();
        // The pivot is set to Center before the stored position is restored; the typewriter later
        // switches it to Left.
        label.pivot = UIWidget.Pivot.Center;
        go.transform.localPosition = _initLabelPositonDic[_objNickNameLabel];
        label.text = scout.nickname;
        
        /* スカウト名前 */
        go = _objScoutNameLabel;
        label = go.GetComponent< UILabel > ();
        label.pivot = UIWidget.Pivot.Center;
        go.transform.localPosition = _initLabelPositonDic[_objScoutNameLabel];
        label.text = scout.scout_name;
        yield return null;
    }
    
    Vector2		oldPos;
    Vector2		newPos;
    float       _diffDragPosX = 0;
    Rect        _rect;   // リストのRect
    
    public Action   onLeftFlick;
    public Action	onRightFlick;
    public AnimationInfo        _leftAnimationInfo;
    public AnimationInfo        _rightAnimationInfo;
    
    /// <summary>
    /// ドラッグ値の取得
    /// </summary>
    /// <param name="delta">Delta.</param>
    void OnDrag( Vector2 delta )
    {
        // Each drag event overwrites the value, so only the latest delta is compared at release,
        // not the total drag.
        this._diffDragPosX = delta.x;
    }
    
    /// <summary>
    /// Updates the flick info.
    /// </summary>
    private void UpdateFlickInfo()
    {      
        // マウスボタンのアップの判定
        if ( Input.GetMouseButtonUp( 0 ) )
        {  
            // 右方向のフリックの判定
            if ( this._diffDragPosX > this._dragThreshold )
            {            
                // With _dragThreshold 5, a delta of 8 is a right flick, -8 is a left flick, and 3
                // does nothing. A right flick scrolls with moveCell -1.
                OnRightFlick();
            }
            // 左方向のフリックの判定
            else if ( this._diffDragPosX < this._dragThreshold * -1f )
            {            
                OnLeftFlick();
            }
            // Reset at every release, so a later click without a drag cannot reuse an old delta.
            this._diffDragPosX = 0;
        }
        this.oldPos		= this.newPos;
        this.newPos		= new Vector2(Input.mousePosition.x, Input.mousePosition.y);
    }
    
    /// <summary>
    /// 左へフリックした時のイベント
    /// </summary>
    private void OnLeftFlick()
    {
        // The callback fires even when StartLeftScrollAnimation then declines because a scroll is
        // running or the list is empty.
        if( this.onLeftFlick != null ){
            this.onLeftFlick();
        }
        this.StartLeftScrollAnimation();
    }
    
    /// <summary>
    /// 右へフリックした時のイベント
    /// </summary>
    private void OnRightFlick()
    {
        if( this.onRightFlick != null )
        {
            this.onRightFlick();
        }
        this.StartRightScrollAnimation();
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
        if ( this._listItemObjects == null )
        {
            this._listItemObjects = new List< GameObject >();
        }

        GameObject scrollRoot		= this.transform.Find( "ScrollOffset/Scroll" ).gameObject;
        GameObject go				= GameObject.Instantiate( listItemPrefab ) as GameObject;
        // Items start at the local origin of Scroll; UpdateListItem assigns their real slot
        // positions.
        go.transform.parent          = scrollRoot.transform;
        go.transform.localScale      = Vector3.one;
        go.transform.localEulerAngles= Vector3.zero;
        go.transform.localPosition   = Vector3.zero;
        this._listItemObjects.Add( go );

        {
            CenterScalingObject centerScaling	= go.GetComponent< CenterScalingObject >();
            if ( centerScaling != null )
            {
                // Every item shares the same CenterScaleInfo object and is scaled relative to this
                // component's transform.
                centerScaling._centerScaleInfo	= this._distanceScaleInfo;
                centerScaling._centerTransform	= this.transform;
            }
            
            ScoutManAccessor    scoutData_       = (ScoutManAccessor)scoutData;

            this._scoutDataDic = this._scoutDataDic ?? new Dictionary<GameObject, ScoutManAccessor>();
            // Keyed by the new instance, so this Add cannot meet a duplicate key.
            this._scoutDataDic.Add( go, scoutData_ );  
            
            int scoutID = scoutData_.scout_id;
            // Only the icon lookup uses the changed id; the stored data keeps its own scout_id.
            if( scoutID == 9 )
            {
                /* 9ばんは、3番に設定されている事があるから変換が必要 */
                scoutID = 3;
            }
            UITexture   icon           = go.FindAndGetComponent< UITexture > ( "IconImage" );            
            // The icon is loaded by a coroutine running on this component, so it stops if this
            // object is disabled first.
            StartCoroutine( WidgetControlBase.instance.ScoutmanIconSpriteReplace( scoutID, icon) );
        
        }
                                              
        return go;
    }
    
    /// <summary>
    /// Clears the list item.
    /// </summary>
    public void ClearListItem()
    {
        // The scroll coroutine indexes _listItemObjects, so it is stopped before the list is
        // emptied.
        if ( this._scrollAnimCoroutine != null )
        {
            this.StopCoroutine( this._scrollAnimCoroutine );
            this._scrollAnimCoroutine = null;
        }
        Transform tfScroll = this.transform.FindAndGetComponent< Transform >( "ScrollOffset/Scroll" );
        foreach( Transform tf in tfScroll )
        {
            // Destroy is deferred to the end of the frame, but the list below is cleared at once.
            GameObject.Destroy( tf.gameObject );
        }
        if ( this._listItemObjects != null )
        {
            this._listItemObjects.Clear();
        }
        // Only Scroll is reset here; UpdateListItem recentres ScrollOffset.
        tfScroll.localPosition = Vector3.zero;
        this._selectedListItemIndex = 0;
        
        /* リストの更新 */
        this.UpdateListItem();
    }
       
    /// <summary>
    /// Updates the list item.
    /// </summary>
    public void UpdateListItem()
    {
        // This is the distance an edge item jumps to wrap around: 500 × 5 items = 2500.
        this._scrollWidth			= this._listIntervalPos.x * listItemCount;

        // ScrollOffsetのローカル座標を初期位置に
        Transform tfScrollOffset	= this.transform.FindAndGetComponent< Transform >( "ScrollOffset" );
        Vector3 pos					= tfScrollOffset.localPosition;
        // Shifts the row left by the number of slots before the centre. With 5 items, (5/2) = 2
        // gives -1000, so slot 2 (x = 1000) ends up at x = 0.
        pos.x						= this._listIntervalPos.x * (listItemCount / 2) * -1;
        tfScrollOffset.localPosition= pos;
        // The item laid out at the centre is the selected one.
        this._selectedListItemIndex = this.centerListItemIndex;
        
        float widthSum				= tfScrollOffset.localPosition.x;
        if ( this._listItemObjects != null)
        {
            int i = 0;
            foreach( GameObject go in this._listItemObjects )
            {
                // Items are given positions in list order, so the index in _listItemObjects maps
                // to a slot through GetListItemPosition.
                go.transform.localPosition	= this.GetListItemPosition( i++ );

            }                
        }
    }
    
    /// <summary>
    /// 「スカウトマン」ラベルの更新
    /// </summary>
    public void UpdateScoutManLabel()
    {
        // A new dictionary is needed because SetText only adds keys that are missing, so the old
        // strings would otherwise stay.
        this._typewriterStringDic	= new Dictionary<GameObject, string>();
        if ( this.listItemCount == 0 )
        {
            return ;
        }
        
        ScoutManAccessor   scoutData = GetSelectedScoutData();
        // Both labels stay hidden until InitTypewriterAnimation turns them on again.
        this._objNickNameLabel.SetActive(false);
        this._objScoutNameLabel.SetActive(false);
        this.SetText( this._objNickNameLabel, scoutData.nickname );
        this.SetText( this._objScoutNameLabel, scoutData.scout_name );
        
        // Offsets -1 and 1 wrap. With 5 items and item 0 selected, the previous item is 4. With
        // one item, both neighbours are that item.
        scoutData                   = GetSelectedScoutData(-1);
        UILabel     prevScoutLabel  = this._objPrevScoutLabel.GetComponent<UILabel>();
        prevScoutLabel.text         = scoutData.telop;
        
        scoutData                   = GetSelectedScoutData(1);
        UILabel     nextScoutLabel  = this._objNextScoutLabel.GetComponent<UILabel>();
        nextScoutLabel.text         = scoutData.telop;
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
            // Uses unscaled real time, so the slide is not affected by timeScale, while the line
            // animations use Time.time.
            float	oldTime		= Time.realtimeSinceStartup;
            float	startPos	= tfScroll.localPosition.x;
            // With moveCell 1 (left flick) and a 500 interval, the row moves by -500, one slot
            // left.
            float	endPos		= this._listIntervalPos.x * -moveCell;
            float	nowTime		= Time.realtimeSinceStartup - oldTime;
            Vector3 pos			= tfScroll.localPosition;

            /* インスタンス用 */
            int oldIndex = this._selectedListItemIndex;
            // Adding listItemCount first keeps the -1 step non-negative: (0 - 1 + 5) % 5 = 4.
            this._selectedListItemIndex = ( this._selectedListItemIndex + moveCell + listItemCount ) % listItemCount;
                        
            ScoutInfoPanel scoutInfoItem = this._listItemObjects[ oldIndex ].GetComponent<ScoutInfoPanel>();
            // Items added by AddListItem here are not required to have a ScoutInfoPanel, so it may
            // be null.
            if ( scoutInfoItem != null )
            {
                scoutInfoItem.StopAutoChangePickup();
                scoutInfoItem.ForceExitAnimation(); 
            }
            
            // The labels show the new selection before the slide begins.
            this.UpdateScoutManLabel();
            // Stops any label or line animation left from the previous scroll, so two runs never
            // write to the same label or material.
            this._changePickupCoroutineMgr.RemoveAllWithStopCoroutine();
            // The animations start on the next frame, after the labels were hidden and filled with
            // their new text.
            yield return null;
            this.StartScoutManLabelAnimation();
            this.StartDecorateAnimation();
            
            while( nowTime < duration )
            {
                yield return null;
                // Clamping to duration makes the last frame evaluate the curve at 1. If the curve
                // ends at 1, the row lands exactly startPos + endPos.
                nowTime             = Mathf.Min( duration, Time.realtimeSinceStartup - oldTime );
                pos.x				= startPos + ( this._scrollAnimationCurve.Evaluate( nowTime / duration ) * endPos );
                tfScroll.localPosition = pos;
            }
            
            if ( scoutInfoItem != null )
            {
                scoutInfoItem.StartAutoChangePickup();
            }

            // 一番左のスカウト情報を一番右のスカウト情報へ移動させる
            if ( moveCell < 0)
            {
                // With 5 items, centre 0 and oldIndex 0, the item slots are (i + 2) % 5.
                // GetMostRightObject(0) returns item 2 at slot 4. Moving it by -2500 puts it one
                // slot left of slot 0, ready for the row moving right.
                GameObject go		= this.GetMostRightObject( oldIndex );
                pos					= go.transform.localPosition;
                pos.x				-= _scrollWidth;
                go.transform.localPosition	= pos;
                                    
            }
            // 一番右のスカウト情報を一番左のスカウト情報へ移動させる
            else if ( moveCell > 0 )
            {
                // Likewise, GetMostLeftObject(0) returns item 3 at slot 0, and +2500 puts it after
                // slot 4.
                GameObject go		= this.GetMostLeftObject( oldIndex );
                pos					= go.transform.localPosition;
                pos.x				+= _scrollWidth;
                go.transform.localPosition	= pos;
            }                      
        }
        // Clearing the handle is what lets the next flick start a scroll.
        this._scrollAnimCoroutine = null;
    }
    
    /// <summary>
    /// Starts the left scroll animation.
    /// </summary>
    public void StartLeftScrollAnimation()
    {
        // Flicks during a running scroll are dropped, though their callbacks already fired.
        if ( this._scrollAnimCoroutine != null || this.listItemCount == 0 )
        {
            return;
        }
        
        this._scrollAnimCoroutine	= this.StartCoroutine(ScrollAnimationCoroutine(this._scrollDuration,1));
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
        this._scrollAnimCoroutine = this.StartCoroutine(ScrollAnimationCoroutine(this._scrollDuration,-1));
    }
    
    /// <summary>
    /// Gets the list item position.
    /// </summary>
    /// <returns>The list item position.</returns>
    /// <param name="num">Number.</param>
    private Vector3 GetListItemPosition( int num )
    {
        // Puts item centerListItemIndex in slot count/2; adding count keeps the sum positive. With
        // 4 items and centre 0, item 0 gets (0 + 4 + 2) % 4 = 2, which is x = 1000.
        num						= (num - this.centerListItemIndex + this.listItemCount + this.listItemCount / 2) % this.listItemCount;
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
        // Odd counts have as many slots left of the centre as right of it; even counts have one
        // more on the left, so the offset to the leftmost item differs by one.
        int num = 0;
        if ( this.listItemCount % 2 == 0 )
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        
        // With 4 items and oldIndex 0, (0 + 8 + 2 + 0) % 4 = 2, and item 2 holds slot 0. Adding
        // count × 2 keeps the sum positive.
        return _listItemObjects[(index + this.listItemCount * 2 + listItemCount / 2 + num) % this.listItemCount];
    }
    
    /// <summary>
    /// Gets the most right object.
    /// </summary>
    /// <returns>The most right object.</returns>
    /// <param name="index">Index.</param>
    private GameObject GetMostRightObject( int index )
    {
        int num = 0;
        
        if ( this.listItemCount % 2 == 0 )
        {
            num = -1;
        }
        else
        {
            num = 0;
        }
        
        // With 4 items and oldIndex 0, (0 + 8 + 2 - 1) % 4 = 1, and item 1 holds slot 3, the
        // rightmost.
        return _listItemObjects[(index + this.listItemCount * 2 + listItemCount / 2 + num) % this.listItemCount];
    }

#region ScoutManLabelAnimation
    /// <summary>
    /// 「スカウトマン」ラベルのアニメーション開始
    /// </summary>
    private void StartScoutManLabelAnimation()
    {        
        // Both rely on UpdateScoutManLabel having stored their strings, since
        // UpdateTypewriterAnimation reads them from _typewriterStringDic.
        StartTypewriterAnimation(this._objNickNameLabel,_animNickNameLabel,null );
        StartTypewriterAnimation(_objScoutNameLabel, _animScoutNameLabel, null );
    }
#endregion

#region DecorateLineAnimation
    /// <summary>
    /// Starts the decorate animation.
    /// </summary>
    private void StartDecorateAnimation()
    {
        // Registered in the list so the next scroll can stop them part-way.
        this._changePickupCoroutineMgr.AddWithStartCoroutine( this.StartLeftLineAnimation( ) );
        this._changePickupCoroutineMgr.AddWithStartCoroutine( this.StartRightLineAnimation() );
 
    }

    private IEnumerator StartLeftLineAnimation( )
    {
        Material    mat         = this._objLeftLine.GetComponent<UITexture>().material;
        AnimationInfo animInfo  = this._leftAnimationInfo;
        
        float   value               = 0;
        float   startValue			= 1;
        float   endValue			= -1;

        float   nowTime             = 0;
        float   oldTime				= Time.time;
        float   duration			= animInfo.duration;
        float   delay				= animInfo.delay;
        AnimationCurve  animCurve   = animInfo.animationCurve;
        
        // The value is set to 1 before any delay. It then follows 1 - curve(t), so a curve value
        // of 0.5 gives 0.5.
        mat.SetFloat("_CutOff",1);
        
        // Delays below 0.016 s are not waited at all.
        if ( delay >= 0.016f )
        {
            yield return new WaitForSeconds( delay );
        }
        
        // Time is read again after the delay, so the delay is not counted in the duration.
        oldTime						= Time.time;
        while( nowTime < duration )
        {
            yield return null;
            
            nowTime					= Mathf.Min( duration, Time.time - oldTime );
            value					= startValue + ( animCurve.Evaluate( nowTime / duration ) * endValue );
            mat.SetFloat( "_CutOff", value );
            

        }
        // Forces the final value to 0 whatever the curve ends at.
        mat.SetFloat( "_CutOff", 0 );
        yield return null;
    }

    private IEnumerator StartRightLineAnimation( )
    {
        Material    mat         = this._objRightLine.GetComponent<UITexture>().material;
        AnimationInfo animInfo  = this._rightAnimationInfo;
        
        float   value               = 0;
        float   startValue			= 1;
        float   endValue			= -1;

        float   nowTime             = 0;
        float   oldTime				= Time.time;
        float   duration			= animInfo.duration;
        float   delay				= animInfo.delay;
        AnimationCurve  animCurve   = animInfo.animationCurve;
        
        mat.SetFloat("_CutOff",1);
        
        if ( delay >= 0.016f )
        {
            yield return new WaitForSeconds( delay );
        }
        
        oldTime						= Time.time;
        while( nowTime < duration )
        {
            yield return null;
            
            nowTime					= Mathf.Min( duration, Time.time - oldTime );
            value					= startValue + ( animCurve.Evaluate( nowTime / duration ) * endValue );
            mat.SetFloat( "_CutOff", value );
            

        }
        mat.SetFloat( "_CutOff", 0 );
        yield return null;
    }


    private void UpdateTypewriterAnimation( GameObject go, float value )
    {
        string  s	= _typewriterStringDic[go];
        // One character per _typewriterAnimationSpeed of value, capped at the string length. With
        // speed 0.1 and value 0.35, 3 characters show.
        int     n	= (int)Mathf.Min( (float)s.Length, value / _typewriterAnimationSpeed );
        UILabel label = go.GetComponent<UILabel>();
        label.text	= s.Substring( 0, n );
    }

    private void InitTypewriterAnimation( GameObject go )
    {
        // The label is restored at its stored position while the pivot is Center, then the pivot
        // is switched to Left for the growing text.
        go.SetActive(true);
        UILabel label = go.GetComponent< UILabel > ();
        label.pivot = UIWidget.Pivot.Center;
        if( _initLabelPositonDic.ContainsKey( go ) )
        {
            label.transform.localPosition	= _initLabelPositonDic[go];
        }
        else
        {
            // Only labels recorded in Awake have a stored position.
            Debug.LogError(go.name + " の初期位置が見つからない");
        }
        label.pivot = UIWidget.Pivot.Left;
    }

    /// <summary>
    /// タイプライターアニメーションのスタート
    /// </summary>
    /// <param name="go"></param>
    /// <param name="anim"></param>
    /// <param name="cbEnd"></param>
    private void StartTypewriterAnimation( GameObject go, AnimationInfo anim, Action cbEnd )
    {
        // The update callback writes the partial text and the second callback makes the label
        // visible again. Running through the coroutine list lets ScrollAnimationCoroutine stop it.
        _changePickupCoroutineMgr.AddWithStartCoroutine
            (anim.StartAnimation(
                (float value) =>
                    {
                        this.UpdateTypewriterAnimation(go, value);
                    },
                () =>
                    {
                        this.InitTypewriterAnimation(go);
                    },
                cbEnd));
    }
#endregion


    /// <summary>
    /// 文字列とゲームオブジェクトを渡して、ゲームオブジェクトのTrans情報を維持したままラベルを置き換える
    /// </summary>
    /// <param name="go"></param>
    /// <param name="s"></param>
    private void SetText( GameObject go, string s )
    {
        Vector3 oldScale	= go.transform.localScale;
        go.GetComponent<UILabel>().text	= s;
        // MakePixelPerfect may resize the transform, so the scale saved before it is put back
        // after.
        go.GetComponent<UILabel>().MakePixelPerfect();    // ぴっちぴち
        go.transform.localScale		= oldScale;
        
        if ( this._typewriterStringDic == null )
        {
            this._typewriterStringDic	= new Dictionary<GameObject, string>();
            
        }
        // Only the first string per label is kept until the dictionary is replaced.
        if ( this._typewriterStringDic.ContainsKey( go ) == false )
        {
            this._typewriterStringDic.Add( go, s );
            
        }
    }
    
    /// <summary>
    /// 現在クローズ画面に表示されているスカウトIDを返す
    /// </summary>
    /// <returns></returns>
    public int GetSelectedScoutId()
    {
        if ( this._listItemObjects == null )
        {
            return -1;
        }

        if ( this._selectedListItemIndex >= this._listItemObjects.Count )
        {
            return -1;
        }
        if ( this._selectedListItemIndex < 0 )
        {
            return -1;
        }

        GameObject objScoutPanel = this._listItemObjects[ this._selectedListItemIndex ];
        if ( objScoutPanel == null )
        {
            return -1;
        }

        // Returns -1 whenever the list, index, item or ScoutInfoPanel is missing.
        ScoutInfoPanel scoutInfoPanel = objScoutPanel.GetComponent< ScoutInfoPanel >();
        if ( scoutInfoPanel == null )
        {
            return -1;
        }

        return scoutInfoPanel._scoutId;
    }

    /// <summary>
    /// 現在クローズ画面に表示されているスカウトのデータを返す
    /// </summary>
    /// <returns></returns>
    public ScoutManAccessor GetSelectedScoutData( int offset = 0 )
    {
        if ( this._scoutDataDic == null )
        {
            return  null;
        }

        if ( this._listItemObjects == null || this._listItemObjects.Count == 0 )
        {
            return null;
        }

        int count   = this._listItemObjects.Count;
        // For offsets down to -count the result always lies in range. A smaller offset can go
        // negative, for example (0 + 5 - 7) % 5 = -2, which the check below turns into null.
        int pos     = ( this._selectedListItemIndex + count + offset ) % count;

        if ( pos >= count )
        {
            return null;
        }
        if ( pos < 0 )
        {
            return null;
        }

        GameObject objScoutPanel = this._listItemObjects[ pos ];
        if ( objScoutPanel == null )
        {
            return null;
        }

        // Returns null for an item that has no stored data.
        if ( this._scoutDataDic.ContainsKey( objScoutPanel ) == false )
        {
            return null;
        }
        
        return this._scoutDataDic[ objScoutPanel ];
    }   
}
