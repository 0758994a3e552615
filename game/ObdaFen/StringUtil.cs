/*
 * Converts possibly blank text into numbers and dates, returning a caller-given default when the
 * string is null or only whitespace, and wraps Regex replace, test and match calls. Each regex
 * helper builds a new Regex from the pattern on every call, so nothing is cached between calls.
 */
using System;
using System.Text.RegularExpressions;

namespace ObdaFen
{
    public static class StringUtil
    {
        public static bool IsEmpty(string str)
        {
            // Whitespace-only text counts as empty, so "  " trims to length 0 and the parse
            // helpers return their default.
            return (str == null || str.Trim().Length == 0);
        }

        public static int ParseInt(string str, int defaultValue = 0)
        {
            if (StringUtil.IsEmpty(str))
            {
                return defaultValue;
            }
            // Parsed as float and then truncated toward zero, so "3.7" gives 3 and "-2.9" gives
            // -2; non-numeric text throws instead of returning the default.
            return (int)float.Parse(str);
        }

        public static long ParseInt64(string str, long defaultValue = 0L)
        {
            if (StringUtil.IsEmpty(str))
            {
                return defaultValue;
            }
            return long.Parse(str);
        }

        public static float ParseFloat(string str, float defaultValue = 0f)
        {
            if (StringUtil.IsEmpty(str))
            {
                return defaultValue;
            }
            return float.Parse(str);
        }

        public static DateTime ParseDateTimeFormat(string str, string format="yyyy-MM-dd HH:mm:ss")
        {
            if (StringUtil.IsEmpty(str))
            {
                return new DateTime();
            }
            // The all-zero timestamp is treated like blank input and yields default(DateTime).
            if (str == "0000-00-00 00:00:00")
            {
                return new DateTime();
            }
            return DateTime.ParseExact(str, format, null);
        }

        /// <summary>
        /// 正規表現の置換処理
        /// </summary>
        public static string ReplaceRegex(string str, string pattern, string replace)
        {
            var reg = new Regex(pattern);
            return reg.Replace(str, replace);
        }

        /// <summary>
        /// 正規表現によるマッチング
        /// </summary>
        public static bool IsMatchRegex(string str, string pattern)
        {
            var reg = new Regex(pattern);
            return reg.IsMatch(str);
        }

        public static MatchCollection MatchesRegex(string str, string pattern)
        {
            var reg = new Regex(pattern);
            return reg.Matches(str);
        }

        public static Match MatchRegex(string str, string pattern)
        {
            var reg = new Regex(pattern);
            return reg.Match(str);
        }
    }
}
