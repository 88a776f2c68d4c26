/*
 * Tracks a task goal of holding a set number of one item. BindParameter stores the item ID, a
 * starting count and the target count. CurProgress and OnEvent re-read the count from the main
 * player's item bag, and Completed compares that live count with the target. Conclude asks the
 * item system to subtract the target amount.
 */
using System;
using TalriTia.Utility;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using GameLogic;


public class CItemCollectScript : CTaskScript
{
    private UInt16 m_targetItemID = 0;
    private int m_currentNum = 0;
    private int m_targetNum = 0;

    public CItemCollectScript()
    {

    }

    //属性
    public UInt16 TargetItemID
    {
        get
        {
            return m_targetItemID;
        }
    }

    /// <summary>
    /// Expects [itemID, currentCount, targetCount]; a shorter array is logged and leaves all three
    /// fields unchanged.
    /// </summary>
    public override void BindParameter(int[] parameters)
    {
        if (parameters.Length < 3)
        {
            CDebugOut.LogError("<CItemCollectScript::BindParameter> parameters count < 3 ");
            return;
        }

        m_targetItemID = (UInt16)parameters[0];
        m_currentNum = parameters[1];
        m_targetNum = parameters[2];
    }
    public override bool Completed()
    {
        // For example, a target of 5 with 7 of the item in the bag gives 7 >= 5, so the goal is
        // complete.
        return CurProgress() >= m_targetNum ? true : false;
    }

    public override int CurProgress()
    {
        if (CSingleton<CPlayerManager>.Instance.MainPlayer == null)
            return 0;
        if (CSingleton<CPlayerManager>.Instance.MainPlayer.ItemBag == null)
            return 0;

        m_currentNum = CSingleton<CPlayerManager>.Instance.MainPlayer.ItemBag.ItemNums.GetNum(m_targetItemID);
        return m_currentNum;
    }

    public override int TargetValue()
    {
        return m_targetNum;
    }

    public override bool Excute()
    {
        return false;
    }

    public override CTaskEnum.ETaskEvent GetTaskEvent()
    {
        return CTaskEnum.ETaskEvent.ETE_ITEMCOLLECT;
    }

    public override void OnEvent(CTaskEnum.ETaskEvent taskEvent, int[] parameters)
    {
        if (GetTaskEvent() != taskEvent)
        {
            return;
        }

        if (parameters.Length < 1)
            return;
        // Events for other item IDs are ignored; the event's ID is truncated to 16 bits before the
        // comparison.
        if ((UInt16)parameters[0] != m_targetItemID)
            return;

        CPlayer player = CPlayerManager.Instance.MainPlayer;
        if (player == null)
            return;

        m_currentNum = player.ItemBag.ItemNums.GetNum(m_targetItemID);
    }

    public override bool Conclude()
    {
        return CSingleton<CItemSystem>.Instance.SubItem(m_targetItemID, m_targetNum);
    }
}
