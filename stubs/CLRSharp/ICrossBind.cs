// Stand-in for the L# (CLRSharp) script runtime: makes a C# object that implements an interface for a script object.
using System;

namespace CLRSharp
{
	public interface ICrossBind
	{
		Type Type { get; }
		object CreateBind(CLRSharp_Instance inst);
	}
}
