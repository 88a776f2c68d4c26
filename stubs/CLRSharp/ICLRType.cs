// Stand-in for the L# (CLRSharp) script runtime: a type as the runtime sees it.
using System;

namespace CLRSharp
{
	public interface ICLRType
	{
		string FullName { get; }
		Type TypeForSystem { get; }

		// The method of that name whose parameters are exactly the list's types (".ctor" = a constructor); null when none.
		IMethod GetMethod(string funcname, MethodParamList types);
	}
}
