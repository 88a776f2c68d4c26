/*
 * Debug overlay that shows frame rate plus triangle and vertex counts once its switch button turns
 * statistics on. Update averages the frame rate over m_UpdateInterval seconds. The mesh counts are
 * taken once, when the button opens the statistics, and are not refreshed until it is closed and
 * opened again.
 */
using UnityEngine;

public class MbMUIDbgPerformance : MonoBehaviour 
{
	public UILabel m_ObjLabFPS;
    public UILabel m_ObjLabTris;
    public UILabel m_ObjLabVerts;

    public GameObject m_ObjSwitchBtn;
    bool m_bStatisticOpen;
	GameObject[] m_AllObjects;

    public float m_UpdateInterval = 0.5F;
	float m_Accum = 0;
	int m_Frames = 0;
	float m_Timeleft;

    void Start() 
    {
        m_Timeleft = m_UpdateInterval;

        if (m_ObjSwitchBtn)
        {
            UIEventListener.Get(m_ObjSwitchBtn).onClick = _CbWwitchBtnClickHandler;
        }
    }

    void Update() 
    {
        if (m_bStatisticOpen)
        {
            m_Timeleft -= Time.deltaTime;
            // Sums per-frame rates scaled by timeScale; e.g. 30 frames at deltaTime 1/60 with
            // timeScale 1 give m_Accum 1800, and 1800 / 30 shows 60.00 FPS.
            m_Accum += Time.timeScale/Time.deltaTime;
            ++m_Frames;
	
            if(m_Timeleft <= 0.0)
            {
                float fps = m_Accum/m_Frames;
                string format = System.String.Format("{0:F2} FPS", fps);
			    m_ObjLabFPS.text = format;

                // Below 10 FPS is red, 10 up to 30 is yellow, and 30 and above is green.
                if(fps < 10)
                    m_ObjLabFPS.color = Color.red;
                else
                {
                    if(fps < 30)
                        m_ObjLabFPS.color = Color.yellow;
                    else
                        m_ObjLabFPS.color = Color.green;
                }

                m_Timeleft = m_UpdateInterval;
                m_Accum = 0;
                m_Frames = 0;
            }
        }
    }

    void _CbWwitchBtnClickHandler(GameObject target)
    {
        if (!m_bStatisticOpen)
        {
            // Scans every active GameObject in the scene, so the cost grows with scene size; it
            // runs only on the opening click.
            m_AllObjects = GameObject.FindObjectsOfType<GameObject>();

            float tris = 0f;
            int verts = 0;

            foreach (GameObject obj in m_AllObjects)
            {
                Renderer r = obj .GetComponent<Renderer>();
                if (r && r.isVisible)
                {
                    MeshFilter allMeshes = obj.GetComponent<MeshFilter>();
                    if (allMeshes && allMeshes.sharedMesh)
                    {
                        // Each triangle takes three indices, so the index count divided by three
                        // is the triangle count.
                        tris += allMeshes.sharedMesh.triangles.Length / 3;
                        verts += allMeshes.sharedMesh.vertexCount;
                    }
                }

                SkinnedMeshRenderer skin = obj.GetComponent<SkinnedMeshRenderer>();
                if (skin && skin.isVisible)
                {
                    tris += skin.sharedMesh.triangles.Length / 3;
                    verts += skin.sharedMesh.vertexCount;
                }
            }

            m_ObjLabTris.text = "三角形数量:" + tris.ToString();
            m_ObjLabVerts.text = "顶点数量:" + verts.ToString();

            // Resets the averaging window so the first reading after reopening ignores frames
            // counted before the statistics were closed.
            m_Timeleft = m_UpdateInterval;
            m_Accum = 0;
            m_Frames = 0;

            m_bStatisticOpen = true;
            target.GetComponent<UISprite>().spriteName = "BtnNormal";
            NGUITools.SetActive(m_ObjLabFPS.gameObject, true);
            NGUITools.SetActive(m_ObjLabTris.gameObject, true);
            NGUITools.SetActive(m_ObjLabVerts.gameObject, true);
        }
        else
        {
            m_bStatisticOpen = false;
            target.GetComponent<UISprite>().spriteName = "BtnDisabled";
            NGUITools.SetActive(m_ObjLabFPS.gameObject, false);
            NGUITools.SetActive(m_ObjLabTris.gameObject, false);
            NGUITools.SetActive(m_ObjLabVerts.gameObject, false);
        }
    }
}
