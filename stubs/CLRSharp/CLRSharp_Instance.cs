// Stand-in for the L# (CLRSharp) script runtime: a script object as C# code sees it. The scripts are
// real .NET objects here, so this only wraps one (for cross-binds); methods unwrap it when called.
namespace CLRSharp
{
	public class CLRSharp_Instance
	{
		public readonly object obj;
		public readonly ICLRType type;
	}
}
