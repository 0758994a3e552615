/*
 * A singleton base for the black ticket actions; both methods only log an error unless a subclass
 * overrides them.
 */
using UnityEngine;

public class ScoutControlBase : SingletonMonoBehaviour<ScoutControlBase>
{
    public virtual void getBlackTicketInit(GameObject button, int rare, int type)
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }

    public virtual void getBlackTicketStart()
    {
        Debug.LogError("ここが呼ばれたらjs側の定義が変わっている可能性があるのでチェックしてください");
    }
}
