/*
 * Product.csv 读进来的 CProductTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CProductTable : CTable<CProductTable, ushort, CProductTmpl> {}
}
