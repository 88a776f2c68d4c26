/*
 * Guidestep.csv 读进来的 CGuidestepTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CGuidestepTable : CTable<CGuidestepTable, ushort, CGuidestepTmpl> {}
}
