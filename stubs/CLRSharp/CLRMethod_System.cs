// Stand-in for the L# (CLRSharp) script runtime: an IMethod over a MethodInfo or ConstructorInfo.
// Script objects come back as the real objects. An exception thrown by the method is thrown again as it was.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace CLRSharp
{
	public class CLRMethod_System : IMethod
	{
		readonly MethodBase m_method;

		public CLRMethod_System(ICLRSharp_Environment env, MethodBase method)
		{
			m_method = method;
		}

		public object Invoke(ThreadContext context, object _this, object[] _params)
		{
			object[] args = _params ?? new object[0];
			try
			{
				ConstructorInfo ctor = m_method as ConstructorInfo;
				if (ctor != null) return ctor.Invoke(args);
				return m_method.Invoke(m_method.IsStatic ? null : _this, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
				throw;
			}
		}

		public override string ToString() { return m_method.DeclaringType.FullName + "::" + m_method.Name; }
	}
}
