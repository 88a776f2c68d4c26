// Stand-in for the Unity engine's Mesh: vertex data and sub-meshes of indices; the array getters
// return copies, as Unity's do. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }

	public sealed class Mesh : Object
	{
		Vector3[] m_vertices = new Vector3[0];
		Vector3[] m_normals = new Vector3[0];
		Vector4[] m_tangents = new Vector4[0];
		Vector2[] m_uv = new Vector2[0];
		Color[] m_colors = new Color[0];
		List<int[]> m_subIndices = new List<int[]> { new int[0] };
		List<MeshTopology> m_subTopology = new List<MeshTopology> { MeshTopology.Triangles };
		Bounds m_bounds;

		public Mesh() { }

		public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = _copy(value); } }
		public Vector3[] normals { get { return (Vector3[])m_normals.Clone(); } set { m_normals = _copy(value); } }
		public Vector4[] tangents { get { return (Vector4[])m_tangents.Clone(); } set { m_tangents = _copy(value); } }
		public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = _copy(value); } }
		public Color32[] colors32
		{
			get { Color32[] c = new Color32[m_colors.Length]; for (int i = 0; i < c.Length; i++) c[i] = m_colors[i]; return c; }
			set { m_colors = new Color[value == null ? 0 : value.Length]; for (int i = 0; i < m_colors.Length; i++) m_colors[i] = value[i]; }
		}
		public int vertexCount { get { return m_vertices.Length; } }
		public Bounds bounds { get { return m_bounds; } set { m_bounds = value; } }

		// the triangles of all triangle sub-meshes, one after another
		public int[] triangles
		{
			get
			{
				List<int> all = new List<int>();
				for (int i = 0; i < m_subIndices.Count; i++)
					if (m_subTopology[i] == MeshTopology.Triangles) all.AddRange(m_subIndices[i]);
				return all.ToArray();
			}
			// Unity recalculates bounds when triangles are assigned, and it rejects indices
			// outside the vertex array. This setter stores the indices without that check and
			// leaves bounds as they were until RecalculateBounds or the bounds setter runs.
			set
			{
				m_subIndices = new List<int[]> { _copy(value) };
				m_subTopology = new List<MeshTopology> { MeshTopology.Triangles };
			}
		}

		public int subMeshCount
		{
			get { return m_subIndices.Count; }
			set
			{
				_unshare();
				while (m_subIndices.Count > Math.Max(value, 0)) { m_subIndices.RemoveAt(m_subIndices.Count - 1); m_subTopology.RemoveAt(m_subTopology.Count - 1); }
				while (m_subIndices.Count < value) { m_subIndices.Add(new int[0]); m_subTopology.Add(MeshTopology.Triangles); }
			}
		}

		public int[] GetTriangles(int submesh)
		{
			_checkSub(submesh);
			return m_subTopology[submesh] == MeshTopology.Triangles ? (int[])m_subIndices[submesh].Clone() : new int[0];
		}
		public void SetTriangles(int[] triangles, int submesh) { SetIndices(triangles, MeshTopology.Triangles, submesh); }
		public void SetIndices(int[] indices, MeshTopology topology, int submesh)
		{
			// Unity reports an error for a submesh index at or past subMeshCount. This stub raises
			// subMeshCount to submesh + 1 instead and adds empty triangle sub-meshes, so
			// SetIndices(x, t, 2) on a one-sub-mesh mesh leaves three.
			if (submesh >= m_subIndices.Count) subMeshCount = submesh + 1;
			_checkSub(submesh);
			_unshare();
			m_subIndices[submesh] = _copy(indices);
			m_subTopology[submesh] = topology;
		}

		public void RecalculateBounds()
		{
			if (m_vertices.Length == 0) { m_bounds = new Bounds(); return; }
			Bounds b = new Bounds(m_vertices[0], Vector3.zero);
			foreach (Vector3 v in m_vertices) b.Encapsulate(v);
			m_bounds = b;
		}

		// area-weighted face normals summed at each vertex
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[m_vertices.Length];
			int[] tris = triangles;
			for (int i = 0; i + 2 < tris.Length; i += 3)
			{
				int a = tris[i], b = tris[i + 1], c = tris[i + 2];
				Vector3 fn = Vector3.Cross(m_vertices[b] - m_vertices[a], m_vertices[c] - m_vertices[a]);
				n[a] += fn; n[b] += fn; n[c] += fn;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			m_normals = n;
		}

		internal Mesh _Copy()
		{
			// the arrays are never changed in place, so the copy may share them
			Mesh m = new Mesh();
			m.m_vertices = m_vertices; m.m_normals = m_normals; m.m_tangents = m_tangents;
			m.m_uv = m_uv; m.m_colors = m_colors; m.m_bounds = m_bounds;
			m.m_subIndices = new List<int[]>(m_subIndices);
			m.m_subTopology = new List<MeshTopology>(m_subTopology);
			m.name = name + " Instance";
			return m;
		}

		// a copy made by Instantiate shares the lists until one of them changes
		void _unshare()
		{
			m_subIndices = new List<int[]>(m_subIndices);
			m_subTopology = new List<MeshTopology>(m_subTopology);
		}

		void _checkSub(int submesh)
		{
			if (submesh < 0 || submesh >= m_subIndices.Count) throw new IndexOutOfRangeException("Failed getting triangles. Submesh index is out of bounds.");
		}
		static T[] _copy<T>(T[] a) { return a == null ? new T[0] : (T[])a.Clone(); }
	}
}
