// Stand-in for the NGUI UI plug-in (panels, scroll views, springs, grids and tables); no renderer
// and no touch dragging. A panel holds its clip rectangle (centre x, y and size z, w in its own
// local units), alpha and anchors (held, not laid out); scrolling moves the panel's transform and shifts its clip rectangle back
// by the same amount, so the window stays put while the content moves; grids and tables lay their
// children out on the Transform hierarchy.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	// An edge tied to a target: at relative (0 = its left/bottom, 1 = its right/top) plus absolute.
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		internal AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f), rightAnchor = new AnchorPoint(1f), bottomAnchor = new AnchorPoint(0f), topAnchor = new AnchorPoint(1f);
	[SerializeField] Vector4 mClipRange;
	[SerializeField] float mAlpha = 1f;

	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }
	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }

	// Ties every edge to the same edge of the object.
	public void SetAnchor(GameObject go)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor = new AnchorPoint(0f) { target = t };
		rightAnchor = new AnchorPoint(1f) { target = t };
		bottomAnchor = new AnchorPoint(0f) { target = t };
		topAnchor = new AnchorPoint(1f) { target = t };
	}
}

public class UIScrollView : MonoBehaviour
{
	public bool restrictWithinPanel = true;

	internal virtual Vector3 axes { get { return Vector3.one; } }
	UIPanel panel { get { return NGUITools.Find<UIPanel>(gameObject); } }

	// Scrolls to the top-left of the content.
	public void ResetPosition() { SetDragAmount(0f, 0f); }

	// Scrolls so that the window shows the content at that fraction of the way across (x) and
	// down (y), on the axes the view scrolls along.
	public void SetDragAmount(float x, float y)
	{
		UIPanel p = panel;
		Bounds b;
		if (p == null || !NGUITools.RelativeBounds(transform, transform, out b)) return;
		Vector4 clip = p.clipRange;
		float cx = clip.x, cy = clip.y;
		if (axes.x != 0f) cx = (b.size.x > clip.z ? Mathf.Lerp(b.min.x, b.max.x - clip.z, x) : b.min.x) + clip.z * 0.5f;
		if (axes.y != 0f) cy = (b.size.y > clip.w ? Mathf.Lerp(b.max.y, b.min.y + clip.w, y) : b.max.y) - clip.w * 0.5f;
		MoveRelative(new Vector3(clip.x - cx, clip.y - cy, 0f));
	}

	// Moves the content by that much in the panel's local units.
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p == null) return;
		Vector4 clip = p.clipRange;
		clip.x -= relative.x;
		clip.y -= relative.y;
		p.clipRange = clip;
	}
}

// The older scroll view: scale says along which axes it scrolls (0 = not along that one).
public class UIDraggablePanel : UIScrollView
{
	public Vector3 scale = Vector3.one;

	internal override Vector3 axes { get { return scale; } }
}

// Springs a panel's transform to target, frame by frame, at strength; the panel's clip rectangle
// follows back as the scroll view's does. Disables itself on arrival.
public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * Time.deltaTime));
		if ((after - target).sqrMagnitude < 0.0001f) { after = target; enabled = false; }
		transform.localPosition = after;
		UIPanel p = NGUITools.Find<UIPanel>(gameObject);
		if (p == null) return;
		Vector4 clip = p.clipRange;
		clip.x -= after.x - before.x;
		clip.y -= after.y - before.y;
		p.clipRange = clip;
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.Find<SpringPanel>(go) ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		NGUITools.Run(sp);
		return sp;
	}
}

// When enabled, springs the panel above it so that the child nearest the centre of the panel's
// window comes to that centre.
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	void OnEnable() { Recenter(); }

	public void Recenter()
	{
		UIPanel panel = NGUITools.FindUp<UIPanel>(transform.parent);
		if (panel == null) return;
		Transform pt = panel.transform;
		Vector4 clip = panel.clipRange;
		Vector3 centre = pt.TransformPoint(new Vector3(clip.x, clip.y, 0f));
		Transform nearest = null;
		float best = float.MaxValue;
		foreach (Transform child in NGUITools.Children(transform, true, false))
		{
			float d = (child.position - centre).sqrMagnitude;
			if (d < best) { best = d; nearest = child; }
		}
		if (nearest == null) return;
		Transform parent = pt.parent;
		Vector3 offset = parent == null ? centre - nearest.position : parent.InverseTransformPoint(centre) - parent.InverseTransformPoint(nearest.position);
		offset.z = 0f;
		SpringPanel.Begin(panel.gameObject, pt.localPosition + offset, springStrength);
	}
}

// The links that the code sets between drag controls; there is no dragging to drive them.
public class UIDraggableCamera : MonoBehaviour { }
public class UIDragCamera : MonoBehaviour { public UIDraggableCamera draggableCamera; }
public class UIDragPanelContents : MonoBehaviour { public UIDraggablePanel draggablePanel; }
public class UIViewport : MonoBehaviour { public Camera sourceCamera; }

// Lays its children out in cells of cellWidth x cellHeight, maxPerLine to a line (0 = one line),
// in name order if sorted; hidden children are left out. Runs at Start, on Reposition(), and in
// the frame after repositionNow is set; then calls onReposition.
public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool repositionNow, sorted, hideInactive = true;
	public List<EventDelegate> onReposition = new List<EventDelegate>();

	void Start() { Reposition(); }
	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in NGUITools.Children(transform, hideInactive, sorted))
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (maxPerLine > 0 && ++x >= maxPerLine) { x = 0; ++y; }
			else if (maxPerLine <= 0) ++x;
		}
		EventDelegate.Execute(onReposition);
	}
}

// Lays its children out by the size of the widgets each holds, left to right, columns to a row
// (0 = one row), rows going down, with padding round each; in name order if sorted, hidden
// children left out. Runs at Start, on Reposition(), and in the frame after repositionNow is set.
public class UITable : MonoBehaviour
{
	public int columns;
	public Vector2 padding;
	public bool repositionNow, sorted, hideInactive = true;

	void Start() { Reposition(); }
	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public void Reposition()
	{
		float x = 0f, y = 0f, rowHeight = 0f;
		int column = 0;
		foreach (Transform t in NGUITools.Children(transform, hideInactive, sorted))
		{
			Bounds b;
			if (!NGUITools.RelativeBounds(t, t, out b)) b = new Bounds();
			Vector3 s = t.localScale;
			Vector3 min = Vector3.Scale(b.min, s), max = Vector3.Scale(b.max, s);
			t.localPosition = new Vector3(x + padding.x - min.x, y - padding.y - max.y, t.localPosition.z);
			x += max.x - min.x + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, max.y - min.y + padding.y * 2f);
			if (columns > 0 && ++column >= columns) { column = 0; x = 0f; y -= rowHeight; rowHeight = 0f; }
		}
	}
}
