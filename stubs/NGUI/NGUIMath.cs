// Stand-in for NGUI's NGUIMath: bounds of the widgets under an object, in another object's space.
using UnityEngine;

public static class NGUIMath
{
	// The box around the corners of the active, enabled widgets under content (content included),
	// expressed in relativeTo's local space; an empty box at the origin when there are none.
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		if (relativeTo == null || content == null) return new Bounds(Vector3.zero, Vector3.zero);
		bool any = false;
		Vector3 min = Vector3.zero, max = Vector3.zero;
		foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
		{
			if (!w.enabled) continue;
			foreach (Vector3 corner in w.worldCorners)
			{
				Vector3 v = relativeTo.InverseTransformPoint(corner);
				if (!any) { min = max = v; any = true; continue; }
				min = Vector3.Min(min, v);
				max = Vector3.Max(max, v);
			}
		}
		if (!any) return new Bounds(Vector3.zero, Vector3.zero);
		Bounds b = new Bounds(min, Vector3.zero);
		b.Encapsulate(max);
		return b;
	}
}
