/*
 * Builds and shows a scrollable popup listing which players a given scout can give, grouped by
 * rarity and event. UpdateLabel looks up the scout record, sets the header title, clears old rows
 * and sends the scout id to one per-type builder. Each builder stacks cloned prefabs down
 * _objScrollContents, carrying a running Y offset through shared helpers, and returns the final
 * offset as the content height. UpdateLabel then sizes the grid cell and its collider from that
 * height. OnEnable shows the scroll area, fades its panel in and wires the close button; the
 * record lookup and grid reference come from the latest UpdateLabel call.
 */
using UnityEngine;
using System;
using PKSC;
using P31RestKit;
using System.Collections.Generic;
using System.Collections;
using ObdaFen;

// 情報表示用ポップアップクラス
public class ScoutLineupPopupInterface : MonoBehaviour
{
    /// <summary>
    /// _objScroll is switched on and off by HideContents and VisibleContents, and UpdateLabel puts
    /// its local position back to the first value it recorded.
    /// </summary>
    [Header("==== 動的オブジェクト ====")]
    //! テキストが表示されるエリア
    public GameObject _objScroll;
    /// <summary>
    /// Must carry a UILabel, which SetTitle overwrites with the scout name.
    /// </summary>
    public GameObject _objHeaderTitleLabel;
    /// <summary>
    /// Optional; when set, it must have an OnClickDelegate component, because OnEnable writes its
    /// handler without a null check.
    /// </summary>
    public GameObject _objCloseButton;
    /// <summary>
    /// Parent of every generated row; ClearContents destroys its children and DuplicateObject
    /// attaches new clones here.
    /// </summary>
    public GameObject _objScrollContents;
    [Header("==== 複製して使うオブジェクト ====")]
    public GameObject _sectionHeaderPrefab;
    /// <summary>
    /// Cloned for free text; its height comes from the "Label" child's localScale.y times
    /// relativeSize.y, not from a collider.
    /// </summary>
    public GameObject _leftAlignTextPrefab;
    public GameObject _rightAlignTextPrefab;
    /// <summary>
    /// One row holds two players: it needs "LeftLabel" and "RightLabel" children and a BoxCollider
    /// for the row height.
    /// </summary>
    public GameObject _playerListItemPrefab;
    /// <summary>
    /// Separator placed after each event block built from a disp dictionary; its collider height is
    /// added to the offset.
    /// </summary>
    public GameObject _separateDotLinePrefab;
    /// <summary>
    /// Rarity title objects chosen by CreateRareTypeSection; any child named "NewIcon" is destroyed
    /// after cloning.
    /// </summary>
    public GameObject _objRareSection_N;
    public GameObject _objRareSection_NPlus;
    public GameObject _objRareSection_R;
    public GameObject _objRareSection_RPlus;
    public GameObject _objRareSection_SR;
    public GameObject _objRareSection_SRPlus;
    /// <summary>
    /// Fixed combined rarity titles, used directly by the special (R/R+/SR) and bronze (R+/SR)
    /// builders instead of through CreateRareTypeSection.
    /// </summary>
    public GameObject _objRareSection_R_RPlus_SR;
    public GameObject _objRareSection_RPlus_SR;

    /// <summary>
    /// Assigned only inside UpdateLabel, so the context-menu reposition needs at least one
    /// UpdateLabel call first.
    /// </summary>
    UIGrid _grid;
    Dictionary<int,List<object>> _playerData;

    [Header("==== その他色合い ====")]
    public Color _eventLabelColor = new Color(205f/255f, 1f, 3f/255f);
    public Color _timeLabelColor = new Color(252f/255f, 1f, 0f/255f);
    public Color _newPlayerLabelColor = new Color(252f/255f, 1f, 0f/255f);

    /// <summary>
    /// Vector3.one marks "not recorded yet"; UpdateLabel replaces it with the scroll's real start
    /// position on its first call.
    /// </summary>
    Vector3 _defaultScrolPos = Vector3.one;

    /// <summary>
    /// Runs on every activation: shows the scroll area at once, then fades its panel from alpha 0
    /// to 1.
    /// </summary>
    void OnEnable()
    {
        VisibleContents();
        // The fade coroutine never calls its callback, so passing null is enough here.
        StartCoroutine(NextUpdateFrame(null));
        if(_objCloseButton != null)
        {
            // Uses = rather than +=, so enabling the popup again replaces the handler instead of
            // stacking copies.
            OnClickDelegate delegateComp = _objCloseButton.GetComponent<OnClickDelegate>();
            delegateComp.onClickEvent = (GameObject obj) => {
                HideContents();
                // Hides the scroll first, then hands this popup's own GameObject to the shared
                // UIControlBase transition coroutine, started on this component.
                StartCoroutine( SingletonMonoBehaviour<UIControlBase>.instance.startTransition(new GameObject[] { }, null, gameObject, false, false, false, false));
            };
        }
    }

    // Scorolを隠す
    public void HideContents()
    {
        // Only the scroll area is deactivated; the header and close button stay active.
        _objScroll.SetActive(false);
    }

    public void VisibleContents()
    {
        _objScroll.SetActive(true);
    }

