/*
 * Drives the loading screen shown before the game starts. Start sets the background and the intro
 * video, then begins a chain of server requests in which each callback sends the next request:
 * scene data, then items, then server time. Only the last callback calls base._LoadScene. Offline,
 * the scene request is skipped and the chain starts at the item request.
 */
using UnityEngine;
using System.Collections;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Utility;
using GameLogic;

//进入游戏前的Loading界面
public class MbLoadingScene : CLoadingScene {

    public UITexture m_ObjSceneBg;                       /// 静态背景
    public MbMUILoadingProgress m_ObjLoadingProgress;    /// 进度条
    public MbMUILoadingAnimation m_ObjLoadingAnimation;  /// Loading动画

    void Start()
    {
        m_LoadingSceneName = "Loading01";
        if (m_ObjLoadingAnimation != null)
        {
            m_LoadingUpdate = m_ObjLoadingAnimation;
        }
        // The background is applied only when a name is set and the texture is found; otherwise
        // the UITexture is left unchanged.
        if (m_LoadingSceneBg != string.Empty && m_ObjSceneBg != null)
        {
            Texture2D tex = Resources.Load<Texture2D>(CAssetPath.ResourceTexturesLoading + m_LoadingSceneBg);
            if (tex != null)
            {
                m_ObjSceneBg.mainTexture = tex;
                m_ObjSceneBg.enabled = true;
            }
        }

        if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
        {
            // Online, the intro plays only while the Movie_Startup preference is 0 and then sets
            // it to 1, so later online starts skip it; offline it always plays and input can
            // cancel it.
            int newStartup = PlayerPrefs.GetInt("Movie_Startup", 0);
            if (newStartup == 0)
            {
                CMonoSingleton<MbMoviePlayer>.MInstance.PlayMovie("Video/opening.mp4", Color.black, MbMoviePlayer.EMovieControlMode.Hidden);
                PlayerPrefs.SetInt("Movie_Startup", 1);
            }
        }
        else
        {
            CMonoSingleton<MbMoviePlayer>.MInstance.PlayMovie("Video/opening.mp4", Color.black, MbMoviePlayer.EMovieControlMode.CancelOnInput);
        }

        if (CSingleton<CGlobalConfig>.Instance.IsNetworking)
        {
            CDebugOut.Log("开始加载远程资源");
            StartCoroutine(_requireRemoteData());
        }
        else
        {
            _onLoadSceneData();
        }
    }

    IEnumerator _requireRemoteData()
    {
        yield return new WaitForSeconds(0.5f);
        // If the scene system or the main player is missing, no request is sent, so the chain
        // stops and the level never loads.
        if( MbSceneSystem.MInstance != null )
        {
            CPlayer player = CSingleton<CPlayerManager>.Instance.MainPlayer;
            if( player != null )
            {
                
                MbSceneSystem.MInstance.SendGetEntitySceneToGW( player.InstID, CSingleton<CSceneSystem>.Instance.CurrentSceneID, _onLoadSceneData);
            }
        }
        else
        {
            Debug.LogError("MbSceneSystem doesn't attach!!");
        }
    }
    void _onLoadSceneData()
    {
        CDebugOut.Log("获取道具资源");
        MbItemSystem.MInstance.SendGetItemInfoListToGW(_onLoadItemData);
    }

    void _onLoadItemData()
    {
        CDebugOut.Log("本地第一次对时");
        MbEntitySystem.MInstance.SendCBGetSystemTimeToGW(_onSyncServerTime);
    }

    void _onSyncServerTime()
    {
        CDebugOut.Log("开始加载本地资源");

        base._LoadScene();
    }
}
