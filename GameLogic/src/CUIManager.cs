/*
 * Abstract base for a manager that stacks NGUI panels in numbered layers. Subclasses supply the
 * layer count, map a panel's layer name to a number, and name the layer above which the 3D scene
 * is hidden. Panels are loaded once per layer and given increasing depths by layer order.
 * ActiveUIPanel makes one layer current and hides panels beneath it; DeactiveUIPanel closes one
 * and reopens the nearest lower layer plus its chain of related panels. Plain objects go through
 * separate helpers that refuse panel objects.
 */
using UnityEngine;
using System.Collections.Generic;
using UILib;
using BrivaNex.Utility;

public abstract  class CUIManager : MonoBehaviour {
	public GameObject m_Obj3DSceneRoot;
	public GameObject m_Obj2DUIRoot;
	
	//直接绘制sdk的界面时，会有些问题，sdk界面刷新场景是后跟的，但是没关系，我们加入负depth的UIroot来处理这种
	public GameObject m_Obj3DUIRoot;
		

	/// <summary>
	/// Layer of the panel most recently made current; the hiding, reopening and scene-visibility
	/// logic all read it.
	/// </summary>
	protected int m_currentLayer = 0;
	private int m_currentMaxDepth = 0;

	/// <summary>
	/// -1 means no background layer; a set layer is never hidden by _updateUIPanelState.
	/// </summary>
	private int m_layerbackground = -1;

	protected abstract int _GetLayerCount();
	protected abstract int _GetPanelLayer(string layerName);
	protected abstract int _GetHideSceneLayer();

	protected Dictionary<string, GameObject> m_dicUIPrefabs = new Dictionary<string, GameObject>();
	protected Dictionary<int, GameObject> m_dicLayerRoot = new Dictionary<int, GameObject>();

	public int LayerBackground
	{
		get{return m_layerbackground;}
		set{m_layerbackground = value;}
	}

	public GameObject UIRoot2D{
		get{return m_Obj2DUIRoot;}
	}

	public GameObject UIRoot3D{
		get{return m_Obj3DUIRoot;}
	}

	public GameObject SceneRoot{
		get{return m_Obj3DSceneRoot;}
	}
	protected virtual GameObject _GetPrefab(string path) {
		GameObject goPrefab		= null;
		// Failed loads are not cached, so the next call tries Resources again.
		if (!m_dicUIPrefabs.TryGetValue(path, out goPrefab)){
			goPrefab	= Resources.Load<GameObject>(path);
			if (goPrefab == null)
			{
				CDebugOut.LogError("<CUImanager._GetPrefab> Failed to load Prefab: "+path.ToString());
				return null;
			}
			m_dicUIPrefabs.Add(path, goPrefab);
		}
		return goPrefab;
	}
	
	public static void DestroyChilds(Transform parent){
		if (parent == null){
			return;
		}

		// Loops once per child counted at the start and always takes index 0, so it relies on each
		// destroy detaching that child at once.
		int nChildCount	= parent.childCount;
		for( int i = nChildCount; i > 0; --i ){
			Transform trans	= parent.GetChild(0);			
			NGUITools.Destroy( trans.gameObject );
			nChildCount	= parent.childCount;
		}
	}

	//Active UI指得是正常的UI状态：NGUITools.SetActive，
	//NGUITools.SetActive 以及NGUITools.Active的用法 http://www.tasharen.com/forum/index.php?topic=9209.0
	//这些方法都是来设置UI结构中的GameObject，设置结构完成之后再重新设值depth就可以了。
	public static void ActiveUIObject(GameObject go, bool compatible = true) {
		if (go == null)
		{
			return;
		}
		//MbUIPanel直接激活会导致UIPanel重绘，PanelDepth的自动更新一次，导致PanelDepth混乱，主要指Widget。UIPanel00->Widget->UIPanel01->Widget。
		//不用MbUIPanel导致的Depth混乱问题是，UIPanel01需要的Depth没有刷新到，那么UIPanel01-Widget的Depth就会出现于UIPanel00-Widget一样的Depth值。
		//但是要是先重绘Widget，在设置UIPanel01的Depth，那么很可能UIPanel01-Widget的depth也没有重置，而是表现为原先的UIPanel00-Widget的depth，只是表现有问题
		MbUIPanel panel			= go.GetComponent<MbUIPanel>();
		if (panel != null){
			CDebugOut.LogError("<CUIManager.ActiveUIObject> MbUIPanel Object should not be active here!! Try \"ActiveUIPanel\"");
			return;
		}

		NGUITools.SetActive(go, true, compatible);

	}

