/*
 * Shows the twenty results of a multi-scout and lets the player release some of them. Three pieces
 * of state are shared: `_viewMode`, `_selectedIndexList` and `_rejectedIndexList`.
 * `UpdatePlayerImage` fills each Player_i slot and binds taps and long presses back to this class.
 * In selection mode, taps and the low-rarity button mark slots as selected.
 * `OnClickDeleteOkButton` then collects their uids and opens a confirmation popup. On OK,
 * `_SendDeletePlayers` waits for the release request and an optional ticket popup, then calls back
 * to merge the selection into the released flags and return to the initial mode.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using ObdaFen;

public class MultipleScoutResultScene : MonoBehaviour {

    /// <summary>
    /// The two bottom layouts. `OnClickSelectDeleteButton` toggles between them, and
    /// `ChangeBottomInterface` shows the matching object group and button label.
    /// </summary>
    public enum BottomInterfaceEnum {
        ReScoutInterface,           // スカウトの初期状態のUI
        SelectDeletePlayersInterface,   // 解雇する選手を選択する時のUI
    }

    // スカウト結果の選手の人数
    private const int SCOUT_RESULT_PLAYER_COUNT = 20;

    /// <summary>
    /// Read both by slot index (0 to 19) and by uid, and the slot index is used to build Player_i
    /// paths, so per-index lookups and slot children must stay in the same order.
    /// </summary>
    public ScoutExecuteContinuityApiData _playerList;
    /// <summary>
    /// Set to the initial mode on every enable and after each completed release; only selection
    /// mode lets taps change the selection.
    /// </summary>
    public BottomInterfaceEnum _viewMode;

    [Header("==== 各種オブジェクトの参照 ====")]
    public GameObject _objPlayers;
    public GameObject _confirmRejectPopup;
    // ポップアップを配置するパネル
    public GameObject _popupPanel;

    // 選択の解雇時と初期状態で表示するオブジェクト
    // 編成カードの編集リンクボタン
    public GameObject _objGotoEditButton;
    // 選択して解雇するリンクボタン
    public GameObject _objSelectDeletePlayerButton;

    // 初期状態時に表示するオブジェクト
    [Header("==== 初期状態時に表示するオブジェクト ====")]
    public GameObject[] _objReScoutInterface;

    // 選択解雇時に表示するオブジェクト
    [Header("==== 選択解雇時に表示するオブジェクト ====")]
    public GameObject[] _objSelectDeletePlayersInterface;

    // 色表現
    public Color _playerNormalColor = new Color(1, 1, 1, 1);
    /// <summary>
    /// Used both for selected slots and for released slots. The three-argument Color constructor
    /// leaves alpha at 1.
    /// </summary>
    public Color _playerRejectColor = new Color(0.5f, 0.5f, 0.5f);

    // 選択状態を保持する
    private bool[] _selectedIndexList    = new bool[SCOUT_RESULT_PLAYER_COUNT];
    // 解雇済みかどうかを判定する
    private bool[] _rejectedIndexList = new bool[SCOUT_RESULT_PLAYER_COUNT];

    //--------------------------------------------------
    // Use this for initialization
    //--------------------------------------------------
    void OnEnable () {
        // `ChangeBottomInterface` runs here before the arrays are reset, so its button dimming
        // still reads the released flags from the previous enable.
        _viewMode = BottomInterfaceEnum.ReScoutInterface;
        ChangeBottomInterface(_viewMode);

        // Every child of `_objPlayers` is treated as a slot with a PlayerImage child. Each one
        // gets its normal colour back and has its NEW, Reject and Select markers hidden.
        foreach (Transform player in _objPlayers.transform) {
            GameObject playerImage = player.gameObject.FindObject("PlayerImage");
            InitPlayerView(playerImage);
        }

        // Fresh arrays mean each enable treats all twenty slots as unreleased and unselected.
        _selectedIndexList = new bool[SCOUT_RESULT_PLAYER_COUNT];
        _rejectedIndexList = new bool[SCOUT_RESULT_PLAYER_COUNT];
        // The count is always zero right after the reset, so this second call always runs,
        // updating the button look with the cleared state.
        if (GetRejectedPlayerCount() < SCOUT_RESULT_PLAYER_COUNT) {
            ChangeBottomInterface(_viewMode);
        }
    }

    /// <summary>
    /// Returns one slot to its default look. `UpdatePlayerImage` shows NEW again where a player is
    /// new, and `ChangeRejectedPlayer` shows Reject again after a release.
    /// </summary>
    private void InitPlayerView (GameObject obj) {
        var player = obj.FindAndGetComponent<UISprite>("player");
        var stand  = obj.FindAndGetComponent<UISprite>("stand");
        var newer  = obj.FindAndGetComponent<UISprite>("NEW");
        var reject = obj.FindAndGetComponent<UISprite>("Reject");
        var select = obj.FindAndGetComponent<UISprite>("Select");
        SetPlayerSpriteColor(obj, _playerNormalColor);
        newer.gameObject.SetActive(false);
        reject.gameObject.SetActive(false);
        select.gameObject.SetActive(false);
    }

    // もう一度スカウトする
    public void OnClickReScoutButton (GameObject btn) {
        // The scout is restarted with the id the scene manager reports for the previous scout, and
        // this scene takes no further part.
        var id = SingletonMonoBehaviour<ScoutSceneManager>.instance.GetPrevScoutId();
        SingletonMonoBehaviour<ScoutSceneManager>.instance.StartMultipleScout(id);
    }

    // 選択解雇
    public void OnClickSelectDeleteButton (GameObject btn) {
        Debug.Log("選択解雇ボタン押下");
        // Once all twenty are released the toggle stops working, matching the greyed button set in
        // ChangeBottomInterface.
        if (GetRejectedPlayerCount() >= SCOUT_RESULT_PLAYER_COUNT) {
            return;
        }
        // Each press flips the mode. `ChangeBottomInterface` then clears any selection, so
        // cancelling selection mode also discards the taps made in it.
        if (_viewMode == BottomInterfaceEnum.ReScoutInterface) {
            _viewMode = BottomInterfaceEnum.SelectDeletePlayersInterface;
        } else if (_viewMode == BottomInterfaceEnum.SelectDeletePlayersInterface) {
            _viewMode = BottomInterfaceEnum.ReScoutInterface;
        }
        ChangeBottomInterface(_viewMode);
    }

    // 選択した選手を解雇する時の決定ボタン
    public void OnClickDeleteOkButton (GameObject btn) {
        // Selections only change in selection mode, so a call from the initial mode logs an error
        // and sends nothing.
        if (_viewMode != BottomInterfaceEnum.SelectDeletePlayersInterface) {
            Debug.LogError("選択解雇モード以外でコールされた");
            return;
        }
        // 解雇済みの選手が選択されていたら選択を外してから、解雇する選手のuidを集める
        for (int i = 0; i < SCOUT_RESULT_PLAYER_COUNT; ++i) {
            // Released slots cannot be toggled in OnClickPlayer, but are cleared again here so no
            // uid is sent twice.
            if (_selectedIndexList[i] && _rejectedIndexList[i]) {
                Debug.LogError("解雇済みの選手が選択されている");
                _selectedIndexList[i] = false;
            }
        }
        // Uids are gathered in slot order 0 to 19. For example, if slots 4 and 1 were tapped, the
        // list holds slot 1's uid first.
        List<string> selectedPlayerUids = new List<string>();
        for (int i = 0; i < SCOUT_RESULT_PLAYER_COUNT; ++i) {
            if (_selectedIndexList[i]) {
                // 解雇API用に選手のuidが欲しい
                var scoutPlayer = _playerList.GetScoutPlayerDataByIndex(i);
                selectedPlayerUids.Add(scoutPlayer.player_unique_id);
            }
        }
        // Only slots that are still selected after the clean-up above count, so an all-released
        // selection also ends here.
        if (selectedPlayerUids.Count == 0) {
            // With nothing selected a warning popup opens instead of the confirm popup.
            StartCoroutine(OpenRefectWarningPopup());
            return;
        }
        // 解雇確認のポップアップを表示して選択した選手名が羅列されたものを最終確認
        StartCoroutine(OpenConfirmRejectPopup(selectedPlayerUids, (GameObject popupOkButton) => {
            // 解雇処理が走ったら、UI上の選択したIndexを _rejectedIndexList に渡す
            StartCoroutine(_SendDeletePlayers(btn, selectedPlayerUids, () => {
                // Runs only after the release request coroutine finishes; the selection is merged
                // before ChangeBottomInterface clears it.
                UpdateRejectedPlayers(_selectedIndexList);
                // The mode is reset only after the request completes, so until then the screen
                // stays in selection mode with the selection visible.
                _viewMode = BottomInterfaceEnum.ReScoutInterface;
                ChangeBottomInterface(_viewMode);
            }));
        }));
    }

    // 下位レア選手を選択
    public void OnClickSelectLowerButton (GameObject btn) {
        // 選手レアリティのrareがR以下を選択
        var playerImgs = DataControlBase.player_img;
        // This button does not check `_viewMode` and only adds to the selection. Slots selected
        // before keep their state, and slots above rarity 3 are never deselected by it.
        for (int i = 0; i < SCOUT_RESULT_PLAYER_COUNT; ++i) {
            var scoutPlayer = _playerList.GetScoutPlayerDataByIndex(i);
            // The rarity comes from the player_img table keyed by the player's id as a string.
            var playerImg   = (PlayerImgAccessor)ArrayUtil.GetValueDictionary(playerImgs, scoutPlayer.player_id.ToString());
            // Rare 3 or lower is selected, which includes 1 and 2; released slots are skipped so
            // their state is kept.
            if (playerImg.rare <= 3 && !_rejectedIndexList[i]) {
                var select = _objPlayers.transform.Find("Player_" + i + "/PlayerImage/Select");
                _selectedIndexList[i] = true;
                select.gameObject.SetActive(_selectedIndexList[i]);
                SetPlayerSpriteColorByIndex(i, _playerRejectColor);
            }
        }
    }

    /// <summary>
    /// Reached through `ScoutPlayerTouchEvent` with the index bound in `UpdatePlayerImage`. For
    /// example, tapping slot 7 twice in selection mode selects it and greys it, then clears it back
    /// to the normal colour.
    /// </summary>
    private void OnClickPlayer (int index) {
        var tf = _objPlayers.transform.Find("Player_"+index+"/PlayerImage/Select");
        if (tf == null) {
            Debug.LogError("tf is null.");
            return;
        }
        // 解雇選択モードの時に選択状態にする
        if (_viewMode == BottomInterfaceEnum.SelectDeletePlayersInterface && !_rejectedIndexList[index]) {
            _selectedIndexList[index] = !_selectedIndexList[index];
            tf.gameObject.SetActive(_selectedIndexList[index]);
            var color = (_selectedIndexList[index]) ? _playerRejectColor : _playerNormalColor;
            SetPlayerSpriteColorByIndex(index, color);
        }
    }

    /// <summary>
    /// Works in either mode and for released slots too, opening the detail popup for the slot's uid
    /// and master data.
    /// </summary>
    private void OnLongPressPlayer (int index) {
        Debug.Log("選手長押しイベント : " + index);
        var scoutPlayer = _playerList.GetScoutPlayerDataByIndex(index);
        var mPlayer     = _playerList.GetScoutMPlayerDataByIndex(index);
		StartCoroutine(OpenPlayerDetailPopup(scoutPlayer.player_unique_id, mPlayer));
    }

    /// <summary>
    /// An empty method that can be run from the inspector's context menu.
    /// </summary>
    [ContextMenu("編成画面テスト")]
    public void Test () {
    }

	// popupDework.jsのpopupPlayerdetailInfoの移植版
	IEnumerator OpenPlayerDetailPopup(string player_unique_id, MPlayerAccessor mPlayer) {
        GameObject gameController = GameObject.Find("gameController").gameObject;
        // Removes the cached entry and any existing popup first so a fresh instance is loaded each
        // time; the yield lets Destroy complete before the same name is searched again.
        SingletonMonoBehaviour<LoadControlBase>.instance.GetLoadInstancedObjects().Remove("EDITPOPUPPLAYERDETAILIINFO");
        
        // If a popup with this name is still under the panel, it is destroyed so that the next
        // find returns the newly created instance.
        var findModalObject = _popupPanel.FindObject("editPopUpSettingPlayerDetailiInfo");
        if (findModalObject != null) {
            GameObject.Destroy(findModalObject);
            yield return null;
        }

        // Creates the popup under `_popupPanel` at the local origin and registers it under the key
        // removed above, waiting until loading finishes.
        yield return StartCoroutine(
            SingletonMonoBehaviour<LoadControlBase>.instance.LoadAndCreateObject(
                "editPopUpSettingPlayerDetailiInfo",
                "editPopUpSettingPlayerDetailiInfo",
                _popupPanel.transform, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f),
                "EDITPOPUPPLAYERDETAILIINFO"
                ));

        // 選手詳細のポップアップ
        var instancedPopupPrefab = _popupPanel.FindObject("editPopUpSettingPlayerDetailiInfo");
        instancedPopupPrefab.SetActive(true);
        // isSpecial 参照処理
        var playerImgs = DataControlBase.player_img;
        // Rarity is read through the master player id, not the unique id, so every copy of the
        // same player gives the same result.
        var playerImg = (PlayerImgAccessor)ObdaFen.ArrayUtil.GetValueDictionary(playerImgs, mPlayer.player_id.ToString());
        // Rarity above 5 counts as special.
        bool isSpecial = playerImg.rare > 5;

        // In this class `UpdatePlayerInfoUI` only logs an error, so the popup's content depends on
        // a subclass override.
        UpdatePlayerInfoUI(instancedPopupPrefab, player_unique_id, true, isSpecial);
        // The transition is awaited, so the coroutine ends only once the popup is shown.
        yield return StartCoroutine(SingletonMonoBehaviour<UIControlBase>.instance.startTransition(new GameObject[0], instancedPopupPrefab, null, false, false, true, false));
	}

    // 二重呼出禁止
    IEnumerator _SendDeletePlayers(GameObject btn, List<string> uidList, Action cbComplete) {
        // ブラックチケット獲得演出用の初期化
        var playerImgs = DataControlBase.player_img;
        // The flag stays false when the uid list is empty, which `OnClickDeleteOkButton` never
        // passes.
        var isGetBlackTicket = false;
        // One qualifying player is enough to show the ticket popup, so the loop stops at the
        // first.
        foreach (var uid in uidList) {
        	var playerInfo = _playerList.GetScoutPlayerData(uid);
            var playerImg = (PlayerImgAccessor)ArrayUtil.GetValueDictionary(playerImgs, playerInfo.player_id.ToString());
            if (IsGetBlackTicket(playerImg.rare)) {
	            isGetBlackTicket = true;
	            break;
	        }
        }
        // The ticket effect is prepared in both branches before the request is sent; only the
        // first numeric argument differs.
        if (isGetBlackTicket) {
        	// 生成だけしておく
            SingletonMonoBehaviour<ScoutControlBase>.instance.getBlackTicketInit(btn, 3, 0);
        }
else {
        SingletonMonoBehaviour<ScoutControlBase>.instance.getBlackTicketInit(btn, 0, 0);
}
        // Nothing below runs until the scene manager's release request coroutine finishes, so the
        // popup and the callback follow the server step.
        yield return StartCoroutine(SingletonMonoBehaviour<ScoutSceneManager>.instance.SendDeletePlayers(uidList));
        // The ticket popup is searched for under this object's parent, and its transition finishes
        // before the completion callback runs.
        if (isGetBlackTicket) {
            // ブラックチケット獲得のポップアップを表示する
            yield return StartCoroutine(SingletonMonoBehaviour<UIControlBase>.instance.startTransition(new GameObject[0], transform.parent.Find("scoutPopUpPanel/scoutPopupGetBlackTicket").gameObject, null, false, false, true, false));
        }
        // Guarded because callers may pass null; the only caller here passes a lambda.
        if (cbComplete != null) {
            cbComplete();
        }
        // Starts after the completion callback, so the UI already shows the released players.
        SingletonMonoBehaviour<ScoutControlBase>.instance.getBlackTicketStart();
    }

    // ビューモードな選手リソースだけ更新して、モード切替時にアイコン操作などを制御
    public void UpdatePlayerImage () {
        // スカウト数通りにイメージアセットを適用
        int index = 0;
        // Slots are numbered by position in the uid list. For example, the third uid fills
        // Player_2 and binds index 2 to its touch events.
        foreach (var uid in _playerList.GetScoutPlayerUidList()) {
            var scoutPlayer = _playerList.GetScoutPlayerData(uid);

            var player = _objPlayers.transform.Find(string.Format("Player_{0}/PlayerImage",index));
            if (player == null) {
                // Missing slots are skipped but still advance the index so slot numbers stay
                // aligned with the uid order.
                ++index;
                continue;
            }

            var obj = player.gameObject;
            obj.SetActive(true);
            // Swaps in the player's art by master id; the numeric third argument is passed as is.
            SingletonMonoBehaviour<WidgetControlBase>.instance.playerSpriteReplace(scoutPlayer.player_id.ToString(), obj, 1);

            // 新規獲得の選手にはNEWを表示する
            if (scoutPlayer.new_player > 0) {
                // NEW is only ever turned on here; hiding it for reused slots is left to
                // `InitPlayerView` on enable.
                var newObj = _objPlayers.FindObject(string.Format("Player_{0}/PlayerImage/NEW",index));
                newObj.SetActive(true);
            }

            // ClickEventを登録してしまいたい
            player = _objPlayers.transform.Find(string.Format("Player_{0}/PlayerImage/player",index));
            // Assumes every filled slot has a "player" child; a missing one would fail here,
            // unlike the PlayerImage check above.
            var onClickPlayer = player.gameObject.GetComponent<ScoutPlayerTouchEvent>();
            // The touch component is reused if present, so repeated calls only rebind index and
            // callbacks.
            if (onClickPlayer == null) {
                onClickPlayer = player.gameObject.AddComponent<ScoutPlayerTouchEvent>();
            }
            // The index sent back by the touch component is the one used in all later
            // `_selectedIndexList` and `_rejectedIndexList` lookups.
            onClickPlayer._index = index;
            onClickPlayer.onClickPlayer = OnClickPlayer;
            onClickPlayer.onLongPressPlayer = OnLongPressPlayer;
            ++index;
        }
    }

    /// <summary>
    /// Hides both groups first, then shows only the group for the requested mode, so no object from
    /// the other mode stays visible.
    /// </summary>
    private void ChangeBottomInterface (BottomInterfaceEnum e) {
        // The same button serves both modes, so only its label text, sprite and colour change
        // here.
        var objLabel = _objSelectDeletePlayerButton.FindAndGetComponent<ReplaceLocalizeLabelText>("Label");
        var uiLabel = _objSelectDeletePlayerButton.FindAndGetComponent<UILabel>("Label");
        var uiSprite = _objSelectDeletePlayerButton.FindAndGetComponent<UISprite>("Background");
        SetActiveGameObjects(_objReScoutInterface, false);
        SetActiveGameObjects(_objSelectDeletePlayersInterface, false);
        // With all twenty released the select-release button is drawn in its dimmed sprite at 0.6
        // alpha.
        if (GetRejectedPlayerCount() >= SCOUT_RESULT_PLAYER_COUNT) {
            uiSprite.spriteName = "edit_setting_top_white_button_ef";
            uiLabel.color = new Color(1,1,1, 0.6f);
        } else {
            uiSprite.spriteName = "edit_setting_top_white_button";
            uiLabel.color = Color.white;
        }
        switch (e) {
        case BottomInterfaceEnum.ReScoutInterface:
            SetActiveGameObjects(_objReScoutInterface, true);
            // The label text is looked up by word id and applied through `ReplaceLabelText`; the
            // id in the other branch gives the cancel text.
            objLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("2103"); // 選択して解雇
            objLabel.ReplaceLabelText();
            break;
        case BottomInterfaceEnum.SelectDeletePlayersInterface:
            SetActiveGameObjects(_objSelectDeletePlayersInterface, true);
            objLabel._labelTextFormat = SingletonMonoBehaviour<LanguageControlBase>.instance.GetWord("3001"); // キャンセル
            objLabel.ReplaceLabelText();
            break;
        }

        // 選択状態・初期状態のどちらかに移行時にのみ、すべての選択していた項目を解除する
        foreach (Transform player in _objPlayers.transform) {
            // Slots are searched by child path, independent of the Player_i naming used elsewhere.
            var tf = player.transform.Find("PlayerImage/Select");
            if (tf == null) {
                Debug.LogError("tf is null.");
                // A slot without a Select child stops the loop and also skips the selection reset
                // below.
                return;
            }
            // Only slots showing a Select marker are touched, so other slots keep whatever colour
            // they already have.
            if (tf.gameObject.activeSelf) {
                tf.gameObject.SetActive(false);
                SetPlayerSpriteColor(player.gameObject.FindObject("PlayerImage"), _playerNormalColor);
            }
        }
        // Every mode change drops the selection, so entering or leaving selection mode always
        // starts empty.
        _selectedIndexList = new bool[SCOUT_RESULT_PLAYER_COUNT];
    }

    // 解雇している選手の数。ボタンの無効化で
    private int GetRejectedPlayerCount () {
        // Returns a value from 0 to 20; reaching 20 dims the button and blocks the mode toggle.
        int count = 0;
        foreach (var reject in _rejectedIndexList) {
            if (reject) {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Null or empty groups are ignored, so an unassigned inspector array does not break the mode
    /// switch.
    /// </summary>
    private void SetActiveGameObjects (GameObject[] objects, bool isActive) {
        if (objects == null) {
            return;
        }
        if (objects.Length == 0) {
            return;
        }
        foreach (var obj in objects) {
            obj.SetActive(isActive);
        }
    }

    /// <summary>
    /// The passed array must hold at least twenty entries. For example, if slot 2 was released
    /// earlier and slots 5 and 6 are selected now, slots 2, 5 and 6 are all flagged, and all three
    /// have the Reject look reapplied.
    /// </summary>
    private void UpdateRejectedPlayers (bool[] selectedIndex) {
        int length = SCOUT_RESULT_PLAYER_COUNT;
        for (int i = 0; i < length; ++i) {
            // 前の状態で解雇扱いだった項目が変わらないように論理和にする
            _rejectedIndexList[i] |= selectedIndex[i];
            if (_rejectedIndexList[i]) {
                ChangeRejectedPlayer(i);
            }
        }
    }

    /// <summary>
    /// A slot without a Reject child is skipped entirely, so it also keeps its current colour.
    /// </summary>
    private void ChangeRejectedPlayer (int index) {
        var reject = _objPlayers.FindObject("Player_"+index+"/PlayerImage/Reject");
        if (reject == null) {
            return;
        }
        SetPlayerSpriteColorByIndex(index, _playerRejectColor);
        reject.SetActive(true);
    }

    /// <summary>
    /// The player and stand sprites must exist, while the special stand is optional.
    /// </summary>
    private void SetPlayerSpriteColor (GameObject obj, Color color) {
        var player = obj.FindAndGetComponent<UISprite>("player");
        var stand = obj.FindAndGetComponent<UISprite>("stand");
        var special = obj.FindAndGetComponent<UISprite>("specialStand/sprite");
        player.color = stand.color = color;
        // The special stand sprite is optional and only recoloured when present.
        if (special) {
            special.color = color;
        }
    }
    /// <summary>
    /// Resolves the slot by its Player_i path; the index must name an existing slot.
    /// </summary>
    private void SetPlayerSpriteColorByIndex (int index, Color color) {
        var playerImage = _objPlayers.FindObject("Player_"+index+"/PlayerImage");
        SetPlayerSpriteColor(playerImage, color);
    }

    // 解雇を判定するポップアップ
    IEnumerator OpenConfirmRejectPopup (List<string> uidList, Action<GameObject> cbComplete) {
        // The popup reads these values in its own OnEnable, so they are set before
        // `startTransition` brings it up.
        var popup = _popupPanel.FindAndGetComponent<ScoutMultiplePlayerDeleteConfirm>("ScoutMultiplePlayerDeleteConfirm");
        popup.onClickOKButton = cbComplete;
        // Cancel gets no callback, so closing the popup leaves selection and mode unchanged.
        popup.onClickCancelButton = null;
        popup.deletePlayerUids = uidList;
        yield return StartCoroutine(SingletonMonoBehaviour<UIControlBase>.instance.startTransition(new GameObject[0], popup.gameObject, null, false, false, true, false));
    }

    // 解雇する選手が一人も選択されていない警告メッセージをポップアップ
    IEnumerator OpenRefectWarningPopup () {
        // A fixed popup with no data passed in; it only tells the user to pick at least one
        // player.
        var popup = _popupPanel.FindObject("ScoutMultipleRefectErrorPopup");
        yield return StartCoroutine(SingletonMonoBehaviour<UIControlBase>.instance.startTransition(new GameObject[0], popup, null, false, false, true, false));
    }

    /// <summary>
    /// Returns false instead of throwing when the index is out of range. For example, indices -1
    /// and 20 both give false.
    /// </summary>
    private bool IsRejectedPlayerByIndex (int index) {
        if (_rejectedIndexList == null) {
            return false;
        }
        if (index >= _rejectedIndexList.Length) {
            return false;
        }
        if (index < 0) {
            return false;
        }
        return _rejectedIndexList[index];
    }

    /// <summary>
    /// Uses the same bounds rule as `IsRejectedPlayerByIndex`, applied to the selection flags.
    /// </summary>
    private bool IsSelectedPlayerByIndex (int index) {
        if (_selectedIndexList == null) {
            return false;
        }
        if (index >= _selectedIndexList.Length) {
            return false;
        }
        if (index < 0) {
            return false;
        }
        return _selectedIndexList[index];
    }

	// 編成画面からのコピー版
	private bool IsGetBlackTicket (int rare) {
        // Only rarity 3 and 4 qualify; 5 does not.
        return rare > 2 && rare < 5;
	}

    // 来るのかな本当に
    protected virtual void UpdatePlayerInfoUI (GameObject go, string playerUniqueID, bool isPlayerUnique, bool isSpecial) {
        // Reaching this base body means no override filled the detail popup; it only logs an
        // error.
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    /// <summary>
    /// Empty here, and virtual so that a subclass can provide a body.
    /// </summary>
    public virtual void OpenGetItemPopup () {
    }
}
