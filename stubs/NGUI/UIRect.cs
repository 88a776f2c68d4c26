// Stand-in for NGUI's UIRect: base of widgets and panels, holding an alpha and the four edge anchors.
// Anchors hold their values; UpdateAnchors places the rect from them (see UIWidget).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	// One edge's anchor: the target, a relative point on it (0 = left/bottom, 1 = right/top) and a pixel offset.
	[System.Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint(0f);
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }

	public bool isAnchored
	{
		get { return leftAnchor.target || rightAnchor.target || topAnchor.target || bottomAnchor.target; }
	}

	// Called when the anchor targets changed; the stand-in keeps no cache, so there is nothing to refresh.
	public virtual void ResetAnchors() { }

	// Places the rect from its anchors (only widgets have a size to place).
	public virtual void UpdateAnchors() { }
}