    /// <summary>
    /// Adds a "reposition" entry to the component's inspector context menu, so the grid layout can
    /// be rerun by hand in the editor.
    /// </summary>
    [ContextMenu("reposition")]
    public void test()
    {
        _grid.Reposition();
    }

    // ラベルを現在の時間のものに変更
    public void UpdateLabel( int scout_id, Dictionary<string,object> jsonData)
    {
        // 初期座標を保存しておく
        if(_defaultScrolPos == Vector3.one)
        {
            // Recorded only once, so later calls can restore the original position even after the
            // user has scrolled.
            _defaultScrolPos = _objScroll.transform.localPosition;
        }

        // The scout table is keyed by the id as a string; the id needs an entry there, because
        // scout_name is read without a null check.
        ScoutManAccessor scout = (ScoutManAccessor)ArrayUtil.GetValueDictionary(DataControlBase.scout, scout_id.ToString());
    
        SetTitle(scout.scout_name);
        // Unity's Destroy takes effect at the end of the frame, so old rows live a little longer,
        // but new rows are placed by explicit Y and do not depend on them.
        ClearContents();

        // The returned height is the running Y offset after the last row, in the contents' local
        // units.
        float contentsHeight = UpdateContents(scout_id,jsonData);

        // ドローで基準にするPanel
        var scrolPanel = GameObjectExt.FindAndGetComponent<UIPanel>(gameObject, "Scroll");

        // 始点を変更する
        var clip = scrolPanel.clipRange;
        // NGUI clipRange holds center (x, y) and size (z, w); setting y to -w/2 puts the top of
        // the visible area at local 0. Example: w = 600 gives y = -300, showing 0 down to -600,
        // which matches rows placed at negative Y.
        clip.y = scrolPanel.clipRange.w * -0.5f;
        scrolPanel.clipRange = clip;
        // Puts the view back at the top of the list after the previous scout's scrolling.
        _objScroll.transform.localPosition = _defaultScrolPos;

        var grid = GameObjectExt.FindAndGetComponent<UIGrid>(gameObject, "Scroll/grid");
        Debug.Log("比較 : " + contentsHeight+", "+scrolPanel.clipRange.w);
        // The cell is never shorter than the view. Example: content 450 with view 600 gives 600;
        // content 900 gives 900.
        grid.cellHeight = Mathf.Max( contentsHeight, scrolPanel.clipRange.w);
        _grid = grid;

        // The collider on "Scroll/grid/item" covers the whole cell; a center of -cellHeight/2
        // makes it reach downward from the origin. Example: cellHeight 900 gives center y -450 and
        // size 900.
        var m_Collider = GameObjectExt.FindAndGetComponent<BoxCollider>(gameObject, "Scroll/grid/item");
        m_Collider.center = new Vector3(0,grid.cellHeight * -0.5f, 0);
        m_Collider.size = new Vector3(grid.cellWidth, grid.cellHeight, 1.0f);

        // 高さがビューよりも低い場合はコライダー無効
        if(grid.cellHeight <= scrolPanel.clipRange.w){
            m_Collider.enabled = false;
        }else{
            m_Collider.enabled = true;
        }

        // Leaves the scroll hidden; VisibleContents, called from OnEnable and from the fade
        // coroutine, shows it again.
        HideContents();
    }

    // 文字列のアニメーションを表現する
    private IEnumerator NextUpdateFrame(Action callback)
    {
        // Fade length in seconds, measured with Time.time from the moment the coroutine starts.
        float duration = 0.6f;
        float oldTime = Time.time;
        float nowTime = 0;
        float stA = 0;
        float edA = 1;
        var panel = GameObjectExt.FindAndGetComponent<UIPanel>(gameObject, "Scroll");
        // Alpha is set to 0 before the area becomes visible, so no frame shows it fully opaque
        // first.
        panel.alpha = 0;
        VisibleContents();

        // Each frame eases from stA by a change of (edA - stA) over duration. Example: at 0.3 s of
        // 0.6 s the cubic in-out curve gives 0.5.
        while( nowTime < duration){
            nowTime = Time.time - oldTime;
            panel.alpha = EaseUtil.CubicInOut(stA, edA - stA, nowTime, duration);            
            yield return null;
        }
        // The last frame's elapsed time can pass 0.6 s, so alpha is pinned to exactly 1 after the
        // loop.
        panel.alpha = 1;

        yield return null;
    }

    // ヘッダのタイトルが要求された時にかえす
    void SetTitle( string scoutName)
    {
        UILabel scoutLabel = _objHeaderTitleLabel.GetComponent<UILabel>();
        scoutLabel.text = scoutName;
    }

    // コンテンツのクリア
    void ClearContents()
    {
        // Destroys every current child of the contents container, both rows and labels moved there
        // from rows.
        foreach(Transform child in _objScrollContents.transform)
        {
            Destroy(child.gameObject);
        }
    }

