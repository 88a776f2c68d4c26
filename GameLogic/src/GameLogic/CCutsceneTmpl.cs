/*
 * Cutscene template row: the Resources path of the cutscene prefab.
 */
using System;

namespace GameLogic
{
	public class CCutsceneTmpl
	{
		public UInt16 Index;
		public String File;
	}
}
