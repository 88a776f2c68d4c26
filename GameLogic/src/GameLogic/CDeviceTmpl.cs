/*
 * Device template row: its name and the ';' list of products it makes.
 */
using System;

namespace GameLogic
{
	public class CDeviceTmpl
	{
		public UInt16 Index;
		public String Name;
		public String ProductList;
	}
}
