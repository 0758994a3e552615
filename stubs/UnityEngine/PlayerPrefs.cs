// Stand-in for the engine (UnityEngine.PlayerPrefs): a real key/value store of ints, floats and
// strings, kept in memory and written by Save to PlayerPrefs.json under
// Application.persistentDataPath (Stubs.Settings.DataPath); read again from there when that folder
// changes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		// key -> [kind ("int", "float", "string"), value as invariant text]
		static Dictionary<string, string[]> store;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string[]> Store
		{
			get
			{
				string path = FilePath;
				if (store != null && loadedFrom == path) return store;
				loadedFrom = path;
				store = new Dictionary<string, string[]>();
				try { if (File.Exists(path)) store = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(path)) ?? store; }
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: could not read " + path + ": " + e.Message); }
				return store;
			}
		}

		static string Get(string key, string kind)
		{
			return key != null && Store.TryGetValue(key, out string[] v) && v.Length == 2 && v[0] == kind ? v[1] : null;
		}
		static void Set(string key, string kind, string value)
		{
			if (key == null) throw new ArgumentNullException(nameof(key));
			Store[key] = new[] { kind, value };
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "int");
			return v != null ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			string v = Get(key, "float");
			return v != null ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, "string", value ?? ""); }

		public static bool HasKey(string key) { return key != null && Store.ContainsKey(key); }
		public static void DeleteKey(string key) { if (key != null) Store.Remove(key); }
		public static void DeleteAll() { Store.Clear(); }

		public static void Save()
		{
			string path = FilePath;
			Dictionary<string, string[]> s = Store;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(s));
		}
	}
}