	//NGUITools.Destory 以及NGUI_Tools.Destroy (and the associated recalculation) are costly and should be used sparingly.
	//原则上来说，ActiveUIObject(false)具有相同的效果，所以原则上来说好像没必要调用NGUI_Tools.Destroy，应该设置isActive=false就可以了。
	//这里我觉得我们的解决方案还是应该将NGUI_Tools.Destory调用内化在我们的代码里
	//和Delete吧，NGUITools.Destroy 这个和isActive = false 很类似 因为是swap到 internal hidden one ...如果移动过个element 直到一个不是null的 那么就inactive ...不然就是full on destroy
	public static void DeactiveUIObject(GameObject go, bool destroy = false) {
		if (go == null)
		{
			return;
		}

		//不直接Deactive一个UIpanel，否则迫使UIPanel重绘，会自动关联到该UIPanel下面的Widget，导致depth的变化，可能引起Depth混乱，因为Manager中同时只能有一个UIPnale
		//正常来讲也不会去绘制一个UIPanel，一般都是绘制其内部的结构，比如GameObject或Widget
		MbUIPanel uiRoot	= go.GetComponent<MbUIPanel>();
		if (uiRoot != null){
			CDebugOut.LogError("<CUIManager.DeactiveUIObject> MbUIPanel Object should not be deactive here!! Try \"DeactiveUIPanel\"");
			return;
		}

		if (destroy) {//简单来讲使用Destroy是为了减少内存，要是destroy的话，之后NGUI会把他挪到NGUITools.Internal的结点下
			if (go.activeInHierarchy) {
				NGUITools.Destroy(go);
			}else {
				Destroy(go);
			}
		} else {
			NGUITools.SetActive(go, false);
		}


	}
	//Spawn跟一般激活很相同，区别在与Spawn一定见prefab对象生成新的GameObject
	//否则ActiveUIObject只能返回go的孩子node
	public GameObject SpawnUIObject(GameObject parent, string path) {
		GameObject goPrefab				= _GetPrefab(path);
		if (goPrefab == null)
			return null;

		GameObject go					= null;
		MbUIPanel uiRoot				= goPrefab.GetComponent<MbUIPanel>();
		// Panels are refused here; they must enter through LoadUIPanel, which assigns their layer
		// and depth.
		if (uiRoot != null){
			CDebugOut.LogError("<CUIManager.SpawnUIObject> MbUIPanel should use \"LoadUIPanels\" function!!");
			return null;
		}
		
		go				= NGUITools.AddChild(parent, goPrefab);
		UILib.CUIDepth.EFlag efGO			= UILib.CUIDepth.EFlag.Invalid;
		int nDepthSetGO						= UILib.CUIDepth.GetParentDepth(go, ref efGO);
		
		// When the nearest depth owner reported by CUIDepth is a widget, the new object's depths
		// are shifted by that depth plus one so it draws above it.
		if (efGO == UILib.CUIDepth.EFlag.Widget){
			NGUITools.AdjustDepth(go, nDepthSetGO + 1);
		}

		return go;
	}

	//add a new UIPanel into Manager
	public GameObject LoadUIPanel(GameObject parent, string path) {
		GameObject goPrefab				= _GetPrefab(path);
		if (goPrefab == null)
			return null;
		
		GameObject go					= null;
		MbUIPanel uiRoot				= goPrefab.GetComponent<MbUIPanel>();
		if (uiRoot == null){//Spawn 逻辑
			CDebugOut.LogError("<CUIManager.LoadUIPanel> prefab doesn't contain \"MbUIPanel\"!! ");
			return null;
		}

		int nPanelLayer				= _GetPanelLayer(uiRoot.m_PanelLayerName);
		// If the layer already holds an object, that object is returned and nothing is
		// instantiated, even when it came from a different path.
		if (!m_dicLayerRoot.TryGetValue(nPanelLayer, out go)){
			go							= NGUITools.AddChild(parent, goPrefab);
			MbUIPanel uiPanel			= go.GetComponent<MbUIPanel>();
			uiPanel.SetLayer (nPanelLayer);
			
			m_dicLayerRoot.Add(nPanelLayer, go);
			
			// Depths are recomputed for every layer after each addition, since a new layer can
			// fall between existing ones.
			_adjustUIPanelDepth();
		}
		
		return go;
	}

