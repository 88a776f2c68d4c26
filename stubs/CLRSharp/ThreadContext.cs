// Stand-in for the L# (CLRSharp) script runtime: the running context of a thread. A new context becomes
// the thread's active one. SetNoTry (let exceptions through rather than catch them) is kept; exceptions
// from script code always reach the caller here.
using System;

namespace CLRSharp
{
	public class ThreadContext
	{
		[ThreadStatic] static ThreadContext s_active;

		public static ThreadContext activeContext { get { return s_active; } }

		public bool SetNoTry { get; set; }

		public ThreadContext(ICLRSharp_Environment env) : this(env, 0) { }

		public ThreadContext(ICLRSharp_Environment env, int DebugLevel)
		{
			s_active = this;
		}
	}
}
