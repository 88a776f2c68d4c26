using UnityEngine;

namespace UILib
{
	// UI 深度辅助: 找到父节点上决定深度的组件, 让子节点的 Widget 画在它上面
	public class CUIDepth
	{
		public enum EFlag
		{
			Invalid,	// 父节点上没有 Widget 或 Panel
			Widget,		// 最近的是 UIWidget
			Panel,		// 最近的是 UIPanel
		}

		// 从 go 的父节点往上找最近的 UIWidget/UIPanel, 返回其深度
		public static int GetParentDepth(GameObject go, ref EFlag flag)
		{
			flag = EFlag.Invalid;
			if (go == null)
				return 0;

			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				UIWidget widget = t.GetComponent<UIWidget>();
				if (widget != null)
				{
					flag = EFlag.Widget;
					return widget.depth;
				}

				UIPanel panel = t.GetComponent<UIPanel>();
				if (panel != null)
				{
					flag = EFlag.Panel;
					return panel.depth;
				}
			}
			return 0;
		}

		// 刷新 go 之下 Widget 的深度: 每个子 Widget 至少比它上面最近的 Widget 高一层 (子 Panel 自成一体, 不进入)
		public static void RefreshDepth(GameObject go)
		{
			if (go == null)
				return;

			EFlag flag = EFlag.Invalid;
			int depth = GetParentDepth(go, ref flag);
			_refreshDepth(go.transform, flag == EFlag.Widget ? depth + 1 : depth, true);
		}

		static void _refreshDepth(Transform trans, int minDepth, bool isRoot)
		{
			if (!isRoot && trans.GetComponent<UIPanel>() != null)
				return;

			int childMin = minDepth;
			UIWidget widget = trans.GetComponent<UIWidget>();
			if (widget != null)
			{
				if (widget.depth < minDepth)
					widget.depth = minDepth;
				childMin = widget.depth + 1;
			}

			for (int i = 0; i < trans.childCount; ++i)
			{
				_refreshDepth(trans.GetChild(i), childMin, false);
			}
		}
	}
}
