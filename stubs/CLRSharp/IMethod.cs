// Stand-in for the L# (CLRSharp) script runtime: a callable method or constructor.
namespace CLRSharp
{
	public interface IMethod
	{
		// Calls the method on _this (null for static ones); a constructor returns the new object.
		object Invoke(ThreadContext context, object _this, object[] _params);
	}
}
