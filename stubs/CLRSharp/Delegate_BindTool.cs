// Stand-in for the L# (CLRSharp) script runtime: bind tools for Action-like delegates
// (type markers: script delegates are real delegates here).
namespace CLRSharp
{
	public class Delegate_BindTool<T1> : IDelegate_BindTool { }
	public class Delegate_BindTool<T1, T2> : IDelegate_BindTool { }
	public class Delegate_BindTool<T1, T2, T3> : IDelegate_BindTool { }
}
