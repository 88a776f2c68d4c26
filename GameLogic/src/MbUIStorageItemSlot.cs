/*
 * Binds an item slot to a slot index, fetching and swapping its item through handlers the caller
 * supplies. With no getItemHandler the slot shows nothing, and with no replaceHandler, Replace
 * hands back the item unchanged.
 */
using uIL;
using U3D_Render;
using UnityEngine;

public class MbUIStorageItemSlot : MbUIItemSlot
{
    public delegate CUIGameItem GetItemHandler(int slot);
    public delegate CUIGameItem ReplaceHandler(int slot, CUIGameItem item);

    public GetItemHandler getItemHandler;
    public ReplaceHandler replaceHandler;

    public int slot = 1;

    protected override CUIGameItem observedItem
    {
        get { return getItemHandler != null ? getItemHandler.Invoke(slot) : null; }
    }

    protected override CUIGameItem Replace(CUIGameItem item)
    {
        return replaceHandler != null ? replaceHandler.Invoke(slot, item) : item;
    }
}
