/*
 * Shows one scout's pickup players as a paged, animated panel. Assigning scoutData parses the
 * server dictionary into two lists: pickup player records and their matching master records. Init
 * fills the scout buttons and the badge from user and event data. Every page change, whether from
 * the prev/next buttons or AutoChangeCoroutine, goes through OnChangePickup, which stops any
 * running change and then plays an optional exit step and an enter step. _coroutineMgr holds the
 * change, enter, exit and auto-change coroutines, while _changePickupCoroutineMgr holds the
 * per-element animations of the current page. _pickupState tells the next change whether an exit
 * step is needed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ObdaFen;

public class ScoutInfoPanel : MonoBehaviour
{
    /// <summary>
    /// The getter hands out the stored accessor as a dictionary. The setter casts whatever
    /// dictionary it receives to ScoutManAccessor and parses it at once, so _scoutId, both pickup
    /// lists and _pageMax are rebuilt on every assignment. OnEnable only starts showing pages when
    /// this has been set.
    /// </summary>
    public Dictionary<string, object> scoutData { get { return _scoutData;  } set { _scoutData = (ScoutManAccessor)value; ParseScoutData(_scoutData); } } //スカウト情報
    protected ScoutManAccessor _scoutData;  //スカウト情報
    
    private const string DEFAULT_PLAYER_SPRITE_NAME = "9999_01";
    public int              _scoutId;
    /// <summary>
    /// Seconds between automatic page changes. It is also the divisor in GetAutoChangeProgress, so
    /// the inspector range keeps it from being zero.
    /// </summary>
    [Range(1,10)] public float _changePickupIntervalTime =3f;   //ピックアップ自動切り替え間隔

    /// <summary>
    /// Scale of the whole panel when the distance value is 0. _farScaling is the scale at value 1,
    /// and OnUpdateDistanceAnimation interpolates between the two.
    /// </summary>
    public float            _centerScaling;      //スケール倍率
    public float            _farScaling;         //スケール倍率
    /// <summary>
    /// Alpha given to _distanceAlphaFadeObjects at distance 0. _farBodyAlpha is the alpha at
    /// distance 1.
    /// </summary>
    public float            _centerBodyAlpha;      //bodyのalpha値
    public float            _farBodyAlpha;         //bodyのalpha値

    /// <summary>
    /// Colour fields for stat labels; GetParamColor returns the static
    /// COLOR_PARAM_NORMAL/COLOR_PARAM_STRONG values directly, not these fields.
    /// </summary>
    public Color            _playerParamColor = COLOR_PARAM_NORMAL;
    public Color            _playerParamColorSp = COLOR_PARAM_STRONG;

    // ステータスフィールドのオブジェクト
    [Header("==== 各種ラベルオブジェクト ====")]
    public GameObject       _objPageLabel;            //現在表示中のPickupPlayer数ラベルオブジェクト
    /// <summary>
    /// The page label shows the 1-based current page and this label shows _pageMax, both written by
    /// EnterPickupAnimation.
    /// </summary>
    public GameObject       _objPageMaxLabel;         //PickupPlayer最大数ラベルオブジェクト
    public GameObject       _objAtkValueLabel;        //攻撃力ラベルオブジェクト
    public GameObject       _objDefValueLabel;        //守備力ラベルオブジェクト
    public GameObject       _objSpValueLabel;         //特技力ラベルオブジェクト
    public GameObject       _objShinValueLabel;       //精神力ラベルオブジェクト
    public GameObject       _objGiValueLabel;         //技巧力ラベルオブジェクト
    public GameObject       _objTaiValueLabel;        //体力ラベルオブジェクト
    public GameObject       _objPlayerNameLabel;      //選手名ラベルオブジェクト
    public GameObject       _objPositionLabel;        //選手のポジションラベルオブジェクト
    public GameObject       _objCostLabel;            //選手のコストラベルオブジェクト
    /// <summary>
    /// These labels show the 1-based numbers of the neighbouring pages, wrapping around at both
    /// ends.
    /// </summary>
    public GameObject       _objPrevPageNumLabel;     //1個前のPageの番号
    public GameObject       _objNextPageNumLabel;     //1個後のPageの番号


    [Header("==== グラフパラメータのボーンオブジェクト ====")]
    public GameObject       _objAtkGraphBone;         //攻撃力グラフボーンオブジェクト
    public GameObject       _objDefGraphBone;         //守備力グラフボーンオブジェクト
    public GameObject       _objSpGraphBone;          //特技力グラフボーンオブジェクト
    public GameObject       _objShinGraphBone;        //精神力グラフボーンオブジェクト
    public GameObject       _objGiGraphBone;          //技巧力グラフボーンオブジェクト
    public GameObject       _objTaiGraphBone;         //体力グラフボーンオブジェクト
    /// <summary>
    /// Shown by InitHexGraphAnimation when the hexagon animation starts.
    /// </summary>
    public GameObject       _objHexGraph;             //六角形グラフオブジェクト

    // ピックアップの色んな可変要素のオブジェクト
    [Header("==== その他可変UI ====")]
    public GameObject       _objPlayerImage;          //選手画像オブジェクト  ※スタンド変更にチェンジ
    public GameObject       _objPlayerStand;          //スタンドオブジェクト
    public GameObject       _objPlayerSpecialStandPanel;//フェードもある特別スタンド用オブジェクト
    public GameObject       _objNewIcon;              //NEWアイコンオブジェクト
    /// <summary>
    /// Update sets this gauge's x scale to the auto-change progress times the background's x scale,
    /// and places the light at the gauge's end.
    /// </summary>
    public GameObject       _objChangeGauge;          //チェンジまでのゲージオブジェクト
    public GameObject       _objChangeGaugeBG;        //チェンジまでのゲージ背景オブジェクト
    public GameObject       _objChangeGaugeLight;     //チェンジまでのゲージ光エフェクトオブジェクト
    /// <summary>
    /// Init picks one of three badge sprites from the event's continuity count, or hides the badge
    /// when the scout has no event data.
    /// </summary>
    public GameObject       _objMultiScoutBadge;      //連続回数バッジオブジェクト

    [Header("==== スカウト開始ボタン( 単発ONLY用 / 20連用 ) ====")]
    public GameObject       _objSingleScoutButton;
    public GameObject       _objMultipleScoutButton;

    [Header("==== 初期表示で非表示にするオブジェクトのリスト ====")]
    public List<GameObject> _initHideList;  //初期表示で非表示にするオブジェクト一覧

    [Header("==== パネルの位置に応じてフェードするオブジェクトのリスト ====")]
    public List<GameObject> _distanceAlphaFadeObjects;  //パネル上の位置に応じてフェードするオブジェクトのリスト
    
    public enum ScoutConsumType {
        SP = 0,         //SP消費
        FC,             //FC消費
        TICKET,         //チケット消費
    }

    /// <summary>
    /// Pickup player records, one per non-"m_player" key under "player", in dictionary key order.
    /// </summary>
    protected List<Dictionary<string, object>> _pickupPlayerList = null;  //ピックアップ選手たち
    /// <summary>
    /// Master records from the "m_player" list, kept in that list's order, filtered to players
    /// whose id appears in _pickupPlayerList. Its count sets _pageMax.
    /// </summary>
    protected List<MPlayerAccessor> _pickupMPlayerList = null;      //ピックアップ選手たち

    // ---- Fitポジション用オブジェクト ----
    private static Color COLOR_FIT_LV0 = new Color(102/255f, 198 / 255f, 17 / 255f, 0.35f);
    private static Color COLOR_FIT_LV1 = new Color(214 / 255f, 196 / 255f, 0 / 255f, 0.4f);
    private static Color COLOR_FIT_LV2 = new Color(255 / 255f, 183/255f, 0/255f, 0.4f);
    private static Color COLOR_FIT_LV3 = new Color(255 / 255f, 142/255f, 0/255f, 0.4f);
    private static Color COLOR_FIT_LV4 = new Color(255 / 255f, 64/255f, 0/255f, 0.4f);
    private static Color COLOR_FIT_LV5 = new Color(235 / 255f, 18 / 255f, 18 / 255f, 0.4f);
    private static Color COLOR_PARAM_NORMAL = new Color(117/255f,200/255f,219/255f);
    private static Color COLOR_PARAM_STRONG = new Color(216/255f,255/255f,0/255f);

    [Header("==== Fitポジションオブジェクト ====")]
    public Color[]          _fitAreaColorLv = new Color[6]{COLOR_FIT_LV0,COLOR_FIT_LV1,COLOR_FIT_LV2,COLOR_FIT_LV3,COLOR_FIT_LV4,COLOR_FIT_LV5}; //適正エリア緑色の濃さ
    /// <summary>
    /// UpdateFitAreaColor returns without changing anything when this array holds fewer than 13
    /// entries.
    /// </summary>
    public GameObject[]     _objFitPosition = new GameObject[13]; //適正エリアオブジェクト
    /// <summary>
    /// Target colour per fit-area object, filled by UpdateFitAreaColor and then faded in by
    /// StartFitAreaAnimation at the same index.
    /// </summary>
    private Color[]         _fitAreaColors = new Color[13]; //適正エリア色
    /// <summary>
    /// Shown on the first and third frames of each fit-area animation, alternating with fully
    /// transparent white, before the fade-in starts.
    /// </summary>
    public Color            _fitAreaFlashColor = new Color(1f, 1f, 1f, 0.5f);   //点滅色

    // チェンジまでの時間保持用
    private float _changePickupOldTime;
    /// <summary>
    /// Holds the page-change coroutine, the enter and exit steps, and the auto-change loop, each
    /// tracked in its own field so it can be stopped alone.
    /// </summary>
    private ObdaFen.Thread.CoroutineList _coroutineMgr;      //コルーチン管理用
    /// <summary>
    /// Holds the per-element animations started by EnterPickupAnimation. It is cleared whenever a
    /// new enter starts or a change is forced to stop.
    /// </summary>
    private ObdaFen.Thread.CoroutineList _changePickupCoroutineMgr;  //ピックアップチェンジコルーチン管理用

    /// <summary>
    /// Zero-based index into both pickup lists.
    /// </summary>
    private int _nowPageNum;    //現在のPAGE数
    /// <summary>
    /// Number of pages, set from _pickupMPlayerList.Count. It is used as the modulus for every page
    /// step, so a page change expects ParseScoutData to have produced at least one master record.
    /// </summary>
    private int _pageMax;       //最大PAGE数
    
    // ピックアップ切り替えのアニメーションの実行状態
    public enum PickupStateEnum{
        Ready=0,    //準備完了
        EnterAnimation, //入場アニメーション中
        Waiting,    //入場完了して、切り替え可能かアニメーション中
        ExitAnimation   //退場アニメーション中
    }
    /// <summary>
    /// Ready means nothing is shown. EnterAnimation is set while elements are being started.
    /// Waiting is set once all of them are started, even though they may still be running.
    /// ExitAnimation is set while the page is being hidden.
    /// </summary>
    private PickupStateEnum _pickupState = PickupStateEnum.Ready;   //ピックアップアニメーションの状態


    // --- 各種コルーチン ----
    private IEnumerator _autoChangePickupCoroutine = null;      //自動切り替えコルーチン
    private IEnumerator _changeAnimationCoroutine = null;       //切り替え動作全体用コルーチン
    private IEnumerator _enterPickupAnimationCoroutine = null;  //入場アニメーションコルーチン
    private IEnumerator _exitPickupAnimationCoroutine = null;   //退場アニメーションコルーチン

    /// <summary>
    /// Position of each label as captured by the first Init call. InitTypewriterAnimation moves
    /// each label back to this position before it types again.
    /// </summary>
    protected Dictionary<GameObject, Vector3> _initLabelPositonDic; //初期位置

    // --- アニメーション用 ----
    [Header("==== 各種アニメーションのタイミング ====")]
    [Range(0.01f, 0.1f)] public float _typewriterAnimationSpeed = 0.1f; //パラメータ：タイプライターアニメーションスピード

    public AnimationInfo _animPlayerNameLabel = new AnimationInfo();    //選手名タイプライターアニメーション
    public AnimationInfo _animPositionLabel = new AnimationInfo();      //ポジションタイプライターアニメーション
    public AnimationInfo _animCostLabel = new AnimationInfo();          //コストタイプライターアニメーション
    public AnimationInfo _animPlayerImage = new AnimationInfo();        //プレイヤー画像のアニメーション
    public AnimationInfo _animHexGraph = new AnimationInfo();           //ヘキサグラフのアニメーション
    /// <summary>
    /// Read by index 0 to 5 in EnterPickupAnimation, so this list needs at least six entries.
    /// </summary>
    public List<AnimationInfo> _animStatusValueLabels = new List<AnimationInfo>(); //ステータス値タイプライターアニメーション
    /// <summary>
    /// One animation per fit-area object. Entry i drives _objFitPosition[i], so this list must not
    /// be longer than that array.
    /// </summary>
    public List<AnimationInfo> _animFitAreas = new List<AnimationInfo>();          //適正箇所のアニメーション
    /// <summary>
    /// Full text of each label for the typewriter effect. It is recreated at each enter, and
    /// SetText adds to it with Add, so each label may be set only once per page.
    /// </summary>
    protected Dictionary<GameObject, string> _typewriterStringDic;        //タイプライターで表示するセリフ情報

    /// <summary>
    /// Starts at -1 so the first distance callback is never skipped, assuming distance values run
    /// from 0 to 1 as the code below treats them.
    /// </summary>
    private float _oldValue = -1;    //前回のValue

     //初期化
    private void Awake()
    {
        // Starts the auto-change clock so GetAutoChangeProgress has a base before any timer reset.
        _changePickupOldTime = Time.time;
        _coroutineMgr = new ObdaFen.Thread.CoroutineList(this);
        _changePickupCoroutineMgr = new ObdaFen.Thread.CoroutineList(this);
    }

    // 毎フレーム呼び出し
    private void Update()
    {
        // The gauge, its background and its light are used together. A gauge without a background
        // or light would fail here.
        if (_objChangeGauge != null)
        {
            Vector3 scale = _objChangeGauge.transform.localScale;
            // For example, with progress 0.25 and a background x scale of 400, the gauge x scale
            // becomes 100.
            scale.x = this.GetAutoChangeProgress() * _objChangeGaugeBG.transform.localScale.x;
            _objChangeGauge.transform.localScale = scale;

            Vector3 lightPos = _objChangeGauge.transform.localPosition;
            // The light is placed at the gauge's position plus its scaled width, at the right end
            // of the bar, which assumes the gauge grows to the right from its origin.
            lightPos.x += scale.x;
            _objChangeGaugeLight.transform.localPosition = lightPos;
        }
    }



    // 毎フレーム呼び出しのアニメーション
    private void OnUpdateDistanceAnimation(float value)
    {
        // Returns early when the distance has not changed, so scale and alpha are not rewritten
        // every frame.
        if (value == _oldValue)
        {
            return;
        }
        _oldValue = value;

        // ---------- 拡大 ----------
        float scaling = _centerScaling + value * (_farScaling - _centerScaling);     //拡大率を第二引数の距離を0(中央)～1(最大)にして、その割合で拡大率を決定
        // Z scale stays at 1, and only x and y follow the distance.
        transform.localScale = new Vector3(scaling, scaling, 1);    //倍率

        // ---------- 透明度 ----------
        float bodyAlpha = _centerBodyAlpha + value * (_farBodyAlpha - _centerBodyAlpha);     //距離を0(中央)～1(最大)にして、その割合で透明度を決定

        // --- スクロールView内のオブジェクトのみアルファ値を変える ---
        foreach(GameObject go in _distanceAlphaFadeObjects)
        {
            // A UIPanel is checked first, so an object with both a panel and a widget has only its
            // panel alpha changed.
            UIPanel pn = go.GetComponent<UIPanel>();
            if (pn != null)
            {
                pn.alpha = bodyAlpha;
                continue;
            }

            UIWidget wg = go.GetComponent<UIWidget>();
            if (wg != null)
            {
                wg.alpha = bodyAlpha;
                continue;
            }

            // Objects with only a MeshRenderer get no alpha change.
            MeshRenderer mr = go.GetComponent<MeshRenderer>();
            if (mr != null)
            {
                continue;
            }
        }
    }

    private void OnEnable()
    {
        // Hides the listed objects before any page is drawn, so a re-enabled panel never shows the
        // previous page's contents.
        InitPickupView();

        _nowPageNum = 0;
        _pickupState = PickupStateEnum.Ready;
        // Without scout data there are no pickup lists to index, so the panel stays hidden.
        if (_scoutData == null) { return;  }
        this.OnChangePickup(_nowPageNum);
    }

    //さらに非表示になった時にもフラグと数値をリセット
    private void OnDisable() {
        
        // Resetting the page and state here means the next OnEnable starts again from page 0 with
        // no exit step.
        _nowPageNum = 0;
        _pickupState = PickupStateEnum.Ready;

        // Each manager is created here if missing, so the stop calls below can always run.
        if (_coroutineMgr == null)
        {
            _coroutineMgr = new ObdaFen.Thread.CoroutineList(this);
        }
        this._coroutineMgr.RemoveAllWithStopCoroutine();

        if (this._changePickupCoroutineMgr == null) { this._changePickupCoroutineMgr = new ObdaFen.Thread.CoroutineList(this); }
        this._changePickupCoroutineMgr.RemoveAllWithStopCoroutine();

        // The handles are cleared along with the managers, so later null checks don't try to stop
        // coroutines that are already gone.
        _autoChangePickupCoroutine = null;      //自動切り替えコルーチン
        _changeAnimationCoroutine = null;       //切り替え動作全体用コルーチン
        _enterPickupAnimationCoroutine = null;  //入場アニメーションコルーチン
        _exitPickupAnimationCoroutine = null;   //退場アニメーションコルーチン
    }

    /// <summary>
    /// 初期化関数
    /// </summary>
    public void Init()
    {
        // Friend points from the user data. The multiple-button path divides these by the event's
        // fc_cost to get how many scouts can be afforded.
        int NowFriendPoint = ObdaFen.ArrayUtil.GetValueInt(DataControlBase.user, "fb_point");

        //距離で反対座標のものにアクション情報入口
        DistanceAction dAction = GetComponent<DistanceAction>();
        if (dAction != null)
        {
            // Registers the distance callback that drives scaling and fading. Without a
            // DistanceAction component the panel keeps its own scale.
            dAction._onUpdateDistance = OnUpdateDistanceAnimation;
        }


        // --- 初期位置 ---
        if (_initLabelPositonDic == null)
        {
            // Filled once only. Later Init calls keep the positions captured the first time, and
            // every listed label must be assigned, because Add reads each transform.
            _initLabelPositonDic = new Dictionary<GameObject,Vector3>();
            _initLabelPositonDic.Add(_objAtkValueLabel,         _objAtkValueLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objDefValueLabel,         _objDefValueLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objSpValueLabel,          _objSpValueLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objShinValueLabel,        _objShinValueLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objGiValueLabel,          _objGiValueLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objTaiValueLabel,         _objTaiValueLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objPlayerNameLabel,       _objPlayerNameLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objCostLabel,             _objCostLabel.transform.localPosition);
            _initLabelPositonDic.Add(_objPositionLabel,         _objPositionLabel.transform.localPosition);
        }


        int scoutId = _scoutId;
        // Only the second event lookup below uses this remapped id; the badge and the first lookup
        // use _scoutId unchanged.
        if (scoutId == 9) scoutId = 3;

        Dictionary<string, object> _tmpdic = SingletonMonoBehaviour<ScoutSceneManager>.instance.GetScoutEventDataByScoutId(_scoutId);
        if (_tmpdic != null)
        {
            UISprite spr = this._objMultiScoutBadge.GetComponent<UISprite>();
            Dictionary<string, object> user_continuity = ObdaFen.ArrayUtil.GetValueDictionary(_tmpdic, "user_continuity");
            // The count defaults to 0 when missing. 0 picks the first badge sprite, 1 the second,
            // and any other value the third.
            int count = ObdaFen.ArrayUtil.GetValueInt(user_continuity, "count", 0);
            switch (count)
            {
                case 0: spr.spriteName = "Scout_Batch_01"; break;
                case 1: spr.spriteName = "Scout_Batch_02"; break;
                default: spr.spriteName = "Scout_Batch_03"; break;
            }
            // Resizes the sprite to its new image before it is shown.
            spr.MakePixelPerfect();
            spr.gameObject.SetActive(true);
        }
        else
        {
            this._objMultiScoutBadge.SetActive(false);
        }

        Dictionary<string, object> dic = SingletonMonoBehaviour<ScoutSceneManager>.instance.GetScoutEventDataByScoutId(_scoutId);
        Dictionary<string, object> ticket = SingletonMonoBehaviour<ScoutSceneManager>.instance.GetScoutEventDataByScoutId(scoutId);
        // Either lookup returning data switches the panel to the multiple-scout button. The
        // remapped-id result wins when both exist.
        if ((dic != null) || (ticket != null))
        {
            if (ticket != null)
            {
                dic = ticket;
            }

            //スカウトボタン動的変更
            this._objSingleScoutButton.SetActive(false);
            this._objMultipleScoutButton.SetActive(true);
            
            int fcCost = ObdaFen.ArrayUtil.GetValueInt(dic, "fc_cost");
            // Integer division. For example, 1000 friend points with an fc_cost of 300 gives 3,
            // shown below as "003". This count has no upper cap.
            int count = ( NowFriendPoint / fcCost );
            ReplaceLocalizeLabelText rs = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objMultipleScoutButton, "Multiple_CostLabel");
            // The label text is rebuilt from the first replacement value, so the value is set
            // before ReplaceLabelText is called.
            rs._replaceTexts[0] = fcCost.ToString();
            rs.ReplaceLabelText();
            rs = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objMultipleScoutButton,"Multiple_RestCountLabel");
            rs._replaceTexts[0] = string.Format("{0:000}",count);
            rs.ReplaceLabelText();

            // シングルスカウトの部分についても変化させる
            ReplaceLocalizeLabelText costLabel = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objMultipleScoutButton, "Single_CostLabel");
            ReplaceLocalizeLabelText restCountLabel = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objMultipleScoutButton, "Single_RestCountLabel");
            // The single-scout part of the multiple button is filled from _scoutData's cost type
            // without the two resource labels.
            UpdateSingleScoutButtonLabel(costLabel, restCountLabel);
        }
        else
        {
            //スカウトボタン動的変更
            this._objSingleScoutButton.SetActive(true);
            this._objMultipleScoutButton.SetActive(false);

            ReplaceLocalizeLabelText costLabel = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objSingleScoutButton, "CostLabel");
            ReplaceLocalizeLabelText restCountLabel = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objSingleScoutButton, "RestCountLabel");
            ReplaceLocalizeLabelText resourceType = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objSingleScoutButton, "HasResourceTypeLabel");
            ReplaceLocalizeLabelText hasResourceCount = ObdaFen.GameObjectExt.FindAndGetComponent<ReplaceLocalizeLabelText>(_objSingleScoutButton, "HasResourceCountLabel");
            // The plain single button also gets the held-resource type and count labels.
            UpdateSingleScoutButtonLabel(costLabel, restCountLabel, resourceType, hasResourceCount);

            // コストの行数に応じて、場所と大きさを変える
            AdjustCostLabel(costLabel.gameObject);
        }
    }

    /// <summary>
    /// ピックアップビューをリセットする
    /// </summary>
    protected void InitPickupView()
    {
        // A missing list is allowed, and the method then does nothing.
        if (_initHideList == null) return;
        foreach (GameObject objTmp in _initHideList)
        {
            objTmp.SetActive(false);
        }
    }

    /// <summary>
    /// ピックアップ画面にて、単発ガチャボタンを押したときの処理
    /// </summary>
    public void OnClicSingleScoutButton()
    {
        UnityEngine.Debug.Log("単発スカウト押下イベント");
        // The scout is started using the scout_id stored in _scoutData, not the _scoutId field.
        SingletonMonoBehaviour<ScoutSceneManager>.instance.StartSingleScout(GetParamScoutId());
    }

    /// <summary>
    /// ピックアップ画面にて、２０連ガチャボタンを押したときの処理
    /// </summary>
    public void OnClicMultipleScoutButton()
    {
        UnityEngine.Debug.Log("２０連スカウト押下イベント");
        SingletonMonoBehaviour<ScoutSceneManager>.instance.StartMultipleScout(GetParamScoutId());
    }

    /// <summary>
    /// 戻るボタンを押した時の処理
    /// </summary>
    public void OnClicPrevPickupButton(){
        UnityEngine.Debug.Log("Pickup Prev");

        // Resetting the timer first gives the manually chosen page a full interval before the
        // auto-change moves on.
        this.ResetAutoChangeTimer();    //チェンジタイマーをリセット
        // Adding _pageMax before the modulo keeps the result non-negative. For example, with 3
        // pages, page 0 goes back to page 2.
        this._nowPageNum = (this._nowPageNum - 1 + this._pageMax) % this._pageMax; //ページ数を減らす
        this.OnChangePickup(this._nowPageNum);  //ピックアップの状態を変更
    }

    /// <summary>
    /// 進むボタンを押した時の処理
    /// </summary>
    public void OnClicNextPickupButton(){
        UnityEngine.Debug.Log("Pickup Next");

        this.ResetAutoChangeTimer();    //チェンジタイマーをリセット
        // Wraps from the last page to page 0. For example, with 3 pages, page 2 advances to page
        // 0.
        this._nowPageNum = (this._nowPageNum + 1) % this._pageMax; //ページ数を増やす
        this.OnChangePickup(this._nowPageNum);  //ピックアップの状態を変更

    }

    /// <summary>
    /// 単発スカウトのボタンラベルを更新する
    /// </summary>
    /// <param name="costLabel">コスト表示部分</param>
    /// <param name="restCountLabel">スカウト可能回数表示部分</param>
    private void UpdateSingleScoutButtonLabel(ReplaceLocalizeLabelText costLabel, ReplaceLocalizeLabelText restCountLabel,
                                                ReplaceLocalizeLabelText resourceType = null, ReplaceLocalizeLabelText hasResourceCount = null)
    {
        // Reads both point balances and the item held for this scout, so each cost-type branch
        // below can work out how many scouts the player can afford.
        int NowFriendPoint = ObdaFen.ArrayUtil.GetValueInt(DataControlBase.user, "fb_point");
        int NowScoutPoint = ObdaFen.ArrayUtil.GetValueInt(DataControlBase.user, "scout_point");
        int itemId = this._scoutData.item_id;
        int itemCost = this._scoutData.item_cost;
        int scoutCost = this._scoutData.cost;

        // The held item count defaults to 0 when the user has no entry for the item.
        Dictionary<string, object> dictionary = ArrayUtil.GetValueDictionary(DataControlBase.user_item, itemId.ToString());
        int hasItemCount = ObdaFen.ArrayUtil.GetValueInt(dictionary, "item_count", 0);
        ItemAccessor mItem = (ItemAccessor)ArrayUtil.GetValueDictionary(DataControlBase.item, itemId.ToString());

        // Cost type 1 uses scout points, 2 uses friend points, 4 uses items, and 3 uses items if
        // enough are held and friend points otherwise. Any other value only reruns
        // ReplaceLabelText with the current settings.
        switch (_scoutData.cost_type)
        {
            case 1:       // SP消費
                costLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2000"); //スカウト開始ボタン： < {0}SP スカウト開始
                costLabel._replaceTexts = new string[1];
                costLabel._replaceTexts[0] = scoutCost.ToString();
                restCountLabel._replaceTexts = new string[1];
                // Scouts affordable, capped at 999 and zero-padded to three digits. For example,
                // 2500 scout points at a cost of 300 gives 8, shown as "008".
                restCountLabel._replaceTexts[0] = string.Format("{0:000}", Mathf.Min(NowScoutPoint / scoutCost, 999));
                if (hasResourceCount != null)
                {
                    // Held amount capped at 9999 and padded to four digits, for example 42 becomes
                    // "0042". It is written as the format string itself, so the label shows it
                    // directly.
                    hasResourceCount._labelTextFormat = string.Format("{0:0000}", Mathf.Min(NowScoutPoint, 9999));
                    hasResourceCount.ReplaceLabelText();
                }

                if (resourceType != null)
                {
                    resourceType._labelTextFormat = "SP";
                    resourceType.ReplaceLabelText();
                }
                break;
            case 2:       // FC消費
                costLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2001"); //スカウト開始ボタン： FC{0} < スカウト開始
                costLabel._replaceTexts = new string[1];
                costLabel._replaceTexts[0] = scoutCost.ToString();
                restCountLabel._replaceTexts = new string[1];
                restCountLabel._replaceTexts[0] = string.Format("{0:000}", Mathf.Min(NowFriendPoint / scoutCost, 999));
                if (hasResourceCount != null)
                {
                    hasResourceCount._labelTextFormat = string.Format("{0:0000}", Mathf.Min(NowFriendPoint, 9999));
                    hasResourceCount.ReplaceLabelText();
                }

                if (resourceType != null)
                {
                    resourceType._labelTextFormat = "FC";
                    resourceType.ReplaceLabelText();
                }
                break;
            case 4:   // チケット消費
                costLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2002"); //スカウト開始ボタン： < {0}{1}個 スカウト開始
                // Item id 2 takes its display name from localized word 2005. Every other item
                // shows its own item_name.
                if (mItem.item_id == 2)
                {
                    costLabel._replaceTexts[0] = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2005"); // チケット
                }
                else
                {
                    costLabel._replaceTexts[0] = mItem.item_name;
                }
                costLabel._replaceTexts[1] = itemCost.ToString();
                restCountLabel._replaceTexts = new string[1];
                // Items affordable, for example 7 held at 2 each gives 3, capped at 999.
                restCountLabel._replaceTexts[0] = string.Format("{0:000}", Mathf.Min(hasItemCount / itemCost, 999));
                if (hasResourceCount != null)
                {
                    hasResourceCount._labelTextFormat = string.Format("{0:0000}", Mathf.Min(hasItemCount, 9999));
                    hasResourceCount.ReplaceLabelText();
                }

                if (resourceType != null)
                {
                    resourceType._labelTextFormat = "TICKET";
                    resourceType.ReplaceLabelText();
                }
                break;
            case 3:   // チケット消費 + FC  イベントスカウト用
                // Items are used whenever the held count covers one scout. Otherwise this branch
                // falls back to the same friend-point display as cost type 2.
                if (hasItemCount >= itemCost)
                {
                    costLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2002"); //スカウト開始ボタン： < {0}{1}個 スカウト開始
                    // This format takes two values, item name and item cost, so a two-slot array
                    // is allocated here.
                    costLabel._replaceTexts = new string[2];
                    if( mItem.item_id == 2){
                        costLabel._replaceTexts[0] = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2005"); // チケット
                    }else{
                        costLabel._replaceTexts[0] = mItem.item_name;
                    }
                    costLabel._replaceTexts[1] = itemCost.ToString();
                    restCountLabel._replaceTexts = new string[1];
                    restCountLabel._replaceTexts[0] = string.Format("{0:000}", Mathf.Min(hasItemCount / itemCost, 999));
                    if (hasResourceCount != null)
                    {
                        hasResourceCount._labelTextFormat = string.Format("{0:0000}", Mathf.Min(hasItemCount, 9999));
                        hasResourceCount.ReplaceLabelText();
                    }
                    if (resourceType != null)
                    {
                        resourceType._labelTextFormat = "TICKET";
                        resourceType.ReplaceLabelText();
                    }
                }
                else
                {
                    costLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2001"); //スカウト開始ボタン： FC{0} < スカウト開始
                    costLabel._replaceTexts = new string[1];
                    costLabel._replaceTexts[0] = scoutCost.ToString();
                    restCountLabel._replaceTexts = new string[1];
                    restCountLabel._replaceTexts[0] = string.Format("{0:000}", Mathf.Min(NowFriendPoint / scoutCost, 999));
                    if (hasResourceCount != null)
                    {
                        hasResourceCount._labelTextFormat = string.Format("{0:0000}", Mathf.Min(NowFriendPoint, 9999));
                        hasResourceCount.ReplaceLabelText();
                    }

                    if (resourceType != null)
                    {
                        resourceType._labelTextFormat = "FC";
                        resourceType.ReplaceLabelText();
                    }
                }
                break;
        }
        // Applies the format and replacement values chosen above in one call, whichever branch
        // ran.
        costLabel.ReplaceLabelText();
    }

    /// <summary>
    /// スカウトボタンのコスト表示が1行のときに、場所と大きさを変える
    /// </summary>
    private void AdjustCostLabel(GameObject costLabel)
    {
        // コストが1行表示なら、場所と大きさを変える
        Transform costTrans = costLabel.transform;
        UILabel costUILabel = costLabel.GetComponent<UILabel>();
        // Counts lines by newline characters in the rendered label text. Text without a newline
        // counts as one line.
        int rowNum = costUILabel.text.Split('\n').Length;
        if (rowNum <= 1)
        {
            Vector3 pos = costTrans.localPosition;
            // A single-line cost label is moved to y = -9 and given a fixed scale of 34 on x and
            // y. Labels with several lines keep their layout.
            pos.y = -9f;
            costTrans.localPosition = pos;
            Vector3 scale = costTrans.localScale;
            scale.x = scale.y = 34;
            costTrans.localScale = scale;
        }
    }


    /////////////////////////////////////////////////////////////////////////////
    //
    // ピックアップ アニメーション
    //
    /////////////////////////////////////////////////////////////////////////////

    /// <summary>
    /// ピックアップ切り替え動作を強制停止
    /// </summary>
    protected void ForceStopChangePickupCoroutine()
    {
        //実行中のコルーチンをクリア
        if (_enterPickupAnimationCoroutine != null)
        {
            // Each step is removed and stopped through the manager that started it, and its handle
            // is cleared so later checks see that nothing is running.
            _coroutineMgr.RemoveWithStopCoroutine(_enterPickupAnimationCoroutine);
            _enterPickupAnimationCoroutine = null;
        }
        if (_exitPickupAnimationCoroutine != null)
        {
            _coroutineMgr.RemoveWithStopCoroutine(_exitPickupAnimationCoroutine);
            _exitPickupAnimationCoroutine = null;
        }
        if (_changeAnimationCoroutine != null)
        {
            _coroutineMgr.RemoveWithStopCoroutine(_changeAnimationCoroutine);
            _changeAnimationCoroutine = null;
        }

        if (_changePickupCoroutineMgr != null)
        {
            // Also stops every running element animation of the current page, leaving labels and
            // sprites wherever they were mid-animation.
            _changePickupCoroutineMgr.RemoveAllWithStopCoroutine();
        }
    }

    //コルーチンのスタート地点
    //アニメーション終了まえに、次のピックアップボタンが押された場合は、強制停止させてから、もう一回見せるように調整
    protected void OnChangePickup(int pageNum)
    {
        // Stops whatever change is running before the new one starts, so two enter animations
        // never write the same labels at the same time. _pickupState is left as it was, for
        // _OnChangePickup to read.
        ForceStopChangePickupCoroutine();
        //アニメーション開始
        _changeAnimationCoroutine = _OnChangePickup(pageNum);
        // The handle is kept so the next change can stop this one, and so the coroutine can remove
        // itself from the list when it finishes.
        _coroutineMgr.AddWithStartCoroutine(_changeAnimationCoroutine);
    }

    /// <summary>
    /// ピックアップを変更する
    /// </summary>
    private IEnumerator _OnChangePickup(int pageNum)
    {
        //------- 流れ -------
        //前回のアニメーションの状態により処理を決める。
        switch (_pickupState)
        {
            // A fully started page is hidden first. The enter step starts after whatever
            // AddWithStartCoroutine returns has been yielded on.
            case PickupStateEnum.Waiting:       //いま表示しているピックアップが表示された状態で待機中
                _exitPickupAnimationCoroutine = ExitPickupAnimation();
                yield return _coroutineMgr.AddWithStartCoroutine(_exitPickupAnimationCoroutine);
                break;
            case PickupStateEnum.Ready:         //アニメーション表示してなければ  ※初回の場合のみかな
                break;
            // An interrupted enter or exit is stopped without being hidden. EnterPickupAnimation
            // then hides the listed objects itself through InitPickupView.
            case PickupStateEnum.EnterAnimation:  //完了していないアニメーションがある場合には強制的に止める     
            case PickupStateEnum.ExitAnimation:  //退場アニメーション中
                
                //実行中のコルーチンがあったら潰す
                if (_enterPickupAnimationCoroutine != null)
                {
                    _coroutineMgr.RemoveWithStopCoroutine(_enterPickupAnimationCoroutine);
                    _enterPickupAnimationCoroutine = null;
                }
                if (_exitPickupAnimationCoroutine != null)
                {
                    _coroutineMgr.RemoveWithStopCoroutine(_exitPickupAnimationCoroutine);
                    _exitPickupAnimationCoroutine = null;
                }

                //ピックアップ切り替え時のコルーチンも。
                if (_changePickupCoroutineMgr != null)
                {
                    _changePickupCoroutineMgr.RemoveAllWithStopCoroutine();
                }
                break;
        }

        //入場アニメーションを再生。
        _enterPickupAnimationCoroutine = EnterPickupAnimation(pageNum);
        // Enters the requested page. The change coroutine waits on this before clearing its own
        // handle.
        yield return _coroutineMgr.AddWithStartCoroutine(_enterPickupAnimationCoroutine);

        //次回動作できるように実行リストから削除しておく
        _coroutineMgr.Remove(_changeAnimationCoroutine);
        _changeAnimationCoroutine = null;

        yield return null;
    }

    //退場演出
    protected IEnumerator ExitPickupAnimation()
    {
        // The state stays ExitAnimation only while the loop below runs. All of this happens before
        // the first yield.
        _pickupState = PickupStateEnum.ExitAnimation;


        //非表示にする
        for (int i = 0; i < _initHideList.Count; ++i)
        {
            // Hides the same objects as InitPickupView but without its null check, so
            // _initHideList must be set here.
            _initHideList[i].SetActive(false);
        }

        // Ready tells the next change to go straight to its enter step.
        _pickupState = PickupStateEnum.Ready;

        _coroutineMgr.Remove(_exitPickupAnimationCoroutine);
        _exitPickupAnimationCoroutine = null;
        yield return null;
    }

    /// <summary>
    /// 入場演出
    /// </summary>
    /// <param name="pageNum">ページ番号(PickupPlayerListのインデックス)</param>
    protected IEnumerator EnterPickupAnimation(int pageNum)
    {
        _pickupState = PickupStateEnum.EnterAnimation;
        // Stops any element animations still running from an earlier page before their targets are
        // reused.
        this._changePickupCoroutineMgr.RemoveAllWithStopCoroutine();
        this.InitPickupView();
        // A new dictionary each time, because SetText adds each label's text with Add and a key
        // left over from the last page would throw.
        _typewriterStringDic = new Dictionary<GameObject, string>();

        // -- インデックスチェック --
        if (pageNum >= _pickupMPlayerList.Count)
        {
            // The index is only logged; the indexing below still runs and throws when out of
            // range.
            UnityEngine.Debug.LogError("index error!! : index/max = " + pageNum + "/" + _pickupMPlayerList.Count);
        }

        int endCount = 0;
        // Counts animations still running. Each start below adds one and each completion callback
        // removes one, and the wait loop ends at zero.
        System.Action onAnimComplete = () =>
        {
            endCount--;
        };

        // -- 表示情報 --
        MPlayerAccessor mPlayer = this._pickupMPlayerList[pageNum];
        // Both lists are read at the same index, so this page pairs the pickup record and the
        // master record stored at that position.
        Dictionary<string, object> player = this._pickupPlayerList[pageNum];

        // -- new icon show --
        System.DateTime start_date = ArrayUtil.GetValueDateTime(player, "start_date");
        // The NEW icon is shown when DiffNowDateTime of the record's start_date is at most 604800,
        // and hidden otherwise.
        if (PKSC.GameTimeUtil.DiffNowDateTime(start_date) <= 604800)
        {
            this._objNewIcon.SetActive(true);
        }
        else
        {
            this._objNewIcon.SetActive(false);
        }
        
        // -- PlayerImage --
        GameObject playerRootObj = this._objPlayerImage;
        {
            // The image is turned on only while its sprite is replaced, then hidden until
            // InitPlayerImageAnimation fades it in.
            playerRootObj.SetActive(true);// 一瞬だけプレイヤー画像を表示
            // スプライトを編集する
            SingletonMonoBehaviour<WidgetControlBase>.instance.playerSpriteReplace(
                mPlayer.player_id.ToString(), playerRootObj, 1);
            playerRootObj.SetActive(false);
        }

        // -- FitArea Color --
        UpdateFitAreaColor(mPlayer.fit_area_id, this._objFitPosition);

        // -- Status Value --
        SetText(_objCostLabel, "cost" + ArrayUtil.GetValueInt((Dictionary<string, object>)mPlayer, "cost"));
        SetText(_objPositionLabel, mPlayer.GetPositionStr());
        SetText(_objPageMaxLabel, _pageMax.ToString());
        SetText(_objPageLabel, (pageNum + 1).ToString());

        // 1-based numbers of the neighbouring pages. For example, with 5 pages and pageNum 0, prev
        // shows 5 and next shows 2.
        int prevPageNum = (pageNum - 1 + _pageMax) % _pageMax + 1;
        int nextPageNum = (pageNum + 1) % _pageMax + 1;
        SetText(_objPrevPageNumLabel, prevPageNum.ToString());
        SetText(_objNextPageNumLabel, nextPageNum.ToString());

        // パラメータは、上限あったり情報は任せた
        SetText(_objPlayerNameLabel,    GetPlayerName(mPlayer));
        // Each stat label is coloured by comparing the stat with a rarity-based threshold in
        // GetParamColor.
        SetText(_objAtkValueLabel,      mPlayer.GetAttack().ToString(),         GetParamColor(mPlayer, mPlayer.GetAttack()));
        SetText(_objDefValueLabel,      mPlayer.GetDeffence().ToString(),       GetParamColor(mPlayer, mPlayer.GetDeffence()));
        SetText(_objSpValueLabel,       mPlayer.GetSpecial().ToString(),        GetParamColor(mPlayer, mPlayer.GetSpecial()));
        SetText(_objShinValueLabel,     mPlayer.GetShin().ToString(),           GetParamColor(mPlayer, mPlayer.GetShin()));
        SetText(_objGiValueLabel,       mPlayer.GetGi().ToString(),             GetParamColor(mPlayer, mPlayer.GetGi()));
        SetText(_objTaiValueLabel,      mPlayer.GetTai().ToString(),            GetParamColor(mPlayer, mPlayer.GetTai()));

        // -- 六角形パーツの初期値をセット --
        _objAtkGraphBone.GetComponent<Transform>().localScale = new Vector3(0, mPlayer.GetAttack() / 500f, 0);
        _objDefGraphBone.GetComponent<Transform>().localScale = new Vector3(0, mPlayer.GetDeffence() / 500f, 0);
        _objSpGraphBone.GetComponent<Transform>().localScale = new Vector3(0, mPlayer.GetSpecial() / 500f, 0);
        _objShinGraphBone.GetComponent<Transform>().localScale = new Vector3(0, mPlayer.GetShin() / 500f, 0);
        _objGiGraphBone.GetComponent<Transform>().localScale = new Vector3(0, mPlayer.GetGi() / 500f, 0);
        _objTaiGraphBone.GetComponent<Transform>().localScale = new Vector3(0, mPlayer.GetTai() / 500f, 0);

        // -- HexGraph --
        _changePickupCoroutineMgr.AddWithStartCoroutine(this._animHexGraph.StartAnimation(UpdateHexGraphAnimation, InitHexGraphAnimation, onAnimComplete));
        endCount++;

        // -- PlayerImage --
        _changePickupCoroutineMgr.AddWithStartCoroutine(this._animPlayerImage.StartAnimation(UpdatePlayerImageAnimation, InitPlayerImageAnimation, onAnimComplete));
        endCount++;

        // -- Status Value --
        StartTypewriterAnimation(_objPlayerNameLabel, this._animPlayerNameLabel, onAnimComplete); endCount++;
        StartTypewriterAnimation(_objCostLabel, this._animCostLabel, onAnimComplete); endCount++;
        StartTypewriterAnimation(_objPositionLabel, this._animPositionLabel, onAnimComplete); endCount++;
        StartTypewriterAnimation(_objAtkValueLabel, this._animStatusValueLabels[0], onAnimComplete); endCount++;
        StartTypewriterAnimation(_objDefValueLabel, this._animStatusValueLabels[1], onAnimComplete); endCount++;
        StartTypewriterAnimation(_objSpValueLabel, this._animStatusValueLabels[2], onAnimComplete); endCount++;
        StartTypewriterAnimation(_objShinValueLabel, this._animStatusValueLabels[4], onAnimComplete); endCount++;
        StartTypewriterAnimation(_objGiValueLabel, this._animStatusValueLabels[3], onAnimComplete); endCount++;
        StartTypewriterAnimation(_objTaiValueLabel, this._animStatusValueLabels[5], onAnimComplete); endCount++;

        // -- Fit Area --
        int i = 0;
        // One flashing fade per fit-area animation, paired by index with the object and colour at
        // the same position.
        foreach (AnimationInfo anim in this._animFitAreas)
        {
            this.StartFitAreaAnimation(this._objFitPosition[i], anim, this._fitAreaColors[i], onAnimComplete);
            endCount++;
            i++;
        }

        // Set once every animation has been started, not when they finish. A page change that
        // arrives while they are still playing therefore takes the exit path in _OnChangePickup.
        _pickupState = PickupStateEnum.Waiting;

        // 全アニメーション完了まで待機
        while (endCount > 0)
        {
            yield return null;
        }

        // Drops the finished element coroutines from the list without stopping them again.
        this._changePickupCoroutineMgr.RemoveAll();

        //次回動作できるように実行リストから削除しておく
        _coroutineMgr.Remove(_enterPickupAnimationCoroutine);
        _enterPickupAnimationCoroutine = null;
        yield return null;
    }

    /////////////////////////////////////////////////////////////////////////////
    //
    // 各アニメーション関数
    //
    /////////////////////////////////////////////////////////////////////////////

    //ヘキサグラフのアニメーション
    private void UpdateHexGraphAnimation(float value)
    {
        // Scales the parent of the attack bone, which holds all six bones, so the whole graph
        // grows from zero to value × 100.
        Transform t = _objAtkGraphBone.transform.parent;
        t.transform.localScale = new Vector3(value * 100, value * 100, value * 100); //倍率
    }

    //ヘキサグラフのアニメーション用の初期化関数
    private void InitHexGraphAnimation()
    {
        Transform t= _objAtkGraphBone.transform.parent;
        // Collapses the graph to zero before it is shown, so it never appears at full size before
        // the growth starts.
        t.transform.localScale = new Vector3(0, 0, 0); //倍率
        _objHexGraph.SetActive(true);
    }

    // プレイヤー画像のアニメーション
    private void UpdatePlayerImageAnimation(float value)
    {
        UIPanel panel = _objPlayerImage.GetComponent<UIPanel>();
        // Both the player image and the special stand fade together, with value clamped to the 0-1
        // alpha range.
        panel.alpha = Mathf.Clamp01(value);

        panel = _objPlayerSpecialStandPanel.GetComponent<UIPanel>();
        panel.alpha = Mathf.Clamp01(value);
    }
    //プレイヤー画像の初期化
    private void InitPlayerImageAnimation()
    {
        UIPanel panel = _objPlayerImage.GetComponent<UIPanel>();
        panel.alpha = 0;
        // Both panels are set fully transparent first and the image is then activated, so the
        // sprite swapped earlier doesn't flash at full opacity.
        _objPlayerImage.SetActive(true);

        panel = _objPlayerSpecialStandPanel.GetComponent<UIPanel>();
        panel.alpha = 0;
    }

    /// <summary>
    /// Fitエリアのアニメーション開始処理(強さによってエリアを変化させる)
    /// </summary>
    /// <param name="go">アニメーション対象オブジェクト</param>
    /// <param name="anim">アニメーション情報</param>
    /// <param name="color">表示する適正エリア緑の濃さ</param>
    /// <param name="cbComplete">アニメーション完了コールバック</param>
    private void StartFitAreaAnimation(GameObject go, AnimationInfo anim, Color color, System.Action cbComplete)
    {
        UISprite spr = go.GetComponent<UISprite>();
        int count = 0;
        // count is shared by the callbacks of this one animation only. Each fit area counts its
        // own frames from zero.
        this._changePickupCoroutineMgr.AddWithStartCoroutine(anim.StartAnimation(
            (float value) => {
                // Frames 0 and 2 show the flash colour and frames 1 and 3 show transparent white,
                // which gives two blinks. From the fifth callback on, the alpha fades toward the
                // target colour.
                switch (count++)
                {
                    case 0:
                    case 2:
                        {
                            spr.color = _fitAreaFlashColor;
                            break;
                        }
                    case 1:
                    case 3:
                        {
                            spr.color = new Color(1, 1, 1, 0);
                            break;
                        }
                    default:
                        {
                            this.UpdateFitAreaAnimation(spr, color, value);
                            break;
                        }
                }
            },
            () => {
                this.InitFitAreaAnimation(spr);
            },
            cbComplete
        ));
    }

    //適正エリアのアニメーション（色調の変化）
    private void UpdateFitAreaAnimation(UISprite spr, Color endColor, float value)
    {
        float r = endColor.r;
        float g = endColor.g;
        float b = endColor.b;
        // Only alpha is interpolated, from 0 to the target's alpha, while rgb jumps straight to
        // the target. For example, a target alpha of 0.4 at value 0.5 gives 0.2.
        float a = Mathf.Lerp(0, endColor.a, value);
        spr.color = new Color(r, g, b, a);
    }

    //適正エリアの初期化
    private void InitFitAreaAnimation(UISprite spr)
    {
        // Starts invisible and activates the object, undoing the hide done by InitPickupView.
        spr.color = new Color(1, 1, 1, 0);
        spr.gameObject.SetActive(true);
    }

    // タイプライター式アニメーション
    private void UpdateTypewriterAnimation(GameObject go, float value)
    {
        // The text saved by SetText for this label. A label that was never set throws here.
        string str   = _typewriterStringDic[go];
        // Characters revealed grow with elapsed value and never go past the full length, so
        // Substring stays in range.
        int maxCount = (int)Mathf.Min(str.Length, value / _typewriterAnimationSpeed);        //表示文字数
        UILabel lbl  = go.GetComponent<UILabel>();

        lbl.text = str.Substring(0, maxCount);
    }
    private void InitTypewriterAnimation(GameObject go) {
        UILabel lbl = go.GetComponent<UILabel>();
        // The label is moved back to its recorded position while its pivot is Center, and its
        // pivot is then set to Left before it is shown.
        lbl.pivot = UIWidget.Pivot.Center;
        {
            // This requires Init to have run, because the position table is created there.
            if (_initLabelPositonDic.ContainsKey(go))
            {
                lbl.transform.localPosition = _initLabelPositonDic[go];
            }
            else
            {
                UnityEngine.Debug.LogError(go.name + " の初期位置が見つからない");
            }
        }
        lbl.pivot = UIWidget.Pivot.Left;
        // Activating after repositioning means the label never appears at its old position.
        go.SetActive(true);          
    }
    private void StartTypewriterAnimation(GameObject go, AnimationInfo anim, System.Action cbEnd)
    {

        _changePickupCoroutineMgr.AddWithStartCoroutine(
            anim.StartAnimation(
                (float value)=>{ this.UpdateTypewriterAnimation(go, value);},
                ()=>{this.InitTypewriterAnimation(go);}, 
                cbEnd
            )
        );
    }

    // ピックアップの自動チェンジを開始
    [ContextMenu("StartAutoChangePickup")]
    public void StartAutoChangePickup() {
        // Stops any earlier auto-change loop first, so only one loop advances pages.
        StopAutoChangePickup();
        // Shows the current page immediately rather than waiting for the first interval to pass.
        this.OnChangePickup(this._nowPageNum);
        this._autoChangePickupCoroutine = AutoChangeCoroutine();
        this._coroutineMgr.AddWithStartCoroutine(_autoChangePickupCoroutine);
    }
    public void StopAutoChangePickup()
    {
        // Nothing to stop if auto change was never started or was already stopped.
        if (this._autoChangePickupCoroutine == null) { return; }

        //実行中のコルーチンをクリア
        this._coroutineMgr.RemoveWithStopCoroutine(this._autoChangePickupCoroutine);
        this._autoChangePickupCoroutine = null;
    }
    
    /// <summary>
    /// 外部から強制で退場演出コルーチン呼び出し
    /// </summary>
    public void ForceExitAnimation()
    {
        //退場演出呼び出し
        this.StartCoroutine( ExitPickupAnimation() );

    }


    protected IEnumerator AutoChangeCoroutine() {
        // Restarts the interval when the loop starts, so the first change comes a full interval
        // after StartAutoChangePickup.
        _changePickupOldTime = Time.time;   //前回のシーン遷移開始時間

        float nowTime=Time.time;      //現在時間

        while(true){
            
            // Elapsed time capped at the interval, so the check below compares at most equal
            // values.
            nowTime = Mathf.Min(Time.time - this._changePickupOldTime, this._changePickupIntervalTime);

            //前回の切り替えから切り替え時間以上経過した場合には、次のピックアップ画像を表示に切り変える。
            if (nowTime >= _changePickupIntervalTime)
            {
                // Resetting before changing page starts the next interval from this frame, so
                // pages change once per interval and don't pile up.
                this.ResetAutoChangeTimer();    //チェンジタイマーをリセット
                this._nowPageNum = (this._nowPageNum + 1) % this._pageMax; //ページ数を増やす
                this.OnChangePickup(this._nowPageNum);  //ピックアップの状態を変更
            }
            yield return null;
        }
    }

    /// <summary>
    /// ピックアップ変更までのタイマーをリセット
    /// </summary>
    public void ResetAutoChangeTimer()
    {
        this._changePickupOldTime = Time.time;
    }

    /// <summary>
    /// ピックアップ変更までの進捗取得 ( progress : 0..1 )
    /// </summary>
    public float GetAutoChangeProgress()
    {
        // Fraction of the interval that has passed, clamped to 0-1. For example, 1.5 s into a 3 s
        // interval gives 0.5.
        return Mathf.Clamp01((Time.time - this._changePickupOldTime) / this._changePickupIntervalTime);
    }

    // ---------------------- データ解析 ----------------------
    /// <summary>
    /// スカウトデータを解析する
    /// </summary>
    /// <param name="json">スカウトデータ</param>
    public void ParseScoutData(Dictionary<string, object> json)
    {
        // A null dictionary leaves the previous lists and page count unchanged.
        if( json == null){ return;}
        // scout_id defaults to -1 when missing, and both lists are replaced before the player data
        // is read.
        this._scoutId = ObdaFen.ArrayUtil.GetValueInt(json, "scout_id", -1);
        this._pickupPlayerList = new List<Dictionary<string, object>>();
        this._pickupMPlayerList = new List<MPlayerAccessor>();

        //取得したガチャIDからプレイヤーを取ってくる
        Dictionary<string, object> rcvPlayerList = ArrayUtil.GetValueDictionary(json, "player");
        // Without a "player" entry, both lists stay empty, and _pageMax keeps its old value
        // because the return comes before it is updated.
        if (rcvPlayerList == null) { return; }
        
        
        List<object> mplayerObj = null;
        
        foreach (string key in rcvPlayerList.Keys)
        {
            if (key == "m_player")
            {
                // A "m_player" value that is not a list is skipped, and the rest of the keys are
                // still read.
                mplayerObj = rcvPlayerList[key] as List<object>;
                if (mplayerObj == null) {continue;}
            }
            else
            {
                Dictionary<string, object> player = rcvPlayerList[key] as Dictionary<string, object>;
                if (player == null) { continue; }

                // --- ピックアップ選手リストに追加 ---
                this._pickupPlayerList.Add(player);
            }
        }

        // Without a master list, the pickup records are kept but no pages are counted.
        if (mplayerObj == null) { return; }

        // --- m_playerから、ピックアップ選手たちを取り出す ---
        foreach (object playerObj in mplayerObj)
        {
            // The variable has the same name as its type. A non-dictionary element converts to a
            // null accessor and is skipped by the check on the next line.
            MPlayerAccessor MPlayerAccessor = playerObj as Dictionary<string, object>;
            if (!(playerObj is Dictionary<string, object>)) { continue; }

            bool isPickup = false;
            foreach(Dictionary<string,object> player in this._pickupPlayerList)
            {
                // A master record whose player_id is -1 never matches. Pickup records missing
                // player_id also default to -1, but the break here stops that from counting as a
                // match.
                if (MPlayerAccessor.player_id == -1) { break; }
                if (MPlayerAccessor.player_id == ArrayUtil.GetValueInt(player, "player_id", -1)) {
                    isPickup = true;
                    break;
                }
            }

            // Only master records that have a matching pickup record become pages, and they keep
            // their order from the m_player list.
            if (isPickup) {
                this._pickupMPlayerList.Add(MPlayerAccessor);
            }
        }
        
        // For example, a master list of 10 players with 3 of them in the pickup records gives 3
        // pages.
        this._pageMax = this._pickupMPlayerList.Count;  //ページ数更新
    }

    /// <summary>
    /// プレイヤー名を取得
    /// </summary>
    public string GetPlayerName(Dictionary<string, object> dic) {
        Dictionary<string, object> dicBase = ArrayUtil.GetValueDictionary(dic, "base");
        // Reads base.display_name from a master record.
        return ArrayUtil.GetValueString(dicBase, "display_name" );
    }

    /// <summary>
    /// スカウト画面の「スカウトタイトル」を返す
    /// </summary>
    /// <returns></returns>
    public string GetParamScoutTitle()
    {
        return this._scoutData.telop;
    }

    /// <summary>
    /// スカウトIDを取得
    /// </summary>
    /// <returns></returns>
    public int GetParamScoutId()
    {
        return this._scoutData.scout_id;
    }

    /// <summary>
    /// ピックアップしている選手の取引時の情報群を取得する
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, object> GetPickupPlayerInfo(int index)
    {
        if (this._pickupPlayerList == null) { return null; }
        // Out-of-range or negative indexes return null instead of throwing, and so does a call
        // before any data is parsed.
        if (index >= this._pickupPlayerList.Count) { return null; }
        if (index < 0) { return null; }

        return this._pickupPlayerList[index];
    }

    /// <summary>
    /// ピックアップしている選手のマスター情報を取得
    /// </summary>
    /// <returns></returns>
    public MPlayerAccessor GetPickupPlayerMaster(int index)
    {
        if (this._pickupMPlayerList == null) { return null; }
        if (index >= this._pickupMPlayerList.Count) { return null; }
        if (index < 0) { return null; }

        return this._pickupMPlayerList[index];
    }

    /// <summary>
    /// pickupオブジェクト用の、文字表示アニメーション用の関数
    /// </summary>
    /// <param name="go">表示対象オブジェクト</param>
    /// <param name="s">表示文字列</param>
    /// <param name="col">色指定なしの場合はnull</param>
    private void SetText(GameObject go,string s, Color? col = null)
    {
        // 表示テキストを更新
        Vector3 sc = go.transform.localScale;
        UILabel lbl = go.GetComponent<UILabel>();
        lbl.text = s;
        lbl.MakePixelPerfect();
        go.transform.localScale = sc;
        // A null colour leaves the label's current colour, which is how the name, cost and
        // position labels are set.
        if (col != null)
        {
            lbl.color = (Color)col;
        }

        // タイプライターアニメーションの表示用に文字列を保存
        _typewriterStringDic.Add(go, s);
    }

    // 選手の適正箇所を緑色のオブジェクトで更新
    private void UpdateFitAreaColor(string fit_area_id,GameObject[] fitAreaObjects)
    {
        if (_objFitPosition == null) { return; }
        if (_objFitPosition.Length < 13) { return; }
        // fit_area_id is read as a decimal number. Each of its last 13 digits is one area, with
        // the rightmost digit mapped to object 12 and moving left from there.
        long bit = ObdaFen.StringUtil.ParseInt64(fit_area_id, 0);
        long mask = 0x1;
        //DC1403-WF2497バグ対応： fit_area_id・・・01000000000　という場合はキーピングだけが対象でフィールドは含まれない
        for(int num=13,i=0; i<num; i++,mask*=10){
            int index = num - 1 -i;
            UISprite spr = fitAreaObjects[index].GetComponent<UISprite>();
            // When no nonzero digits remain at this place or above, the area takes level 0 without
            // reading a digit.
            if (((bit / mask)) != 0)
            {
                long mod = ((bit / mask) % 10);
                switch (mod)
                {
                    case 0:
                    default:    _fitAreaColors[index] = _fitAreaColorLv[0]; break;
                    case 1:
                    case 2:     _fitAreaColors[index] = _fitAreaColorLv[1]; break;
                    case 3:
                    case 4:     _fitAreaColors[index] = _fitAreaColorLv[2]; break;
                    case 5:
                    case 6:     _fitAreaColors[index] = _fitAreaColorLv[3]; break;
                    case 7:
                    case 8:     _fitAreaColors[index] = _fitAreaColorLv[4]; break;
                    case 9:     _fitAreaColors[index] = _fitAreaColorLv[5]; break;
                }
                // The target colour is shown at once, and the enter animation later flashes the
                // sprite and fades it back in toward this colour.
                spr.color = _fitAreaColors[index];
            }
            else
            {
                _fitAreaColors[index] = _fitAreaColorLv[0];
                spr.color = _fitAreaColors[index];
            }
        }
    }

    // 選手の強さに応じて色を変える
    private Color GetParamColor(MPlayerAccessor mPlayer, int paramValue)
    {
        //playerImgからレアリティを取ってくる
        PlayerImgAccessor playerImg = (PlayerImgAccessor)ArrayUtil.GetValueDictionary(DataControlBase.player_img, mPlayer.player_id.ToString());
        if (playerImg == null)
        {
            UnityEngine.Debug.LogError(ArrayUtil.Dump((Dictionary<string, object>)playerImg, "playerImg", true));
            // Without an image record, the stat is shown in the normal colour whatever its value.
            return COLOR_PARAM_NORMAL;
        }

        int grade = playerImg.rare;

        switch (grade)
        {
            case 1:
            case 2:
            case 3:
            default:
                // Rarities 1 to 3, and any unlisted rarity, highlight stats of 225 or more. Each
                // higher rarity listed below raises the bar: 255, then 300, then 315. For example,
                // a stat of 260 is highlighted at rarity 4 but not at rarity 5.
                return paramValue >= 225 ? COLOR_PARAM_STRONG : COLOR_PARAM_NORMAL;
            case 4:
                return paramValue >= 255 ? COLOR_PARAM_STRONG : COLOR_PARAM_NORMAL;
            case 5:
                return paramValue >= 300 ? COLOR_PARAM_STRONG : COLOR_PARAM_NORMAL;
            case 6:
                return paramValue >= 315 ? COLOR_PARAM_STRONG : COLOR_PARAM_NORMAL;

        }

    }

}
