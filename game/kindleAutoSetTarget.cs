/*
 * Holds a target object name that defaults to "gameController" when the component is constructed.
 */
using System;

[Serializable]
public class kindleAutoSetTarget : UnityEngine.MonoBehaviour
{
    public string targetName;

    public kindleAutoSetTarget()
    {
        this.targetName = "gameController";
    }

    public virtual void Main()
    {
    }
}
