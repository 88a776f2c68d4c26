using UnityEngine;
using System.Collections.Generic;

// 具体的 UI 管理器: 场景中挂一个, Inspector 指定 2D/3D UI 根和场景根
// 每个 MbUIPanel.m_PanelLayerName 对应一个独立的层 (LoadUIPanel 按层返回已有面板, 所以一个面板一层)
public class MbUIManager : CUIManager
{
	private static MbUIManager m_instance = null;
	public static MbUIManager MInstance
	{
		get { return m_instance; }
	}

	// 层名, 按显示顺序由下到上; 未列出的层名在首次使用时追加到最上面
	public List<string> m_LayerNames = new List<string>()
	{
		"LobbyMain",	// 0 主界面
		"LobbyHud",		// 1 主界面附加层 (CloseAllUIPanelAbove(1) 保留 0、1 层)
		"LobbySpring",	// 2 点击弹出菜单
		"BackPack01",	// 3 背包
		"Task01",
		"Friend01",
		"Pet01",
		"Mail01",
		"Setting01",
		"DialogText",	// NPC 对话
		"MultiChoice",	// 多选对话
		"DialogBox01",	// 提示框
		"DialogBox02",
	};

	// 当前层高于此层时隐藏 3D 场景; 默认不隐藏
	public int m_HideSceneLayer = int.MaxValue;

	void Awake()
	{
		m_instance = this;
	}

	void OnDestroy()
	{
		if (m_instance == this)
		{
			m_instance = null;
		}
	}

	protected override int _GetLayerCount()
	{
		return m_LayerNames.Count;
	}

	protected override int _GetPanelLayer(string layerName)
	{
		int layer = m_LayerNames.IndexOf(layerName);
		if (layer < 0)
		{
			m_LayerNames.Add(layerName);
			layer = m_LayerNames.Count - 1;
		}
		return layer;
	}

	protected override int _GetHideSceneLayer()
	{
		return m_HideSceneLayer;
	}

	// 当前显示着的最上层面板, 没有则为 null
	public GameObject FindActiveTopUIPanel()
	{
		for (int i = _GetLayerCount(); i >= 0; --i)
		{
			GameObject go = null;
			if (!m_dicLayerRoot.TryGetValue(i, out go) || go == null)
				continue;

			MbUIPanel panel = go.GetComponent<MbUIPanel>();
			if (panel != null && panel.CurrentState == MbUIPanel.EPanelState.EPS_OPEN && go.activeInHierarchy)
				return go;
		}
		return null;
	}
}
