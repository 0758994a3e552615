// Stand-in for the engine (UnityEngine.AssetBundle, Caching): the engine's bundles cannot be read
// here, so a downloaded bundle is blank and each asset loaded from it is a placeholder of the asked
// type named after it (missing art). Caching knows which url and version have downloaded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AssetBundle : Object
	{
		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		internal AssetBundle() { }

		public Object Load(string name, Type type)
		{
			string key = type.FullName + ":" + name;
			if (!loaded.TryGetValue(key, out Object o) || o == null) loaded[key] = o = Resources.Blank(name, type);
			return o;
		}
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (Object o in loaded.Values) Object.DestroyImmediate(o);
			loaded.Clear();
		}
	}

	public static class Caching
	{
		static readonly HashSet<string> cached = new HashSet<string>();

		public static bool ready { get { return true; } }
		internal static void Cached(string url, int version) { lock (cached) cached.Add(version + ":" + url); }
		public static bool IsVersionCached(string url, int version) { lock (cached) return cached.Contains(version + ":" + url); }
		// The highest version cached of the bundle of that name (its url, or the end of it), or
		// fallback where none is.
		public static int GetCachedVersion(string name, int fallback)
		{
			lock (cached)
			{
				int best = int.MinValue;
				foreach (string k in cached)
				{
					int colon = k.IndexOf(':');
					string url = k.Substring(colon + 1);
					if (name != null && (url == name || url.EndsWith("/" + name))) best = Math.Max(best, int.Parse(k.Substring(0, colon)));
				}
				return best == int.MinValue ? fallback : best;
			}
		}
		public static bool CleanCache() { lock (cached) cached.Clear(); return true; }
	}
}
