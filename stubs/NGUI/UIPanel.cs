// Stand-in for NGUI's UIPanel: holds the draw depth and alpha of a group of widgets.
using UnityEngine;

public class UIPanel : UIRect
{
	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected float mAlpha = 1f;

	public int depth { get { return mDepth; } set { mDepth = value; } }
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}
