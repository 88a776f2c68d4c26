/*
 * Task template row: index, prerequisite task, text, reward amounts, and string-encoded condition
 * and awards.
 */
using System;

namespace GameLogic
{
	public class CTaskTmpl
	{
		public UInt16 Index;
		public UInt16 PreTaskID;
		public String Name;
		public String Description;
		public Byte Modular;
        public String Condition;
		public int Exp;
		public int Coin;
        public String Awards;
	}
}
