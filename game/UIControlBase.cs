/*
 * A singleton base for screen transitions, popups, overlay panels and the menu button sprite.
 * Every method only logs an error, and the coroutines also yield one frame. ScoutTopPanel calls
 * HideLoadingPanel and menuButtonSpriteChange on the singleton instance, which reaches these
 * bodies unless a subclass overrides them.
 */
using UnityEngine;
using System.Collections;

public class UIControlBase : SingletonMonoBehaviour<UIControlBase>
{
    /// <summary>
    /// The base version ignores every flag parameter and opens or closes nothing.
    /// </summary>
    public virtual IEnumerator startTransition(GameObject[] openUI, GameObject openPopUp, GameObject closePopUp, bool closeStatusWindow, bool closeBotMenu, bool useWaitForResponse, bool keepBlackScreen)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        yield return null;
    }

    public virtual IEnumerator openInfoPopUp(string message)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        yield return null;
    }

    public virtual IEnumerator openInfoPopUpWithBS(string message)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        yield return null;
    }

    public virtual void HideLoadingPanel()
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    public virtual void HideClearScreen()
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    public virtual void HideBlackScreen()
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    public virtual void menuButtonSpriteChange(string menuName)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }
}
