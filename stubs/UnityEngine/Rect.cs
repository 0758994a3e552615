// Stand-in for the engine (UnityEngine.Rect, Bounds): areas and boxes, with the real geometry.
using System;

namespace UnityEngine
{
	public struct Rect : IEquatable<Rect>
	{
		float xField, yField, widthField, heightField;

		public Rect(float x, float y, float width, float height) { xField = x; yField = y; widthField = width; heightField = height; }
		public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y) { }
		public Rect(Rect source) : this(source.x, source.y, source.width, source.height) { }

		public static Rect zero { get { return new Rect(0f, 0f, 0f, 0f); } }
		public static Rect MinMaxRect(float xmin, float ymin, float xmax, float ymax) { return new Rect(xmin, ymin, xmax - xmin, ymax - ymin); }

		public float x { get { return xField; } set { xField = value; } }
		public float y { get { return yField; } set { yField = value; } }
		public float width { get { return widthField; } set { widthField = value; } }
		public float height { get { return heightField; } set { heightField = value; } }
		public Vector2 position { get { return new Vector2(xField, yField); } set { xField = value.x; yField = value.y; } }
		public Vector2 size { get { return new Vector2(widthField, heightField); } set { widthField = value.x; heightField = value.y; } }
		public Vector2 center
		{
			get { return new Vector2(xField + widthField / 2f, yField + heightField / 2f); }
			set { xField = value.x - widthField / 2f; yField = value.y - heightField / 2f; }
		}
		public Vector2 min { get { return new Vector2(xMin, yMin); } set { xMin = value.x; yMin = value.y; } }
		public Vector2 max { get { return new Vector2(xMax, yMax); } set { xMax = value.x; yMax = value.y; } }
		public float xMin { get { return xField; } set { float m = xMax; xField = value; widthField = m - xField; } }
		public float yMin { get { return yField; } set { float m = yMax; yField = value; heightField = m - yField; } }
		public float xMax { get { return xField + widthField; } set { widthField = value - xField; } }
		public float yMax { get { return yField + heightField; } set { heightField = value - yField; } }

		public void Set(float x, float y, float width, float height) { this = new Rect(x, y, width, height); }
		public bool Contains(Vector2 point) { return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax; }
		public bool Contains(Vector3 point) { return Contains((Vector2)point); }
		public bool Overlaps(Rect other) { return other.xMax > xMin && other.xMin < xMax && other.yMax > yMin && other.yMin < yMax; }

		public static bool operator ==(Rect a, Rect b) { return a.Equals(b); }
		public static bool operator !=(Rect a, Rect b) { return !a.Equals(b); }
		public bool Equals(Rect other) { return xField == other.xField && yField == other.yField && widthField == other.widthField && heightField == other.heightField; }
		public override bool Equals(object other) { return other is Rect r && Equals(r); }
		public override int GetHashCode() { return HashCode.Combine(xField, yField, widthField, heightField); }
		public override string ToString() { return string.Format("(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height); }
	}

	public struct Bounds : IEquatable<Bounds>
	{
		Vector3 centerField, extentsField;

		public Bounds(Vector3 center, Vector3 size) { centerField = center; extentsField = size * 0.5f; }

		public Vector3 center { get { return centerField; } set { centerField = value; } }
		public Vector3 extents { get { return extentsField; } set { extentsField = value; } }
		public Vector3 size { get { return extentsField * 2f; } set { extentsField = value * 0.5f; } }
		public Vector3 min { get { return centerField - extentsField; } set { SetMinMax(value, max); } }
		public Vector3 max { get { return centerField + extentsField; } set { SetMinMax(min, value); } }

		public void SetMinMax(Vector3 min, Vector3 max) { extentsField = (max - min) * 0.5f; centerField = min + extentsField; }
		public void Encapsulate(Vector3 point) { SetMinMax(Vector3.Min(min, point), Vector3.Max(max, point)); }
		public void Encapsulate(Bounds bounds) { Encapsulate(bounds.min); Encapsulate(bounds.max); }
		public void Expand(float amount) { extentsField += new Vector3(amount, amount, amount) * 0.5f; }
		public void Expand(Vector3 amount) { extentsField += amount * 0.5f; }
		public bool Contains(Vector3 p)
		{
			Vector3 a = min, b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
		public bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
		public Vector3 ClosestPoint(Vector3 p) { return Vector3.Min(Vector3.Max(p, min), max); }

		public static bool operator ==(Bounds a, Bounds b) { return a.center == b.center && a.extents == b.extents; }
		public static bool operator !=(Bounds a, Bounds b) { return !(a == b); }
		public bool Equals(Bounds other) { return centerField.Equals(other.centerField) && extentsField.Equals(other.extentsField); }
		public override bool Equals(object other) { return other is Bounds b && Equals(b); }
		public override int GetHashCode() { return HashCode.Combine(centerField, extentsField); }
		public override string ToString() { return "Center: " + centerField + ", Extents: " + extentsField; }
	}
}
