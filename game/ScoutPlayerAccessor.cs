/*
 * Wraps one scouted player record dictionary with typed read-only properties that re-read the
 * inherited _json on each access. It has the same ability fields as PlayerAccessor, but has
 * event_id where that class has event_flg. Its m_player property is already wrapped as
 * MPlayerAccessor. Numeric values fall back to 0 and player_id to -1, and create_date is parsed
 * with the pattern yyyy-MM-dd HH:mm:ss. ScoutExecuteContinuityApiData hands out instances of this
 * type through the implicit conversion from a dictionary.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   ScoutPlayerAccessor.cs
//
// Class    ScoutPlayerAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================
public class ScoutPlayerAccessor : ApiDataBase<Dictionary<string, object>> {

  public string user_id
  {
    // Both ids fall back to the string "-1" rather than the empty string used in PlayerAccessor,
    // so callers testing for a missing id must compare against "-1".
    get { return _json.GetValueString("user_id", "-1"); }
  }

  public string player_unique_id
  {
    get { return _json.GetValueString("player_unique_id", "-1"); }
  }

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

  /// <summary>
  /// Like every param_* value below, a missing key reads as 0.
  /// </summary>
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

  /// <summary>
  /// event_id stands where PlayerAccessor has event_flg; the two classes are not interchangeable
  /// for that key.
  /// </summary>
  public int event_id
  {
    get { return _json.GetValueInt("event_id", 0); }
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

  public MPlayerAccessor m_player
  {
    // The nested dictionary is wrapped through MPlayerAccessor's implicit operator, so group sums
    // such as GetAttack are reachable from here.
    get { return (MPlayerAccessor)_json.GetValueDictionary("m_player"); }
  }

  public long new_player
  {
    // Read as a 64-bit value through GetValueInt64.
    get { return _json.GetValueInt64("new_player", 0); }
  }

  public DateTime create_date {
    get { return _json.GetValueDateTime("create_date", "yyyy-MM-dd HH:mm:ss"); }
  }

  public int total_param {
    get { return _json.GetValueInt("total_param", 0); }
  }

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator ScoutPlayerAccessor(Dictionary<string, object> b) {
    // Keeps the caller's dictionary reference, so ScoutExecuteContinuityApiData's stored player
    // dictionary and this accessor see the same data.
    ScoutPlayerAccessor rt = new ScoutPlayerAccessor();
    rt._json = b;
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(ScoutPlayerAccessor b) {
    // Returns the wrapped instance itself, which GetScoutMPlayerDataByIndex and
    // GetScoutMPlayerData rely on to read m_player.
    return b._json;
  }
}
