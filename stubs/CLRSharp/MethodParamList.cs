// Stand-in for the L# (CLRSharp) script runtime: the parameter types that pick a method overload.
using System;
using System.Collections.Generic;

namespace CLRSharp
{
	public class MethodParamList : List<ICLRType>
	{
		static readonly MethodParamList s_empty = new MethodParamList();

		public static MethodParamList constEmpty() { return s_empty; }

		public static MethodParamList Make(params ICLRType[] types)
		{
			MethodParamList list = new MethodParamList();
			list.AddRange(types);
			return list;
		}

		public Type[] ToSystemTypes()
		{
			Type[] res = new Type[Count];
			for (int i = 0; i < Count; ++i) res[i] = this[i].TypeForSystem;
			return res;
		}
	}
}
