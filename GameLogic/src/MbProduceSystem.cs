/*
 * Produce-system component that forwards engine callbacks into a script instance of
 * LSScripts.LSProduceSystem. Start sets ECHO, installs the message factory and binds to the
 * gateway client's TCP connection, then creates the script, so calls made before Start do nothing.
 * Every public method is a thin call into a C_ script method, and IsDeviceUnlocked returns false
 * when there is no script or the script returns null.
 */
using System;
using UnityEngine;
using BrivaNex.Network;
using BrivaNex.Utility;

public class MbProduceSystem : CMonoBehaviour
{
    private static MbProduceSystem m_instance = null;
    public static MbProduceSystem MInstance
    {
        get
        {
            if (m_instance == null)
            {
                CDebugOut.LogWarning("MbProduceSystem m_instance == null");
                // AddComponent runs Awake at once, and Awake stores the new component in
                // m_instance again.
                m_instance = new GameObject("MbProduceSystem").AddComponent<MbProduceSystem>();
            }
            return m_instance;
        }
    }

    private CLSScriptInstance m_scriptInstance;

    // Use this for initialization
    void Awake()
    {
        m_instance = this;
    }

    void Start ()
    {
        ECHO = (ushort)GameServer.MSGID.MSGDEVICE_C;
        MsgExecute.MsgFactory = new CMsgFactory();
        Initialize(TalriTia.Utility.CSingleton<CGatewayServerClt>.Instance.TcpClient);

        m_scriptInstance = new CLSScriptInstance("LSScripts.LSProduceSystem");
    }
	
	// Update is called once per frame
	void Update () 
    {
        // Queued messages are handled before the script's per-frame C_Update.
        base.ExecuteMessages();
        if (m_scriptInstance != null)
            m_scriptInstance.CallMethod("C_Update", null, null);
	}

    void OnDestroy()
    {
        if (m_scriptInstance != null)
            m_scriptInstance.CallMethod("C_OnDestroy", null, null);
    }

    /// <summary>
    /// csv配置表加载完的回调
    /// </summary>
    public void OnTableLoadComplete()
    {
        if (m_scriptInstance != null)
            m_scriptInstance.CallMethod("C_OnTableLoadComplete", null, null);
    }

    /// <summary>
    /// 显示可合成界面
    /// </summary>
    /// <param name="deviceID"></param>
    public void ShowUI(UInt16 deviceID)
    {
        if (m_scriptInstance != null)
            m_scriptInstance.CallMethod("C_ShowUI", new Type[] { typeof(UInt16) }, new object[] { deviceID });
    }

    /// <summary>
    /// 家园数据加载完成的回调
    /// </summary>
    public void OnLoadHomeData()
    {
        if (m_scriptInstance != null)
            m_scriptInstance.CallMethod("C_OnLoadHomeData", null, null);
    }

    /// <summary>
    /// 判断设备是否已解锁
    /// </summary>
    /// <param name="deviceID"></param>
    /// <returns></returns>
    public bool IsDeviceUnlocked(UInt16 deviceID)
    {
        if (m_scriptInstance != null)
        {
            object retObj = m_scriptInstance.CallMethod("C_IsDeviceUnlocked", new Type[] { typeof(UInt16) }, new object[] { deviceID });
            if (retObj == null)
                return false;
            // The cast throws if the script returns a non-null value that is not a bool.
            return (bool)retObj;
        }
        return false;
    }
}
