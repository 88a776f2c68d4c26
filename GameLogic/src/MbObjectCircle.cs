/*
 * Draws a two-ring line circle around the object and drapes it onto terrain. SetupObjectCircle
 * builds an inner and an outer ring as a Lines mesh in a local plane. Update draws that mesh each
 * frame with Graphics.DrawMesh, after first calling UpdateObjectCircle, either every frame or once
 * per setup or resize. UpdateObjectCircle raycasts each vertex against the tagged terrain and
 * lifts its local z to the hit. Nothing is drawn until SetupObjectCircle has been called.
 */
using UnityEngine;

public class MbObjectCircle : MonoBehaviour {
    private GameObject m_ObjTerrain;
	private Mesh m_circleMesh;
	private Material m_circleMaterial;
	private Matrix4x4 m_circleMat;
	private float m_fInnerRadius=0.3f;
	private float m_fOuterRadius=1.0f;
	private ushort m_innerSegments=32;
	private ushort m_outerSegments=64;
	private bool m_isUpdateOnce=true;
	private ushort m_vertices;
	private bool m_isUpdatedAlready=false;
	// Use this for initialization
	void Start () {
        // The defaults of 32 and 64 segments give 98 vertices, because each ring repeats its first
        // vertex to close.
        m_vertices = (ushort)(m_innerSegments + m_outerSegments + 2);
        m_ObjTerrain = GameObject.FindGameObjectWithTag(CTagDefine.TAG_Terrain);
        // Uses a vertex colour shader so the per-vertex colours show; the material is created here
        // and destroyed in OnDestroy.
        m_circleMaterial = new Material(Shader.Find("Custom/Vertex color"));
	}

	// Update is called once per frame
	void Update () {
		if(m_circleMesh)
		{
			if(!m_isUpdateOnce || !m_isUpdatedAlready)
			{

                if (m_ObjTerrain)
				{
                    UpdateObjectCircle(m_ObjTerrain.GetComponent<MbTerrainInteractor>());
					m_isUpdatedAlready=true;
				}
			}
			
			Graphics.DrawMesh(m_circleMesh,m_circleMat,m_circleMaterial,LayerMask.NameToLayer("Default"));	
		}
	}
	
	void OnDestroy () {
		if(m_circleMesh!=null)	Destroy(m_circleMesh);
		if(m_circleMaterial!=null)	Destroy(m_circleMaterial);
	}
	
	public bool SetupObjectCircle(float innerSize,float outerSize,ushort innerSegments,ushort outerSegments,Color color,bool isUpdateOnce)
	{
		m_fInnerRadius=innerSize;
		m_fOuterRadius=outerSize;
		m_innerSegments=innerSegments;
		m_outerSegments=outerSegments;
        m_vertices = (ushort)(m_innerSegments + m_outerSegments + 2);
		   
		if(m_circleMesh!=null)	Destroy(m_circleMesh);
		m_circleMesh=new Mesh();
        m_circleMesh.name = "Circle Mesh";
			
		Vector3[] linePoints=new Vector3[m_vertices];
		int[] indexArr=new int[2*(m_innerSegments+m_outerSegments)];
		Color32[] colorArr=new Color32[m_vertices];
		Vector2[] uvArr=new Vector2[m_vertices];
			
		int iIndexArrCount=0;	
		for(ushort i=0;i<m_vertices;i++)
		{
			// Each vertex i links to i+1 except the last inner vertex and the final vertex, so the
			// rings stay separate. With 32 and 64 segments, vertices 0 to 32 are inner, 33 to 97
			// are outer, and 96 lines use 192 indices.
			if(iIndexArrCount<2*(m_innerSegments+m_outerSegments) && i!=m_innerSegments && i!=(m_vertices-1))
			{
				indexArr[iIndexArrCount]=i;
				iIndexArrCount++;
				indexArr[iIndexArrCount]=i+1;
				iIndexArrCount++;
			}
			if(i<=m_innerSegments)
			{
				colorArr[i]=color;
				// At i = innerSegments the angle reaches 2π, duplicating vertex 0 so the ring
				// closes; z 0.01 lifts it just off the plane.
				float angle=((float)i/(float)m_innerSegments)*2*Mathf.PI;
				linePoints[i]=new Vector3(innerSize*Mathf.Cos(angle),innerSize*Mathf.Sin(angle),0.01f);
			}
			else
			{
				colorArr[i]=color;
				float angle=((float)(i-(m_innerSegments+1))/m_outerSegments)*2*Mathf.PI;
				linePoints[i]=new Vector3(outerSize*Mathf.Cos(angle),outerSize*Mathf.Sin(angle),0.01f);
			}
			uvArr[i]=new Vector2(0,0);
		}
		m_circleMesh.vertices=linePoints;
		m_circleMesh.SetIndices(indexArr, MeshTopology.Lines, 0);
		m_circleMesh.colors32=colorArr;
		m_circleMesh.uv=uvArr;
		m_circleMesh.RecalculateBounds();
		
		m_isUpdateOnce=isUpdateOnce;
		m_isUpdatedAlready=false;
		
		return true;
	}
	
