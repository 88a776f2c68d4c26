// Stand-in for the UC game SDK's UCConfig: the settings the game hands to UCGameSdk.initSDK
// (its ids at the sign-in service are left at 0; the stand-in service accepts any).
public static class UCConfig
{
	public static bool debugMode = false;
	public static int logLevel = 2;            // 0 debug, 1 warning, 2 error
	public static int orientation = 1;         // 0 portrait, 1 landscape
	public static int loginUISwitch = 0;       // 0 the SDK's own login screen
	public static int cpid = 0;
	public static int gameid = 0;
	public static int serverid = 0;
	public static string servername = "";
	public static bool enablePayHistory = false;
	public static bool enableLogout = false;
}
