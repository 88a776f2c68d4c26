/*
 * Marks a guide target that waits for one kind of player action, chosen by CurHintType, then calls
 * OnHintFinish with its GameObject and removes itself. Click hints hook the OnClickDele of
 * MbChildClick components on direct children that have a collider; the other kinds finish when the
 * matching Msg_ method is called. A call that does not match CurHintType is ignored, so the same
 * object can receive every kind of message.
 */
using UnityEngine;
using USpeedUI;

public class MbHintGuideTarget : MonoBehaviour {

    public delegate void DeleHintFinish(GameObject guideObj);
    /// <summary>
    /// Called with this GameObject just before the component destroys itself; may be left null.
    /// </summary>
    public MbHintGuideTarget.DeleHintFinish OnHintFinish;

    //存储指引类型的enum
    public MbHintGuideTarget.EHintType CurHintType;

    public Transform Root;

    //指引的类型
    public enum EHintType
    {
        E_INVALID,
        E_HARVEST,      //收获
        E_FEED,         //喂养
        E_ONCLICK,      //点击
        E_ONTRIGGER,    //触发
    };

    // Use this for initialization
    void Start ()
    {
        // Only click hints subscribe, and only direct children are checked, not deeper
        // descendants.
        if (CurHintType == EHintType.E_ONCLICK)
        {
            for (int index = 0; index < transform.childCount; index++)
            {
                Transform child = transform.GetChild(index);
                _registerChildClick(child);
            }
        }
    }

    void OnDestroy()
    {
        // Runs for every hint type. Removing a handler that was never added leaves the delegate
        // unchanged, so non-click hints are unaffected.
        for (int index = 0; index < transform.childCount; index++)
        {
            Transform child = transform.GetChild(index);
            _unregisterChildClick(child);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    //点击图片响应
    void OnClick()
    {  
        if(CurHintType ==EHintType.E_ONCLICK)
        {
            if (OnHintFinish != null)
            {
                OnHintFinish.Invoke(gameObject);
            }
            // Destroys only this component, not the GameObject; its OnDestroy then runs at once
            // and unhooks the children.
            DestroyImmediate(this);
        }
        
    }

    //添加点击事件
    private void _registerChildClick(Transform child)
    {
        // Children without a collider are skipped, matching _unregisterChildClick, so the same
        // children are unhooked.
        if (child.collider == null)
        { //没有碰撞组件直接返回
            return;
        }
        MbChildClick childClick = child.gameObject.GetComponent<MbChildClick>();
        if (childClick != null)
        {
            childClick.OnClickDele += new MbChildClick.OnClickDelegate(OnClick);
        }
    }
    //解除点击事件
    private void _unregisterChildClick(Transform child)
    {
        if (child.collider == null)
        { //没有碰撞组件直接返回
            return;
        }
        MbChildClick childClick = child.gameObject.GetComponent<MbChildClick>();
        if (childClick != null)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // one added at registration.
            childClick.OnClickDele -= new MbChildClick.OnClickDelegate(OnClick);
        }
    }

    //收获响应
    public void Msg_OnHarvest()
    {
        if(CurHintType == EHintType.E_HARVEST)
        {
            if (OnHintFinish != null)
            {
                OnHintFinish.Invoke(gameObject);
            }
            DestroyImmediate(this);
        }    
    }

    //喂养响应
    public void Msg_OnFeed()
    {
        if (CurHintType == EHintType.E_FEED)
        {
            if (OnHintFinish != null)
            {
                OnHintFinish.Invoke(gameObject);
            }
            DestroyImmediate(this);
        }
    }

    //触发响应
    public void Msg_OnTrigger()
    {
        if (CurHintType == EHintType.E_ONTRIGGER)
        {
            if (OnHintFinish != null)
            {
                OnHintFinish.Invoke(gameObject);
            }
            DestroyImmediate(this);
        }
    }
}
