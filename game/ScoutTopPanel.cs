/*
 * Sets up the scout top screen each time it is enabled. It builds the list of scout ids from
 * ScoutSceneManager in sort order and rotates it so the requested scout comes first. It then fills
 * the info scroll and the scout-man scroll in step from that list, and cross-links their flick
 * events so the two lists scroll together. The line-up button asks DataControlBase for the
 * selected scout's line-up and opens the popup through ScoutSceneManager when the reply reports
 * success.
 */
using UnityEngine;
using ObdaFen;
using System.Collections.Generic;
using PKSC;

public class ScoutTopPanel : MonoBehaviour
{
    protected List<int> _cellScoutIdList;

    // スカウト詳細パネルスクロールコントローラ.
    public ScoutInfoScroll _scoutInfoScroll;
    // スカウトマンスクロールコントローラ.
    public ScoutManScroll _scoutManScroll;

    private int _selectScoutId;

    // Use this for initialization
    private void OnEnable()
    {
        // スカウト画面初期化.
        SingletonMonoBehaviour<ScoutSceneManager>.instance.InitScoutScene();

        // メニューボタンスプライト切り替え
        SingletonMonoBehaviour<UIControlBase>.instance.menuButtonSpriteChange("scout");
        
        // InitScoutData must run first, because InitScoutInfoPanel reorders the list it builds.
        // Afterwards the center id is reset to 3, so the next enable centers scout 3 unless
        // something sets the id again.
        InitScoutData();

        // スカウト通常画面プレハブの初期化.
        InitScoutInfoPanel(SingletonMonoBehaviour<ScoutSceneManager>.instance.showScoutTopCenterScoutId);
        // 処理が全て終わったら中央に表示する ID の指定はリセットする.
        SingletonMonoBehaviour<ScoutSceneManager>.instance.showScoutTopCenterScoutId = 3;        
    }

    // ScoutInfoScroll, ScoutManScroll で使うリストデータをセット
    protected void InitScoutData()
    {
        // セル(各 prefab).
        _cellScoutIdList = new List<int>();
        int i = 0;
        do
        {
            // Sort numbers are read from 0 upward until one has no scout_id, which GetValueInt
            // reports as -1, so a gap in the numbering ends the list.
            Dictionary<string, object> scoutData = SingletonMonoBehaviour<ScoutSceneManager>.instance.GetScoutDataBySortNum(i);
            i++;

            // データが nullの場合は、ループを抜ける
            int scoutId = ArrayUtil.GetValueInt(scoutData, "scout_id", -1);
            if (scoutId == -1)
            {
                // データがおかしい場合、終了
                break;
            }

            // 新しい通常スカウトが実装され、使用しているスカウトが終了したので表示しなくする。
            if (scoutId == 4)
            {
                // Scout 4 is left out; i has already been advanced, so the loop moves on to the
                // next sort number.
                continue;
            }

            _cellScoutIdList.Add(scoutId);
        } while (true);

        i = 0;
        // Writes a dump of every entry in DataControlBase.scout to the log without changing the
        // list.
        foreach (Dictionary<string, object> dic in DataControlBase.scout.Values)
        {
            Debug.Log(ArrayUtil.Dump(dic, "dic" + i, true));
            i++;
        };
    }

