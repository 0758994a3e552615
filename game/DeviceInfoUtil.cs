/*
 * The device name lookup always returns null, so callers must handle a null name.
 */
using UnityEngine;

public class DeviceInfoUtil
{
    /// <summary>
    /// 端末名を取得します。
    /// </summary>
    static public string GetDeviceName()
    {
        return null;
    }
}
