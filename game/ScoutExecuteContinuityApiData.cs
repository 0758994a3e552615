/*
 * Wraps the result of a scout execution, whose get_player list holds entries that each carry a
 * nested player dictionary. Converting a dictionary to this type runs InitParse, which indexes
 * those player dictionaries by player_unique_id into _scoutPlayerList. The uid-based getters read
 * that index, while the index-based getters walk get_player directly. Player records come back as
 * ScoutPlayerAccessor, and their nested m_player as MPlayerAccessor.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   ScoutExecuteContinuityApiData.cs
//
// Class    ScoutExecuteContinuityApiData
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================
public class ScoutExecuteContinuityApiData :  ApiDataBase<Dictionary<string, object>> {

  /// <summary>
  /// プレイヤーデータリスト
  /// </summary>
  protected Dictionary<string, object> _scoutPlayerList;

  /// <summary>
  /// Re-read from _json on every access; the index-based getter calls it more than once per lookup.
  /// </summary>
  public List<object> get_player
  {
    get { return _json.GetValueList("get_player"); }
  }

  public Dictionary<string, object> present
  {
    get { return _json.GetValueDictionary("present"); }
  }

  /// <summary>
  /// Builds a fresh uid-to-player map after dumping the whole response to the Unity log. It skips
  /// entries that are not dictionaries or lack a player dictionary, and logs an error and skips any
  /// player without a uid.
  /// </summary>
  private void InitParse()
  {
    _scoutPlayerList = new Dictionary<string, object>();

    UnityEngine.Debug.Log(_json.Dump("---------------------------------", true));

    //プレイヤーの取得まわり
    foreach(var g in get_player)
    {
      var gv = g as Dictionary<string, object>;
      if(gv == null)
      {
        continue;
      }

      var pdata = gv.GetValueDictionary("player");
      if(pdata == null)
      {
        continue;
      }

      string p_uid = pdata.GetValueString("player_unique_id", null);
      if( p_uid == null ){
        UnityEngine.Debug.LogError("ScoutExecuteContinuityApiData : error2");
        continue;
      }

      // Dictionary.Add throws ArgumentException if the same uid appears twice in get_player.
      _scoutPlayerList.Add(p_uid, pdata);
    }
  }

  /// <summary>
  /// スカウトしたプレイヤーの数
  /// </summary>
  public int GetScoutPlayerCount()
  {
    // The map stays null until InitParse runs, which only the implicit conversion does, so an
    // instance built any other way reports 0.
    if(_scoutPlayerList == null)
    {
      return 0;
    }

    return _scoutPlayerList.Count;
  }

  /// <summary>
  /// スカウトしたプレイヤーのuidリスト
  /// </summary>
  public List<string> GetScoutPlayerUidList()
  {
    // Copies the keys into a new list, so callers can change the result without touching the map.
    List<string> rt = new List<string>();

    if(_scoutPlayerList == null)
    {
      return rt;
    }

    foreach(string uid in _scoutPlayerList.Keys){
        rt.Add(uid);
    }

    return rt;
  }

  /// <summary>
  /// スカウトしたプレイヤー情報の取得
  /// </summary>
  public ScoutPlayerAccessor GetScoutPlayerDataByIndex(int index)
  {
    if(_json == null)
    {
      return null;
    }

    if(index < 0)
    {
      return null;
    }

    // Bounds are checked against get_player, not the parsed map, so entries skipped by InitParse
    // still count. With three entries where one lacks a uid, the count is 2 but indexes 0 to 2 all
    // pass.
    if(index >= get_player.Count)
    {
      return null;
    }

    return (ScoutPlayerAccessor)(get_player[index] as Dictionary<string, object>).GetValueDictionary("player");
  }

  /// <summary>
  /// スカウトしたプレイヤーリスト情報の取得
  /// </summary>
  public MPlayerAccessor GetScoutMPlayerDataByIndex(int index)
  {
    ScoutPlayerAccessor playerData = GetScoutPlayerDataByIndex(index);
    if(playerData == null)
    {
      return null;
    }
    // Converts the accessor back to its dictionary to read the nested m_player, then wraps that in
    // MPlayerAccessor.
    return (MPlayerAccessor)((Dictionary<string, object>)playerData).GetValueDictionary("m_player");
  }

  /// <summary>
  /// スカウトしたプレイヤー情報の取得
  /// </summary>
  public ScoutPlayerAccessor GetScoutPlayerData(string player_uid)
  {
    // Looks the uid up in the map built by InitParse, so only players that passed its checks can
    // be found.
    return (ScoutPlayerAccessor)_scoutPlayerList.GetValueDictionary(player_uid);
  }

  /// <summary>
  /// スカウトしたプレイヤーリスト情報の取得
  /// </summary>
  public MPlayerAccessor GetScoutMPlayerData(string player_uid)
  {
    Dictionary<string, object> _data = (Dictionary<string, object>)GetScoutPlayerData(player_uid);
    return (MPlayerAccessor)_data.GetValueDictionary("m_player");
  }

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator ScoutExecuteContinuityApiData(Dictionary<string, object> b) {
    // InitParse must run after _json is assigned, because it reads get_player from it.
    ScoutExecuteContinuityApiData rt = new ScoutExecuteContinuityApiData();
    rt._json = b;

    //初期化パース
    rt.InitParse();
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(ScoutExecuteContinuityApiData b) {
    return b._json;
  }
}
