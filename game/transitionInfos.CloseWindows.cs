using UnityEngine;

public partial class transitionInfos : MonoBehaviour
{
    /// <summary>
    /// The windows to close with this transition, filled in by the code that opens it; the scene
    /// sets its length.
    /// </summary>
    public GameObject[] closeUI;
}
