// Stand-in for the L# (CLRSharp) script runtime: a boxed script value; BoxDefine gives the plain value.
namespace CLRSharp
{
	public class VBox
	{
		readonly object m_value;

		public object BoxDefine() { return m_value; }
	}
}
