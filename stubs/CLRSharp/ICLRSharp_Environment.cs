// Stand-in for the L# (CLRSharp) script runtime: the script environment. Here the scripts are a normal
// .NET assembly: LoadModule loads it with System.Reflection and types are found by name in it.
using System;
using System.IO;
using System.Reflection;

namespace CLRSharp
{
	public interface ICLRSharp_Environment
	{
		ICLRType GetType(string fullname);
		ICLRType GetType(Type type);
		void RegCrossBind(ICrossBind bind);
		void LoadModule(Stream dllStream);
		void LoadModule(Stream dllStream, Stream pdbStream, Mono.Cecil.Cil.ISymbolReaderProvider debugInfoLoader);
		void AddSerachAssembly(Assembly assembly);
	}
}
