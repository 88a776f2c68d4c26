/*
 * Playerlevel.csv 读进来的 CPlayerlevelTmpl, 以第一列 (Level) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CPlayerlevelTable : CTable<CPlayerlevelTable, ushort, CPlayerlevelTmpl> {}
}
