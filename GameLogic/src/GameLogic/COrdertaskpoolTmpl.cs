/*
 * Order task pool row: an item (Index) that order tasks can ask for from level Lv, its quality and
 * the exp and coin each one gives.
 */
using System;

namespace GameLogic
{
	public class COrdertaskpoolTmpl
	{
		public UInt16 Index;
		public Byte Lv;
		public UInt16 Qual;
		public int Exp;
		public int Coin;
	}
}
