/*
 * Loads the data tables each scene needs through the MbTableLoader on the same GameObject, then
 * tells the lobby systems they can read them. On Start, when m_IsStartLoad is set, StartLoadTable
 * runs for the scene type chosen in the inspector: it resets the loader, queues that scene's
 * tables and starts loading with a success callback. The callback sets that scene's done flag and
 * uses SendMessage, which calls OnTableLoadComplete on every component of this GameObject, this
 * one included. OnTableLoadComplete forwards to the lobby, task and produce systems only when
 * m_enumSceneType is the lobby. Instance points at whichever manager ran Awake last.
 */
using UnityEngine;
using System;

using BrivaNex.Utility;
using GameLogic;

[RequireComponent(typeof(MbTableLoader))]
public class MbTableManager : MonoBehaviour
{
	public enum ETableLoadSceneType
	{
		ETLST_LOGIN = 0,
		ETLST_LOBBY,

		/// <summary>
		/// ETLST_COUNT marks the end of the range for bounds checks and is not a scene to load.
		/// </summary>
		ETLST_COUNT,
	}

	public ETableLoadSceneType m_enumSceneType;

    private static MbTableManager m_instance = null;
    public static MbTableManager Instance
    {
        get
        {
            return m_instance;
        }
    }

    void Awake()
    {
        m_instance = this;
    }

	public bool m_IsStartLoad = true;

	/// <summary>
	/// One entry per scene type, indexed by the enum value, so its length must match ETLST_COUNT.
	/// </summary>
	private bool[] m_loadCompleteFlag = { false, false };

    void Start()
    {
		if (m_IsStartLoad)
		{
			StartLoadTable(m_enumSceneType);	
		}
    }


	public void StartLoadTable(ETableLoadSceneType sceneType)
	{
		// The flag is set only when a load succeeds, so once a scene has loaded, later calls
		// return without loading again.
		if (IsTableLoadComplete(sceneType))
		{
			return;
		}

		switch (sceneType)
		{
			case ETableLoadSceneType.ETLST_LOGIN:
				{
					_LoadTableInLogin();
				}
				break;
			case ETableLoadSceneType.ETLST_LOBBY:
				{
					_LoadTableInLobby();
				}
				break;
		}
	}

	public bool IsTableLoadComplete(ETableLoadSceneType sceneType)
	{
		// An out-of-range value cast into the enum would index past the flag array, so it is
		// rejected here.
		if (sceneType < 0 || sceneType >= ETableLoadSceneType.ETLST_COUNT)
		{
			Debug.LogError("<IsTableLoadComplete> Scene Type Error!");
			return false;
		}

		return m_loadCompleteFlag[(int)sceneType];
	}

	protected void OnTableLoadComplete()
	{
		// Forwarding depends on the inspector field, not on which scene's tables just finished, so
		// it happens whenever a lobby-configured manager completes any load.
		if (m_enumSceneType == ETableLoadSceneType.ETLST_LOBBY)
		{
			if(MbLobbySystem.MInstance != null)
			{
				MbLobbySystem.MInstance.OnTableLoadComplete();
			}
			if(MbTaskSystem.MInstance != null)
			{
				MbTaskSystem.MInstance.OnTableLoadComplete();
			}
			if(MbProduceSystem.MInstance != null)
			{
				MbProduceSystem.MInstance.OnTableLoadComplete();
			}
		}
	}

	private void _LoadTableInLogin()
	{
		MbTableLoader.Instance.ResetLoad();
		
		MbTableLoader.Instance.AddLoadTable(CPlayerlevelTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CGuideTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CGuidestepTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CCreatureTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CEffectTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CItemTable.Instance);
		
		MbTableLoader.Instance.StartLoad( _loadTableSuccessInLogin );
	}
	
	private void _loadTableSuccessInLogin()
	{
		Debug.Log("<Table Manager> Login表格加载成功");

		m_loadCompleteFlag[(int)ETableLoadSceneType.ETLST_LOGIN] = true;

		// SendMessage reaches every MonoBehaviour on this GameObject, so other components there
		// can also react to OnTableLoadComplete.
		SendMessage("OnTableLoadComplete");
	}

	private void _LoadTableInLobby()
	{
        MbTableLoader.Instance.ResetLoad();

		MbTableLoader.Instance.AddLoadTable(CPlayerlevelTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CGuideTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CGuidestepTable.Instance);
		// The lobby queues the login tables again and adds its own, because completion is tracked
		// per scene and the lobby load does not rely on the login load.
		MbTableLoader.Instance.AddLoadTable(CCutsceneTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CCreatureTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CEffectTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CItemTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CDeviceTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CProductTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CTaskTable.Instance);
		MbTableLoader.Instance.AddLoadTable(COrdertaskTable.Instance);
		MbTableLoader.Instance.AddLoadTable(COrdertaskpoolTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CNpcTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CNpcdialogTable.Instance);
		MbTableLoader.Instance.AddLoadTable(CNpcdialogconditionTable.Instance);
		
        MbTableLoader.Instance.StartLoad(_loadTableSuccessInLobby);
	}

    private void _loadTableSuccessInLobby()
    {
        CDebugOut.Log("<Table Manager> Lobby表格加载成功");

		m_loadCompleteFlag[(int)ETableLoadSceneType.ETLST_LOBBY] = true;

		SendMessage("OnTableLoadComplete");
    }
}
