/*
 * Creates or reuses a child named Billboard under a parent and gives it a quad mesh and an unlit
 * transparent material of its own. Each LateUpdate it copies the main camera's rotation. Width and
 * Height are the child's local scale, and TexturePath loads a Resources texture into the material.
 */
using UnityEngine;

// 头顶公告板: 挂在物体上方一定高度的面片, 始终朝向主相机, 贴图来自 Resources
public class MbBillboardObject : MonoBehaviour
{
	private const string BILLBOARD_NAME = "Billboard";

	private string m_texturePath = string.Empty;
	private Material m_material = null;

	public float Width
	{
		get { return transform.localScale.x; }
		// Setting either size also resets the z scale to 1.
		set { transform.localScale = new Vector3(value, transform.localScale.y, 1f); }
	}

	public float Height
	{
		get { return transform.localScale.y; }
		set { transform.localScale = new Vector3(transform.localScale.x, value, 1f); }
	}

	public string TexturePath
	{
		get { return m_texturePath; }
		set
		{
			m_texturePath = value;
			SetMaterialTexture(m_texturePath);
		}
	}

	// 在 parent 上方 height 处添加公告板 (已有则复用)
	public static MbBillboardObject AddBillboardObject(Transform parent, float height)
	{
		if (parent == null)
			return null;

		Transform trans = parent.Find(BILLBOARD_NAME);
		// Reusing an existing child, and below its component, keeps repeated calls from adding a
		// second billboard.
		GameObject go = trans != null ? trans.gameObject : new GameObject(BILLBOARD_NAME);
		go.transform.parent = parent;
		// The quad's origin is its bottom edge, so height places that edge this far above the
		// parent, in the parent's local space.
		go.transform.localPosition = Vector3.up * height;
		go.transform.localRotation = Quaternion.identity;

		MbBillboardObject billboard = go.GetComponent<MbBillboardObject>();
		if (billboard == null)
		{
			billboard = go.AddComponent<MbBillboardObject>();
		}
		return billboard;
	}

	public static void RemoveBillboardObject(Transform parent)
	{
		if (parent == null)
			return;

		Transform trans = parent.Find(BILLBOARD_NAME);
		if (trans != null)
		{
			Destroy(trans.gameObject);
		}
	}

	void Awake()
	{
		MeshFilter filter = gameObject.GetComponent<MeshFilter>();
		if (filter == null)
		{
			filter = gameObject.AddComponent<MeshFilter>();
		}
		filter.mesh = _createQuad();

		MeshRenderer render = gameObject.GetComponent<MeshRenderer>();
		if (render == null)
		{
			render = gameObject.AddComponent<MeshRenderer>();
		}
		m_material = new Material(Shader.Find("Unlit/Transparent"));
		render.material = m_material;
	}

	void OnDestroy()
	{
		// The material and the mesh are both created in Awake, so they are destroyed here together
		// with the component.
		Destroy(m_material);
		Destroy(GetComponent<MeshFilter>().sharedMesh);
	}

	public void SetMaterialTexture(string path)
	{
		if (m_material == null || string.IsNullOrEmpty(path))
			return;

		m_material.mainTexture = Resources.Load<Texture2D>(path);
	}

	void LateUpdate()
	{
		Camera cam = Camera.main;
		if (cam != null)
		{
			// Copying the rotation, rather than looking at the camera, keeps the quad parallel to
			// the camera's image plane.
			transform.rotation = cam.transform.rotation;
		}
	}

	// 以底边中点为原点的单位面片
	static Mesh _createQuad()
	{
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] {
			new Vector3(-0.5f, 0f, 0f), new Vector3(0.5f, 0f, 0f),
			new Vector3(-0.5f, 1f, 0f), new Vector3(0.5f, 1f, 0f) };
		mesh.uv = new Vector2[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1) };
		mesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
		mesh.RecalculateBounds();
		return mesh;
	}
}
