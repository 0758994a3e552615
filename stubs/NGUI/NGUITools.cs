// Stand-in for the NGUI UI plug-in (NGUITools, and the helpers the stand-in's own classes share);
// no renderer: the work is done on the Transform hierarchy.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	// Shows or hides an object (and so everything under it).
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	// The component of that type on the object, if it has one (a scene placeholder is not given one).
	internal static T Find<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		T[] found = go.GetComponents<T>();
		return found.Length > 0 ? found[0] : null;
	}
	internal static T FindUp<T>(Transform t) where T : Component
	{
		for (; t != null; t = t.parent) { T c = Find<T>(t.gameObject); if (c != null) return c; }
		return null;
	}

	// Runs a behaviour of the stand-in: enabled, and woken first where the engine has not yet
	// woken it (a component that a scene placeholder was given).
	internal static void Run(Behaviour b)
	{
		if (!b.awoken) b.enabled = false;
		b.enabled = true;
	}

	// The box that the active widgets under content take up, in relativeTo's local units.
	internal static bool RelativeBounds(Transform relativeTo, Transform content, out Bounds bounds)
	{
		bounds = new Bounds();
		bool any = false;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			Rect r = w.LocalRect();
			foreach (Vector3 corner in new[] { new Vector3(r.xMin, r.yMin, 0f), new Vector3(r.xMax, r.yMax, 0f), new Vector3(r.xMin, r.yMax, 0f), new Vector3(r.xMax, r.yMin, 0f) })
			{
				Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
				if (!any) { bounds = new Bounds(p, Vector3.zero); any = true; }
				else bounds.Encapsulate(p);
			}
		}
		return any;
	}

	internal static List<Transform> Children(Transform t, bool activeOnly, bool sorted)
	{
		List<Transform> list = new List<Transform>();
		foreach (Transform c in t) if (!activeOnly || c.gameObject.activeSelf) list.Add(c);
		if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
}
