//=============================================================================
// Module   ApiDataBase.cs
//
// Class    ApiDataBase
// Super    --
// Children PlayerAccessor, MPlayerAccessor, PlayerImgAccessor, ScoutDetailAccessor,
//          ScoutManAccessor, ScoutPlayerAccessor, ScoutExecuteContinuityApiData
// Require  --
//=============================================================================
/// <summary>
/// The base of the accessors: holds the parsed API data that their properties read. Each child
/// sets _json in its conversion from the parsed data and hands it back in the conversion to it.
/// </summary>
public class ApiDataBase<T> {

  /// <summary>
  /// パース済みのAPIデータ
  /// </summary>
  protected T _json;
}
