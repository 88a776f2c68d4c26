/*
 * Npc.csv 读进来的 CNpcTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CNpcTable : CTable<CNpcTable, ushort, CNpcTmpl>
	{
		// CNpcTmpl.AIType 的取值 (同 CNpcEnum.ENpcAIType)
		public enum NpcTypeDefine
		{
			E_INVALID = 0,		// 不动
			E_NORMAL = 1,		// 走动
		}
	}
}
