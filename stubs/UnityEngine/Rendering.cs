// Stand-in for the engine (UnityEngine.Renderer, MeshRenderer, TrailRenderer, Material, Shader,
// Texture, Texture2D, RenderTexture, Mesh, MeshFilter, RenderSettings): plain holders of the state
// the scripts set and read. Nothing is drawn; textures hold their size, not pixels.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] shared = new Material[0];
		bool instanced;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new[] { value }; instanced = false; }
		}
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
					if (shared.Length == 0) shared = new[] { new Material((Shader)null) };
					shared = shared.Select(m => m == null ? null : new Material(m)).ToArray();
					instanced = true;
				}
				return (Material[])shared.Clone();
			}
			set { shared = value ?? new Material[0]; instanced = true; }
		}
	}

	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer
	{
		public float time { get; set; } = 5f;
	}

	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		Shader() { }

		// The shader of that name (one object per name).
		public static Shader Find(string name)
		{
			if (name == null) return null;
			// Any name gives a shader here; the engine's Shader.Find gives null for a shader it
			// does not have.
			if (!shaders.TryGetValue(name, out Shader s) || s == null) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		readonly HashSet<string> keywords = new HashSet<string>();

		// A blank material (a scene's missing one).
		Material() : this((Shader)null) { }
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

		T Get<T>(string key, T fallback) { return properties.TryGetValue(key, out object v) && v is T t ? t : fallback; }

		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetColor(string name, Color color) { properties[name] = color; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public void SetVector(string name, Vector4 vector) { properties[name] = vector; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void SetTexture(string name, Texture texture) { properties[name] = texture; }
		public Vector2 GetTextureOffset(string name) { return Get(name + "_ST.offset", Vector2.zero); }
		public void SetTextureOffset(string name, Vector2 offset) { properties[name + "_ST.offset"] = offset; }
		public void SetTextureScale(string name, Vector2 scale) { properties[name + "_ST.scale"] = scale; }
		public void EnableKeyword(string keyword) { keywords.Add(keyword); }
	}

	public enum TextureFormat { RGBA32, ARGB32, RGB565 }

	public class Texture : Object
	{
		protected int widthField, heightField;

		public int width { get { return widthField; } }
		public int height { get { return heightField; } }
	}

	public class Texture2D : Texture
	{
		// A blank texture (a scene's missing one).
		Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// The format and mipmap flag are ignored, unlike the engine's texture, which keeps its
		/// format.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			widthField = width;
			heightField = height;
			name = "";
		}

		public bool Resize(int width, int height)
		{
			widthField = width;
			heightField = height;
			return true;
		}
		public void Apply() { }
		// Copies a block of the active render target into the texture: nothing is rendered, so the
		// texture stays blank.
		public void ReadPixels(Rect source, int destX, int destY) { }
	}

	public class RenderTexture : Texture
	{
		// A blank render texture (a scene's missing one).
		RenderTexture() { name = ""; }

		public static RenderTexture active { get; set; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] verticesField = new Vector3[0];

		public Mesh() { name = ""; }

		public Vector3[] vertices { get { return (Vector3[])verticesField.Clone(); } set { verticesField = (Vector3[])(value ?? new Vector3[0]).Clone(); } }
		/// <summary>
		/// triangles, normals and uv hand out the stored arrays, not copies as the engine does;
		/// triangles also takes indices past the vertices, which the engine rejects.
		/// </summary>
		public int[] triangles { get; set; } = new int[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
	}

	public sealed class MeshFilter : Component
	{
		Mesh meshField;

		/// <summary>
		/// mesh gives the shared mesh itself, or a new empty one; the engine's mesh instead makes
		/// the filter its own copy of the shared mesh on first use.
		/// </summary>
		public Mesh mesh { get { return meshField ?? (meshField = new Mesh()); } set { meshField = value; } }
		public Mesh sharedMesh { get { return meshField; } set { meshField = value; } }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
	}
}
