// Stand-in for the L# (CLRSharp) script runtime: a tool that turns script delegates of one type into C# delegates.
namespace CLRSharp
{
	public interface IDelegate_BindTool
	{
	}
}
