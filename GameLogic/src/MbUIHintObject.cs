/*
 * Places a highlight prefab under a UI element as a guide hint and animates it, either pulsing in
 * scale or sliding in from another transform. The static Add methods spawn it under a fixed child
 * name. A second Add on the same parent therefore returns the hint already there, and Remove finds
 * and deactivates it by that name. Start uses the fields the Add methods set to position the hint,
 * scale it and schedule its animation.
 */
using UnityEngine;
using napi;

/// <summary>
/// 高亮响应对象提示物体
/// </summary>
public class MbUIHintObject : MonoBehaviour
{

	public float FlashTime = 0.8f;
	public float IconRotation = 0f;
	public float DragTime = 1.5f;
	public Transform DragStartFrom = null;

	public enum EAnimType
	{
		E_STILL = 0,
		E_FLASH = 1,
		E_DRAG = 2
	}
	public EAnimType CurAnimType;

	public static readonly string GUIDE_OBJ_NAME = "UIGuideHintObj";

	/// <summary>
	/// 添加引导提示高亮物体偏向
	/// </summary>
	public static MbUIHintObject AddGuideHintObjTo(Transform parent, float rotation)
	{
		// A hint already present is returned as it is, so the rotation passed here is not applied
		// to it.
		Transform FindGO = parent.FindChild(GUIDE_OBJ_NAME);
		if (FindGO != null)
		{
			return FindGO.gameObject.GetComponent<MbUIHintObject>();
		}

		GameObject go = MbUIManager.MInstance.SpawnUIObject(parent.gameObject, CPrefabFile.MUI_HighlightObject);
		if (go == null)
			return null;
		go.name = GUIDE_OBJ_NAME;
		MbUIHintObject hintObj = NGUITools.AddMissingComponent<MbUIHintObject>(go);
		hintObj.CurAnimType = EAnimType.E_FLASH;
		hintObj.IconRotation = rotation;
		NGUITools.SetActive(go, true);

		return hintObj;
	}

	/// <summary>
	/// 添加引导拖动提示高亮物体
	/// </summary>
	public static MbUIHintObject AddGuideDragHintObjTo(Transform parent, Transform dragFrom)
	{
		Transform FindGO = parent.FindChild(GUIDE_OBJ_NAME);
		if (FindGO != null)
		{
			return FindGO.gameObject.GetComponent<MbUIHintObject>();
		}

		GameObject go = MbUIManager.MInstance.SpawnUIObject(parent.gameObject, CPrefabFile.MUI_HighlightObject);
		if (go == null)
			return null;
		go.name = GUIDE_OBJ_NAME;
		MbUIHintObject hintObj = NGUITools.AddMissingComponent<MbUIHintObject>(go);
		hintObj.CurAnimType = EAnimType.E_DRAG;
		hintObj.DragStartFrom = dragFrom;
		NGUITools.SetActive(go, true);

		return hintObj;
	}

	/// <summary>
	/// 移除引导提示高亮物体偏向
	/// </summary>
	public static void RemoveGuideHintObjFrom(Transform parent)
	{
		Transform FindGO = parent.FindChild(GUIDE_OBJ_NAME);
		if (FindGO == null)
			return;
		CUIManager.DeactiveUIObject(FindGO.gameObject, true);
	}

	// Use this for initialization
	void Start()
	{
		// Depth
		int depth = NGUITools.CalculateRaycastDepth(transform.parent.gameObject);
		var widget = gameObject.GetComponent<UIWidget>();
		widget.depth = depth;

		// A positive rotation shifts the icon right by three quarters of its width and down by
		// half its height, then turns it about z. For example, a 100x60 widget moves by (75, -30).
		if (IconRotation > 0)
		{
			Vector3 iconPos = transform.localPosition + new Vector3(widget.width * 0.75f, -widget.height * 0.5f, 0.0f);
			transform.localPosition = iconPos;
			transform.Rotate(new Vector3(0.0f, 0.0f, IconRotation));
		}
		else
		{
			Vector3 iconPos = transform.localPosition + new Vector3(0.0f, -widget.height * 0.5f, 0.0f);
			transform.localPosition = iconPos;
		}

		// ScaleValue
		float scaleValue = 1.0f / transform.parent.localScale.x;
		// Cancels the parent's x scale so the hint keeps its own size; a parent scale of 2 gives
		// 0.5.
		transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);

		// ReapeatAnim...
		if (CurAnimType == EAnimType.E_FLASH)
		{
			// Each cycle is the animation time plus 0.2 s of rest, so the default flash repeats
			// every 1.0 s and the default drag every 1.7 s.
			InvokeRepeating("_constantScaleFrom", 0.01f, FlashTime + 0.2f);
		}
		else if (CurAnimType == EAnimType.E_DRAG)
		{
			InvokeRepeating("_moveFromStart", 0.01f, DragTime + 0.2f);
		}
	}

	void _constantScaleFrom()
	{
		// Reset First
		float scaleValue = 1.0f / transform.parent.localScale.x;
		// Resetting before ScaleFrom makes every pulse shrink from 1.8 back to the same base
		// scale.
		transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);

		// Then Scale From
		{
			System.Collections.Hashtable param = new System.Collections.Hashtable();
			param.Add("scale", new Vector3(1.8f, 1.8f, 1.8f));
			param.Add("time", FlashTime);
			param.Add("islocal", false);
			param.Add("easetype", iTween.EaseType.easeOutBack);
			iTween.ScaleFrom(gameObject, param);
		}
	}

	void _moveFromStart()
	{
		if (DragStartFrom == null)
			return;
		{
			System.Collections.Hashtable param = new System.Collections.Hashtable();
			param.Add("position", DragStartFrom.position);
			param.Add("time", DragTime);
			param.Add("easetype", iTween.EaseType.linear);
			// MoveFrom starts the hint at DragStartFrom's world position and moves it linearly
			// back to its own place.
			iTween.MoveFrom(gameObject, param);
		}
	}

	void OnDisable()
	{
		iTween.Stop(gameObject);
	}

	void OnDestroy()
	{
		iTween.Stop(gameObject);
	}
}
