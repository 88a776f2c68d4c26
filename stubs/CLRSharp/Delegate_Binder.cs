// Stand-in for the L# (CLRSharp) script runtime: the tools that turn script delegates into C# delegates,
// by delegate type. Script delegates are real delegates here, so the tools are only kept.
using System;
using System.Collections.Generic;

namespace CLRSharp
{
	public static class Delegate_Binder
	{
		static readonly Dictionary<Type, IDelegate_BindTool> s_tools = new Dictionary<Type, IDelegate_BindTool>();

		public static void RegBind(Type deleType, IDelegate_BindTool bindTool)
		{
			s_tools[deleType] = bindTool;
		}
	}
}
