/*
 * Holds static state shared by every instance for a highlight event sequence, such as controller
 * references, the highlight list, team names and a wipe flag, plus per-instance player slots.
 * Awake caches the sibling event driver, and clearAll resets the wipe flag before having the
 * shared event controller clear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public partial class highlightEventScript : MonoBehaviour
{
    /// <summary>
    /// Static and never assigned here, so it must be set elsewhere before clearAll runs.
    /// </summary>
    [NonSerialized] public static eventControlScript eventControl = default;
    [NonSerialized] public static highlightControlScript highlightControl = default;
    [NonSerialized] public static GameObject fieldCamGrp = default;
    [NonSerialized] public static List<object> highlightList = default;
    [NonSerialized] public static int lossTimeIndex1 = default;
    [NonSerialized] public static int lossTimeIndex2 = default;
    [NonSerialized] public static string userTeamName = default;
    [NonSerialized] public static string enemyTeamName = default;
    [NonSerialized] public static bool wipeFlag = false;
    [NonSerialized] public static Dictionary<string, object> highlightData = default;
    [NonSerialized] public static int highlightType = 0;

    private Dictionary<string, object> highlightObj;
    private eventDriverScript eventDriver;
    private bool isEnemyAttack = false;
    private string timeString;
    /// <summary>
    /// Fixed at five slots.
    /// </summary>
    private Transform[] player = new Transform[5];
    private Transform[] miniMapPlayer = new Transform[5];
    [NonSerialized] public static List<object> substitutionList = default;

    public virtual void Awake()
    {
        // Stays null if this GameObject has no eventDriverScript.
        eventDriver = (eventDriverScript) gameObject.GetComponent(typeof(eventDriverScript));
    }

    public virtual void clearAll()
    {
        wipeFlag = false;
        // The 3D players are cleared first, and then the controller's general clearAll runs.
        eventControl.clear3DPlayer();
        eventControl.clearAll();
    }
}
