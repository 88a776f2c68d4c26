/*
 * Npcdialogcondition.csv 读进来的 CNpcdialogconditionTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CNpcdialogconditionTable : CTable<CNpcdialogconditionTable, ushort, CNpcdialogconditionTmpl> {}
}
