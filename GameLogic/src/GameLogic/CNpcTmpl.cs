/*
 * NPC template row: model, AI type (CNpcTable.NpcTypeDefine), the guide that must be done before it
 * appears and its dialogs "condition-dialog;...".
 */
using System;

namespace GameLogic
{
	public class CNpcTmpl
	{
		public UInt16 Index;
		public String Name;
		public String ModelFile;
		public Byte AIType;
		public UInt16 GuideID;
		public String NpcDialog;
	}
}
