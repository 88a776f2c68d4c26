// Stand-in for the L# (CLRSharp) script runtime: bind tools for Func-like delegates
// (type markers: script delegates are real delegates here).
namespace CLRSharp
{
	public class Delegate_BindTool_Ret<R, T1> : IDelegate_BindTool { }
	public class Delegate_BindTool_Ret<R, T1, T2> : IDelegate_BindTool { }
}
