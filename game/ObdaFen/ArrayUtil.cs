using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace ObdaFen
{
    /// <summary>
    /// Typed reads from the parsed JSON objects of the server (Dictionary&lt;string, object&gt;, or
    /// the Hashtable tables of DataControlBase). A missing key, a null table or a null value gives
    /// the default; a value is read through its text, as StringUtil parses it.
    /// </summary>
    public static class ArrayUtil
    {
        public static bool IsExistKey(this IDictionary dic, string key)
        {
            return dic != null && key != null && dic.Contains(key);
        }

        private static object GetValue(IDictionary dic, string key)
        {
            return IsExistKey(dic, key) ? dic[key] : null;
        }

        private static string GetText(IDictionary dic, string key)
        {
            object value = GetValue(dic, key);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static int GetValueInt(this IDictionary dic, string key, int defaultValue = 0)
        {
            string text = GetText(dic, key);
            return text == null ? defaultValue : StringUtil.ParseInt(text, defaultValue);
        }

        public static long GetValueInt64(this IDictionary dic, string key, long defaultValue = 0L)
        {
            string text = GetText(dic, key);
            return text == null ? defaultValue : StringUtil.ParseInt64(text, defaultValue);
        }

        public static string GetValueString(this IDictionary dic, string key, string defaultValue = "")
        {
            string text = GetText(dic, key);
            return text == null ? defaultValue : text;
        }

        /// <summary>
        /// A missing or empty value, or the all-zero stamp, gives new DateTime().
        /// </summary>
        public static DateTime GetValueDateTime(this IDictionary dic, string key, string format = "yyyy-MM-dd HH:mm:ss")
        {
            return StringUtil.ParseDateTimeFormat(GetText(dic, key), format);
        }

        /// <summary>
        /// Null when the key is missing or its value is not a JSON object.
        /// </summary>
        public static Dictionary<string, object> GetValueDictionary(this IDictionary dic, string key)
        {
            return GetValue(dic, key) as Dictionary<string, object>;
        }

        /// <summary>
        /// Null when the key is missing or its value is not a JSON array.
        /// </summary>
        public static List<object> GetValueList(this IDictionary dic, string key)
        {
            return GetValue(dic, key) as List<object>;
        }

        /// <summary>
        /// The table as text for the log, one key per line under the given name. With deep set,
        /// nested objects and arrays are written out in full; otherwise only their size is shown.
        /// </summary>
        public static string Dump(this IDictionary dic, string name, bool deep = false)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(name).Append(" = ");
            DumpValue(sb, dic, deep, 0);
            return sb.ToString();
        }

        private static void DumpValue(StringBuilder sb, object value, bool deep, int depth)
        {
            string indent = new string(' ', (depth + 1) * 2);
            if (value == null)
            {
                sb.Append("null");
            }
            else if (value is IDictionary)
            {
                IDictionary dic = (IDictionary)value;
                if (!deep && depth > 0)
                {
                    sb.Append("{ ").Append(dic.Count).Append(" keys }");
                    return;
                }
                sb.Append("{\n");
                foreach (DictionaryEntry entry in dic)
                {
                    sb.Append(indent).Append(entry.Key).Append(" : ");
                    DumpValue(sb, entry.Value, deep, depth + 1);
                    sb.Append('\n');
                }
                sb.Append(new string(' ', depth * 2)).Append('}');
            }
            else if (value is IList)
            {
                IList list = (IList)value;
                if (!deep && depth > 0)
                {
                    sb.Append("[ ").Append(list.Count).Append(" items ]");
                    return;
                }
                sb.Append("[\n");
                foreach (object item in list)
                {
                    sb.Append(indent);
                    DumpValue(sb, item, deep, depth + 1);
                    sb.Append('\n');
                }
                sb.Append(new string(' ', depth * 2)).Append(']');
            }
            else if (value is string)
            {
                sb.Append('"').Append((string)value).Append('"');
            }
            else
            {
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// The accessor properties for the keys of the table, in the form of the *Accessor
        /// classes: an int for whole numbers (also when sent as text), a DateTime for
        /// "yyyy-MM-dd HH:mm:ss" stamps, a Dictionary or List for objects and arrays, a string
        /// otherwise.
        /// </summary>
        public static string CreateDefineCode(IDictionary dic)
        {
            StringBuilder sb = new StringBuilder();
            if (dic == null)
            {
                return sb.ToString();
            }
            foreach (DictionaryEntry entry in dic)
            {
                string key = entry.Key.ToString();
                object value = entry.Value;
                string type;
                string read;
                long whole;
                DateTime stamp;
                if (value is IDictionary)
                {
                    type = "Dictionary<string, object>";
                    read = "_json.GetValueDictionary(\"" + key + "\")";
                }
                else if (value is IList)
                {
                    type = "List<object>";
                    read = "_json.GetValueList(\"" + key + "\")";
                }
                else if (value != null && long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out whole))
                {
                    type = "int";
                    read = "_json.GetValueInt(\"" + key + "\", 0)";
                }
                else if (value is string && DateTime.TryParseExact((string)value, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out stamp))
                {
                    type = "DateTime";
                    read = "_json.GetValueDateTime(\"" + key + "\", \"yyyy-MM-dd HH:mm:ss\")";
                }
                else
                {
                    type = "string";
                    read = "_json.GetValueString(\"" + key + "\", string.Empty)";
                }
                sb.Append("  public ").Append(type).Append(' ').Append(key).Append('\n');
                sb.Append("  {\n");
                sb.Append("    get { return ").Append(read).Append("; }\n");
                sb.Append("  }\n\n");
            }
            return sb.ToString();
        }
    }
}