	public bool ResizeObjectCircle(float fScale)
	{
		// Positions come from the stored radii times fScale, so scaling is not cumulative: an
		// outer radius of 1.0 with fScale 2 gives 2.0 on every call. Terrain heights are lost, so
		// the fit is rerun.
		if(m_circleMesh==null)	return false;
		Vector3[] linePoints=new Vector3[m_vertices];
		
		for(ushort i=0;i<m_vertices;i++)
		{
			if(i<=m_innerSegments)
			{
                float angle = ((float)i / (float)m_innerSegments) * 2 * Mathf.PI;
                linePoints[i] = new Vector3(fScale * m_fInnerRadius * Mathf.Cos((float)i / (float)m_innerSegments * 2 * Mathf.PI), fScale * m_fInnerRadius * Mathf.Sin((float)i / (float)m_innerSegments * 2 * Mathf.PI), 0.01f);
			}
			else
			{
				float angle=((float)(i-(m_innerSegments+1))/m_outerSegments)*2*Mathf.PI;
				linePoints[i]=new Vector3(fScale*m_fOuterRadius*Mathf.Cos(angle),fScale*m_fOuterRadius*Mathf.Sin(angle),0.01f);
			}
		}
		m_circleMesh.vertices=linePoints;
		m_circleMesh.RecalculateBounds();
		m_isUpdatedAlready=false;
		
		return true;
	}

    public void UpdateObjectCircle(MbTerrainInteractor terrainInteractor)
	{
		if(m_circleMesh==null)	return;	
		
		Vector3 curPos=gameObject.transform.position;
		Vector3 curYVec=gameObject.transform.up.normalized;
		
		m_circleMat=new Matrix4x4();
		// LookRotation maps local z onto the object's up, so the rings lie across up and local z
		// is height above that plane.
		m_circleMat.SetTRS(gameObject.transform.position,Quaternion.LookRotation(curYVec),Vector3.one);
		
		Vector3[] vertices=new Vector3[m_vertices];
		
		for(ushort i=0;i<m_vertices;i++)
		{
			//记录局部坐标系位置
			vertices[i]=m_circleMesh.vertices[i];
			
			//取得该点在世界坐标下的位置
			Vector3 worldPos=vertices[i];
			// The point is flattened first, so earlier heights do not shift where the ray starts.
			worldPos.z=0f;
			worldPos=m_circleMat.MultiplyPoint(worldPos);
			
			//以中心点为起点和增向量为负的半段射线穿过该顶点所在位置
			Ray ray=new Ray(worldPos+curYVec*5.0f,-curYVec);
			RaycastHit hitInfo=new RaycastHit();
			
			//地形可能有很多种实体打交道的方式，这里使用进行效率改造后的方式
            if (terrainInteractor != null)
			{
                if (terrainInteractor.Collide(ray, out hitInfo, 15.0f))
				{		
					//记录和碰撞点距离向量
					Vector3 normalVec=hitInfo.point-worldPos;
						
					//局部坐标系相应点的z值等于碰撞点距离向量的模*normalVec和curYVec夹角的cos值
					vertices[i].z=(normalVec.magnitude*Vector3.Dot(normalVec.normalized,curYVec))+0.02f;			
				}
			}
			
		}
		m_circleMesh.vertices=vertices;
	}
}
