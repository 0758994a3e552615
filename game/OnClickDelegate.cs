/*
 * Relays NGUI's OnClick message on this GameObject to a callback set from code, passing the
 * clicked GameObject. When isCallbackOnce is set, the callback is cleared after its first call.
 */
using UnityEngine;

public class OnClickDelegate : MonoBehaviour
{
    // ヘッダー情報
    [TooltipAttribute("この変数がtrueの場合、設定されたコールバックイベントは一度通知されると自動的に消去される。\n" +
                      "使い回しするUIなどで毎回使うごとに安全にコールバックを消したい場合に true を設定する。\n" +
                      "デフォルトはfalse。")]
    [HeaderAttribute("※このコンポーネントのコールバック設定はソースコード上から設定される。\n  　")]

    // 設定用の変数
    public bool isCallbackOnce; // コールバックイベントが一度通知されたら消去を行うかどうか

    private System.Action<GameObject> _onClickEvent; // クリック時に通知されるイベント

    // 公開用プロパティ
    public System.Action<GameObject> onClickEvent
    {
        get { return _onClickEvent; }
        set { _onClickEvent = value; }
    }

    // NGUIのボタンがクリックされた時にNGUIによって呼ばれるメソッド。
    private void OnClick()
    {
        // コールバックイベントが登録されていたら通知
        if(_onClickEvent != null)
        {
            _onClickEvent(gameObject);
            
            // コールバックを一度だけ通知する設定になっていた場合はコールバックを消去
            if(isCallbackOnce)
            {
                // The callback is cleared after the call returns, so a callback that the handler
                // sets during the call is also wiped.
                _onClickEvent = null;
            }
        }
    }
}
