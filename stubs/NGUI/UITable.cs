// Stand-in for NGUI's UITable: lays out its (active) children in rows of `columns` (0 = one row), each
// cell as large as the widest child of its column and the tallest of its row (from their widget bounds),
// plus padding, going right and down from the table's origin.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public Vector2 padding = Vector2.zero;
	public bool hideInactive = true;
	public bool sorting = false;

	bool m_reposition;

	public bool repositionNow { set { if (value) { m_reposition = true; enabled = true; } } }

	public List<Transform> GetChildList()
	{
		List<Transform> res = new List<Transform>();
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) res.Add(t);
		}
		if (sorting) res.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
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
		List<Transform> children = GetChildList();
		int cols = columns > 0 ? columns : Mathf.Max(children.Count, 1);
		int rows = (children.Count + cols - 1) / cols;
		Bounds[] bounds = new Bounds[children.Count];
		float[] colW = new float[cols], rowH = new float[Mathf.Max(rows, 1)];
		for (int i = 0; i < children.Count; ++i)
		{
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
			colW[i % cols] = Mathf.Max(colW[i % cols], bounds[i].size.x);
			rowH[i / cols] = Mathf.Max(rowH[i / cols], bounds[i].size.y);
		}
		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < children.Count; ++c)
			{
				int i = r * cols + c;
				Vector3 pos = children[i].localPosition;
				pos.x = x + padding.x - bounds[i].min.x;
				pos.y = y - padding.y - bounds[i].max.y;
				children[i].localPosition = pos;
				x += colW[c] + padding.x * 2f;
			}
			y -= rowH[r] + padding.y * 2f;
		}
	}
}
