/*
 * Guide group template row: trigger "type-value", restrictions and rewards (';' lists), and either a
 * guide prefab or a step string of guidestep ids.
 */
using System;

namespace GameLogic
{
	public class CGuideTmpl
	{
		public UInt16 Index;
		public Byte GuideType;
		public String Trigger;
		public String Restrict;
		public String Reward;
		public String GuidePrefab;
		public String GuideStepString;
	}
}
