/*
 * NPC dialog condition row: type and formula (CNpcEnum) and a ';' list of values.
 */
using System;

namespace GameLogic
{
	public class CNpcdialogconditionTmpl
	{
		public UInt16 Index;
		public Byte Type;
		public Byte Formula;
		public String Value;
	}
}
