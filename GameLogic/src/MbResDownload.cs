/*
 * Checks the server for resource packages of the current platform, downloads those that changed,
 * and then loads the Login01 scene. Start gives the package list and _onInitFinish to the
 * CResMgrNative singleton, and this component calls that singleton's Update every frame.
 * _onInitFinish adds up the package sizes, queues every download and registers _downloadFinish to
 * run once all tasks finish. The shared state is the string fields, which OnGUI draws each frame,
 * and the inDown flag, which makes Update show a progress count from the queuing until the finish.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MbResDownload : MonoBehaviour {

    static MbResDownload m_instance = null;
    public static MbResDownload MInstance {
        // When no instance exists, this creates a host GameObject; AddComponent runs Awake, which
        // stores the new component, and the assignment here then stores it again.
        get { if( m_instance == null ) { BrivaNex.Utility.CDebugOut.LogWarning( "MbResDownload m_instance == null" ); m_instance = new GameObject( "MbResDownload" ).AddComponent<MbResDownload>(); } return m_instance; }
    }

    enum EDownloadState
    {
        E_INVALID   = 0,
        E_CHECK_RES = 1,
        E_CHECK_RES_COMPLETE = 2,
        E_UPDATE_COMPLETE = 3,
    }
    EDownloadState eDownloadState;
    string strDownloadState;
    string strDownloadSize;
    bool inDown;

    /// <summary>
    /// Base address passed to BeginInit; because the field is public, a value set in the Inspector
    /// replaces this default.
    /// </summary>
    public string DownloadAddress = "http://192.168.1.154:80/publisher/";
    public List<string> ToBeDownloadGroup = new List<string>();

    void Awake()
    {
        m_instance = this;
    }


    // Use this for initialization
    void Start ()
    {
        TalriTia.Utility.CSingleton<CResMgrNative>.Instance.logger.DebugLevel = 10;
        ToBeDownloadGroup.Add(MbResourceManager.CurPlatformPackDir);
        TalriTia.Utility.CSingleton<CResMgrNative>.Instance.BeginInit(DownloadAddress, _onInitFinish, ToBeDownloadGroup, 2, true);
        eDownloadState  = EDownloadState.E_CHECK_RES;
        strDownloadState = "检查资源...";
    }
	
	// Update is called once per frame
	void Update ()
    {
        TalriTia.Utility.CSingleton<CResMgrNative>.Instance.Update();
        if( inDown )
        {
            strDownloadState = string.Format("have downloaded: {0} / {1}"
                , TalriTia.Utility.CSingleton<CResMgrNative>.Instance.taskState.downloadCount
                , TalriTia.Utility.CSingleton<CResMgrNative>.Instance.taskState.taskCount);
        }
	}

    void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 300, 100), strDownloadState);
        GUI.Label(new Rect(0, 50, 300, 100), strDownloadSize);
        GUI.Label(new Rect(0, 100, 300, 100), Application.persistentDataPath);
    }

    void _onInitFinish(System.Exception err)
    {
        //检查版本信息是否有错误
        if( err == null )
        {
            // Clears the task counters before anything is queued, so the count shown in Update
            // covers only this batch.
            TalriTia.Utility.CSingleton<CResMgrNative>.Instance.taskState.Clear();
            //获取需要下载的列表
            eDownloadState = EDownloadState.E_CHECK_RES_COMPLETE;
            strDownloadState = "检查资源完成";
            IEnumerable<CVersionInfoLocal.CResInfo> listRes = TalriTia.Utility.CSingleton<CResMgrNative>.Instance.GetNeedDownloadRes( ToBeDownloadGroup );
            int SumSize = 0;
            foreach( CVersionInfoLocal.CResInfo resInfo in listRes )
            {
                SumSize += resInfo.size;
            }

            // Worked example: packages of 1000 and 536 bytes add up to 1536, which is shown as
            // 1.50KB.
            strDownloadSize = string.Format( "本次需要更新{0}大小的资源！", _getFileSizeString(SumSize) );

            //开始资源下载
            foreach(CVersionInfoLocal.CResInfo resInfo in listRes)
            {
                resInfo.Download(null, true);
            }

            //检测所有任务都被完成
            TalriTia.Utility.CSingleton<CResMgrNative>.Instance.WaitForTaskFinish(_downloadFinish);

            inDown = true;
        }
        else
        {
            // On failure nothing is queued and no scene is loaded; the error text stays on screen.
            eDownloadState = EDownloadState.E_INVALID;
            strDownloadState = err.Message;
        }
    }

    string _getFileSizeString(int size)
    {
        if (size < 1024)
        {
            return string.Format("{0}B", size);
        }   
        else if (size < 1024 * 1024)
        {
            return string.Format("{0:F2}KB", size / 1024.0f);
        }
        else if( size < 1024 * 1024 * 1024)
        {
            return string.Format("{0:F2}M", size / (1024.0f * 1024.0f));
        }
        else
        {
            return string.Format("{0:F2}G", size / (1024.0f * 1024.0f * 1024.0f));
        }
    }

    void _downloadFinish()
    {
        // Clearing inDown stops Update from overwriting the finished label.
        inDown = false;
        eDownloadState = EDownloadState.E_UPDATE_COMPLETE;
        strDownloadState = "更新完成";

        UnityEngine.Application.LoadLevel("Login01");
    }
}
