// Stand-in for the L# (CLRSharp) script runtime: an ICLRType over a System.Type (public and non-public,
// static and instance members).
using System;
using System.Reflection;

namespace CLRSharp
{
	/// <summary>
	/// Wraps a System.Type. GetMethod returns a constructor, or the first method whose parameters
	/// match exactly, searching up the base types, wrapped in a CLRMethod_System.
	/// </summary>
	public class CLRType_System : ICLRType
	{
		const BindingFlags Flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

		readonly ICLRSharp_Environment m_env;

		public CLRType_System(ICLRSharp_Environment env, Type type)
		{
			m_env = env;
			TypeForSystem = type;
		}

		public Type TypeForSystem { get; private set; }
		public string FullName { get { return TypeForSystem.FullName; } }

		public IMethod GetMethod(string funcname, MethodParamList types)
		{
			Type[] ps = types != null ? types.ToSystemTypes() : Type.EmptyTypes;
			MethodBase m;
			if (funcname == ".ctor")
				m = TypeForSystem.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, ps, null);
			else
			{
				m = null;
				for (Type t = TypeForSystem; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(funcname, Flags | BindingFlags.DeclaredOnly, null, ps, null);
			}
			return m != null ? new CLRMethod_System(m_env, m) : null;
		}

		public override string ToString() { return FullName; }
	}
}
