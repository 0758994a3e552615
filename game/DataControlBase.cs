/*
 * Holds shared game data in static tables that can be read without the singleton instance, and
 * declares network coroutines that this base class only stubs. ScoutTopPanel reads scout and
 * starts sendGetLineup through the singleton instance.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DataControlBase : SingletonMonoBehaviour<DataControlBase>
{
	public static Hashtable player = new Hashtable();
	public static Hashtable m_player = new Hashtable();
	public static Hashtable deck = new Hashtable();
    /// <summary>
    /// This field has no initializer, so user stays null until it is assigned; the Hashtables start
    /// out empty.
    /// </summary>
    public static Dictionary<string, object> user;
    public static Hashtable scout = new Hashtable();
    public static Hashtable user_item = new Hashtable();
    public static Hashtable item = new Hashtable();
    // Event entries by key, each with start_time, end_time, title and image_num.
    public static Hashtable events = new Hashtable();

    /// <summary>
    /// Like user, this starts out null.
    /// </summary>
    public static Dictionary<string, object> player_img;

    /// <summary>
    /// This base version logs an error, yields one frame and never calls cbComplete, so a caller
    /// waiting on the callback gets no result unless a subclass overrides it.
    /// </summary>
    public virtual IEnumerator sendGetLineup(string scoutID, Action<int, Dictionary<string, object>> cbComplete)
    {
        Debug.LogError("ここの処理が呼ばれることは想定されていません。継承先のoverrideされた関数が呼ばれるように修正してください。");
        yield return null;
    }

    public virtual IEnumerator sendDeletePlayers(List<string> playerUniqueIDs)
    {
        Debug.LogError("ここの処理が呼ばれることは想定されていません。継承先のoverrideされた関数が呼ばれるように修正してください。");
        yield return null;
    }
}