	public void ActiveUIPanel(int layer, bool autoHide = true, GameObject panelParent = null) {
		if (!m_dicLayerRoot.ContainsKey(layer))
			return;
		if (m_dicLayerRoot[layer] == null)
			return;
		this.ActiveUIPanel(m_dicLayerRoot[layer], autoHide, panelParent);
	}

	public void ActiveUIPanel(GameObject go, bool autoHide = true, GameObject relatedPanel = null) {
		if (go == null)
		{
			return;
		}
		
		MbUIPanel uiPanel				= go.GetComponent<MbUIPanel>();
		if (uiPanel == null){//Active 逻辑
			CDebugOut.LogError("<CUIManager.ActiveUIPanel> This is not a MbUIPanel Object! Try \"ActiveUIObject\"");
			return;
		}

		uiPanel.ChangeState(MbUIPanel.EPanelState.EPS_OPEN);
		
		// With autoHide off, nothing below is hidden. The panel also records the one it was opened
		// over (the caller's, or the current layer's), so DeactiveUIPanel can reopen that chain
		// later.
		if (!autoHide){
			if (relatedPanel == null){
				m_dicLayerRoot.TryGetValue(m_currentLayer, out relatedPanel);
			}
			uiPanel.RelatedPanel		= relatedPanel ? relatedPanel.GetComponent<MbUIPanel>() : null;
		}

		MbUIScaleHelper uiScaleHelper	= go.GetComponentInChildren<MbUIScaleHelper>();
		if (uiScaleHelper != null){
			uiScaleHelper.OnForwardScale();
		}

		// This must be set before _updateUIPanelState runs, because that method skips the current
		// layer while hiding.
		m_currentLayer					= uiPanel.PanelLayer;


		//刷新处于显示状态的GameObject，由于关闭了当前层之下的所有层，这里不会发生层完全覆盖的功能
		_updateUIPanelState(autoHide);

		// Opening any layer above the hide-scene layer turns the 3D scene off; DeactiveUIPanel
		// turns it back on once the current layer drops to that layer or below.
		if (m_Obj3DSceneRoot != null && uiPanel.PanelLayer > _GetHideSceneLayer()){
			m_Obj3DSceneRoot.SetActive(false);
		}

	}

	public bool RegisterUIPanel(GameObject go) {
		if (go == null)
			return false;

		MbUIPanel uiPanel		= go.GetComponent<MbUIPanel>();
		if (uiPanel == null){
			CDebugOut.LogError("<CUIManager.RegisterUIPanel> This is not a MbUIPanel Object!");
			return false;
		}

		int nPanelLayer			= _GetPanelLayer(uiPanel.m_PanelLayerName);
		GameObject goTest		= null;
		// Rejects a second panel on an occupied layer; unlike LoadUIPanel, it adds an existing
		// scene object instead of instantiating one.
		if (m_dicLayerRoot.TryGetValue(nPanelLayer, out goTest)){
			CDebugOut.LogError("<CUIManager.RegisterUIPanel> Already exist!");
			return false;
		}

		m_dicLayerRoot.Add (nPanelLayer, go);
		_adjustUIPanelDepth();

		return true;
	}

	public void DeactiveUIPanel(int layer) {
		if (!m_dicLayerRoot.ContainsKey(layer))
			return;
		if (m_dicLayerRoot[layer] == null)
			return;
		this.DeactiveUIPanel(m_dicLayerRoot[layer]);
	}

