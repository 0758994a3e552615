/*
 * A singleton loader stub. Both virtual methods log an error; the coroutine yields one frame
 * without creating anything, and GetLoadInstancedObjects returns null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadControlBase : SingletonMonoBehaviour<LoadControlBase>
{
    public virtual IEnumerator LoadAndCreateObject(string resouceName, string instanceName, Transform parent, Vector3 l_pos, Vector3 l_scale, string category)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        yield return null;
    }

    public virtual Dictionary<string, object> GetLoadInstancedObjects()
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
        return null;
    }
}
