/*
 * Creature template row (plants, crops, animals, stones, trees). Times are in seconds; DropItem and
 * DropProbability are '-' lists of item ids and chances out of 10000.
 */
using System;

namespace GameLogic
{
	public class CCreatureTmpl
	{
		public UInt16 Index;
		public String Name;
		public Byte Category;
		public String ModelFile;
		public String ModelFile2;
		public String ModelFile3;
		public String FruitFile;
		public int GrownTime;
		public int FruitTime;
		public int MatureTime;
		public int FallenTime;
		public Byte HarvestCnt;
		public UInt16 Fodder;
		public UInt16 OutputID;
		public int OutputNum;
		public float Radius;
		public String DropItem;
		public String DropProbability;
	}
}