    // スカウトの種類別に生成
    // contentsのHeithを返す
    float UpdateContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // Six scout ids get their own builder; any other id, unknown ones included, falls through
        // to the special-scout layout.
        if(scout_id == (int)SCOUT_TYPE.SCOUT_TYPE_NORMAL) {
            return UpdateNormalScoutContents(scout_id, jsonData);
        }else if( scout_id == (int)SCOUT_TYPE.SCOUT_TYPE_EVENT ) {    // 通常とイベント？並び順が違うのでイベントはこっち
            return UpdateEventScoutContents(scout_id, jsonData);
        }else if(scout_id == (int)SCOUT_TYPE.SCOUT_TYPE_BRONZE){
            return UpdateBronzeScoutContents(scout_id, jsonData);
        }else if(scout_id == (int)SCOUT_TYPE.SCOUT_TYPE_SILVER){
            return UpdateSilverScoutContents(scout_id, jsonData);
        }else if(scout_id == (int)SCOUT_TYPE.SCOUT_TYPE_BLACK){
            return UpdateBlackScoutContents(scout_id, jsonData);
        }else if(scout_id == (int)SCOUT_TYPE.SCOUT_TYPE_GOLD){
            return UpdateGoldScoutContents(scout_id, jsonData);
        }else {
            return UpdateSpecialScoutContents(scout_id, jsonData);
        }
    }

    // 通常スカウト
    float UpdateNormalScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        // Each element of "event" must be a Dictionary<string,object>; the typed foreach casts
        // each one and throws on any other type.
        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        // The offset grows only when both label components exist; the growth is the label's
        // printed height. Example: scale y 24 times relativeSize.y 3 adds 72.
        if(lang != null && sizeLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2013");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        // Moves the label out of its wrapper into the contents container and destroys the wrapper.
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;


        // Only entries whose event_id is zero or missing (read as 0) produce rows; each gets
        // rarity sections for the values 3, 2 and 1, in that order.
        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId > 0){
                // 通常のスカウトなので,基準は特別スカウトと同じだから,
                // eventは表示しなくなる
            }else{

                // スカッタ
                Dictionary<string,object> evnetDisp = ArrayUtil.GetValueDictionary(eventDic,"disp");

                // 表示割合のらインに
                List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");

                // 3が一番最初に表示する
                langLabelPosY = CreateRareTypeSection(3, langLabelPosY);
                // Keeps players whose "rare" equals 3, new ones first; each title/list pair is
                // followed by a 40-unit gap.
                var targetList = AssortPlayerListByRareType( eventLineup, 3);
                langLabelPosY = CreateLineupList(targetList, langLabelPosY);
                langLabelPosY += spaceHeight;

                // 2
                langLabelPosY = CreateRareTypeSection(2, langLabelPosY);
                targetList = AssortPlayerListByRareType( eventLineup,2);
                langLabelPosY = CreateLineupList(targetList, langLabelPosY);
                langLabelPosY += spaceHeight;

                // 1
                langLabelPosY = CreateRareTypeSection(1, langLabelPosY);
                targetList = AssortPlayerListByRareType( eventLineup,1);
                langLabelPosY = CreateLineupList(targetList, langLabelPosY);
                langLabelPosY += spaceHeight;

            }
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2011");
        // The warning block comes last, so its returned offset is the total content height.
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }

    // イベントスカウト
    float UpdateEventScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        // Event layout: an intro naming every running event, then the event blocks, then the
        // non-event entries.
        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        if(lang != null && sizeLabel != null){
            // This format is filled with one replacement text, the joined event titles built
            // below.
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2014");

            // 開催中のイベントを列挙する
            int eventNum = 0;
            string buffer = string.Empty;
            foreach(Dictionary<string,object> eventDic in eventList)
            {
                int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
                // Only entries with a positive event_id are named in the intro.
                if( eventId == 0){
                    continue;
                }

                // とりあえず""をつけて表示するだけ
                // スカッタ
                Dictionary<string,object> disp = ArrayUtil.GetValueDictionary(eventDic,"disp");
                // Puts a separator before every title except the first. Example: titles A and B
                // give "[A]、 [B]".
                if( eventNum > 0){
                    buffer += "、 ";
                }
                buffer += string.Format("[{0}]", ArrayUtil.GetValueString(disp, "title", string.Empty));
                eventNum++;
            }            
            lang._replaceTexts = new string[]{ buffer };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;


        // First pass: each positive-id event gets a full header from its disp data (title, detail,
        // dates, separator), then its SR players.
        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId == 0){
                continue;
            }

            // スカッタ
            Dictionary<string,object> disp = ArrayUtil.GetValueDictionary(eventDic,"disp");

            // 表示割合のらインに
            List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");

            // イベント用表示がある場合はそれを表示する
            langLabelPosY = CreateEventSction( disp, langLabelPosY);

            // 通常のスカウトの見た目にする
            List<object> targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SR);
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;
        }
        // Second pass: entries with id zero or below follow all events, under the generic header
        // from CreateNormalLineupSction.
        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId > 0){
                continue;
            }

            // スカッタ
            Dictionary<string,object> disp = ArrayUtil.GetValueDictionary(eventDic,"disp");

            // 表示割合のらインに
            List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");

            // SRみたいなヌーの
            langLabelPosY = CreateNormalLineupSction( disp, langLabelPosY);
            List<object> targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SR);
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2009");
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }

    // 特別スカウト
    float UpdateSpecialScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        // Special layout: intro, one fixed R/R+/SR title, then the SR players of each non-event
        // entry.
        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        if(lang != null && sizeLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2012");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;

        {
            // 表記がR・R+・SR決め打ちになるが特別スカウトはそれだけで行けるのでこれでOK
            createObj = DuplicateObject(_objRareSection_R_RPlus_SR, langLabelPosY);
            var boxCol = createObj.GetComponent<BoxCollider>();
            langLabelPosY += boxCol.size.y;
            var icon = GameObjectExt.FindObject(createObj, "NewIcon");
            if(icon != null){
                GameObject.Destroy( icon);
            }
            ChangeChildrenParent(createObj, _objScrollContents);
        }

        // Entries with a positive event_id are skipped, so only id zero or below adds players
        // here.
        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId > 0){
                continue;
            }

            // スカッタ
            Dictionary<string,object> disp = ArrayUtil.GetValueDictionary(eventDic,"disp");

            // 表示割合のらインに
            List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");

            // 見た目の関係でSRしか使わない
            List<object> targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SR);

            // レアリティ分け
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2010");
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }

    #region 他作品2016年冬イベントスカウト
    // 火のスカウトラインナップ表
    float UpdateBlackScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        // Black layout: intro, then for each non-event entry a title taken from the scout record's
        // description and its SR players.
        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        if(lang != null && sizeLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2015");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;

        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId > 0){
                continue;
            }

            // スカッタ
            Dictionary<string,object> evnetDisp = ArrayUtil.GetValueDictionary(eventDic,"disp");

            // 表示割合のらインに
            List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");
            // The scout record is looked up again for each entry; the string overload of
            // CreateEventSction builds only a title row, with no dates.
            ScoutManAccessor scout = (ScoutManAccessor)ArrayUtil.GetValueDictionary(DataControlBase.scout, scout_id.ToString());
            langLabelPosY = CreateEventSction( scout.description, langLabelPosY);

            List<object> targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SR);
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2010");
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }
    // 青スカウト　グラスト
    // 新規のみを色付き文字でマスクする
    float UpdateBronzeScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        // Bronze layout: for each non-event entry, a combined R+/SR title followed by a single
        // mixed list.
        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        if(lang != null && sizeLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2018");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;

        {
            foreach(Dictionary<string,object> eventDic in eventList)
            {
                int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
                if( eventId > 0){
                    continue;
                }

                // スカッタ
                Dictionary<string,object> evnetDisp = ArrayUtil.GetValueDictionary(eventDic,"disp");

                // 表示割合のらインに
                List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");
                // The title is cloned at the current offset, and its collider height is added once
                // NewIcon is gone.
                createObj = DuplicateObject(_objRareSection_RPlus_SR, langLabelPosY);
                var boxCol = createObj.GetComponent<BoxCollider>();
                var icon = GameObjectExt.FindObject(createObj, "NewIcon");
                if(icon != null){
                    GameObject.Destroy(icon);
                }
                langLabelPosY += boxCol.size.y;
                ChangeChildrenParent(createObj, _objScrollContents);

                // 新規のものを混ぜてならべる
                var targetList = AssortPlayerListForBronze( eventLineup, true);

                langLabelPosY = CreateLineupList(targetList, langLabelPosY);
                langLabelPosY += spaceHeight;
            }
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2010");
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }

    /// <summary>
    /// Silver layout: for each non-event entry, the section for value 6 with SRPlus players, then
    /// the section for value 5 with SR players.
    /// </summary>
    float UpdateSilverScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        if(lang != null && sizeLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2016");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;

        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId > 0){
                continue;
            }

            // スカッタ
            Dictionary<string,object> evnetDisp = ArrayUtil.GetValueDictionary(eventDic,"disp");

            // 表示割合のらインに
            List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");

            // SSR
            // とりあえずだがRはＡＲノーラだけなのでＳＳＲから開始している
            Debug.Log(langLabelPosY);
            // The two Debug.Log calls around this one print the offset before and after the
            // section title.
            langLabelPosY = CreateRareTypeSection(6, langLabelPosY);
            Debug.Log(langLabelPosY);
            var targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SRPlus);
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;

            //　SR
            // クリスマス以降
            langLabelPosY = CreateRareTypeSection(5, langLabelPosY);
            targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SR);
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2010");
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }
    /// <summary>
    /// Gold layout: like silver but only the section for value 6 with its SRPlus players, per
    /// non-event entry.
    /// </summary>
    float UpdateGoldScoutContents( int scout_id, Dictionary<string,object> jsonData)
    {
        // スペース
        float spaceHeight = 40f;
        // 左右の余白
        float marginSpace = 20f;

        // 現在の
        float langLabelPosY = marginSpace;

        List<object> eventList = ArrayUtil.GetValueList(jsonData,"event");

        // 現在開催しているイベントのb
        var createObj = DuplicateObject(_leftAlignTextPrefab, langLabelPosY);
        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var sizeLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");

        if(lang != null && sizeLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2017");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            langLabelPosY +=  sizeLabel.transform.localScale.y * sizeLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 一つ区画を挟む
        langLabelPosY += spaceHeight;

        foreach(Dictionary<string,object> eventDic in eventList)
        {
            int eventId = ArrayUtil.GetValueInt(eventDic,"event_id",0);
            if( eventId > 0){
                continue;
            }

            // スカッタ
            Dictionary<string,object> evnetDisp = ArrayUtil.GetValueDictionary(eventDic,"disp");

            // 表示割合のらインに
            List<object> eventLineup = ArrayUtil.GetValueList(eventDic,"lineup");

            // SSR
            // とりあえずだがRはＡＲノーラだけなのでＳＳＲから開始している
            langLabelPosY = CreateRareTypeSection(6, langLabelPosY);
            var targetList = AssortPlayerListByRareType( eventLineup, (int)RARE_TYPE.RARE_TYPE_SRPlus);
            langLabelPosY = CreateLineupList(targetList, langLabelPosY);
            langLabelPosY += spaceHeight;
        }

        // 注意書き
        string warning = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2010");
        langLabelPosY = CreateWarningSection( langLabelPosY, warning);

        return langLabelPosY; 
    }    

    #endregion


    // なぜか親子関係がおちていたのが原因＿
    void ChangeChildrenParent(GameObject fromParent, GameObject toParent)
    {
        // Children are gathered into a list first because changing their parent while walking
        // fromParent.transform would change the collection being walked.
        List<Transform> children = new List<Transform>();

        // なぜか移す前と後でLocalPositionが代わるので元素のポジションを変更
        foreach( Transform child in fromParent.transform)
        {
            if(child.parent != fromParent.transform){
                // 孫
                continue;
            }
            children.Add(child);
        }

        foreach(Transform child in children)
        {
            // Unity's Transform.parent setter keeps world position; the wrapper sits at (0, -posY)
            // with scale 1 under the contents container, so each child keeps its place on screen.
            child.parent = toParent.transform;
        }
        // The emptied wrapper is destroyed; callers must finish reading its components (such as
        // the collider size) before this call.
        Destroy(fromParent);
    }

    // イベント項目の生成
    float CreateEventSction(Dictionary<string,object> dispDic, float posY)
    {
        // Missing title or detail become empty strings; both dates are parsed from "yyyy-MM-dd
        // HH:mm:ss" text.
        string titleTxt = ArrayUtil.GetValueString(dispDic,"title",string.Empty);
        string detailTxt = ArrayUtil.GetValueString(dispDic,"detail",string.Empty);
        DateTime startDate = ArrayUtil.GetValueDateTime(dispDic,"start_date", "yyyy-MM-dd HH:mm:ss");
        DateTime endDate   = ArrayUtil.GetValueDateTime(dispDic,"end_date", "yyyy-MM-dd HH:mm:ss");

        // サブタイトル
        GameObject createObj = DuplicateObject( _sectionHeaderPrefab, posY);
        BoxCollider col = createObj.GetComponent<BoxCollider>();

        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var subTitleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj, "Label");
        if(lang != null && subTitleLabel != null){
            lang._labelTextFormat = titleTxt;
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            subTitleLabel.color = _eventLabelColor;
            // The offset grows by the header's collider height only when its label components were
            // found.
            posY += col.size.y;
        }

        // 変更日が近いのであればNewIconは外す
        var dif = GameTimeUtil.DiffNowDateTime(startDate);
        // The threshold 1*7*24*60*60 equals 604800, the number of seconds in seven days; above it
        // the NewIcon is removed, otherwise it stays.
        if( dif > 1*7*24*60*60) {
            var icon = GameObjectExt.FindObject(createObj, "NewIcon");
            if(icon != null){
                GameObject.Destroy(icon);
            }
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // とりあえずイベント名を表示する
        createObj = DuplicateObject(_leftAlignTextPrefab, posY);
        lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var titleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");
        if(lang != null && titleLabel != null){
            lang._labelTextFormat = detailTxt + "\n";
            lang._replaceTexts = new string[]{ };
            // Advances by the detail label's current printed height.
            posY +=  titleLabel.transform.localScale.y * titleLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // 開催期間
        createObj = DuplicateObject(_leftAlignTextPrefab, posY);
        lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var dateLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");
        if(lang != null && dateLabel != null){
            // Produces "start ~ end", both dates formatted as month/day hour:minute, tinted with
            // _timeLabelColor.
            lang._labelTextFormat = "{0} ~ {1}";
            lang._replaceTexts = new string[2];
            lang._replaceTexts[0] = startDate.ToString("MM/dd HH:mm");
            lang._replaceTexts[1] = endDate.ToString("MM/dd HH:mm");
            lang.ReplaceLabelText();
            dateLabel.color = _timeLabelColor;
            posY +=  dateLabel.transform.localScale.y * dateLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // The dot line closes the event block; its collider height is the last step added to the
        // returned offset.
        createObj = DuplicateObject(_separateDotLinePrefab, posY);
        col = createObj.GetComponent<BoxCollider>();
        posY += col.size.y;
        ChangeChildrenParent(createObj, _objScrollContents);
        return posY;
    }

    /// <summary>
    /// Title-only header: same look and color as the event header, but NewIcon is always removed
    /// and no detail, dates or separator follow.
    /// </summary>
    float CreateEventSction( string title, float posY)
    {
        // サブタイトル
        GameObject createObj = DuplicateObject( _sectionHeaderPrefab, posY);
        BoxCollider col = createObj.GetComponent<BoxCollider>();

        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var subTitleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj, "Label");
        if(lang != null && subTitleLabel != null){
            lang._labelTextFormat = title;
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            subTitleLabel.color = _eventLabelColor;
            posY += col.size.y;
        }
        var icon = GameObjectExt.FindObject(createObj, "NewIcon");
        if(icon != null){
            GameObject.Destroy(icon);
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        return posY;
    }

    // 通常項目の生成
    float CreateNormalLineupSction(Dictionary<string,object> dispDic, float posY)
    {
        // サブタイトル
        GameObject createObj = DuplicateObject( _sectionHeaderPrefab, posY);
        // Generic header for non-event entries: a white title from a fixed word key, then a text
        // row from a second word key.
        BoxCollider col = createObj.GetComponent<BoxCollider>();

        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var subTitleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj, "Label");
        if(lang != null && subTitleLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2006");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            subTitleLabel.color = Color.white;
            posY += col.size.y;
        }
        var icon = GameObjectExt.FindObject(createObj, "NewIcon");
        if(icon != null){
            GameObject.Destroy(icon);
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        // とりあえず新規と表示する
        createObj = DuplicateObject(_leftAlignTextPrefab, posY);
        lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var titleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");
        if(lang != null && titleLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2007") + "\n";
            lang._replaceTexts = new string[]{ };
            posY +=  titleLabel.transform.localScale.y * titleLabel.relativeSize.y;
        }
        ChangeChildrenParent(createObj, _objScrollContents);

        return posY;        
    }

    // レアリティ項目
    float CreateRareTypeSection( int rare, float posY)
    {
        // Maps a rarity value to its title prefab; any value not listed, including unknown ones,
        // uses the N prefab through the shared default label.
        GameObject createObj;
        BoxCollider col = null;
        switch(rare)
        {
            case (int)RARE_TYPE.RARE_TYPE_N:
            default:
                // サブタイトル
                createObj = DuplicateObject( _objRareSection_N, posY);
                col = createObj.GetComponent<BoxCollider>();
                break;
            case (int)RARE_TYPE.RARE_TYPE_NPlus:
                // サブタイトル
                createObj = DuplicateObject( _objRareSection_NPlus, posY);
                col = createObj.GetComponent<BoxCollider>();
                break;
            case (int)RARE_TYPE.RARE_TYPE_R:
                // サブタイトル
                createObj = DuplicateObject( _objRareSection_R, posY);
                col = createObj.GetComponent<BoxCollider>();
                break;
            case (int)RARE_TYPE.RARE_TYPE_RPlus:
                // サブタイトル
                createObj = DuplicateObject( _objRareSection_RPlus, posY);
                col = createObj.GetComponent<BoxCollider>();
                break;
            case (int)RARE_TYPE.RARE_TYPE_SR:
                // サブタイトル
                createObj = DuplicateObject( _objRareSection_SR, posY);
                col = createObj.GetComponent<BoxCollider>();
                break;
            case (int)RARE_TYPE.RARE_TYPE_SRPlus:
                // サブタイトル
                createObj = DuplicateObject( _objRareSection_SRPlus, posY);
                col = createObj.GetComponent<BoxCollider>();
                break;
        }
        var icon = GameObjectExt.FindObject(createObj, "NewIcon");
        if(icon != null){
            GameObject.Destroy(icon);
        }
        // The title's collider height sets the step, so every rarity prefab needs a BoxCollider.
        posY += col.size.y;
        ChangeChildrenParent(createObj, _objScrollContents);

        return posY;
    }

    // ラインアップの生成
    float CreateLineupList( List<object> lineup, float posY)
    {
        GameObject objNow = null;
        BoxCollider col = null;

        // インデックスを切り分けるための変数
        GameObject[] itemsObj = new GameObject[2]{ null, null};
        // Starting at -1 makes the first increment give 0, so the first player lands on the left.
        int cnt = -1;
        foreach( Dictionary<string,object> player in lineup)
        {
            cnt++;

            UILabel subTitleLabel = null;
            ReplaceLocalizeLabelText lang = null;

            if( cnt%2 == 0){ // 左側
                objNow = DuplicateObject( _playerListItemPrefab, posY);
                subTitleLabel = GameObjectExt.FindAndGetComponent<UILabel>(objNow, "LeftLabel");
                lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(objNow,"LeftLabel");
                col = objNow.GetComponent<BoxCollider>();
                posY += col.size.y;
            }else{ // 右
                // objNow still refers to the row made for the previous even position, which is
                // always set, since position 1 follows 0.
                subTitleLabel = GameObjectExt.FindAndGetComponent<UILabel>(objNow, "RightLabel");
                lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(objNow,"RightLabel");
            }
            if(subTitleLabel != null){
                string playerName = ArrayUtil.GetValueString(player,"display_name",string.Empty);
                int rare = ArrayUtil.GetValueInt(player,"rare",0);
                int new_flg = ArrayUtil.GetValueInt(player,"new_flg",0);

                // 値入力
                lang._labelTextFormat = playerName;
                lang.ReplaceLabelText();
                // Players with new_flg above zero get _newPlayerLabelColor; zero, missing or
                // negative flags stay white.
                subTitleLabel.color = new_flg > 0 ? _newPlayerLabelColor : Color.white;
                // Moves just this label up to the row's parent, the contents container; the row
                // object itself stays there with its collider.
                subTitleLabel.transform.parent = objNow.transform.parent;
            }
        }
        return posY;
    }

    // 警告系統の生成
    float CreateWarningSection( float posY, string text)
    {
        // サブタイトル
        GameObject createObj = DuplicateObject( _sectionHeaderPrefab, posY);
        // Builds a white header from a fixed word key and then a text row holding the given
        // warning text, returning the offset after both.
        BoxCollider col = createObj.GetComponent<BoxCollider>();

        var lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var subTitleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj, "Label");
        if(lang != null && subTitleLabel != null){
            lang._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord( "2008");
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            subTitleLabel.color = Color.white;
            posY += col.size.y;
        }
        var icon = GameObjectExt.FindObject(createObj, "NewIcon");
        if(icon != null){
            GameObject.Destroy(icon);
        }

        createObj = DuplicateObject( _leftAlignTextPrefab, posY);
        lang = GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(createObj, "Label");
        var titleLabel = GameObjectExt.FindAndGetComponent<UILabel>(createObj,"Label");
        if(lang != null && titleLabel != null){
            lang._labelTextFormat = text;
            lang._replaceTexts = new string[]{ };
            lang.ReplaceLabelText();
            posY +=  titleLabel.transform.localScale.y * titleLabel.relativeSize.y;
        }
        return posY;
    }

    // 最上位の親オブジェクトを複製して返す
    GameObject DuplicateObject( GameObject duplicateSrcObj, float positionY)
    {
        // Clones the prefab under the contents container; a local y of -positionY makes rows grow
        // downward. Example: positionY 100 gives local y -100.
        var createObj = Instantiate( duplicateSrcObj) as GameObject;
        createObj.transform.parent = _objScrollContents.transform;
        createObj.transform.localPosition = new Vector3( 0, -positionY, 0);
        // Scale is reset to 1 after parenting, so the clone's size does not depend on the
        // container's scale.
        createObj.transform.localScale = Vector3.one;
        return createObj;
    }

    // キャラを戦力とレアリティ順に並び変える
    Dictionary<int,List<object>> AssortPlayerList( List<object> lineupList)
    {
        // 個別に持たせておく
        var outDic = new Dictionary<int, List<object>>();
        // One bucket for each of the six rarity values; a "rare" value outside them makes the
        // indexer outDic[rare] throw KeyNotFoundException.
        outDic.Add( (int)RARE_TYPE.RARE_TYPE_N, new List<object>());
        outDic.Add( (int)RARE_TYPE.RARE_TYPE_NPlus, new List<object>());
        outDic.Add( (int)RARE_TYPE.RARE_TYPE_R, new List<object>());
        outDic.Add( (int)RARE_TYPE.RARE_TYPE_RPlus, new List<object>());
        outDic.Add( (int)RARE_TYPE.RARE_TYPE_SR, new List<object>());
        outDic.Add( (int)RARE_TYPE.RARE_TYPE_SRPlus, new List<object>());

        // 1.新規登録カードの登録
        foreach( object listObj in lineupList)
        {
            Dictionary<string,object> player = listObj as Dictionary<string,object>;
            if( player == null){
                continue;
            }
            int rare = ArrayUtil.GetValueInt(player,"rare", 0);
            if(rare == 0){
                continue;
            }
            int new_flg = ArrayUtil.GetValueInt(player,"new_flg", 0);
            if(new_flg == 0){
                continue;
            }
            outDic[rare].Add(player);
        }

        // 2.それ以外
        foreach( object listObj in lineupList)
        {
            Dictionary<string,object> player = listObj as Dictionary<string,object>;
            if( player == null){
                continue;
            }
            int rare = ArrayUtil.GetValueInt(player,"rare", 0);
            if(rare == 0){
                continue;
            }
            int new_flg = ArrayUtil.GetValueInt(player,"new_flg", 0);
            if(new_flg != 0){
                continue;
            }
            outDic[rare].Add(player);
        }
        return outDic;
    }

    // キャラをレアリティ別に分類する
     List<object> AssortPlayerListByRareType( List<object> lineupList, int rareType, bool newFlagSort = true)
    {
        // Keeps entries whose "rare" equals rareType. With newFlagSort (the default), new_flg
        // above zero goes first and the rest after, each in input order. Example: [A(SR, 0), B(R,
        // 1), C(SR, 1)] with SR gives [C, A].
        if(newFlagSort == true)
        {
            // 個別に持たせておく
            var outListNewFlag = new List<object>();
            var outList = new List<object>();

            // 1.新規登録カードの登録
            foreach( object listObj in lineupList)
            {
                Dictionary<string,object> player = listObj as Dictionary<string,object>;
                if( player == null){
                    continue;
                }
                int rareBuff = ArrayUtil.GetValueInt(player,"rare", 0);
                if(rareBuff == 0){
                    continue;
                }
                if(rareBuff != rareType){
                    continue;
                }
                int new_flg = ArrayUtil.GetValueInt(player,"new_flg", 0);
                if( new_flg > 0){
                    outListNewFlag.Add(player);
                } else {
                    outList.Add(player);
                }
            }
            // Copies the new entries, then appends the regular ones to make the combined result.
            var outListAll = new List<object>(outListNewFlag);
            outListAll.AddRange(outList);
            return outListAll;
        } else {
            // Without sorting, matching entries keep their input order exactly.
            var outList = new List<object>();
            // 1.新規登録カードの登録
            foreach( object listObj in lineupList)
            {
                Dictionary<string,object> player = listObj as Dictionary<string,object>;
                if( player == null){
                    continue;
                }
                int rareBuff = ArrayUtil.GetValueInt(player,"rare", 0);
                if(rareBuff == 0){
                    continue;
                }
                if(rareBuff != rareType){
                    continue;
                }
                outList.Add(player);
            }
            return outList;
        }
    }

    // グラスト用
     List<object> AssortPlayerListForBronze( List<object> lineupList, bool newFlagSort = true)
    {
        // Same two-group order as AssortPlayerListByRareType, but accepts both SR and R+ entries
        // in one list.
        if(newFlagSort == true)
        {
            // 個別に持たせておく
            var outListNewFlag = new List<object>();
            var outList = new List<object>();

            // 1.新規登録カードの登録
            foreach( object listObj in lineupList)
            {
                Dictionary<string,object> player = listObj as Dictionary<string,object>;
                if( player == null){
                    continue;
                }
                int rareBuff = ArrayUtil.GetValueInt(player,"rare", 0);
                if(rareBuff == 0){
                    continue;
                }

                // SRかR＋のみがReturn
                switch(rareBuff)
                {
                    case (int)RARE_TYPE.RARE_TYPE_SR:
                    case (int)RARE_TYPE.RARE_TYPE_RPlus:
                        {
                            // break only leaves the switch, so SR and R+ go on to the new_flg
                            // check; the default continue skips every other rarity.
                            break;
                        }
                    default:
                        continue;
                }

                int new_flg = ArrayUtil.GetValueInt(player,"new_flg", 0);
                if( new_flg > 0){
                    outListNewFlag.Add(player);
                } else {
                    outList.Add(player);
                }
            }
            var outListAll = new List<object>(outListNewFlag);
            outListAll.AddRange(outList);
            return outListAll;
        } else {
            var outList = new List<object>();
            // 1.新規登録カードの登録
            foreach( object listObj in lineupList)
            {
                Dictionary<string,object> player = listObj as Dictionary<string,object>;
                if( player == null){
                    continue;
                }
                int rareBuff = ArrayUtil.GetValueInt(player,"rare", 0);
                if(rareBuff == 0){
                    continue;
                }

                // SRかR＋のみがReturn
                switch(rareBuff)
                {
                    case (int)RARE_TYPE.RARE_TYPE_SR:
                    case (int)RARE_TYPE.RARE_TYPE_RPlus:
                        break;
                    default:
                        continue;
                }
                outList.Add(player);
            }
            return outList;
        }
    }    

    // 同じレアリティがならんで
    List<object> AssortPlayerListByNewFlag( List<object> lineupListAll)
    {
        // Groups first by rarity through AssortPlayerList, then flattens in two passes: every new
        // entry across all groups, then every regular one, following the order Values yields the
        // groups.
        var lineupList = AssortPlayerList(lineupListAll);

        var outList = new List<object>();
        foreach( List<object> value in lineupList.Values)
        {
            foreach(object listObj in value)
            {
                Dictionary<string,object> player = listObj as Dictionary<string,object>;
                if( player == null){
                    continue;
                }
                int rare = ArrayUtil.GetValueInt(player,"rare", 0);
                if(rare == 0){
                    continue;
                }
                int new_flg = ArrayUtil.GetValueInt(player,"new_flg", 0);
                // Zero is regular here; any other value, negative included, counts as new in this
                // pass.
                if(new_flg == 0){
                    continue;
                }
                outList.Add(player);
            }
        }

        foreach( List<object> value in lineupList.Values)
        {
            foreach(object listObj in value)
            {
                Dictionary<string,object> player = listObj as Dictionary<string,object>;
                if( player == null){
                    continue;
                }
                int rare = ArrayUtil.GetValueInt(player,"rare", 0);
                if(rare == 0){
                    continue;
                }
                int new_flg = ArrayUtil.GetValueInt(player,"new_flg", 0);
                // The second pass takes only new_flg exactly 0, so each entry lands in exactly one
                // of the two passes.
                if(new_flg != 0){
                    continue;
                }
                outList.Add(player);
            }
        }
        return outList;
    }
}
