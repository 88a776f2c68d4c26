/*
 * A lobby scene component that publishes itself as a static instance on Awake and fills in missing
 * scene references by name. It tags the outer sphere as terrain and offers raycasts that return
 * the nearest terrain hit. Screen positions are cast through Camera.main, not through the cameras
 * held in its fields.
 */
using UnityEngine;

public class MbLobbyConfig : MonoBehaviour
{
    public Camera m_Obj3DCamera;
    public Camera m_ObjUICamera;
    public GameObject m_ObjSceneObject;
    public GameObject m_ObjSphereField;
    public GameObject m_ObjSphereOut;
    public GameObject m_ObjSphereRef;
    public bool m_ShowCoordinate;

    private static MbLobbyConfig m_instance = null;

    public static MbLobbyConfig MInstance { get { return m_instance; } private set { m_instance = value; } }

    /// <summary>
    /// The most recent Awake wins the static instance, so with two copies in a scene the later one
    /// is returned.
    /// </summary>
    void Awake()
    {
        MInstance = this;

        if (m_ObjSceneObject == null)
        {
            m_ObjSceneObject = GameObject.Find("SceneObjects");
        }

        if (m_ObjSceneObject != null)
        {
            if (m_ObjSphereOut == null)
            {
                m_ObjSphereOut = CObjectHelper.FindChildObjByPath(m_ObjSceneObject, "SphereOut");
            }

            if (m_ObjSphereRef == null)
            {
                m_ObjSphereRef = CObjectHelper.FindChildObjByPath(m_ObjSceneObject, "SphereRef");
            }

            // SphereOut and SphereRef must both be found once SceneObjects exists; the raycast
            // below accepts only colliders carrying the Terrain tag set here.
            m_ObjSphereOut.tag = CTagDefine.TAG_Terrain;
            m_ObjSphereRef.tag = CTagDefine.TAG_TerrainRef;
        }
    }

    public bool GetTerrainRaycast(Vector2 screenPos, out RaycastHit hitInfo)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);

        return GetTerrainRaycast(ray, out hitInfo);       
    }

    public bool GetTerrainRaycast(Ray ray, out RaycastHit hitInfo)
    {
        hitInfo = new RaycastHit();
         
        // Casts up to 100 units and collects every collider along the ray, because the closest
        // collider may not be terrain.
        RaycastHit [] hits = Physics.RaycastAll(ray, 100);

        float nearestHit = float.MaxValue;
        foreach (RaycastHit hit in hits)
        {
            if (!hit.collider.CompareTag(CTagDefine.TAG_Terrain))
            {
                continue;
            }

            if (hit.distance < nearestHit)
            {
                nearestHit = hit.distance;
                hitInfo = hit;
            }
        }

        // If the distance is still at its start value, no Terrain-tagged collider was hit, and
        // hitInfo stays default.
        if (nearestHit == float.MaxValue)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
