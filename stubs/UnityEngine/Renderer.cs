// Stand-in for the Unity engine's Renderer: holds its materials; material/materials give the
// renderer its own copies, as Unity does. Nothing is drawn: isVisible means on an active object.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_ownMaterials;

		public bool isVisible { get { return gameObject != null && gameObject.activeInHierarchy; } }

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); m_ownMaterials = false; }
		}
		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set { _setFirst(value); m_ownMaterials = false; }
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
