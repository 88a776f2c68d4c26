/*
 * Lets the wearer of a fishing rod cast by clicking or touching water on the planet. A terrain
 * lookup confirms a water hit, a hook model is placed there pointing outward from the planet, and
 * player control is removed. A coroutine then waits out the fishing time or an interruption,
 * finishes the hook, restores control and destroys the hook.
 */
using UnityEngine;
using System.Collections;
using TalriTia.Utility;

/// <summary>
/// 钓鱼控制组件，装备钓鱼竿时挂到角色身上，
/// 点击水面时抛出鱼钩并进行钓鱼流程
/// </summary>
public class MbFishingCtrl : MonoBehaviour
{
    #region Variables and Properties

    private bool m_bInterrupted = false;
    /// <summary>
    /// Setting this true from outside ends the wait loop in _fishGame early. Each cast resets it to
    /// false.
    /// </summary>
    public bool BeInterrupted { get { return m_bInterrupted; } set { m_bInterrupted = value; } }

    private MbPlanetTerrainAttr m_planetTerrainAttr;

    //鱼竿挂鱼线的位置
    private Transform m_fishingRod;
    private GameObject m_fishingTool;
    private Transform m_fishingHookObj;

    //钓鱼时长(毫秒)
    private int m_fishingTimer = 10000;

    /// <summary>
    /// The child named Head is used as the line anchor when present; otherwise the tool's own
    /// transform is.
    /// </summary>
    public GameObject FishingTool
    {
        get { return m_fishingTool; }
        set
        {
            m_fishingTool = value;
            m_fishingRod = value.transform.FindChild("Head");
            if (m_fishingRod == null)
            {
                m_fishingRod = value.transform;
            }
        }
    }

    #endregion

    // Use this for initialization
    void Start()
    {
        m_planetTerrainAttr = MbLobbyConfig.MInstance.m_ObjSphereOut.GetComponent<MbPlanetTerrainAttr>();
    }

    // Update is called once per frame
    void Update()
    {
        // ActionListener removes ES_CONTROLPLAYER, so this check also stops a held touch, which
        // keeps touchCount above zero, from casting again every frame until the round ends.
        if (!CSingleton<CHandleFlag>.Instance.Containd(CHandleFlag.EFlag.ES_CONTROLPLAYER))
        {
            return;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Vector3 hitPos;
            if (m_planetTerrainAttr.GetTerrainAttr(ray, out hitPos) == MbPlanetTerrainAttr.ETerrainAttr.ETA_WATER)
            {
                ActionListener(hitPos);
            }
        }
        else if (Input.touchCount > 0)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            Vector3 hitPos;
            if (m_planetTerrainAttr.GetTerrainAttr(ray, out hitPos) == MbPlanetTerrainAttr.ETerrainAttr.ETA_WATER)
            {
                ActionListener(hitPos);
            }
        }
    }

    #region API Function

    /// <summary>
    /// 在点击的水面位置抛出鱼钩，开始钓鱼
    /// </summary>
    public void ActionListener(Vector3 hitPos)
    {
        m_bInterrupted = false;
        m_fishingHookObj = MbResourceManager.Instance.InstantiateModel("Models01/Tools/MDL_FishingHook");
        if (m_fishingHookObj == null)
        {
            return;
        }

        //鱼钩朝向球面法线
        Vector3 upDir = hitPos - Vector3.zero;
        // The world origin is treated as the planet centre, so the hook's up axis is turned to
        // point from the centre through the hit point.
        m_fishingHookObj.position = hitPos;
        m_fishingHookObj.rotation = Quaternion.FromToRotation(m_fishingHookObj.up, upDir.normalized) * m_fishingHookObj.rotation;

        MbFishingHook fishingHook = m_fishingHookObj.gameObject.GetComponent<MbFishingHook>();
        if (fishingHook == null)
        {
            fishingHook = m_fishingHookObj.gameObject.AddComponent<MbFishingHook>();
        }
        fishingHook.mbFishingCtrl = this;
        fishingHook.fishingRod = m_fishingRod;
        fishingHook.fishingLineColor = Color.white;
        fishingHook.fishingLineWidth = 0.01f;

        //钓鱼时角色不能移动
        gameObject.GetComponent<MbGravityCharacterCtrl>().StopMove();
        CSingleton<CHandleFlag>.Instance.DelFlag(CHandleFlag.EFlag.ES_CONTROLPLAYER);

        fishingHook.Start(0.5f);
        StartCoroutine(_fishGame());
    }

    #endregion

    IEnumerator _fishGame()
    {
        // Counts the fishing time (ms) down by the time each wait really took, a frame at least.
        int fishingCount = m_fishingTimer;
        while (!m_bInterrupted && fishingCount > 0)
        {
            float waitStart = Time.time;
            yield return new WaitForSeconds(0.01f);
            fishingCount -= (int)((Time.time - waitStart) * 1000f);
        }

        // After the 0.5 s finish, control comes back before the hook component and model are
        // destroyed.
        MbFishingHook fishingHook = m_fishingHookObj.gameObject.GetComponent<MbFishingHook>();
        if (fishingHook != null)
        {
            fishingHook.Finish(0.5f);
            yield return new WaitForSeconds(0.5f);
        }

        //钓鱼结束，恢复角色控制
        CSingleton<CHandleFlag>.Instance.AddFlag(CHandleFlag.EFlag.ES_CONTROLPLAYER);

        if (fishingHook != null)
        {
            Object.Destroy(fishingHook);
        }
        MbResourceManager.Instance.DestroyModel(m_fishingHookObj);
    }
}
