// Stand-in for NGUI's UIPanel: holds the draw depth, alpha and clipping of a group of widgets.
using UnityEngine;

public class UIPanel : UIRect
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	[SerializeField] protected int mDepth = 0;
	[SerializeField] protected float mAlpha = 1f;
	[SerializeField] protected Clipping mClipping = Clipping.None;

	public int depth { get { return mDepth; } set { mDepth = value; } }
	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public Clipping clipping { get { return mClipping; } set { mClipping = value; } }
}
