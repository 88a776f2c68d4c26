/*
 * Order task template row, one per player level: the fields of PTBuf.COrderTask as plain fields for
 * the table loader. WeightRange and ValueRange are '-' lists; Probability is out of 10000.
 */
using System;

namespace GameLogic
{
	public class COrdertaskTmpl
	{
		public Byte Lv;
		public UInt16 Index;
		public int Time;
		public UInt16 Qual;
		public String WeightRange;
		public String ValueRange;
		public Byte LimitNum;
		public String SpecialAward;
		public int Probability;
	}
}
