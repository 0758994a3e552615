/*
 * Wraps one stand-image record dictionary. It exposes rarity, stand type, image and atlas ids,
 * direction and position as ints that fall back to 0. It also turns rare and position_id into
 * short text labels. Conversions in both directions share the same dictionary instance.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   PlayerImgAccessor.cs
//
// Class    PlayerImgAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================

/// <summary>
/// m_player_stand_data対応
/// </summary>
public class PlayerImgAccessor :ApiDataBase<Dictionary<string, object>>
{
  public int rare{
    get{
      return _json.GetValueInt("rare", 0);
    }
  }

  public int stand_type{
    get{
      return _json.GetValueInt("stand_type", 0);
    }
  }

  public int player_img_id{
    get{
      return _json.GetValueInt("player_img_id", 0);
    }
  }

  public int atlas_id{
    get{
      return _json.GetValueInt("atlas_id", 0);
    }
  }


  /// <summary>
  /// 向き（1/右向き、2/左向き）
  /// </summary>
  public int direction{
    get{
      return _json.GetValueInt("direction", 0);
    }
  }

  /// <summary>
  /// ポジションID
  /// </summary>
  public int position_id{
    // Unlike MPlayerAccessor, the fallback here is 0, which GetPositionStr maps to an empty label.
    get{
      return _json.GetValueInt("position_id", 0);
    }
  }

  public DateTime create_date
  {
    get { return _json.GetValueDateTime("create_date", "yyyy-MM-dd HH:mm:ss");}
  }

  public string GetPositionStr()
  {
    // Same mapping as in MPlayerAccessor; for example 3 gives "DMF", and a record without
    // position_id gives an empty string.
    switch(position_id)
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

  public string GetRareStr()
  {
    // Rarity 1 to 6 maps to labels in ascending order, N through SR+. For example 4 gives "R+",
    // while 0 from a missing key, or anything above 6, gives an empty string.
    switch(rare)
    {
    case 1:
      return "N";
    case 2:
      return "N+";
    case 3:
      return "R";
    case 4:
      return "R+";
    case 5:
      return "SR";
    case 6:
      return "SR+";
    default :
      return string.Empty;
    }
  }

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator PlayerImgAccessor(Dictionary<string, object> b) {
    // The accessor keeps the caller's dictionary reference rather than a copy.
    PlayerImgAccessor rt = new PlayerImgAccessor();
    rt._json = b;
    return rt;
  }

  /// <summary>
  /// Dictionary<string, object>への暗黙変換対応
  /// </summary>
  public static implicit operator Dictionary<string, object>(PlayerImgAccessor b) {
    return b._json;
  }
}
