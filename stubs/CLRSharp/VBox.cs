// Stand-in for the L# (CLRSharp) script runtime: a boxed script value. The scripts return plain values here, so
// none is made; BoxDefine is what the game's code calls on one.
namespace CLRSharp
{
	public class VBox
	{
		public object BoxDefine() { return null; }
	}
}
