/*
 * Wraps UCGameSdk behind a singleton. InitSDK configures and starts the SDK from UCConfig, but the
 * initialized flag is set only when OnInitResult(true) arrives later. Login does nothing until
 * that flag is set. Its outcome comes back through OnLoginResult, which hands the session id, or
 * an empty string, to MbLoginSystem. A failed init or login shows a localized one-button dialog,
 * and closing the dialog after an init failure runs InitSDK again.
 */
using UnityEngine;
using TalriTia.Utility;

public class CSDKEnum
{
    public enum EPlatform
    {
        EPF_LOC = 0,
        EPF_UC  = 1,
    }
}

public class CSDKManager : CSingleton<CSDKManager>
{
    private bool m_isInit = false;
    private CSDKEnum.EPlatform m_platform = CSDKEnum.EPlatform.EPF_LOC;

    public bool IsInit { get { return m_isInit; } }
    public CSDKEnum.EPlatform CurPlatform { get { return m_platform; } }

	public bool InitSDK()
    {
        // This early return applies only after OnInitResult(true). Calls made before that result
        // run the whole SDK setup again.
        if(m_isInit)
            return true;

        UCGameSdk.setLogLevel(UCConfig.logLevel);
        UCGameSdk.setOrientation(UCConfig.orientation);
        UCGameSdk.setLoginUISwitch(UCConfig.loginUISwitch);
        UCGameSdk.initSDK(UCConfig.debugMode, UCConfig.logLevel, UCConfig.cpid, UCConfig.gameid, UCConfig.serverid, UCConfig.servername, UCConfig.enablePayHistory, UCConfig.enableLogout);

        // The platform switches to EPF_UC as soon as setup is requested, so CurPlatform can report
        // EPF_UC while IsInit is still false.
        m_platform = CSDKEnum.EPlatform.EPF_UC;
        return true;
    }

    public void ExitSDK()
    {
        UCGameSdk.exitSDK();
    }

    public bool Login()
    {
        // Returns false without calling the SDK until OnInitResult(true) has set m_isInit.
        if (m_isInit)
        {
            UCGameSdk.login(false, string.Empty);
            return true;
        }

        return false;
    }

    public void OnInitResult(bool success)
    {
        if (success)
        {
            m_isInit = true;
        }
        else
        {
            MbUIDialogBox.SDialogParam param = new MbUIDialogBox.SDialogParam();
            param.title = CLanguageManager.Get("loc_sdk_init");
            param.msg = CLanguageManager.Get("loc_sdk_init_failed");
            param.btn1 = CLanguageManager.Get("loc_ok");
            param.btn2 = CLanguageManager.Get(string.Empty);

            MbUIDialogBox.Dialog1.ShowDialog(param, _onInitSDKFailed);
        }
    }

    void _onInitSDKFailed(bool confirm)
    {
        // The confirm value is ignored, so any close of the failure dialog retries initialization.
        InitSDK();
    }

    public void OnLoginResult(bool success)
    {
        if (success)
        {
            MbLoginSystem.MInstance.OnLoginResult(true, UCGameSdk.getSid());
        }
        else
        {
            MbUIDialogBox.SDialogParam param = new MbUIDialogBox.SDialogParam();
            param.title = CLanguageManager.Get("loc_sdk_login");
            param.msg = CLanguageManager.Get("loc_sdk_login_failed");
            param.btn1 = CLanguageManager.Get("loc_ok");
            param.btn2 = CLanguageManager.Get(string.Empty);

            MbUIDialogBox.Dialog1.ShowDialog(param, null);
            MbLoginSystem.MInstance.OnLoginResult(false, string.Empty);
        }
    }
}
