using UnityEngine;
using TalriTia.Utility;

/// <summary>
/// UC SDK 回调接收: 挂在首个场景名为 "UCGameSdkCallback" 的对象上, SDK 的初始化/登录结果转给 CSDKManager
/// </summary>
public class MbUCGameSdkCallback : MonoBehaviour
{
    void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(transform.gameObject);
    }

    void OnInitResult(bool success)
    {
        CSingleton<CSDKManager>.Instance.OnInitResult(success);
    }

    void OnLoginResult(bool success)
    {
        CSingleton<CSDKManager>.Instance.OnLoginResult(success);
    }
}
