// Stand-in for the engine (UnityEngine.Renderer, MeshRenderer, TrailRenderer, Material, Shader,
// Texture, Texture2D, RenderTexture, Mesh, MeshFilter, RenderSettings): plain holders of the state
// the scripts set and read. Nothing is drawn; textures hold real pixel arrays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		public bool enabled { get; set; } = true;
		public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new[] { value }; instanced = false; }
		}
		public Material[] sharedMaterials { get { return (Material[])shared.Clone(); } set { shared = value ?? new Material[0]; instanced = false; } }
		// The renderer's own copies of its materials, made on first use, as the engine does.
		public Material material
		{
			get { return materials.FirstOrDefault(); }
			set { shared = new[] { value }; instanced = true; }
		}
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					if (shared.Length == 0) shared = new[] { new Material(Shader.Find("Diffuse")) };
					shared = shared.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
					instanced = true;
				}
				return (Material[])shared.Clone();
			}
			set { shared = value ?? new Material[0]; instanced = true; }
		}
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		Shader() { }

		// The shader of that name (one object per name).
		public static Shader Find(string name)
		{
			if (name == null) return null;
			if (!shaders.TryGetValue(name, out Shader s) || s == null) shaders[name] = s = new Shader { name = name };
			return s;
		}
		public bool isSupported { get { return true; } }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		readonly HashSet<string> keywords = new HashSet<string>();

		// A blank material (a scene's missing one).
		Material() : this(Shader.Find("Diffuse")) { }
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			renderQueue = source.renderQueue;
			keywords.UnionWith(source.keywords);
			foreach (KeyValuePair<string, object> p in source.properties) properties[p.Key] = p.Value;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = -1;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

		T Get<T>(string key, T fallback) { return properties.TryGetValue(key, out object v) && v is T t ? t : fallback; }

		public bool HasProperty(string name) { return properties.ContainsKey(name); }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetColor(string name, Color color) { properties[name] = color; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public void SetInt(string name, int value) { SetFloat(name, value); }
		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
		public void SetVector(string name, Vector4 vector) { properties[name] = vector; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTexture(string name, Texture texture) { properties[name] = texture; }
		public Vector2 GetTextureOffset(string name) { return Get(name + "_ST.offset", Vector2.zero); }
		public void SetTextureOffset(string name, Vector2 offset) { properties[name + "_ST.offset"] = offset; }
		public Vector2 GetTextureScale(string name) { return Get(name + "_ST.scale", Vector2.one); }
		public void SetTextureScale(string name, Vector2 scale) { properties[name + "_ST.scale"] = scale; }
		public void CopyPropertiesFromMaterial(Material m) { foreach (KeyValuePair<string, object> p in m.properties) properties[p.Key] = p.Value; }
		public string[] shaderKeywords { get { return keywords.ToArray(); } set { keywords.Clear(); keywords.UnionWith(value ?? new string[0]); } }
		public void EnableKeyword(string keyword) { keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, ETC_RGB4 = 34 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		protected int widthField, heightField;

		public virtual int width { get { return widthField; } set { widthField = value; } }
		public virtual int height { get { return heightField; } set { heightField = value; } }
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public TextureWrapMode wrapMode { get; set; }
		public int anisoLevel { get; set; } = 1;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;

		// A blank texture (a scene's missing one).
		Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			widthField = width;
			heightField = height;
			this.format = format;
			name = "";
			pixels = new Color[Math.Max(0, width * height)];
		}

		public TextureFormat format { get; private set; }
		public override int width { get { return widthField; } set { throw new InvalidOperationException("Texture2D width is read-only: use Resize"); } }
		public override int height { get { return heightField; } set { throw new InvalidOperationException("Texture2D height is read-only: use Resize"); } }

		public bool Resize(int width, int height)
		{
			widthField = width;
			heightField = height;
			pixels = new Color[Math.Max(0, width * height)];
			return true;
		}
		public Color GetPixel(int x, int y)
		{
			if (pixels.Length == 0) return Color.clear;
			x = Math.Max(0, Math.Min(widthField - 1, x));
			y = Math.Max(0, Math.Min(heightField - 1, y));
			return pixels[y * widthField + x];
		}
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < widthField && y < heightField) pixels[y * widthField + x] = color; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = GetPixel(x + i, y + j);
			return block;
		}
		public void SetPixels(Color[] colors)
		{
			if (colors.Length != pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, pixels.Length);
		}
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
		}
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		// Copies a block of the active render target into the texture; nothing is rendered, so the
		// block is blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int j = 0; j < (int)source.height; j++)
				for (int i = 0; i < (int)source.width; i++) SetPixel(destX + i, destY + j, Color.clear);
		}
	}

	public class RenderTexture : Texture
	{
		// A blank render texture (a scene's missing one).
		RenderTexture() : this(256, 256, 24) { }
		public RenderTexture(int width, int height, int depth) { widthField = width; heightField = height; this.depth = depth; name = ""; }

		public int depth { get; set; }
		public static RenderTexture active { get; set; }
		public bool Create() { return true; }
		public void Release() { }
	}

	public sealed class Mesh : Object
	{
		Vector3[] verticesField = new Vector3[0];

		public Mesh() { name = ""; }

		public Vector3[] vertices { get { return (Vector3[])verticesField.Clone(); } set { verticesField = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
		public int vertexCount { get { return verticesField.Length; } }
		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Bounds bounds { get; set; }

		public void Clear() { verticesField = new Vector3[0]; triangles = new int[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; }
		public void RecalculateBounds()
		{
			if (verticesField.Length == 0) { bounds = new Bounds(); return; }
			Bounds b = new Bounds(verticesField[0], Vector3.zero);
			foreach (Vector3 v in verticesField) b.Encapsulate(v);
			bounds = b;
		}
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[verticesField.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3)
			{
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				Vector3 f = Vector3.Cross(verticesField[b] - verticesField[a], verticesField[c] - verticesField[a]);
				n[a] += f; n[b] += f; n[c] += f;
			}
			normals = n.Select(v => v.normalized).ToArray();
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh meshField;

		public Mesh sharedMesh { get { return meshField; } set { meshField = value; } }
		public Mesh mesh { get { return meshField ?? (meshField = new Mesh()); } set { meshField = value; } }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; } = Color.gray;
		public static Color ambientLight { get; set; }
	}
}
