/*
 * Plain data record for a player template: a numeric ID, a name that starts empty and a type byte.
 */
using System;

namespace GameLogic
{
	public class CPlayerTmpl
	{
		public ushort ID;

		public string Name = string.Empty;

		public byte Type;
	}
}
