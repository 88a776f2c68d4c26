/*
 * Draggable debug pop-up list: an arrow button expands or collapses a list object by tweening its
 * y scale, and three icon buttons log their names on click unless callers supply their own
 * handlers. m_eArrowState records whether the list was last sent open or closed, and it picks both
 * the arrow sprite and the next tween direction. Dragging the arrow moves its parent, so the whole
 * widget follows the pointer.
 */
using UnityEngine;

public class MbMUIDbgPopUpList : MonoBehaviour 
{
    public enum EArrowState
    {
        Up,
        Down,
    }

    /// <summary>
    /// Starts as Up, the first enum value, so the first arrow click opens the list.
    /// </summary>
    EArrowState m_eArrowState;
    public GameObject m_ObjBtnArrow;
    public GameObject m_ObjBtnList;

    /// <summary>
    /// Replaces the icon's click handler; Start assigns the default logging handler, so a value set
    /// before Start runs is overwritten.
    /// </summary>
    public UIEventListener.VoidDelegate OnBtnIcon01Click
    {
        set
        {
            if (m_ObjBtnIcon01)
            {
                UIEventListener.Get(m_ObjBtnIcon01).onClick  = value;
            }
        }
    }

    public UIEventListener.VoidDelegate OnBtnIcon02Click
    {
        set
        {
            if (m_ObjBtnIcon02)
            {
                UIEventListener.Get(m_ObjBtnIcon02).onClick = value;
            }
        }
    }

    public UIEventListener.VoidDelegate OnBtnIcon03Click
    {
        set
        {
            if (m_ObjBtnIcon03)
            {
                UIEventListener.Get(m_ObjBtnIcon03).onClick = value;
            }
        }
    }

    public GameObject m_ObjBtnIcon01;
    public GameObject m_ObjBtnIcon02;
    public GameObject m_ObjBtnIcon03;

    void Start() 
    {
        if (m_ObjBtnArrow)
        {
            UIEventListener.Get(m_ObjBtnArrow).onHover = _CbArrowHoverHandler;
        }

        if (m_ObjBtnArrow)
        {
            UIEventListener.Get(m_ObjBtnArrow).onClick = _CbArrowClickHandler;
        }

        if (m_ObjBtnArrow)
        {
            UIEventListener.Get(m_ObjBtnArrow).onDrag = _CbArrowDragHandler;
        }

        if (m_ObjBtnIcon01)
        {
            UIEventListener.Get(m_ObjBtnIcon01).onClick = _CbBtnIcon01ClickHandler;
        }

        if (m_ObjBtnIcon02)
        {
            UIEventListener.Get(m_ObjBtnIcon02).onClick = _CbBtnIcon02ClickHandler;
        }

        if (m_ObjBtnIcon03)
        {
            UIEventListener.Get(m_ObjBtnIcon03).onClick = _CbBtnIcon03ClickHandler;
        }
    }

    void Update()
    {

    }

    void _CbArrowHoverHandler(GameObject go, bool state)
    {
        switch (m_eArrowState)
        {
            case EArrowState.Up:
                {
                    // Sprite names ending in 2 are used while the pointer hovers, and those ending
                    // in 1 otherwise.
                    if (state)
                    {
                        m_ObjBtnArrow.GetComponent<UISprite>().spriteName = "BtnArrowUp2";
                    }
                    else
                    {
                        m_ObjBtnArrow.GetComponent<UISprite>().spriteName = "BtnArrowUp1";
                    }
                }
                break;

            case EArrowState.Down:
                {
                    if (state)
                    {
                        m_ObjBtnArrow.GetComponent<UISprite>().spriteName = "BtnArrowDown2";
                    }
                    else
                    {
                        m_ObjBtnArrow.GetComponent<UISprite>().spriteName = "BtnArrowDown1";
                    }
                }
                break;
        }
    }

    void _CbArrowClickHandler(GameObject target)
    {
        switch (m_eArrowState)
        {
            case EArrowState.Up:
                {
                    // Shows the hovered down arrow at once, since the pointer is still over the
                    // button after the click.
                    m_ObjBtnArrow.GetComponent<UISprite>().spriteName = "BtnArrowDown2";
                    m_eArrowState = EArrowState.Down;
                    // Scales the list to full height in 0.5 s; iTween calls the completion handler
                    // on this object by method name, so renaming _iTweenCompleteHandler silently
                    // drops the callback.
                    iTween.ScaleTo(m_ObjBtnList, iTween.Hash("y", 1, "time", 0.5f,
                                                        "looptype", iTween.LoopType.none,
                                                        "easetype", iTween.EaseType.linear,
                                                        "islocal", false,
                                                        "oncomplete", "_iTweenCompleteHandler",
                                                        "oncompletetarget", gameObject));
                }
                break;

            case EArrowState.Down:
                {
                    m_ObjBtnArrow.GetComponent<UISprite>().spriteName = "BtnArrowUp2";
                    m_eArrowState = EArrowState.Up;
                    // Collapses the list by tweening its y scale to zero over the same 0.5 s.
                    iTween.ScaleTo(m_ObjBtnList, iTween.Hash("y", 0, "time", 0.5f,
                                                        "looptype", iTween.LoopType.none,
                                                        "easetype", iTween.EaseType.linear,
                                                        "islocal", false,
                                                        "oncomplete", "_iTweenCompleteHandler",
                                                        "oncompletetarget", gameObject));
                }
                break;
        }
    }

    void _CbArrowDragHandler(GameObject go, Vector2 delta)
    {
        // Moves the arrow's parent, not the arrow, by the drag delta, so the widget moves as one.
        go.transform.parent.localPosition += new Vector3(delta.x, delta.y, 0);
    }

    void _iTweenCompleteHandler()
    {
        // Only logs; it is the oncomplete target of both tweens.
        Debug.Log("iTween Complete Handler ...");
    }

    void _CbBtnIcon01ClickHandler(GameObject target)
    {
        Debug.Log(target.name);
    }

    void _CbBtnIcon02ClickHandler(GameObject target)
    {
        Debug.Log(target.name);
    }

    void _CbBtnIcon03ClickHandler(GameObject target)
    {
        Debug.Log(target.name);
    }
}
