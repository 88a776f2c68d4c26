/*
 * Extends the NGUI drag-and-drop item with callbacks: the start and move callbacks run after the
 * base behaviour, while the release callback runs first and can veto it.
 */
using UnityEngine;

public class MbUIDragDropItem : UIDragDropItem
{
    public delegate void DragDropStartHandler();
    public delegate void DragDropMoveHandler(Vector3 delta);
    public delegate bool DragDropReleaseHandler(GameObject go);

    public DragDropStartHandler onDragDropStart;
    public DragDropMoveHandler onDragDropMove;
    public DragDropReleaseHandler onDragDropRelease;

    protected override void OnDragDropStart()
    {
        base.OnDragDropStart();
        if (onDragDropStart != null)
            onDragDropStart();
    }

    protected override void OnDragDropMove(Vector3 delta)
    {
        base.OnDragDropMove(delta);
        if (onDragDropMove != null)
            onDragDropMove(delta);
    }

    protected override void OnDragDropRelease(GameObject surface)
    {
        // Returning false keeps the base release from running; with no callback, the base release
        // always runs.
        if (onDragDropRelease != null && !onDragDropRelease(surface))
            return;
        base.OnDragDropRelease(surface);
    }
}
