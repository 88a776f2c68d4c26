/*
 * Binds functions linked into the iOS player and calls native platform init only when
 * isOpenPlatform has been set true.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class CSDKToIOS
{
    [DllImport("__Internal")]
    static extern void _PlatformInit();

    [DllImport("__Internal")]
    static extern string _PlatformGetUin();
	
	
	public static bool isOpenPlatform = false;

    public static void InitSDK()
    {
        if(isOpenPlatform)
            _PlatformInit();
    }
}
