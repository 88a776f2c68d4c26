/*
 * Helpers for a UIGrid: clearing every child of a grid object and laying it out at once.
 */
using UnityEngine;

namespace UILib
{
	// UIGrid 的辅助函数
	public class CUIGrid
	{
		// 删除表格下所有子项 (先脱离父节点, 以免延迟销毁的子项参与排列)
		public static void Clear(GameObject go)
		{
			if (go == null)
				return;

			Transform trans = go.transform;
			while (trans.childCount > 0)
			{
				Transform child = trans.GetChild(0);
				// Detaching also lets the loop end: Destroy takes effect later, so a child that
				// stayed attached would leave childCount unchanged.
				child.parent = null;
				Object.Destroy(child.gameObject);
			}
		}

		// 立即重新排列表格; onFinished 为排列完成回调
		public static void RepositionNow(GameObject go, bool hideInactive = true, UIGrid.OnReposition onFinished = null)
		{
			if (go == null)
				return;

			UIGrid grid = go.GetComponent<UIGrid>();
			if (grid == null)
				return;

			grid.hideInactive = hideInactive;
			if (onFinished != null)
				grid.onReposition = onFinished;
			grid.Reposition();
		}
	}
}
