/*
 * Builds a confirmation window that lists the players about to be released, grouped by rarity.
 * When the object is enabled, it hands the OK and Cancel callbacks to the buttons. It then sorts
 * each uid in deletePlayerUids into an R, R+ or SR list using the player and player image data,
 * and tints the SR warning label. Next it lays out one name label per player under each category
 * heading, then grows the background and moves the relative layouts over two frames. When
 * disabled, it destroys the created labels and restores the background's original scale. Because
 * the uids and both callbacks are read only on enable, callers must set them before activating the
 * object.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using ObdaFen;

/// <summary>
/// 複数人数での選手解雇
/// </summary>
public class ScoutMultiplePlayerDeleteConfirm : MonoBehaviour {

    /// <summary>
    /// These are copied onto the buttons only in OnEnable_InitUI, so a change made while the window
    /// is active reaches the buttons on the next enable.
    /// </summary>
    private Action<GameObject> _onClickOKButton;
    private Action<GameObject> _onClickCancelButton;
    /// <summary>
    /// The per-rarity uid lists are rebuilt on each enable and emptied on disable.
    /// </summary>
    private List<string> _deletePlayerImgs_R;
    private List<string> _deletePlayerImgs_RPlus;
    private List<string> _deletePlayerImgs_SR;

    [SerializeField]
    private List<string> _deletePlayerUids = new List<string>();
    /// <summary>
    /// Stays null until the first AdjustWindowSize stores the unscaled background scale, which
    /// OnDisable_TermUI restores.
    /// </summary>
    private Vector3? _initWindowScale;

    [Header("==== 選手名リストのレイアウト設定 ====")]
    [SerializeField]
    private Vector2 _labelPadding;
    [SerializeField]
    private Vector2 _categoryTopMargin;
    [SerializeField]
    private float _categoryBottomMargin;

    [Header("==== 基準点代わりの空オブジェクト ====")]
    [Tooltip("選手リストを表示する左上座標の位置の基準となる空オブジェクト")]
    [SerializeField]
    private GameObject _objListBasePos;
    [Tooltip("選手名ラベル(このオブジェクトを複製して使う)")]
    [SerializeField]
    private GameObject _objPlayerNameLabel;
    [Tooltip("該当選手が存在しない場合に使うラベル")]
    [SerializeField]
    private GameObject _objPlayerLabelNone;

    [Header("==== 各種動的オブジェクト ====")]
    [SerializeField]
    private GameObject _objWindowBG;
    [SerializeField]
    private GameObject _objTitleLabel;
    [SerializeField]
    private GameObject _objWarningLabel;
    [SerializeField]
    private GameObject _objWarningLabelSR;
    [SerializeField]
    private GameObject _objOKButton;
    [SerializeField]
    private GameObject _objCancelButton;

    [SerializeField]
    private GameObject _objCategorySectionR;
    [SerializeField]
    private GameObject _objCategorySectionRPlus;
    [SerializeField]
    private GameObject _objCategorySectionSR;

    [SerializeField]
    private GameObject _objPlayerNames;

    [Header("==== 伸縮式レイアウトの設定 ====")]
    [SerializeField]
    private List<RelativeLayoutPos> _relativeLayouts = new List<RelativeLayoutPos>();

    public List<string> deletePlayerUids {
        get { return _deletePlayerUids; }
        // The setter replaces the whole list instance that the next enable will read.
        set { _deletePlayerUids = value; }
    }

    public Action<GameObject> onClickOKButton {
        get { return _onClickOKButton; }
        set { _onClickOKButton = value; }
    }

    public Action<GameObject> onClickCancelButton {
        get { return _onClickCancelButton; }
        set { _onClickCancelButton = value; }
    }
    
	void OnEnable () {
        OnEnable_InitUI();
	}

    void OnDisable () {
        OnDisable_TermUI();
    }

    /// <summary>
    /// The callbacks and uids must already be set, because this runs from OnEnable.
    /// </summary>
    private void OnEnable_InitUI () {
        OnClickDelegate ondelOK = _objOKButton.GetComponent<OnClickDelegate>();
        ondelOK.onClickEvent = _onClickOKButton;

        OnClickDelegate ondelCancel = _objCancelButton.GetComponent<OnClickDelegate>();
        ondelCancel.onClickEvent = _onClickCancelButton;
        
        var dicPlayerImgs = DataControlBase.player_img;
        _deletePlayerImgs_R = new List<string>();
        _deletePlayerImgs_RPlus = new List<string>();
        _deletePlayerImgs_SR = new List<string>();
        // 選手のuidから選手情報を取得し、選手レアリティのリストに分ける
        foreach (var uid in _deletePlayerUids) {
            // uidから選手情報を取得できないと死ぬ
            var playerId = ConvertPlayerUidToPlayerId(uid);
            var playerImg = (PlayerImgAccessor)ArrayUtil.GetValueDictionary(dicPlayerImgs, playerId.ToString());
            if (playerImg == null) {
                Debug.LogError(ArrayUtil.Dump((Dictionary<string, object>)playerImg, "playerImg"));
            }
            // Only rare values 3, 4 and 5 are kept. 1, 2, 6 and any other value match no list, so
            // that player does not appear in the window.
            switch (playerImg.rare) {
            case 1:
            case 2:
            case 6:
                // 表示対象外なのでリストに格納しない
                break;
            case 3:
                // カテゴリごとにレアリティ毎のリストに登録
                _deletePlayerImgs_R.Add(uid);
                break;
            case 4:
                _deletePlayerImgs_RPlus.Add(uid);
                break;
            case 5:
                _deletePlayerImgs_SR.Add(uid);
                break;
            }
        }    
        
        // 「SR以上が含まれています」のテキストの色で単純な警告を示す
        UILabel warningSRlabel = _objWarningLabelSR.GetComponent<UILabel>();
        // Setting white in the else branch also clears a tint left over from an earlier enable.
        if (_deletePlayerImgs_SR.Count > 0) {
            warningSRlabel.color = new Color(1f,0.75294f,0f);
        } else {
            warningSRlabel.color = Color.white;
        }

        // 選手名を表示して、最終的にコンテンツの高さを取得する
        float contentsSizeHeight = UpdateDeletePlayersUI();

        // 実際のウィンドウサイズを変更する
        StartCoroutine(AdjustWindowSize(contentsSizeHeight));
    }

    /// <summary>
    /// The first call records the background scale and calls InitKeepPosition on the layouts before
    /// any scaling. It then adds the absolute content height to the y scale. For example, a y scale
    /// of 200 and a height of -350 give 550. After one frame, the layouts are repositioned against
    /// the new size.
    /// </summary>
    private IEnumerator AdjustWindowSize (float contentsSizeHeight) {
        if (_initWindowScale == null) {
            _initWindowScale = _objWindowBG.transform.localScale;
            foreach (var layout in _relativeLayouts) {
                layout.InitKeepPosition();
            }
        }
        // Because OnDisable_TermUI restores the recorded scale, each enable grows the window from
        // the original size rather than adding to the last one.
        _objWindowBG.transform.localScale += new Vector3(0, Mathf.Abs(contentsSizeHeight), 0);
        yield return null;
        foreach (var layout in _relativeLayouts) {
            layout.UpdatePosition();
        }
        yield return null;
    }

    // 返却される値は、コンテンツが最後に配置された高さ(Y軸のみ)
    private float UpdateDeletePlayersUI () {
        // Every heading and label is placed at basePos plus the running offset nextPos.
        Vector3 basePos = _objListBasePos.transform.localPosition;
        Vector3 nextPos = Vector3.zero;
        var labelNone = _objPlayerLabelNone;
        var label     = _objPlayerNameLabel;
        int index = 0;

        // Categories are laid out in the order R, R+, SR, each one below the last.
        for (int i = 3; i <= 5; ++i) {
            GameObject obj = null;
            List<string> playerImgs = null;
            switch (i) {
            case 1:
            case 2:
            case 6:
            default:
                Debug.LogError("表示に想定されてないレア度");
                continue;
            case 3:   // レアリティ R
                obj = _objCategorySectionR;
                playerImgs = _deletePlayerImgs_R;
                break;
            case 4:   // レアリティ R+
                obj = _objCategorySectionRPlus;
                playerImgs = _deletePlayerImgs_RPlus;
                break;
            case 5:   // レアリティ SR
                obj = _objCategorySectionSR;
                playerImgs = _deletePlayerImgs_SR;
                break;
            }
            // カテゴリのタイトルの位置は、他の表示オブジェクトより一つ手前に表示される
            nextPos.x = 0;
            nextPos.z = -1;
            obj.transform.localPosition = basePos + nextPos;
            
            // カテゴリのコンテンツのリストの先頭座標
            nextPos.x += _categoryTopMargin.x;
            nextPos.y += _categoryTopMargin.y;

            if (playerImgs != null && playerImgs.Count > 0) {
                // 1行に3人ずつ位置を調整しながら配置していく
                index = 0;
                foreach (var uid in playerImgs) {
                    var playerId = ConvertPlayerUidToPlayerId(uid);
                    var playerImg = (PlayerImgAccessor)ArrayUtil.GetValueDictionary(DataControlBase.player_img, playerId.ToString());
                    // Three labels fit on a row. For example, index 1 moves right by padding x and
                    // index 2 moves right again. Index 3 returns x to the top margin and moves y
                    // down by padding y.
                    if (index > 0) {
                        if (index % 3 == 0) {
                            nextPos.x = _categoryTopMargin.x;
                            nextPos.y += _labelPadding.y;
                        } else {
                            nextPos.x += _labelPadding.x;
                        }
                    }
                    var mPlayer = ArrayUtil.GetValueDictionary(DataControlBase.m_player, playerId.ToString());
                    if (mPlayer == null) {
                        Debug.LogError("データがない : " + playerId);
                    }
                    var mBase   = ArrayUtil.GetValueDictionary(mPlayer, "base");
                    // Each clone is parented under _objPlayerNames, which lets OnDisable_TermUI
                    // find and destroy it.
                    var recoObj = (GameObject)UnityEngine.Object.Instantiate(label);
                    recoObj.transform.parent = _objPlayerNames.transform;
                    recoObj.transform.localPosition = basePos + nextPos;
                    // Both kinds of label take their scale from the none-label template.
                    recoObj.transform.localScale = labelNone.transform.localScale;
                    var uiLabel = recoObj.GetComponent<UILabel>();
                    // If display_name is absent, the label is left empty.
                    uiLabel.text = ArrayUtil.GetValueString(mBase, "display_name", string.Empty);
                    // The clones are activated explicitly, so the templates can stay inactive.
                    recoObj.SetActive(true);
                    index++;
                }
            } else {
                // リストが未生成もしくは0
                var recoObj = (GameObject)UnityEngine.Object.Instantiate(labelNone);
                recoObj.transform.parent = _objPlayerNames.transform;
                recoObj.transform.localPosition = basePos + nextPos;
                recoObj.transform.localScale = labelNone.transform.localScale;
                recoObj.SetActive(true);
            }
            nextPos.y += _categoryBottomMargin;
        }

        // The sign depends on the margins and padding, which is why AdjustWindowSize takes the
        // absolute value.
        return nextPos.y;
    }

    /// <summary>
    /// Restores the layout so the next enable starts clean. The uid lists are emptied, the label
    /// clones are destroyed, and the background scale goes back to the recorded value if one was
    /// captured.
    /// </summary>
    private void OnDisable_TermUI () {
        _deletePlayerImgs_R = new List<string>();
        _deletePlayerImgs_RPlus = new List<string>();
        _deletePlayerImgs_SR = new List<string>();
        // Enumerating a Transform gives its child Transforms, hence the cast.
        foreach (var child in _objPlayerNames.transform) {
            UnityEngine.Object.Destroy((child as Transform).gameObject);
        }
        if (_initWindowScale != null) {
            _objWindowBG.transform.localScale = _initWindowScale.Value;
        }
    }

    /// <summary>
    /// Looks up the uid in the player data, casts the entry to PlayerAccessor and returns its
    /// player_id. Both the sorting pass and the layout pass use it.
    /// </summary>
    private int ConvertPlayerUidToPlayerId(string uid) {
        var player = (PlayerAccessor)ArrayUtil.GetValueDictionary(DataControlBase.player, uid);
        return player.player_id;
    }
}
