/*
 * Effect.csv 读进来的 CEffectTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CEffectTable : CTable<CEffectTable, ushort, CEffectTmpl>
	{
		// 特效表的固定行 (1 是收获特效, CAIPlant 直接写 1)
		public enum ETableIndex
		{
			LEVEL_UP = 2,		// 升级
		}
	}
}
