/*
 * Spawns prefabs from Resources around a sphere field and turns three debug popup buttons into
 * flag requests. Start publishes the component as the static Instance, wires the button callbacks
 * and caches the sphere field and magnetic. Because of that, the Create methods only orient
 * objects and attach gravity after Start has run. Each button waits 0.3 seconds in a coroutine and
 * then raises one CHandleFlag flag.
 */
using UnityEngine;
using System.Collections;
using GameLogic;
using BrivaNex.Utility;
using TalriTia.Utility;

/// <summary>
/// 在主界面上生成各个实例的控制脚本
/// </summary>

public class MbCreateObj : MonoBehaviour
{
    private static MbCreateObj m_Instance;
	
	public MbMUIDbgPopUpList m_mbMUIDbgPopUpList;
    private GameObject m_sphereField;
    private MbMagnetic m_mbMagnetic;
    public static MbCreateObj Instance
    {
        get
        {
            return m_Instance;
        }
    }
    public GameObject SphereField
    {
        get
        {
            return m_sphereField;
        }
    }
	// Use this for initialization
	void Start () {
		// Instance stays null until this Start runs, so callers in earlier Start methods see null.
		m_Instance=this;
		
		if(m_mbMUIDbgPopUpList)
		{
			m_mbMUIDbgPopUpList.OnBtnIcon01Click=OnBtnIcon01ClickHandler;
			m_mbMUIDbgPopUpList.OnBtnIcon02Click=OnBtnIcon02ClickHandler;
			m_mbMUIDbgPopUpList.OnBtnIcon03Click=OnBtnIcon03ClickHandler;	
		}

        m_sphereField=MbLobbyConfig.MInstance.m_ObjSphereField;
        m_mbMagnetic = MbMagnetic.MInstance;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnBtnIcon01ClickHandler(GameObject target)
	{
		// The coroutine is started by name, so renaming the method without changing this string
		// stops the button from working.
		StartCoroutine("OnBtnIcon01ClickCoroutine");
	}
	
	private IEnumerator OnBtnIcon01ClickCoroutine()
	{
		yield return new WaitForSeconds(0.3f);
		CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CreateSpaceStation);
	}
	
	private void OnBtnIcon02ClickHandler(GameObject target)
	{
		StartCoroutine("OnBtnIcon02ClickCoroutine");
	}
	
	private IEnumerator OnBtnIcon02ClickCoroutine()
	{
		yield return new WaitForSeconds(0.3f);
		CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CreateHouse);
	}
	
	private void OnBtnIcon03ClickHandler(GameObject target)
	{
        StartCoroutine("OnBtnIcon03ClickCoroutine");
	}

    private IEnumerator OnBtnIcon03ClickCoroutine()
    {
        yield return new WaitForSeconds(0.3f);
        CHandleFlag.Instance.AddFlag(CHandleFlag.EFlag.ES_CreatePlayer);
    }

    public GameObject CreateBuilding(string prefabPath, Vector3 initPosition)
    {
        // The path is relative to a Resources folder and has no extension; the .prefab suffix is
        // only added to the log text.
        GameObject prefabResObj=Resources.Load<GameObject>(prefabPath);
        if(null==prefabResObj)
        {
            Debug.LogError("Failed load prefabs : "+prefabPath+".prefab");
            return null;
        }

        GameObject building=(GameObject)Instantiate(prefabResObj);
        building.transform.position = initPosition;

        if (m_sphereField)
        {
            // Up points from the sphere centre through the spawn point, so the object stands
            // radially: a sphere at the origin and a position of (0,10,0) give up (0,1,0). Without
            // a sphere field the prefab's own orientation is kept.
            Vector3 objPostion = building.transform.position - m_sphereField.transform.position;
            Vector3 curYVec = objPostion.normalized;
            building.transform.up = curYVec;
        }

        // Made kinematic so physics does not move the placed building.
        if (building.rigidbody != null)
            building.rigidbody.isKinematic = true;

        return building;
    }


    public GameObject CreatePlayer(string prefabPath, Vector3 initPosition)
    {
        GameObject prefabResObj = Resources.Load<GameObject>(prefabPath);
        if (null == prefabResObj)
        {
            Debug.LogError("Failed load prefabs : " + prefabPath + ".prefab");
            return null;
        }

        GameObject trooper = (GameObject)Instantiate(prefabResObj);
        trooper.transform.position = initPosition;

        if (m_sphereField)
        {
            Vector3 objPostion = trooper.transform.position - m_sphereField.transform.position;
            Vector3 curYVec = objPostion.normalized;
            trooper.transform.up = curYVec;
        }

        // Players are the only spawns given gravity, and it is wired to the magnetic cached in
        // Start.
        MbGravity mbGravity = trooper.GetComponent<MbGravity>();
        if (mbGravity)
        {
            mbGravity.Magnetic = m_mbMagnetic;
        }

        return trooper;
    }

    public GameObject CreateFloor(string prefabPath, Vector3 initPosition)
    {
        GameObject prefabResObj = Resources.Load<GameObject>(prefabPath);
        if (null == prefabResObj)
        {
            Debug.LogError("Failed load prefabs : " + prefabPath + ".prefab");
            return null;
        }

        GameObject floor = (GameObject)Instantiate(prefabResObj);
        floor.transform.position = initPosition;

        if (m_sphereField)
        {
            Vector3 objPostion = floor.transform.position - m_sphereField.transform.position;
            Vector3 curYVec = objPostion.normalized;
            floor.transform.up = curYVec;
        }

        // Floors are made kinematic for the same reason as buildings.
        if (floor.rigidbody != null)
            floor.rigidbody.isKinematic = true;

        return floor;
    }
}
