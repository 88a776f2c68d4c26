// Stand-in for the L# (CLRSharp) script runtime: the logger the environment reports through.
namespace CLRSharp
{
	public interface ICLRSharp_Logger
	{
		void Log(string str);
		void Log_Warning(string str);
		void Log_Error(string str);
	}
}