	public void DeactiveUIPanel(GameObject go) {
		if (go == null)
		{
			return;
		}
			
		MbUIPanel uiPanel					= go.GetComponent<MbUIPanel>();
		if (uiPanel == null){//Deactive 逻辑
			CDebugOut.LogError("<CUIManager.DeactiveUIPanel> This is not a MbUIPanel Object! Try \"DeactiveUIObject\"");
			return;
		}

		MbUIScaleHelper uiScaleHelper	= go.GetComponentInChildren<MbUIScaleHelper>();
		if (uiScaleHelper != null){
			uiScaleHelper.OnBackwardScale();
		}

		uiPanel.ChangeState(MbUIPanel.EPanelState.EPS_CLOSE);

		// Closing a layer below the current one changes nothing else: the current layer, the other
		// panels and the scene stay as they are.
		if (uiPanel.PanelLayer < m_currentLayer){
			CDebugOut.Log("DeactiveUIPanel: when deactive "+uiPanel.PanelLayer+", m_currentlayer = "+ m_currentLayer );
			return;
		}

		//找到下一个处于正常显示状态的UI结点
		for (int i = uiPanel.PanelLayer; i >= 0; --i){
			if (!m_dicLayerRoot.ContainsKey(i))
				continue;
			if (m_dicLayerRoot[i] == null)
				continue;
			MbUIPanel uiPanelNext	= m_dicLayerRoot[i].GetComponent<MbUIPanel>();
			if (uiPanelNext == null)
				continue;
			if (!uiPanelNext.ChangeState(MbUIPanel.EPanelState.EPS_OPEN, true))
				continue;
			
			m_currentLayer				= uiPanelNext.PanelLayer;

			//顺着找到本UIpanel的所有的relatedpanel 并设置状态,
			//本UIpanel的relatedpanel是在顶层(PanelLayer最小)，下一层的UIpanel的relatedpanel才是这个UIPanel，更上层的UIpanel的relatedpanel是null
			MbUIPanel relatedPanel		= uiPanelNext.RelatedPanel;
			uiPanelNext.RelatedPanel	= null;
			
			// Reopens each related panel and clears its link, until a panel refuses to open or the
			// chain ends. E.g. C opened over B, and B over A, both without autoHide: closing C
			// reopens B through the layer walk and then A through B's link.
			while(relatedPanel){
				if (!relatedPanel.ChangeState(MbUIPanel.EPanelState.EPS_OPEN, true))
					break;
				MbUIPanel tempPanel		= relatedPanel;
				relatedPanel			= relatedPanel.RelatedPanel;
				
				tempPanel .RelatedPanel	= null;
			}
			break;
		}

		if (m_Obj3DSceneRoot != null && m_currentLayer <= _GetHideSceneLayer()){
			m_Obj3DSceneRoot.SetActive(true);
		}
		
	}
	public void CloseAllUIPanelAbove(int limitLayer) {
		// Works from the top layer down, so each DeactiveUIPanel sees its layer at or above the
		// current one and moves the current layer down; e.g. limit 1 with 4 layers closes 4, 3,
		// then 2.
		for (int i = _GetLayerCount(); i > limitLayer; --i){
			GameObject go = null;
			if (!m_dicLayerRoot.TryGetValue(i, out go))
				continue;
			
			if (go == null)
				continue;
			
			DeactiveUIPanel(go);
		}
	}

	private void _adjustUIPanelDepth() {
		int nDepthSet			= 0;
		// Covers layers 0 to count-1 in order, so higher layers get higher depths. Each layer
		// starts one past the value the previous panel's SetDepth returned, e.g. 4 after a return
		// of 3.
		for (int i = 0; i < _GetLayerCount(); ++i) {
			GameObject go		= null;
			if (!m_dicLayerRoot.TryGetValue(i, out go))
				continue;
			
			MbUIPanel panel		= go.GetComponent<MbUIPanel>();
			if (panel == null)
				continue;
			
			nDepthSet			= panel.SetDepth(nDepthSet);
			nDepthSet ++;	
		}
	}

	//遍历所有已经添加进来的UIpanel，根据UIPanel的PanelLayer，来刷新UIpanel的“显示”状态
	//autoHide是控制去深度绘制，可以用于绘制一个无需关闭其他UIPanel的UIPanel
	private void _updateUIPanelState(bool autoHide = true){
		bool bOccupied			= false;
		// From the top layer down, skipping the current and background layers, the first
		// still-open panel stays shown and every panel below it is hidden. E.g. with current layer
		// 3 and layers 2 and 1 open, layer 2 stays and layers 1 and 0 are hidden.
		for (int i = _GetLayerCount(); i >= 0; --i){
			if (i == m_currentLayer)
				continue;
			
			if (m_layerbackground >=0 && i == m_layerbackground)
				continue;
			
			if (m_dicLayerRoot.ContainsKey(i)){
				if (m_dicLayerRoot[i] == null)
					continue;
				
				MbUIPanel uiPanel		= m_dicLayerRoot[i].GetComponent<MbUIPanel>();
				if (uiPanel == null)
					continue;
				
				if (bOccupied){//隐藏
					uiPanel.ChangeState(MbUIPanel.EPanelState.EPS_HIDE);
				}else if (uiPanel.CurrentState == MbUIPanel.EPanelState.EPS_OPEN && autoHide){//第一个遇到的附在本层上的UI全部隐藏
					bOccupied = true;
				}
			}
		}
	}
}
