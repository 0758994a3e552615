/*
 * Gives the game's idea of the current time, which is the device clock shifted by GameSettings'
 * time shift in seconds, and whole-second differences from that time.
 */
using UnityEngine;
using System;
using ObdaFen;

namespace PKSC
{
    public class GameTimeUtil
    {
        /// <summary>
        /// ゲームでシフトされた日時を取得する。
        /// </summary>
        public static DateTime GetNowDateTime()
        {
            // A negative shift moves the time back.
            return DateTime.Now.AddSeconds(GameSettings.instance.GetTimeShift());
        }

        /// <summary>
        /// 現在日時との差分秒を取得. 戻り値が0のときは差が1秒未満.
        /// </summary>
        public static int DiffNowDateTime(DateTime dateTime)
        {
            // The cast truncates toward zero, so 1.9 seconds gives 1 and -0.9 gives 0; the result
            // is positive when dateTime is in the past.
            return (int)(GetNowDateTime() - dateTime).TotalSeconds;
        }

        /// <summary>
        /// 現在日時との差分秒を取得. 戻り値が0のときは差が1秒未満.
        /// </summary>
        public static int DiffNowDateTimeStr(string dateTimeStr, string format = "yyyy-MM-dd HH:mm:ss")
        {
            // dateTimeStr must follow format for the parse to give the intended time.
            DateTime dateTime = StringUtil.ParseDateTimeFormat(dateTimeStr, format);
            return (int)(GetNowDateTime() - dateTime).TotalSeconds;
        }
    }
}
