/*
 * Login-screen component that survives scene loads and passes engine events into a script instance
 * of LSScripts.LSLoginSys. Awake registers the singleton. Start sets ECHO, installs the message
 * factory and initializes the SDK, then creates the script instance, so Update and OnLoginResult
 * skip their script calls until Start has run. Each frame drains queued messages and calls
 * C_OnUpdate, and on Android the Back key (Escape) exits the SDK.
 */
using System;
using UnityEngine;
using BrivaNex.Network;
using BrivaNex.Utility;

/// <summary>
/// 登录界面系统
/// </summary>
public class MbLoginSystem : CMonoBehaviour
{
    // Use this for initialization
    void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
        // Stored here so MInstance returns this object instead of building a new one.
        m_instance = this;
    }

    void Start ()
    {
        ECHO = (ushort)GameServer.MSGID.MSGGATE_C;
        MsgExecute.MsgFactory = new CMsgFactory();
        TalriTia.Utility.CSingleton<CSDKManager>.Instance.InitSDK();
        m_ScriptInst = new CLSScriptInstance("LSScripts.LSLoginSys");
    }
	
	// Update is called once per frame
	void Update () 
    {
        base.ExecuteMessages();
        if (m_ScriptInst != null)
            m_ScriptInst.CallMethod("C_OnUpdate", null, null);
        if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android &&
            UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            TalriTia.Utility.CSingleton<CSDKManager>.Instance.ExitSDK();
        }
    }

    void OnApplicationQuit()
    {
        TalriTia.Utility.CSingleton<CSDKManager>.Instance.ExitSDK();
    }

    /// <summary>
    /// 登陆结果回调
    /// </summary>
    /// <param name="success"></param>
    public void OnLoginResult(bool success, string accountKey)
    {
        if (m_ScriptInst != null)
            m_ScriptInst.CallMethod("C_OnLoginResult", new Type[] { typeof(bool), typeof(string) }, 
                new object[] { success, accountKey });
    }

    public static MbLoginSystem MInstance
    {
        
        get
        {
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbLoginSystem m_instance == null");
                m_instance = new GameObject("MbLoginSystem").AddComponent<MbLoginSystem>();
            }
            return m_instance;
        }
    }

    private static MbLoginSystem m_instance;
    private CLSScriptInstance m_ScriptInst;
}
