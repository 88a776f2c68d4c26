/*
 * Guide step template row: step type, targets "type-id;...", positions, highlight paths and the hint
 * delay and rotation.
 */
using System;

namespace GameLogic
{
	public class CGuidestepTmpl
	{
		public UInt16 Index;
		public Byte Type;
		public String TargetTypeID;
		public String Position;
		public String HighLightPath;
		public Byte IsCompulsive;
		public Byte EndCondition;
		public float DelayTime;
		public float Rotation;
	}
}
