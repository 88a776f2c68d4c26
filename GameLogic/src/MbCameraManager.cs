/*
 * Keeps a list of cameras and activates one of them by deactivating the GameObject of every other
 * non-null camera in the list, then activating the chosen one. Lookups by name return the first
 * list entry whose name matches and skip null entries. An unknown name or a null camera leaves all
 * cameras unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用于管理场景中摄像机的Mono单例
/// </summary>
public class MbCameraManager : CMonoSingleton<MbCameraManager>
{
    /// <summary>
    /// 管理的摄像机列表
    /// </summary>
    public List<Camera> mCameraList = new List<Camera>();

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// 切换摄像机
    /// </summary>
    /// <param name="camName">要切换到摄像机的名称</param>
    public void SwitchCamera(string camName)
    {
        // Find returns the first match, so with duplicate names the earliest entry in mCameraList
        // wins; GetCamera uses the same rule.
        Camera targetCam = mCameraList.Find(cam => cam != null && cam.name == camName);

        if (targetCam == null)
        {
            return;
        }

        SwitchCamera(targetCam);
    }

    /// <summary>
    /// 切换摄像机
    /// </summary>
    /// <param name="camObj">要切换到摄像机</param>
    public void SwitchCamera(Camera camObj)
    {
        if (camObj == null)
        {
            return;
        }

        foreach (Camera cam in mCameraList)
        {
            if (cam == null)
            {
                continue;
            }

            // The target is skipped so it is not switched off and on again within one call; a
            // target that is not in the list is still activated, and every listed camera is
            // switched off.
            if (cam == camObj)
            {
                continue;
            }

            cam.gameObject.SetActive(false);
        }

        camObj.gameObject.SetActive(true);
    }

    /// <summary>
    /// 得到摄像机
    /// </summary>
    /// <param name="camName">摄像机名称</param>
    /// <returns>摄像机
    /// 成功时返回摄像机引用
    /// 不存在时返回null
    /// </returns>
    public Camera GetCamera(string camName)
    {
        foreach (Camera cam in mCameraList)
        {
            if (cam == null)
            {
                continue;
            }

            if (cam.name == camName)
            {
                return cam;
            }
        }

        return null;
    }
}
