/*
 * Pet.csv 读进来的 CPetTmpl, 以第一列 (ID) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CPetTable : CTable<CPetTable, ushort, CPetTmpl> {}
}
