/*
 * Wraps a scout detail record dictionary as read-only properties that re-read the inherited _json
 * each time. The properties cover player and team ids, series, rarity, team and display names, and
 * update_date. Ints fall back to 0 and strings to empty, and update_date is parsed with the
 * pattern yyyy-MM-dd HH:mm:ss. Implicit conversions wrap and unwrap the same dictionary.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   ScoutDetailAccessor.cs
//
// Class    ScoutDetailAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================
public class ScoutDetailAccessor : ApiDataBase<Dictionary<string, object>> {

  public int player_id
  {
    get { return _json.GetValueInt("player_id", 0); }
  }

  public int player_base_id
  {
    get { return _json.GetValueInt("player_base_id", 0); }
  }

  public string series
  {
    get { return _json.GetValueString("series", string.Empty); }
  }

  public int team_id
  {
    get { return _json.GetValueInt("team_id", 0); }
  }

  /// <summary>
  /// レア表記
  /// </summary>
  public string rare_short_name
  {
    // The label is taken as text straight from the record, next to the numeric rare below; this
    // class does not derive one from the other.
    get { return _json.GetValueString("rare_short_name", string.Empty); }
  }

  /// <summary>
  /// レアの番号（昇順）
  /// </summary>
  /// <value>The rare.</value>
  public int rare
  {
    get { return _json.GetValueInt("rare", 0); }
  }

  /// <summary>
  /// 所属チーム名
  /// </summary>
  public string team_name
  {
    get { return _json.GetValueString("team_name", string.Empty); }
  }

  public DateTime update_date
  {
    get { return _json.GetValueDateTime("update_date", "yyyy-MM-dd HH:mm:ss"); }
  }

  public string display_name
  {
    get { return _json.GetValueString("display_name", string.Empty); }
  }

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator ScoutDetailAccessor(Dictionary<string, object> b) {
    // Shares the given dictionary reference rather than copying it.
    ScoutDetailAccessor rt = new ScoutDetailAccessor();
    rt._json = b;
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(ScoutDetailAccessor b) {
    return b._json;
  }
}
