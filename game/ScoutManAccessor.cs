/*
 * Wraps one scout definition record dictionary: its names and texts, run cost, sort order, atlas,
 * active window and tutorial flag. Each read-only property re-reads the inherited _json. Strings
 * fall back to empty, most ints to 0 and scout_id and item_id to -1. The three dates are parsed
 * with the pattern yyyy-MM-dd HH:mm:ss. Conversions in both directions share the same dictionary
 * instance.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   ScoutManAccessor.cs
//
// Class    ScoutManAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================
public class ScoutManAccessor : ApiDataBase<Dictionary<string, object>>
{
  public int scout_id
  {
    get { return _json.GetValueInt("scout_id", -1); }
  }

  public string scout_name
  {
    get { return _json.GetValueString("scout_name", string.Empty); }
  }

  public string nickname
  {
    get { return _json.GetValueString("nickname", string.Empty); }
  }

  public string telop
  {
    get { return _json.GetValueString("telop", string.Empty); }
  }

  public string description
  {
    get { return _json.GetValueString("description", string.Empty); }
  }

  /// <summary>
  /// 実行に必要なアイテムタイプ（1(ジェム)、2(コイン), 3(チケット)
  /// </summary>
  public int cost_type
  {
    get {
      return _json.GetValueInt("cost_type", 0);
    }
  }

  /// <summary>
  /// Read independently of item_id and item_cost below; this class does not choose between them by
  /// cost_type.
  /// </summary>
  public int cost
  {
    get {
      return _json.GetValueInt("cost", 0);
    }
  }

  /// <summary>
  /// 実行に必要なアイテムのID（チケットの場合アイテムIDが入る）
  /// </summary>
  public int item_id
  {
    get {
      // A record with no item_id reads as -1 rather than 0.
      return _json.GetValueInt("item_id", -1);
    }
  }

  /// <summary>
  /// 実行に必要なアイテム数
  /// </summary>
  public int item_cost
  {
    get {
      return _json.GetValueInt("item_cost", 0);
    }
  }

  public int sort_num
  {
    get { return _json.GetValueInt("sort_num", 0); }
  }

  public int atlas_id
  {
    get { return _json.GetValueInt("atlas_id", 0); }
  }

  public DateTime start_time
  {
    // start_time and end_time use the same parse pattern as create_date, so both ends of the
    // window are read alike.
    get { return _json.GetValueDateTime("start_time", "yyyy-MM-dd HH:mm:ss"); }
  }

  public DateTime end_time
  {
    get { return _json.GetValueDateTime("end_time", "yyyy-MM-dd HH:mm:ss"); }
  }

  public int tutorial_flg
  {
    get { return _json.GetValueInt("tutorial_flg", 0); }
  }

  public DateTime create_date
  {
    get { return _json.GetValueDateTime("create_date", "yyyy-MM-dd HH:mm:ss"); }
  }

  public Dictionary<string, object> player
  {
    // The nested player record is returned as a raw dictionary, not wrapped in an accessor.
    get { return _json.GetValueDictionary("player"); }
  }

  /// <summary>
  /// 暗黙変換対応
  /// </summary>
  public static implicit operator ScoutManAccessor(Dictionary<string, object> b) {
    // Keeps the caller's dictionary reference rather than copying it.
    ScoutManAccessor rt = new ScoutManAccessor();
    rt._json = b;
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(ScoutManAccessor b) {
    return b._json;
  }
}
