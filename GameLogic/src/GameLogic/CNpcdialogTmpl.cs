/*
 * NPC dialog template row: up to three texts (language keys) with their parameter codes, the choices
 * (';' language keys) and the handler of each choice.
 */
using System;

namespace GameLogic
{
	public class CNpcdialogTmpl
	{
		public UInt16 Index;
		public String Dialog1;
		public String Dialog2;
		public String Dialog3;
		public String DialogParam1;
		public String DialogParam2;
		public String DialogParam3;
		public String Choices;
		public String Handles;
	}
}
