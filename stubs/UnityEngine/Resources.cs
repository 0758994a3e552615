// Stand-in for the engine (UnityEngine.Resources, TextAsset): assets by path. A text file under the
// Resources folder (Stubs.Settings.ResourcesPath) loads as a TextAsset; anything missing (the
// prefabs, textures and sounds that were never shipped) is a blank placeholder of the asked type
// named after the path, which the engine treats as missing art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] content;

		public TextAsset(string text) { content = Encoding.UTF8.GetBytes(text ?? ""); name = ""; }
		internal TextAsset(string name, byte[] bytes) { this.name = name; content = bytes; }

		public string text { get { return Encoding.UTF8.GetString(content); } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			if (loaded.TryGetValue(key, out Object found) && found != null) return found;
			Object asset = null;
			string file = FindFile(path);
			if (file != null && systemTypeInstance.IsAssignableFrom(typeof(TextAsset)))
				asset = new TextAsset(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file));
			// A prefab is one object, whether it is asked for as the object or as one of its components.
			else if (systemTypeInstance == typeof(Object)) asset = Load(path, typeof(GameObject));
			else if (typeof(Component).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract)
				asset = ((GameObject)Load(path, typeof(GameObject))).GetComponent(systemTypeInstance);
			if (asset == null) asset = Blank(Path.GetFileName(path), systemTypeInstance);
			return loaded[key] = asset;
		}
		public static void UnloadUnusedAssets() { }

		// The file of that path (with any extension) under the Resources folder.
		static string FindFile(string path)
		{
			if (Stubs.Settings.ResourcesPath == null || string.IsNullOrEmpty(path)) return null;
			string full = Path.Combine(Stubs.Settings.ResourcesPath, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			return Directory.GetFiles(dir, Path.GetFileName(full) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
		}

		// A blank asset of that type named after it: for a prefab (GameObject, Object, a component) a
		// placeholder object kept across scene loads, as an asset is.
		internal static Object Blank(string name, Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = GameObject.Create(name);
				go.placeholder = true;
				go.dontDestroyOnLoad = true;
				if (!typeof(Component).IsAssignableFrom(type)) return go;
				return type.IsAbstract ? null : go.GetComponent(type);
			}
			Object asset;
			if (type == typeof(Texture)) asset = new Texture2D(2, 2);
			else if (type == typeof(Shader)) return Shader.Find(name);
			else if (type.IsAbstract || type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			else asset = (Object)Activator.CreateInstance(type, true);
			asset.name = name;
			return asset;
		}
	}
}
