/*
 * Creature.csv 读进来的 CCreatureTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CCreatureTable : CTable<CCreatureTable, ushort, CCreatureTmpl> {}
}
