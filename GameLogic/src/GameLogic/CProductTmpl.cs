/*
 * Product template row: the product (the item of the same Index), the level it needs and up to four
 * materials.
 */
using System;

namespace GameLogic
{
	public class CProductTmpl
	{
		public UInt16 Index;
		public String Name;
		public Byte Lv;
		public UInt16 ItemID1;
		public Byte ItemNum1;
		public UInt16 ItemID2;
		public Byte ItemNum2;
		public UInt16 ItemID3;
		public Byte ItemNum3;
		public UInt16 ItemID4;
		public Byte ItemNum4;
	}
}
