/*
 * Marks a UI object that a guide step wants the player to click or drag onto. When that action
 * happens, it invokes the matching callback and removes itself with DestroyImmediate. Click hints
 * attach _onClicked to NGUI's UIEventListener onClick, either in Start or later from Update, and
 * detach it on destroy. Drag hints react to Msg_OnDragIn and pass StartObj and this object to
 * OnGuideDragOver.
 */
using UnityEngine;

public class MbUIHintGuideTarget : MonoBehaviour
{
    public enum EHintType : int
	{
		E_INVALID = 0,
        E_ONCLICK,
        E_ONDRAG,
	};

    public delegate void DeleDragOverHandler(GameObject startObj, GameObject endObj);
    public delegate void DeleHintFinish(GameObject go);
    // 必需的参数
    public EHintType CurGuideType = EHintType.E_INVALID;
    public DeleHintFinish OnHintFinish = null;
    // 拖拽指引特有参数
    public GameObject StartObj = null;      // 拖拽起始对象
    public DeleDragOverHandler OnGuideDragOver = null;

    /// <summary>
    /// Guards against subscribing _onClicked twice and tells OnDestroy whether to unsubscribe.
    /// </summary>
    public bool m_addClickEvent = false;
    public int m_iniClickDeleCount = 0;
    void Start()
	{
        if (CurGuideType == EHintType.E_ONCLICK)
        {
            // 点击处理要讲究点滴方式
            if (UIEventListener.Get(gameObject).onClick != null)
            {
                UIEventListener.Get(gameObject).onClick += _onClicked;
                m_addClickEvent = true;
            }
            else
            {
                MbMToggle t = gameObject.GetComponent<MbMToggle>();
                if (t != null)
                {
                    UIEventListener.Get(gameObject).onClick += _onClicked;
                    m_addClickEvent = true;
                }
            }
        }
    }

    void OnDestroy()
    {
        if (CurGuideType == EHintType.E_ONCLICK &&
            m_addClickEvent)
        {
            UIEventListener.Get(gameObject).onClick -= _onClicked;
            m_addClickEvent = false;
        }
    }

    void Update()
    {
        if (m_addClickEvent == false && CurGuideType == EHintType.E_ONCLICK)
        {
            if (UIEventListener.Get(gameObject).onClick != null)
            {
                UIEventListener.Get(gameObject).onClick += _onClicked;
                m_addClickEvent = true;
            }
        }
    }

    void _onClicked(GameObject target)
    {       
        if (OnHintFinish != null)
        {
            OnHintFinish(gameObject);
        }

        // Destroys only this component, which makes OnDestroy unsubscribe the click handler; the
        // GameObject stays.
        DestroyImmediate(this);
    }

    void Msg_OnDragIn()
    {
        // Ignored unless this is a drag hint.
        if(CurGuideType != EHintType.E_ONDRAG)
        {
            return;
        }

        if (OnGuideDragOver != null)
        {
            OnGuideDragOver(StartObj, gameObject);
        }       

        DestroyImmediate(this);
    }
}
