/*
 * Turns press and release events into click, long-press progress and long-press callbacks, each
 * tagged with _index. _pressOldTime holds the press start time while held, -1 when released, and
 * -2 once a long press has fired.
 */
using UnityEngine;
using System;

public class ScoutPlayerTouchEvent : MonoBehaviour {

    public int _index;

    // 長押し完了・クリック・長押し進捗のコールバック
    private Action<int> _onLongPressPlayer = null;
    private Action<int> _onClickPlayer = null;
    private Action<int, float> _onLongPressProgress = null;

    public float _longPressSec = 1.0f;

    private float _pressOldTime = -1;

    public Action<int> onLongPressPlayer {
        set { _onLongPressPlayer = value; }
    }

    public Action<int> onClickPlayer {
        set { _onClickPlayer = value; }
    }

    public Action<int, float> onLongPressProgress {
        set { _onLongPressProgress = value; }
    }

    void Update () {
        // Progress and completion are checked only while a press is being held.
        if (_pressOldTime >= 0) {
            float diffTime = Time.time - _pressOldTime;
            if (_onLongPressProgress != null) {
                // For example, holding for 0.25s with _longPressSec at 1.0 reports 0.25. Past the
                // limit, the value stays at 1.
                float ratio = Mathf.Clamp01(diffTime / _longPressSec);
                _onLongPressProgress(_index, ratio);
            }
            if (diffTime >= _longPressSec) {
                if (_onLongPressPlayer != null) {
                    _onLongPressPlayer(_index);
                }
                // Setting -2 stops further progress and long-press calls until the next press, and
                // makes OnClick return early while the value stays -2.
                _pressOldTime = -2;
            }
        }
    }

    public void OnClick () {
        // 長押しを認識して、長押し完了したらクリックを認識しないで終了する
        // -2 は長押しが完了済みであることを示す
        if (_pressOldTime < -1) {
            return;
        }
        if (_onClickPlayer != null) {
            _onClickPlayer(_index);
        }
    }

    public void OnPress (bool isDown) {
        // A press records the current time. A release sets -1, which clears a -2 and allows clicks
        // again.
        _pressOldTime = (isDown) ? Time.time : -1;
    }
}
