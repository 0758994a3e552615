// Stand-in for the engine (UnityEngine.Rect): areas, with the real geometry; and the box the UI
// stand-ins measure content with (Bounds, not the project's to use).
namespace UnityEngine
{
	public struct Rect
	{
		float xField, yField, widthField, heightField;

		public Rect(float x, float y, float width, float height) { xField = x; yField = y; widthField = width; heightField = height; }

		public float x { get { return xField; } set { xField = value; } }
		public float y { get { return yField; } set { yField = value; } }
		public float width { get { return widthField; } set { widthField = value; } }
		public float height { get { return heightField; } set { heightField = value; } }
		public float xMin { get { return xField; } set { float m = xMax; xField = value; widthField = m - xField; } }
		public float yMin { get { return yField; } set { float m = yMax; yField = value; heightField = m - yField; } }
		public float xMax { get { return xField + widthField; } set { widthField = value - xField; } }
		public float yMax { get { return yField + heightField; } set { heightField = value - yField; } }
	}

	internal struct Bounds
	{
		Vector3 centerField, extentsField;

		public Bounds(Vector3 center, Vector3 size) { centerField = center; extentsField = size * 0.5f; }

		public Vector3 size { get { return extentsField * 2f; } set { extentsField = value * 0.5f; } }
		public Vector3 min { get { return centerField - extentsField; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return centerField + extentsField; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max) { extentsField = (max - min) * 0.5f; centerField = min + extentsField; }
		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }
	}
}
