// Stand-in for NGUI's NGUITools: helpers for activating, adding, destroying and layering UI objects.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) { SetActive(go, state, true); }

	// Activates or deactivates the object. In compatibility mode, activating an object none of whose
	// children is active activates the children too (all the way down), as in old Unity versions.
	public static void SetActive(GameObject go, bool state, bool compatibilityMode)
	{
		if (go == null) return;
		if (state) _activate(go.transform, compatibilityMode);
		else go.SetActive(false);
	}

	static void _activate(Transform t, bool compatibilityMode)
	{
		t.gameObject.SetActive(true);
		if (!compatibilityMode) return;
		for (int i = 0; i < t.childCount; ++i)
			if (t.GetChild(i).gameObject.activeSelf) return;
		for (int i = 0; i < t.childCount; ++i) _activate(t.GetChild(i), true);
	}

	// A new empty object under the parent, on the parent's layer.
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject();
		_attach(go, parent);
		return go;
	}

	// A copy of the prefab under the parent (local position zero, no rotation, scale one), on the parent's layer.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		_attach(go, parent);
		return go;
	}

	static void _attach(GameObject go, GameObject parent)
	{
		if (go == null || parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}

	public static T AddMissingComponent<T>(GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	// Destroys the object at the end of the frame; a GameObject leaves its parent at once, so layouts no longer count it.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	// Sets the layer of the object and of everything under it.
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0; i < t.childCount; ++i) SetLayer(t.GetChild(i).gameObject, layer);
	}

	// True when child is parent or lies under it.
	public static bool IsChild(Transform parent, Transform child)
	{
		if (parent == null || child == null) return false;
		for (; child != null; child = child.parent)
			if (child == parent) return true;
		return false;
	}

	// The depth the event system sorts hits by: the panel depth (x1000) plus the widget depth; for an
	// object with no widget, the lowest of the enabled widgets under it (0 when none).
	public static int CalculateRaycastDepth(GameObject go)
	{
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null) return _raycastDepth(w);
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return 0;
		int depth = int.MaxValue;
		foreach (UIWidget cw in widgets)
			if (cw.enabled) depth = Mathf.Min(depth, _raycastDepth(cw));
		return depth == int.MaxValue ? 0 : depth;
	}

	static int _raycastDepth(UIWidget w)
	{
		UIPanel panel = w.GetComponentInParent<UIPanel>();
		return (panel != null ? panel.depth * 1000 : 0) + w.depth;
	}

	// Raises the depth of the panels under the object (when it has a panel; returns 1), else of its widgets
	// (returns 2); 0 when it has neither.
	public static int AdjustDepth(GameObject go, int adjustment)
	{
		if (go == null) return 0;
		if (go.GetComponent<UIPanel>() != null)
		{
			foreach (UIPanel p in go.GetComponentsInChildren<UIPanel>(true)) p.depth = p.depth + adjustment;
			return 1;
		}
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>(true);
		if (widgets.Length == 0) return 0;
		foreach (UIWidget w in widgets) w.depth = w.depth + adjustment;
		return 2;
	}
}
