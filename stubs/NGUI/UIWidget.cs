// Stand-in for NGUI's UIWidget: a rectangle of a given size around its transform's local position, with a
// pivot, depth and color. Nothing is drawn; the values are kept and used by layout (SetRect, anchors, bounds).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public int minWidth { get { return 2; } }
	public int minHeight { get { return 2; } }

	public Color color { get { return mColor; } set { if (mColor != value) { mColor = value; MarkAsChanged(); } } }
	public override float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; color = c; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public int width { get { return mWidth; } set { mWidth = Mathf.Max(value, minWidth); } }
	public int height { get { return mHeight; } set { mHeight = Mathf.Max(value, minHeight); } }
	public Vector2 pivotOffset { get { return GetPivotOffset(mPivot); } }

	// Where the pivot lies in the rect: (0,0) bottom-left, (1,1) top-right.
	public static Vector2 GetPivotOffset(Pivot p)
	{
		float x = (p == Pivot.TopLeft || p == Pivot.Left || p == Pivot.BottomLeft) ? 0f
			: (p == Pivot.TopRight || p == Pivot.Right || p == Pivot.BottomRight) ? 1f : 0.5f;
		float y = (p == Pivot.BottomLeft || p == Pivot.Bottom || p == Pivot.BottomRight) ? 0f
			: (p == Pivot.TopLeft || p == Pivot.Top || p == Pivot.TopRight) ? 1f : 0.5f;
		return new Vector2(x, y);
	}

	// The four corners in local space: bottom-left, top-left, top-right, bottom-right.
	public Vector3[] localCorners
	{
		get
		{
			Vector2 po = pivotOffset;
			float x0 = -po.x * mWidth, y0 = -po.y * mHeight, x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			for (int i = 0; i < 4; ++i) c[i] = transform.TransformPoint(c[i]);
			return c;
		}
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
		MarkAsChanged();
	}

	// Places the widget so that it covers the given rectangle (in the parent's space; x/y = bottom-left).
	public void SetRect(float x, float y, float width, float height)
	{
		Vector2 po = pivotOffset;
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Floor(x + width * po.x + 0.5f);
		pos.y = Mathf.Floor(y + height * po.y + 0.5f);
		transform.localPosition = pos;
		this.width = Mathf.FloorToInt(width + 0.5f);
		this.height = Mathf.FloorToInt(height + 0.5f);
		MarkAsChanged();
	}

	// Places the edges that have a target: each edge sits at target edge (lerped by relative) + absolute.
	public override void UpdateAnchors()
	{
		if (!isAnchored || transform.parent == null) return;
		Transform parent = transform.parent;
		Vector3[] c = localCorners;
		Vector3 p = transform.localPosition;
		float left = p.x + c[0].x, bottom = p.y + c[0].y, right = p.x + c[2].x, top = p.y + c[2].y;
		if (leftAnchor.target) left = _edge(parent, leftAnchor, true);
		if (rightAnchor.target) right = _edge(parent, rightAnchor, true);
		if (bottomAnchor.target) bottom = _edge(parent, bottomAnchor, false);
		if (topAnchor.target) top = _edge(parent, topAnchor, false);
		SetRect(left, bottom, right - left, top - bottom);
	}

	// The anchored edge in the parent's space: on the target widget's rect (or the target's position
	// when it has no widget), lerped by relative, plus absolute.
	static float _edge(Transform parent, AnchorPoint ap, bool horizontal)
	{
		UIWidget tw = ap.target.GetComponent<UIWidget>();
		Vector3[] pts = tw != null ? tw.worldCorners : new Vector3[] { ap.target.position };
		float lo = float.MaxValue, hi = float.MinValue;
		foreach (Vector3 w in pts)
		{
			Vector3 v = parent.InverseTransformPoint(w);
			float c = horizontal ? v.x : v.y;
			lo = Mathf.Min(lo, c);
			hi = Mathf.Max(hi, c);
		}
		return Mathf.Lerp(lo, hi, ap.relative) + ap.absolute;
	}

	// Nothing is cached for drawing; kept so callers can flag changes.
	public virtual void MarkAsChanged() { }
}
