// Stand-in for the L# (CLRSharp) script runtime: the environment. The script assembly is loaded as a
// normal .NET assembly (Assembly.Load of the bytes, with the symbols when given) and its types are
// wrapped in ICLRType, so calls run the real script code. GetType(name) looks in the loaded modules,
// then the search assemblies, then every loaded assembly; null when the type is nowhere.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace CLRSharp
{
	public class CLRSharp_Environment : ICLRSharp_Environment
	{
		readonly List<Assembly> m_assemblies = new List<Assembly>();
		readonly Dictionary<Type, ICLRType> m_types = new Dictionary<Type, ICLRType>();

		public ICLRSharp_Logger logger { get; private set; }

		public CLRSharp_Environment(ICLRSharp_Logger logger)
		{
			this.logger = logger;
		}

		public void LoadModule(Stream dllStream)
		{
			LoadModule(dllStream, null, null);
		}

		public void LoadModule(Stream dllStream, Stream pdbStream, Mono.Cecil.Cil.ISymbolReaderProvider debugInfoLoader)
		{
			byte[] dll = _read(dllStream);
			Assembly asm = null;
			if (pdbStream != null)
			{
				try { asm = Assembly.Load(dll, _read(pdbStream)); }
				catch (BadImageFormatException) { logger.Log_Warning("<CLRSharp> symbols not readable, loading without them."); }
			}
			if (asm == null) asm = Assembly.Load(dll);
			m_assemblies.Insert(0, asm);
			logger.Log("<CLRSharp> module loaded: " + asm.FullName);
		}

		public void AddSerachAssembly(Assembly assembly)
		{
			if (!m_assemblies.Contains(assembly)) m_assemblies.Add(assembly);
		}

		static byte[] _read(Stream s)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				s.CopyTo(ms);
				return ms.ToArray();
			}
		}

		public ICLRType GetType(string fullname)
		{
			if (string.IsNullOrEmpty(fullname)) return null;
			foreach (Assembly asm in m_assemblies)
			{
				Type t = asm.GetType(fullname);
				if (t != null) return GetType(t);
			}
			Type sys = Type.GetType(fullname);
			if (sys != null) return GetType(sys);
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(fullname);
				if (t != null) return GetType(t);
			}
			return null;
		}

		public ICLRType GetType(Type type)
		{
			if (type == null) return null;
			ICLRType res;
			if (!m_types.TryGetValue(type, out res))
			{
				res = new CLRType_System(this, type);
				m_types.Add(type, res);
			}
			return res;
		}

		// Script classes here implement the cross-bind interfaces themselves: nothing to keep.
		public void RegCrossBind(ICrossBind bind) { }
	}
}
