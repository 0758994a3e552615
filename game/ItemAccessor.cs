/*
 * Wraps one parsed item master entry: converting a dictionary to ItemAccessor stores it in _json,
 * and each property reads its key from there through the ArrayUtil extensions.
 */
using System.Collections.Generic;
using System;
using ObdaFen;

//=============================================================================
// Module   ItemAccessor.cs
//
// Class    ItemAccessor
// Super    ApiDataBase
// Children --
// Require  --
//=============================================================================

/// <summary>
/// アイテムのマスターデータ（start通信の item）対応
/// </summary>
public class ItemAccessor : ApiDataBase<Dictionary<string, object>>
{
  public int item_id
  {
    // A null _json, a missing key or a null value gives -1.
    get { return _json.GetValueInt("item_id", -1); }
  }

  public string item_name
  {
    get { return _json.GetValueString("item_name", string.Empty); }
  }

  /// <summary>
  /// Dictionary<string, object>からの暗黙変換対応
  /// </summary>
  public static implicit operator ItemAccessor(Dictionary<string, object> b) {
    ItemAccessor rt = new ItemAccessor();
    // The dictionary is held by reference, so later changes to it show in the properties.
    rt._json = b;
    return rt;
  }
}
