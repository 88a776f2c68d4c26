// Stand-in for NGUI's UIGrid: lays out its (active) children in cells of cellWidth x cellHeight,
// maxPerLine to a line (0 = one line), starting at the grid's origin and going right and down.
// Reposition runs at Start and in the Update after repositionNow is set; onReposition runs after it.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public delegate void OnReposition();

	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;

	bool m_reposition;

	public bool repositionNow { set { if (value) { m_reposition = true; enabled = true; } } }

	// The children to lay out, in sibling order (sorted when sorting asks for it).
	public List<Transform> GetChildList()
	{
		List<Transform> res = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) res.Add(t);
		}
		if (sorting == Sorting.Alphabetic) res.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) res.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) res.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return res;
	}

	void Start() { Reposition(); }

	void Update()
	{
		if (m_reposition) Reposition();
	}

	public void Reposition()
	{
		m_reposition = false;
		int x = 0, y = 0;
		foreach (Transform t in GetChildList())
		{
			Vector3 pos = t.localPosition;
			pos.x = (arrangement == Arrangement.Horizontal ? x : y) * cellWidth;
			pos.y = -(arrangement == Arrangement.Horizontal ? y : x) * cellHeight;
			t.localPosition = pos;
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		if (onReposition != null) onReposition();
	}
}
