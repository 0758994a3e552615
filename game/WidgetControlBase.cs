/*
 * A singleton base for widget text and sprite replacement. Each method only logs an error, and the
 * texture coroutine yields one frame without touching the texture.
 */
using UnityEngine;
using System.Collections;

public class WidgetControlBase : SingletonMonoBehaviour<WidgetControlBase>
{
    public virtual void setTextInChildren(string id, GameObject obj)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    public virtual void playerSpriteReplace(string id, GameObject obj, int suffix)
	{
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    public virtual IEnumerator ScoutmanIconSpriteReplace(int id, UITexture texture)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        yield return null;
    }
}
