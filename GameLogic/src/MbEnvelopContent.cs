/*
 * Resizes this widget so it surrounds content in four other transforms, taking each edge from a
 * different target. The left edge comes from targetRootLeft, the bottom from targetRootBottom, the
 * right from targetRootRight and the top from targetRootTop, each offset by its pad. Execute
 * measures in the parent's space and applies SetRect. Start runs it once, and it runs again after
 * each reposition of any UIGrid under the targets.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class MbEnvelopContent : MonoBehaviour
{
    public Transform targetRootLeft;
    public int padLeft;

    public Transform targetRootRight;
    public int padRight;

    public Transform targetRootTop;
    public int padTop;

    public Transform targetRootBottom;
    public int padBottom;


	// Use this for initialization
	void Start ()
    {
        this.Execute();
        this._registerGridRepositionCallback(this.targetRootLeft);
        this._registerGridRepositionCallback(this.targetRootRight);
        this._registerGridRepositionCallback(this.targetRootTop);
        this._registerGridRepositionCallback(this.targetRootBottom);
	}



    void _registerGridRepositionCallback(Transform target)
    {
        if (null == target)
        {
            return;
        }
        // Inactive grids are included, so grids activated later also trigger Execute.
        var grids = target.GetComponentsInChildren<UIGrid>(true);
        if (null != grids)
        {
            foreach (var grid in grids)
            {
                grid.onReposition += this.Execute;
            }
        }
    }

    void OnDestroy()
    {
        this._unregisterGridRepositionCallback(this.targetRootLeft);
        this._unregisterGridRepositionCallback(this.targetRootRight);
        this._unregisterGridRepositionCallback(this.targetRootTop);
        this._unregisterGridRepositionCallback(this.targetRootBottom);
    }

    void _unregisterGridRepositionCallback(Transform target)
    {
        if (null == target)
        {
            return;
        }
        foreach (var grid in target.GetComponentsInChildren<UIGrid>(true))
        {
            grid.onReposition -= this.Execute;
        }
    }

    [ContextMenu("Execute")]
    public void Execute()
    {
        // Any unusable target stops the whole resize and leaves the previous rect in place.
        if(!this._illegalTarget(this.targetRootLeft))
        {
            return;
        }
        if(!this._illegalTarget(this.targetRootRight))
        {
            return;
        }
        if(!this._illegalTarget(this.targetRootTop))
        {
            return;
        }
        if(!this._illegalTarget(this.targetRootBottom))
        {
            return;
        }

        //targetRoot 的相对包围盒中最左边的点是用于targetRoot终点坐标的
        Bounds boundsLeft = NGUIMath.CalculateRelativeWidgetBounds(this.transform.parent, targetRootLeft);
        Bounds boundsRight = NGUIMath.CalculateRelativeWidgetBounds(this.transform.parent, targetRootRight);
        Bounds boundsTop = NGUIMath.CalculateRelativeWidgetBounds(this.transform.parent, targetRootTop);
        Bounds boundsBottom = NGUIMath.CalculateRelativeWidgetBounds(this.transform.parent, targetRootBottom);

        // Pads are added as signed offsets. With a left bound of -100 and padLeft -10 the left
        // edge is -110, and with a right bound of 100 and padRight 10 the right edge is 110,
        // giving a width of 220; outward margins need negative left and bottom pads.
        float min_x = boundsLeft.min.x + this.padLeft;
        float min_y = boundsBottom.min.y + this.padBottom;
        float max_x = boundsRight.max.x + this.padRight;
        float max_y = boundsTop.max.y + this.padTop;

        var selfWidget = this.GetComponent<UIWidget>();
        selfWidget.SetRect(min_x, min_y, max_x - min_x, max_y - min_y);
    }
    
    /// <summary>
    /// Returns false, after logging, when the target is this object or one of its ancestors, since
    /// the measured bounds would then include the widget being resized.
    /// </summary>
    bool _illegalTarget(Transform target)
    {
        if (target == this.transform)
        {
            Debug.LogError("Target Root object cannot be the same object that has Envelop Content. Make it a sibling instead.", this);
            return false;
        }

        if (NGUITools.IsChild(target, this.transform))
        {
            Debug.LogError("Target Root object should not be a parent of Envelop Content. Make it a sibling instead.", this);
            return false;
        }

        return true;
    }
}
