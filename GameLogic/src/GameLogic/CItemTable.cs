/*
 * Item.csv 读进来的 CItemTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CItemTable : CTable<CItemTable, ushort, CItemTmpl> {}
}
