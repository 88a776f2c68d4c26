/*
 * Makes a scene object clickable: Start adds a MeshCollider when none exists, and OnClick passes
 * the clicked GameObject to ClickDelegate if one is set.
 */
using UnityEngine;

/// <summary>
/// 在场景中的实体对象
/// </summary>
public class MbPickableObj : MonoBehaviour 
{
    //定义回调事件类型
	public delegate void CbClickDelegate(GameObject go);
	public CbClickDelegate ClickDelegate;

	void Start()
	{
        //检测物体是否具有碰撞体
		if(this.gameObject.collider == null)
		{
            //如果场景没有碰撞体就添加碰撞体
			this.gameObject.AddComponent<MeshCollider>();

            //调试信息
			Debug.Log("Add mesh collider");
		}
	}
    /// <summary>
    /// 鼠标点击物体时的响应，物体上必须要有碰撞体，因为鼠标点击消息只是由碰撞体产生
    /// 碰撞体是可以被射线检测到的物体，UI和模型都具有碰撞体
    /// </summary>
	void OnClick()
	{
		if(ClickDelegate!=null)
		{
			ClickDelegate(this.gameObject);
		}
	}
}
