/*
 * Base for slots that show an item and swap it with one held item shared by every slot; subclasses
 * supply observedItem and Replace, and Update redraws only when the observed reference changes or
 * a click forces it.
 */
using UnityEngine;
using GameLogic;

// 道具格子基类: 显示所观察的道具 (图标/名字), 点击时与手上拿着的道具交换
public abstract class MbUIItemSlot : MonoBehaviour
{
	public UISprite icon;
	public UILabel label;

	// 手上拿着(正在拖动)的道具, 所有格子共用
	private static CUIGameItem ms_draggedItem = null;

	private CUIGameItem m_shownItem = null;
	private bool m_isShown = false;

	protected abstract CUIGameItem observedItem { get; }

	// 放入 item, 返回原来的道具
	protected abstract CUIGameItem Replace(CUIGameItem item);

	void OnClick()
	{
		// The held item goes into the slot, and the slot's old item becomes the held one.
		ms_draggedItem = Replace(ms_draggedItem);
		m_isShown = false;
	}

	void Update()
	{
		CUIGameItem item = observedItem;
		if (m_isShown && item == m_shownItem)
			return;

		m_shownItem = item;
		m_isShown = true;

		// A null item or baseItem hides the icon and blanks the label.
		CItemTmplEx tmplEx = item != null ? item.baseItem : null;
		if (icon != null)
		{
			if (tmplEx == null)
			{
				icon.enabled = false;
			}
			else
			{
				icon.atlas = tmplEx.IconAtlas;
				icon.spriteName = tmplEx.IconSprite;
				icon.color = item.color;
				icon.enabled = true;
			}
		}
		if (label != null)
		{
			label.text = tmplEx != null ? tmplEx.ItemTmpl.Name : string.Empty;
		}
	}
}
