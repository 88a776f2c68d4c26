/*
 * Effect template row: the Resources path of the effect prefab.
 */
using System;

namespace GameLogic
{
	public class CEffectTmpl
	{
		public UInt16 Index;
		public String File;
	}
}
