// Stand-in for the Unity engine's Renderer: holds its materials and flags; material/materials give the
// renderer its own copies, as Unity does. Nothing is drawn: isVisible means enabled on an active object.
namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		bool m_CastShadows = true, m_ReceiveShadows = true;
		Material[] m_Materials = new Material[0];
		bool m_ownMaterials;
		int m_sortingOrder;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool castShadows { get { return m_CastShadows; } set { m_CastShadows = value; } }
		public bool receiveShadows { get { return m_ReceiveShadows; } set { m_ReceiveShadows = value; } }
		public int sortingOrder { get { return m_sortingOrder; } set { m_sortingOrder = value; } }
		public bool isVisible { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { _setFirst(value); m_ownMaterials = false; }
		}
		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_ownMaterials = false; }
		}
		public Material material
		{
			get { _own(); return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { _setFirst(value); }
		}
		public Material[] materials
		{
			get { _own(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_ownMaterials = true; }
		}

		// world box of the object's mesh (its position alone when it has none)
		public Bounds bounds
		{
			get
			{
				Mesh mesh = _Mesh();
				if (mesh == null) return new Bounds(transform.position, Vector3.zero);
				Matrix4x4 m = Matrix4x4.LocalToWorld(transform);
				Vector3 mn = mesh.bounds.min, mx = mesh.bounds.max;
				Bounds b = new Bounds(m.MultiplyPoint3x4(mn), Vector3.zero);
				for (int i = 1; i < 8; i++)
					b.Encapsulate(m.MultiplyPoint3x4(new Vector3((i & 1) != 0 ? mx.x : mn.x, (i & 2) != 0 ? mx.y : mn.y, (i & 4) != 0 ? mx.z : mn.z)));
				return b;
			}
		}

		internal virtual Mesh _Mesh()
		{
			MeshFilter mf = GetComponent<MeshFilter>();
			return mf != null ? mf.sharedMesh : null;
		}

		void _setFirst(Material m)
		{
			if (m_Materials.Length == 0) m_Materials = new Material[1];
			else m_Materials = (Material[])m_Materials.Clone();
			m_Materials[0] = m;
		}

		// first use of material(s) copies the shared ones
		void _own()
		{
			if (m_ownMaterials) return;
			Material[] own = new Material[m_Materials.Length];
			for (int i = 0; i < own.Length; i++)
			{
				if (m_Materials[i] == null) continue;
				own[i] = new Material(m_Materials[i]);
				own[i].name = m_Materials[i].name + " (Instance)";
			}
			m_Materials = own;
			m_ownMaterials = true;
		}
	}
}
