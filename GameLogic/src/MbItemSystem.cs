/*
 * Keeps the main player's item counts in step with the gateway and runs the backpack window. Awake
 * registers handlers for the item-list and buy replies, and Update calls ExecuteMessages every
 * frame. Both replies set local counts to the server's values for the items they carry.
 * ShowBackPackWindow fills the backpack for one use, placement or equipping. A click then either
 * starts placing the item's creature in the scene or puts the equipment on the player.
 * TryToBuyBackPackItem reports a purchase and refreshes an open backpack.
 */
using UnityEngine;
using System;
using BrivaNex.Network;
using TalriTia.Framework;
using TalriTia.Utility;
using GameLogic;
using CDebugOut = BrivaNex.Utility.CDebugOut;

// 道具系统: 向网关取道具列表, 打开背包(布置场景物件/装备), 购买背包道具
public class MbItemSystem : CMonoBehaviour
{
	// 背包的用途
	public enum EUIOp
	{
		E_PLACEMENT,	// 选物件布置到星球上
		E_EQUIP,		// 选装备给主角穿上
	}

	private static MbItemSystem m_instance = null;
	public static MbItemSystem MInstance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new GameObject("MbItemSystem").AddComponent<MbItemSystem>();
			}
			return m_instance;
		}
	}

	private Action m_onGetItemInfoList = null;
	private EUIOp m_curOp = EUIOp.E_PLACEMENT;
	private MbUIBackPack01 m_uiBackPack = null;

	void Awake()
	{
		m_instance = this;
		ECHO = (ushort)GameServer.MSGID.MSGEXCHANGE_C;
		MsgExecute.MsgFactory = new CMsgFactory();
		Initialize(CSingleton<CGatewayServerClt>.Instance.TcpClient);

		// Handlers are keyed by source, channel and reply id, and only the item-list and buy
		// replies are handled here.
		AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C,
			(ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_GETINFOLIST3, _OnGW2GCResGetItemInfoList);
		AddMsgExecFunc((byte)GameServer.TOGATE.ERLANG_CLIENT, (byte)GameServer.MSGID.MSGEXCHANGE_C,
			(ushort)GameServer.S2CMSGEXCHANGE.S2CMSGEXCHANGE_ADD5, _OnGW2GCResBuyItemInfo);
	}

	void Update()
	{
		ExecuteMessages();
	}

	#region 网络消息
	// 取主角的道具列表; 离线时直接回调
	public void SendGetItemInfoListToGW(Action onFinish)
	{
		// When offline, the callback runs at once and the local counts stay as they are.
		if (!CSingleton<CGlobalConfig>.Instance.IsNetworking)
		{
			if (onFinish != null)
				onFinish();
			return;
		}

		// Only one callback is held, so a second request made before the reply replaces the first,
		// and the first is never called.
		m_onGetItemInfoList = onFinish;
		CMsgGC2GWReqGetItemInfoList msgReq = new CMsgGC2GWReqGetItemInfoList();
		PTBuf.CItemInfoList list = new PTBuf.CItemInfoList();
		msgReq.Serialize(ref list);
		if (!SendMessage(msgReq, new CMsgGW2GCResGetItemInfoList()))
		{
			CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResGetItemInfoList())");
		}
	}

	void _OnGW2GCResGetItemInfoList(CMessageLabel msgLabel, CMessage msg)
	{
		CMsgGW2GCResGetItemInfoList msgRes = (CMsgGW2GCResGetItemInfoList)msg;
		CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
		if (msgRes.Result != 0 || player == null)
		{
			CDebugOut.LogError(string.Format("<_OnGW2GCResGetItemInfoList> Result = {0}", CItemSystemErr.Err2Str(msgRes.Result)));
		}
		else
		{
			PTBuf.CItemInfoList list = new PTBuf.CItemInfoList();
			msgRes.Deserialize(ref list);
			foreach (PTBuf.CItemInfo info in list.Objects)
			{
				_setItemNum(player, (ushort)info.ItemID, (int)info.ItemNum);
			}
		}

		// The callback runs even when the reply failed, and it is cleared first so that it may
		// start a new request.
		Action cb = m_onGetItemInfoList;
		m_onGetItemInfoList = null;
		if (cb != null)
			cb();
	}

	void _OnGW2GCResBuyItemInfo(CMessageLabel msgLabel, CMessage msg)
	{
		CMsgGW2GCResBuyItemInfo msgRes = (CMsgGW2GCResBuyItemInfo)msg;
		CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
		if (msgRes.Result != 0 || player == null)
		{
			CDebugOut.LogError(string.Format("<_OnGW2GCResBuyItemInfo> Result = {0}", CItemSystemErr.Err2Str(msgRes.Result)));
			return;
		}

		PTBuf.CItemInfo info = new PTBuf.CItemInfo();
		msgRes.Deserialize(ref info);
		// The reply's count is treated as the new total, and _setItemNum sets the bag to it.
		_setItemNum(player, (ushort)info.ItemID, (int)info.ItemNum);
	}

	void _setItemNum(CPlayer player, ushort itemID, int num)
	{
		// Moves the bag to an absolute count by adding or subtracting the difference. E.g. with 3
		// held, a server value of 5 gives AddNum 2, and a value of 1 gives SubNum 2.
		int differ = num - player.ItemBag.ItemNums.GetNum(itemID);
		if (differ > 0)
			player.ItemBag.ItemNums.AddNum(itemID, differ);
		else if (differ < 0)
			player.ItemBag.ItemNums.SubNum(itemID, -differ);
	}
	#endregion

	#region 背包
	// 布置成功(已付款)后调用: 联网时向网关登记购买, 并刷新打开着的背包
	public void TryToBuyBackPackItem(CItemTmpl itemTmpl)
	{
		if (itemTmpl == null)
			return;

		// When offline, nothing is sent, but an open backpack is still refreshed.
		if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
		{
			CMsgGC2GWReqBuyItemInfo msgReq = new CMsgGC2GWReqBuyItemInfo();
			PTBuf.CItemInfo info = new PTBuf.CItemInfo();
			info.ItemID = itemTmpl.Index;
			// Each call reports one unit, whatever the item.
			info.ItemNum = 1;
			msgReq.Serialize(ref info);
			if (!SendMessage(msgReq, new CMsgGW2GCResBuyItemInfo()))
			{
				CDebugOut.LogError("!SendMessage(msgReq, new CMsgGW2GCResBuyItemInfo())");
			}
		}

		// The content is rebuilt for the last op, so the locked and unlocked lists follow the new
		// counts.
		if (m_uiBackPack != null && m_uiBackPack.gameObject.activeInHierarchy)
		{
			m_uiBackPack.SetUIContent(_createBackPackContent(m_curOp), _getInitFilter(m_curOp));
		}
	}

	public void ShowBackPackWindow(bool show, EUIOp op)
	{
		if (!show)
		{
			_closeBackPack();
			return;
		}

		GameObject go = MbUIManager.MInstance.LoadUIPanel(MbUIManager.MInstance.UIRoot2D, CPrefabFile.MUI_BackPack01);
		if (go == null)
			return;

		m_uiBackPack = go.GetComponent<MbUIBackPack01>();
		if (m_uiBackPack == null)
			return;

		// m_curOp is kept because the click handler and later refreshes read it.
		m_curOp = op;
		m_uiBackPack.OperateHandler = _cbBackPackOperateHandler;
		m_uiBackPack.SetUIContent(_createBackPackContent(op), _getInitFilter(op));
		MbUIManager.MInstance.ActiveUIPanel(go);
		m_uiBackPack.RefreshWindow();
	}

	void _closeBackPack()
	{
		if (m_uiBackPack != null)
		{
			MbUIManager.MInstance.DeactiveUIPanel(m_uiBackPack.gameObject);
		}
	}

	MbUIBackPackFilter.EUIStoreFilter _getInitFilter(EUIOp op)
	{
		return op == EUIOp.E_EQUIP ? MbUIBackPackFilter.EUIStoreFilter.E_EQUIPMENT : MbUIBackPackFilter.EUIStoreFilter.E_PLANT;
	}

	MbUIBackPack01.CUIContent _createBackPackContent(EUIOp op)
	{
		CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;

		MbUIBackPack01.CUIContent content = new MbUIBackPack01.CUIContent();
		content.player = player;
		content.creatureStatsNum = CSingleton<CSceneSystem>.Instance.CreatureStats;
		content.typeStatsNum = CSingleton<CSceneSystem>.Instance.TypeStats;
		content.itemUnlockedList = new CList<CItemTmpl>();
		content.itemLockedList = new CList<CItemTmpl>();

		// 只显示本用途的分页
		if (op == EUIOp.E_EQUIP)
		{
			content.filterLockStateFlags.AddFlag((int)MbUIBackPackFilter.EUIStoreFilter.E_PLANT);
			content.filterLockStateFlags.AddFlag((int)MbUIBackPackFilter.EUIStoreFilter.E_ANIMAL);
		}
		else
		{
			content.filterLockStateFlags.AddFlag((int)MbUIBackPackFilter.EUIStoreFilter.E_EQUIPMENT);
		}
		// E_UNDEF2 is flagged for both uses.
		content.filterLockStateFlags.AddFlag((int)MbUIBackPackFilter.EUIStoreFilter.E_UNDEF2);

		// Without a main player the level counts as 0, so only level-0 items are unlocked and no
		// equipment is listed.
		byte level = player != null ? player.Attribute.Level : (byte)0;
		foreach (CItemTmpl itemTmpl in CItemTable.Instance.Tmpls.Values)
		{
			// For placement, only type values 1 to 3 (trees, crops, animals) are listed. For
			// equipping, only EIT_EQUIPMENT items the bag holds are listed.
			CItemEnum.EItemType type = (CItemEnum.EItemType)itemTmpl.Type;
			if (op == EUIOp.E_EQUIP)
			{
				// 装备: 只列出背包里有的
				if (type == CItemEnum.EItemType.EIT_EQUIPMENT && player != null && player.ItemBag.ItemNums.GetNum(itemTmpl.Index) > 0)
					content.itemUnlockedList.AddObject(itemTmpl);
			}
			else if (type == CItemEnum.EItemType.EIT_PLANT_SEED || type == CItemEnum.EItemType.EIT_PLANT_CROP
				|| type == CItemEnum.EItemType.EIT_PERSONAL_ANIMAL)
			{
				// E.g. at level 5, an item with Lv 5 is unlocked and one with Lv 6 is shown
				// locked.
				if (itemTmpl.Lv <= level)
					content.itemUnlockedList.AddObject(itemTmpl);
				else
					content.itemLockedList.AddObject(itemTmpl);
			}
		}
		return content;
	}

	void _cbBackPackOperateHandler(GameObject target, MbUIBackPack01.EOperate eOperate, UnityEngine.Object param)
	{
		switch (eOperate)
		{
			case MbUIBackPack01.EOperate.EO_CLICK_ITEM:
				{
					MbUIBackPack01.CCBParam cbParam = (MbUIBackPack01.CCBParam)param;
					// ReferenceEquals bypasses Unity's overloaded null comparison, so only a true
					// null reference returns here.
					if (object.ReferenceEquals(cbParam, null) || cbParam.itemTmpl == null)
						return;

					// The window is closed first, so placing or equipping starts with the backpack
					// gone.
					_closeBackPack();
					if (m_curOp == EUIOp.E_PLACEMENT)
					{
						// Value1 of a placement item is read as the creature table id, and the
						// lookup result is passed on unchecked.
						CCreatureTmpl creatureTmpl = CCreatureTable.Instance.GetTmpl((ushort)cbParam.itemTmpl.Value1);
						if (MbSceneSystem.MInstance != null)
							MbSceneSystem.MInstance.StartPlaceSceneObject(cbParam.itemTmpl, creatureTmpl, false);
					}
					else
					{
						CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
						// Equipping goes through the MbPlayer component on the main player's
						// object. Without one, the click does nothing beyond closing the window.
						MbPlayer mbPlayer = (player != null && player.gameObject != null) ? player.gameObject.GetComponent<MbPlayer>() : null;
						if (mbPlayer != null)
							mbPlayer.PutOnEquip(cbParam.itemTmpl);
					}
				}
				break;

			case MbUIBackPack01.EOperate.EO_CLOSE:
				_closeBackPack();
				break;
		}
	}
	#endregion
}
