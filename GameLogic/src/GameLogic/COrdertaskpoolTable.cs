/*
 * Ordertaskpool.csv 读进来的 COrdertaskpoolTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class COrdertaskpoolTable : CTable<COrdertaskpoolTable, ushort, COrdertaskpoolTmpl> {}
}
