/*
 * Item template row made only of public fields. Index is the value CItem and CItemAttr copy as the
 * item's template ID, and string fields stay null until assigned.
 */
using System;
using System.Collections.Generic;
using BrivaNex.Utility;

namespace GameLogic
{
	public class CItemTmpl
	{
		public UInt16 Index;
		public String Name;
		public Byte Quality;
		public Byte Lv;
        public String UpLimit;
        public String ModelFile;
        public String IconName;
        public String LockIconName;
		public Byte Type;
		public Byte UseType;
		public int Value1;
		public int Value2;
		public int Value3;
		public Byte Stack;
		public Byte SellingType;
		public int SellingPrice;
		public int SalePrice;
		public int MaxPrice;
		public String Description;
		public int CostTime;
	}
}
