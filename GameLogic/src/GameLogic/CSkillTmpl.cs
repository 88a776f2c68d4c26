/*
 * Flat skill template record: ID, name and type, then three parallel effect groups marked by the
 * suffixes 1, 2 and 3. Each group repeats CSkillSub's fields plus three int values. Condition and
 * trigger fields follow the groups.
 */
using System;

namespace GameLogic
{
	public class CSkillTmpl
	{
		public uint ID;

		public string Name = string.Empty;

		public byte Type;

		public byte Effect1;

		public byte Camp1;

		public byte Target1;

		public int TargetDetails1;

		public byte TargetNumber1;

		/// <summary>
		/// Like TargetRandom2 and TargetRandom3, this starts true while every numeric field starts
		/// at zero.
		/// </summary>
		public bool TargetRandom1 = true;

		public byte Range1;

		public byte Repeat1;

		public int Value1_1;

		public int Value1_2;

		public int Value1_3;

		public byte Effect2;

		public byte Camp2;

		public byte Target2;

		public int TargetDetails2;

		public byte TargetNumber2;

		public bool TargetRandom2 = true;

		public byte Range2;

		public byte Repeat2;

		public int Value2_1;

		public int Value2_2;

		public int Value2_3;

		public byte Effect3;

		public byte Camp3;

		public byte Target3;

		public int TargetDetails3;

		public byte TargetNumber3;

		public bool TargetRandom3 = true;

		public byte Range3;

		public byte Repeat3;

		public int Value3_1;

		public int Value3_2;

		public int Value3_3;

		public byte Condition;

		/// <summary>
		/// The only detail field held as a string; it starts empty rather than null.
		/// </summary>
		public string ConditionDetails1 = string.Empty;

		public int ConditionDetails2;

		public byte Trigger;

		public int TriggerDetails1;

		public int TriggerDetails2;

		public int TriggerDetails3;

		public int TriggerDetails4;
	}
}
