/*
 * Npcdialog.csv 读进来的 CNpcdialogTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CNpcdialogTable : CTable<CNpcdialogTable, ushort, CNpcdialogTmpl> {}
}
