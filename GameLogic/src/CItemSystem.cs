/*
 * Item system: adds and removes items in the main player's item bag and reports every change as a
 * CItemNumChange event. ItemUnlockChecker answers level limits for the back pack.
 */
using System;
using TalriTia.Utility;
using GameLogic;
using UserEvent;

public class CItemSystem : CSingleton<CItemSystem>
{
	private CItemUnlockChecker m_itemUnlockChecker = new CItemUnlockChecker();
	public CItemUnlockChecker ItemUnlockChecker
	{
		get { return m_itemUnlockChecker; }
	}

	// 物品名
	public static string S_GetItemName(ushort itemID)
	{
		CItemTmpl tmpl = CItemTable.Instance.GetTmpl(itemID);
		return tmpl != null ? tmpl.Name : itemID.ToString();
	}

	// 往主角背包加物品; 没有主角, 物品模板不存在或数量不对时返回false
	public bool AddItem(ushort itemID, int num)
	{
		CItemBag bag = _getMainItemBag();
		if (bag == null || num <= 0 || CItemTable.Instance.GetTmpl(itemID) == null)
			return false;

		bag.ItemNums.AddNum(itemID, num);
		_sendItemNumChange(itemID, num);
		return true;
	}

	// 从主角背包扣物品; 数量不够时不扣, 返回false
	public bool SubItem(ushort itemID, int num)
	{
		CItemBag bag = _getMainItemBag();
		if (bag == null || num <= 0 || bag.ItemNums.GetNum(itemID) < num)
			return false;

		bag.ItemNums.SubNum(itemID, num);
		_sendItemNumChange(itemID, -num);
		return true;
	}

	private CItemBag _getMainItemBag()
	{
		CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
		return player != null ? player.ItemBag : null;
	}

	private void _sendItemNumChange(ushort itemID, int differ)
	{
		CItemNumChange evt = new CItemNumChange();
		evt.m_itemID = itemID;
		evt.m_differ = differ;
		CSingleton<CSessionEventManager>.Instance.SendEvent(evt);
	}
}
