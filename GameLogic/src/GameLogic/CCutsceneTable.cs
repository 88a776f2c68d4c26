/*
 * Cutscene.csv 读进来的 CCutsceneTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CCutsceneTable : CTable<CCutsceneTable, ushort, CCutsceneTmpl> {}
}
