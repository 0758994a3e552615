/*
 * Wraps a player record dictionary with typed read-only properties that re-read the inherited
 * _json on every access. It carries the same ability fields as MPlayerAccessor but reads user_id
 * as a string. It adds display_flg, event_flg and new_player, and has no derived sums or position
 * label. Numeric values fall back to 0, player_id to -1 and strings to empty, and create_date is
 * parsed with the pattern yyyy-MM-dd HH:mm:ss. Implicit conversions in both directions wrap and
 * unwrap the same dictionary instance.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   PlayerAccessor.cs
//
// Class    PlayerAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================
public class PlayerAccessor :  ApiDataBase<Dictionary<string, object>> {
  
  /// <summary>
  /// user_id is a string here with an empty-string fallback, unlike the int read in
  /// MPlayerAccessor.
  /// </summary>
  public string user_id
  {
    get { return _json.GetValueString("user_id", string.Empty); }
  }

  public string player_unique_id
  {
    get { return _json.GetValueString("player_unique_id", string.Empty); }
  }

  /// <summary>
  /// A missing player_id reads as -1, while the ability values below read as 0.
  /// </summary>
  public int player_id
  {
    get { return _json.GetValueInt("player_id", -1); }
  }

  public string skill_ids
  {
    get { return _json.GetValueString("skill_ids", string.Empty); }
  }

  public string fit_area_id
  {
    get { return _json.GetValueString("fit_area_id", string.Empty); }
  }

  public int param_shoot
  {
    get { return _json.GetValueInt("param_shoot", 0); }
  }

  public int param_offtheball
  {
    get { return _json.GetValueInt("param_offtheball", 0); }
  }

  public int param_heading
  {
    get { return _json.GetValueInt("param_heading", 0); }
  }

  public int param_pass
  {
    get { return _json.GetValueInt("param_pass", 0); }
  }

  public int param_cross
  {
    get { return _json.GetValueInt("param_cross", 0); }
  }

  public int param_dribble
  {
    get { return _json.GetValueInt("param_dribble", 0); }
  }

  public int param_passcut
  {
    get { return _json.GetValueInt("param_passcut", 0); }
  }

  public int param_mark
  {
    get { return _json.GetValueInt("param_mark", 0); }
  }

  public int param_high
  {
    get { return _json.GetValueInt("param_high", 0); }
  }

  public int param_power
  {
    get { return _json.GetValueInt("param_power", 0); }
  }

  public int param_speed
  {
    get { return _json.GetValueInt("param_speed", 0); }
  }

  public int param_stamina
  {
    get { return _json.GetValueInt("param_stamina", 0); }
  }

  public int param_gk_save
  {
    get { return _json.GetValueInt("param_gk_save", 0); }
  }

  public int param_gk_run
  {
    get { return _json.GetValueInt("param_gk_run", 0); }
  }

  public int param_gk_high
  {
    get { return _json.GetValueInt("param_gk_high", 0); }
  }

  public int param_corner_kick
  {
    get { return _json.GetValueInt("param_corner_kick", 0); }
  }

  public int param_free_kick
  {
    get { return _json.GetValueInt("param_free_kick", 0); }
  }

  public int param_penalty_kick
  {
    get { return _json.GetValueInt("param_penalty_kick", 0); }
  }

  public int param_mind
  {
    get { return _json.GetValueInt("param_mind", 0); }
  }

  public int param_offense_cons
  {
    get { return _json.GetValueInt("param_offense_cons", 0); }
  }

  public int param_deffense_cons
  {
    get { return _json.GetValueInt("param_deffense_cons", 0); }
  }

  public int display_flg
  {
    get { return _json.GetValueInt("display_flg", 0); }
  }

  public int event_flg
  {
    get { return _json.GetValueInt("event_flg", 0); }
  }

  public int awake_cnt
  {
    get { return _json.GetValueInt("awake_cnt", 0); }
  }

  public int awake_point
  {
    get { return _json.GetValueInt("awake_point", 0); }
  }

  public int skill_point
  {
    get { return _json.GetValueInt("skill_point", 0); }
  }

  /// <summary>
  /// The nested record is returned as a raw dictionary; a caller can turn it into MPlayerAccessor
  /// through that class's implicit operator to reach the group sums.
  /// </summary>
  public Dictionary<string, object> m_player
  {
    get { return _json.GetValueDictionary("m_player"); }
  }

  /// <summary>
  /// Read as a 64-bit value through GetValueInt64; it is the only long property in this class.
  /// </summary>
  public long new_player
  {
    get { return _json.GetValueInt64("new_player", 0); }
  }

  public DateTime create_date{
    get { return _json.GetValueDateTime("create_date", "yyyy-MM-dd HH:mm:ss"); }
  }

  public int total_param{
    get { return _json.GetValueInt("total_param", 0); }
  }

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator PlayerAccessor(Dictionary<string, object> b) {
    // Shares the caller's dictionary reference, so the accessor reflects later edits to it.
    PlayerAccessor rt = new PlayerAccessor();
    rt._json = b;
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(PlayerAccessor b) {
    // Returns the wrapped instance itself, so converting back yields the original dictionary.
    return b._json;
  }
}
