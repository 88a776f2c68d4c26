/*
 * Lays out a UITable at once; a missing object or component does nothing.
 */
using UnityEngine;

namespace UILib
{
	// UITable 的辅助函数
	public class CUITable
	{
		public static void RepositionNow(GameObject go)
		{
			if (go == null)
				return;

			UITable table = go.GetComponent<UITable>();
			if (table != null)
				table.Reposition();
		}
	}
}
