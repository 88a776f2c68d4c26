// Stand-in for NGUI's UIDragDropItem: an object the user drags with the mouse (UICamera's OnDragStart,
// OnDrag and OnDragEnd). It follows the drag, and on release goes back under its parent, whose UIGrid or
// UITable is repositioned.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
	protected Transform mParent;
	protected bool mDragging;

	void OnDragStart()
	{
		if (!enabled || mDragging) return;
		mDragging = true;
		OnDragDropStart();
	}

	void OnDrag(Vector2 delta)
	{
		if (mDragging && enabled) OnDragDropMove(delta);
	}

	void OnDragEnd()
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(UICamera.hoveredObject);
	}

	// Remembers the parent to return to.
	protected virtual void OnDragDropStart()
	{
		mParent = transform.parent;
	}

	// Moves the item by the drag delta (in the parent's space).
	protected virtual void OnDragDropMove(Vector3 delta)
	{
		transform.localPosition += delta;
	}

	// Puts the item back under its parent and lets the parent's grid or table lay it out again.
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (mParent == null) return;
		transform.parent = mParent;
		UIGrid grid = mParent.GetComponent<UIGrid>();
		if (grid != null) grid.repositionNow = true;
		UITable table = mParent.GetComponent<UITable>();
		if (table != null) table.repositionNow = true;
	}
}