    // スカウト通常画面プレハブの初期化.
    // centerScoutId 最初に中央に表示したい scoutId.
    protected void InitScoutInfoPanel(int centerScoutId)
    {
        int centerIdx = 0;
        int i = 0;
        // If centerScoutId is not found, centerIdx stays 0 and the order is unchanged.
        for (i = 0; i < _cellScoutIdList.Count; i++)
        {
            if (_cellScoutIdList[i] == centerScoutId)
            {
                centerIdx = i;
                break;
            }
        }

        // scout_id の並び替え.
        List<int> tmpScoutIdList = new List<int>();
        for (i = 0; i < _cellScoutIdList.Count; i++)
        {
            // Example: [1, 2, 3, 5] with center 3 gives centerIdx 2 and the result [3, 5, 1, 2].
            // An empty list skips this loop, so the modulo never divides by zero.
            tmpScoutIdList.Add(_cellScoutIdList[(i + centerIdx) % _cellScoutIdList.Count]);
        }
        _cellScoutIdList = tmpScoutIdList;

        // Both lists are cleared first, so enabling the panel again does not add duplicate items.
        _scoutInfoScroll.ClearListItem();
        _scoutManScroll.ClearListItem();

        GameObject scoutInfoPanelPrefab = Resources.Load<GameObject>("ScoutInfoPanel");
        GameObject scoutManIconPrefab = Resources.Load<GameObject>("ScoutManIcon");

        // スカウトデータをスクロールリストに追加.
        i = 0;
        foreach (var scoutId in _cellScoutIdList)
        {
            int replaceScoutId = scoutId;
            // チュートリアルの場合はスカウトIDを置換する
            if (!PlayerPrefs.HasKey("ttrScout") && (replaceScoutId == 3))
            {
                // Until the PlayerPrefs key "ttrScout" exists, scout 3 is shown with scout 9's
                // data, while _cellScoutIdList still holds 3.
                replaceScoutId = 9;
            }

            Dictionary<string, object> scoutData = SingletonMonoBehaviour<ScoutSceneManager>.instance.GetScoutDataByScoutId(replaceScoutId);
            if (scoutData == null)
            {
                // A scout with no data is skipped in both scrolls, so the two scrolls stay the
                // same length but can hold fewer items than _cellScoutIdList.
                continue;
            }

            _scoutInfoScroll.AddListItem(scoutData, scoutInfoPanelPrefab);
            _scoutManScroll.AddListItem(scoutData, scoutManIconPrefab);
        }
        
        // スクロールリストに表示データを設定して、配置する.
        _scoutInfoScroll.UpdateListItem();
        _scoutManScroll.UpdateListItem();

        ScoutInfoPanel _selectedCell = _scoutInfoScroll.GetSelectedScoutInfoPanel();
        if (_selectedCell != null)
        {
            // ピックアップの表示切り替え開始.
            _selectedCell.StartAutoChangePickup();
        }

        // タッチフリック時のイベント登録.
        _scoutInfoScroll.onLeftFlick = delegate()
        {
            // A flick on one list starts the same-direction animation on the other list. The
            // handlers are assigned rather than added, so repeated enables do not stack them.
            _scoutManScroll.StartLeftScrollAnimation();
        };
        _scoutInfoScroll.onRightFlick = delegate()
        {
            _scoutManScroll.StartRightScrollAnimation();
        };
        _scoutManScroll.onLeftFlick = delegate()
        {
            _scoutInfoScroll.StartLeftScrollAnimation();
        };
        _scoutManScroll.onRightFlick = delegate()
        {
            _scoutInfoScroll.StartRightScrollAnimation();
        };
    }

    // ラインナップボタン.
    public void OnClickLineUpButton(GameObject button)
    {
        // A negative id means no scout is selected, and no request is sent.
        int scout_id = _scoutInfoScroll.GetSelectedScoutId();
        if (scout_id < 0)
        {
            Debug.LogError("scout_idの取得に失敗");
            return;
        }

        StartCoroutine(
            SingletonMonoBehaviour<DataControlBase>.instance.sendGetLineup(scout_id.ToString(), delegate(int result, Dictionary<string, object> json)
            {
                // scout_id is captured so the reply handler knows which scout's popup to open.
                OnGetLineupResult(result, json, scout_id);
            }));
    }

    private void OnGetLineupResult(int result, Dictionary<string, object> jsonData, int scout_id)
    {
        // ローディング消去
        SingletonMonoBehaviour<UIControlBase>.instance.HideLoadingPanel();

        // The loading panel is hidden before this check, so it also goes away on failure; only a
        // result of 1 counts as success.
        if (result != 1)
        {
            Debug.LogError("通信時の予期せぬエラー result : " + result);
            return;
        }

        SingletonMonoBehaviour<ScoutSceneManager>.instance.OpenLineupPopup(scout_id, jsonData);
    }
}
