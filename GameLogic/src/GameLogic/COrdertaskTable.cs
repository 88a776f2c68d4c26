/*
 * Ordertask.csv 读进来的 COrdertaskTmpl, 以第一列 (Lv) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class COrdertaskTable : CTable<COrdertaskTable, ushort, COrdertaskTmpl> {}
}
