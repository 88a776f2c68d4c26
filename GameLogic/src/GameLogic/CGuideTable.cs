/*
 * Guide.csv 读进来的 CGuideTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CGuideTable : CTable<CGuideTable, ushort, CGuideTmpl> {}
}
