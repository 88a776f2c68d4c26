// Stand-in for the L# (CLRSharp) script runtime: a script object as C# code sees it. The scripts are
// real .NET objects here, so none is made; type is what the game's code reads of one.
namespace CLRSharp
{
	public class CLRSharp_Instance
	{
		public ICLRType type { get { return null; } }
	}
}
