/*
 * Wraps one player record dictionary and exposes its fields as typed read-only properties. Each
 * property re-reads its key from the inherited _json on every access, with no caching. Ability
 * values (param_*) fall back to 0, identity fields fall back to -1 or an empty string, and
 * create_date is parsed with the pattern yyyy-MM-dd HH:mm:ss. GetPositionStr and the six Get*
 * group methods derive display values from those properties, and GetDeffence is the only one whose
 * result depends on position_id. Implicit conversions in both directions let callers pass the same
 * dictionary as either type.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   MPlayerAccessor.cs
//
// Class    MPlayerAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================
public class MPlayerAccessor  : ApiDataBase<Dictionary<string, object>> {
  
  /// <summary>
  /// Here user_id is read as an int with -1 as fallback, whereas PlayerAccessor and
  /// ScoutPlayerAccessor read the same key as a string.
  /// </summary>
  public int user_id
  {
    get { return _json.GetValueInt("user_id", -1); }
  }

  public string player_unique_id
  {
    get { return _json.GetValueString("player_unique_id", string.Empty); }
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
  /// Every param_* property passes 0 as the fallback, so each missing ability key adds nothing to
  /// the group sums below.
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
  /// The date text is parsed against the fixed pattern yyyy-MM-dd HH:mm:ss, the same pattern every
  /// accessor in this group uses.
  /// </summary>
  public DateTime create_date {
    get { return _json.GetValueDateTime("create_date", "yyyy-MM-dd HH:mm:ss"); }
  }

  /// <summary>
  /// Nested dictionaries are handed back as they sit in the record, not wrapped in an accessor.
  /// </summary>
  public Dictionary<string, object> m_player
  {
    get { return _json.GetValueDictionary("m_player"); }
  }

  public Dictionary<string, object> m_skill
  {
    get { return _json.GetValueDictionary("m_skill"); }
  }

  public int avg_point {
    get { return _json.GetValueInt("avg_point", 0); }
  }

  public int assist_count
  {
    get { return _json.GetValueInt("assist_count", 0); }
  }

  public int goal_count
  {
    get { return _json.GetValueInt("goal_count", 0); }
  }

  public int total_param{
    get { return _json.GetValueInt("total_param", 0); }
  }

  /// <summary>
  /// The -1 fallback is the value GetDeffence tests for to detect a record without a position.
  /// </summary>
  public int position_id{
    get { return _json.GetValueInt("position_id", -1); }
  }

  public string GetPositionStr()
  {
    // Maps position_id to its short label; for example 6 gives "GK", while -1 from a missing key,
    // or any value outside 1 to 6, gives an empty string.
    switch (position_id)
    {
    case 1:
      return "FW";
    case 2:
      return "OMF";
    case 3:
      return "DMF";
    case 4:
      return "SDF";
    case 5:
      return "CDF";
    case 6:
      return "GK";
    default :
      return string.Empty;
    }
  }

  ///★-2 ------------< 攻撃 >-------------- start

  /// <summary>
  /// 攻撃
  /// </summary>
  public int GetAttack() {
    // Each term re-reads the dictionary and a missing key adds 0, so shoot 40, offtheball 30 and
    // no heading key give 70.
    return param_shoot + param_offtheball + param_heading;
  }
  ///★-2 ------------< 攻撃 >-------------- end

  ///★-2 ------------< 守備 >-------------- start

  /// <summary>
  /// 守備
  /// </summary>
  public int GetDeffence()
  {
    // A missing position is only logged; execution continues, and the field-player sum below is
    // returned.
    if(position_id == -1)
    {
      UnityEngine.Debug.LogError("ポジションIDが含まれていないm_playerデータなので正確な値が表示できない可能性があります");
    }

    // Position 6 swaps in the three goalkeeper values, so gk_save 50, gk_run 20 and gk_high 30
    // give 100. Any other position, including -1, gives passcut plus mark plus high.
    if(position_id == 6)
    {
      return param_gk_save + param_gk_run + param_gk_high;
    }
    return param_passcut + param_mark + param_high;
  }
  ///★-2 ------------< 守備 >-------------- end

  ///★-2 ------------< 特殊 >-------------- start

  /// <summary>
  /// 特殊
  /// </summary>
  public int GetSpecial()
  {
    // Three set-piece values are summed, so corner 10, free 15 and penalty 20 give 45.
    return param_corner_kick + param_free_kick + param_penalty_kick;
  }
  ///★-2 ------------< 特殊 >-------------- end

  ///★-2 ------------< 心理 >-------------- start

  /// <summary>
  /// 心理
  /// </summary>
  public int GetShin() {
    return param_mind + param_offense_cons + param_deffense_cons;
  }
  ///★-2 ------------< 心理 >-------------- end

  ///★-2 ------------< 技術 >-------------- start

  /// <summary>
  /// 技術
  /// </summary>
  public int GetGi() {
    // Summed the same way as GetAttack, from pass, cross and dribble.
    return param_pass + param_cross + param_dribble;
  }
  ///★-2 ------------< 技術 >-------------- end

  ///★-2 ------------< 体力 >-------------- start

  /// <summary>
  /// 体力
  /// </summary>
  public int GetTai(){
    // A record with none of these three keys yields 0, like every group sum here.
    return param_power + param_speed + param_stamina;
  }
  ///★-2 ------------< 体力 >-------------- end

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator MPlayerAccessor(Dictionary<string, object> b) {
    // The new accessor holds the caller's dictionary reference, not a copy, so later edits to the
    // dictionary show through the accessor.
    MPlayerAccessor rt = new MPlayerAccessor();
    rt._json = b;
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(MPlayerAccessor b) {
    // Returns the wrapped instance itself, so converting from a dictionary and back yields the
    // original object.
    return b._json;
  }
}
