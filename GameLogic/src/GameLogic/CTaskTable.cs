/*
 * Task.csv 读进来的 CTaskTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CTaskTable : CTable<CTaskTable, ushort, CTaskTmpl> {}
}
