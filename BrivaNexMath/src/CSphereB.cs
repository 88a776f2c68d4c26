/*
 * Maps points on a sphere-like surface to one of 20 triangles spanned by 12 scene objects found by
 * name, and answers neighbour queries over those triangles. Initialize must run first. It caches
 * the 12 transforms into m_ptgMidpoint, indexed by EPentagon. It also builds two lookup tables
 * from the fixed index table m_Triangles: one from each triangle to the triangles
 * CTriangleB.IsNeighbor accepts, and one from each vertex to the triangles touching it.
 * GetTriangleIndex then tests a segment from the world origin against each triangle's current
 * transform positions, and GetNearestVertex picks a corner of a chosen triangle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrivaNex.Math
{
    public class CSphereB
    {
        /// <summary>
        /// Count of entries in m_Triangles; loops use it as a byte bound, so every triangle index
        /// fits in a byte key of the neighbour dictionaries.
        /// </summary>
        private const byte MAX_TRIANGLE_COUNT = 20;

        /// <summary>
        /// Vertex ids of the triangle table: 0 is N01, 1 to 5 the Na ring, 6 to 10 the Sa ring, 11
        /// is S01; EP_Count (12) sizes m_ptgMidpoint and also serves GetNearestVertex as a
        /// no-vertex value.
        /// </summary>
        private enum EPentagon
        {
            EP_N01 = 0,
            EP_Na01,
            EP_Na02,
            EP_Na03,
            EP_Na04,
            EP_Na05,
            EP_Sa01,
            EP_Sa02,
            EP_Sa03,
            EP_Sa04,
            EP_Sa05,
            EP_S01,
            EP_Count
        };

        // 12
        private Transform[] m_ptgMidpoint = new Transform[(int) EPentagon.EP_Count];

        /// <summary>
        /// Twenty triangles as vertex index triples into m_ptgMidpoint: five fan out from vertex 0
        /// to the Na ring, ten zigzag between the Na and Sa rings, and five close on vertex 11. The
        /// order here is the order in which GetTriangleIndex tests them.
        /// </summary>
        private CTriangleB[] m_Triangles = new[]
        {
            new CTriangleB(0, 1, 2),
            new CTriangleB(0, 2, 3),
            new CTriangleB(0, 3, 4),
            new CTriangleB(0, 4, 5),
            new CTriangleB(0, 5, 1),
            new CTriangleB(1, 6, 2),
            new CTriangleB(2, 6, 7),
            new CTriangleB(2, 7, 3),
            new CTriangleB(3, 7, 8),
            new CTriangleB(3, 8, 4),
            new CTriangleB(4, 8, 9),
            new CTriangleB(4, 9, 5),
            new CTriangleB(5, 9, 10),
            new CTriangleB(5, 10, 1),
            new CTriangleB(1, 10, 6),
            new CTriangleB(11, 6, 7),
            new CTriangleB(11, 7, 8),
            new CTriangleB(11, 8, 9),
            new CTriangleB(11, 9, 10),
            new CTriangleB(11, 10, 6)
        };

        // 인접한 삼각형 인덱스 리스트
        private Dictionary<byte, List<byte>> m_dicNeighborList = new Dictionary<byte, List<byte>>();

        // 인접한 정점 기준으로 솎삼각형 인덱스 리스트
        private Dictionary<byte, List<byte>> m_dicVerNeighborList = new Dictionary<byte, List<byte>>();

        /// <summary>
        /// Forwards to _Initialize; it must be called before any query, since the neighbour tables
        /// start empty and the transform array starts with null slots.
        /// </summary>
        public bool Initialize()
        {
            return _Initialize();
        }

        private bool _Initialize()
        {
            GameObject obj = null;
            // Each Find that fails leaves its slot null; nothing here reports it, and the method
            // still returns true.
            obj = GameObject.Find("N01");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_N01] = obj.transform;

            obj = GameObject.Find("Na01");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Na01] = obj.transform;

            obj = GameObject.Find("Na02");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Na02] = obj.transform;

            obj = GameObject.Find("Na03");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Na03] = obj.transform;

            obj = GameObject.Find("Na04");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Na04] = obj.transform;

            obj = GameObject.Find("Na05");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Na05] = obj.transform;

            obj = GameObject.Find("S01");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_S01] = obj.transform;

            obj = GameObject.Find("Sa01");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Sa01] = obj.transform;

            obj = GameObject.Find("Sa02");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Sa02] = obj.transform;

            obj = GameObject.Find("Sa03");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Sa03] = obj.transform;

            obj = GameObject.Find("Sa04");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Sa04] = obj.transform;

            obj = GameObject.Find("Sa05");
            if (null != obj) m_ptgMidpoint[(int) EPentagon.EP_Sa05] = obj.transform;

            // Clearing first makes a second Initialize rebuild the table rather than add to it.
            m_dicNeighborList.Clear();
            // 길이가 같은 인접한 삼각형 리스트 미리 만들기
            for (byte i = 0; i < MAX_TRIANGLE_COUNT; ++i)
            {
                if (!m_dicNeighborList.ContainsKey(i))
                {
                    m_dicNeighborList.Add(i, new List<byte>());
                }

                // Every ordered pair with i != j is tested, so each neighbour list comes out in
                // ascending triangle index order.
                for (byte j = 0; j < MAX_TRIANGLE_COUNT; ++j)
                {
                    if (i != j)
                    {
                        if (m_Triangles[i].IsNeighbor(m_Triangles[j]))
                        {
                            if (!m_dicNeighborList[i].Contains(j))
                            {
                                m_dicNeighborList[i].Add(j);
                            }
                        }
                    }
                }
            }

            m_dicVerNeighborList.Clear();
            // For each of the 12 vertex ids, collects the triangles for which
            // CTriangleB.IsNeighborToVertex is true, again in ascending triangle order.
            for (byte v = 0; v < (byte) EPentagon.EP_Count; ++v)
            {
                if (!m_dicVerNeighborList.ContainsKey(v))
                {
                    m_dicVerNeighborList.Add(v, new List<byte>());
                }

                for (byte j = 0; j < MAX_TRIANGLE_COUNT; ++j)
                {
                    if (m_Triangles[j].IsNeighborToVertex(v))
                    {
                        if (!m_dicVerNeighborList[v].Contains(j))
                        {
                            m_dicVerNeighborList[v].Add(j);
                        }
                    }
                }
            }

            return true;
        }

        // 삼각형 인덱스 얻기
        public int GetTriangleIndex(Vector3 hitPosition)
        {
            // The test segment runs from the world origin to hitPosition; vLPos receives the
            // intersection point but is not used afterwards.
            var vTPos = Vector3.zero;
            var vLPos = Vector3.zero;
            // Returns the first triangle in table order that the segment crosses, so if two
            // triangles both report a crossing the lower index wins; -1 means none was crossed.
            for (byte i = 0; i < MAX_TRIANGLE_COUNT; ++i)
            {
                if (_GetIntersection(m_Triangles[i], vTPos, hitPosition, ref vLPos))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Resolves the triangle's three vertex ids to current world positions and delegates the
        /// test to CTriangle3.GetIntersection, so moving a vertex object moves the triangle.
        /// </summary>
        bool _GetIntersection(CTriangleB triangle, Vector3 lineOrgin, Vector3 lineTarget, ref Vector3 resultPoint)
        {
            return CTriangle3.GetIntersection(m_ptgMidpoint[triangle.V1].position, m_ptgMidpoint[triangle.V2].position,
                m_ptgMidpoint[triangle.V3].position, lineOrgin, lineTarget, ref resultPoint);
        }

        // 인접한 삼각형 인덱스 리스트 얻기
        public List<byte> GetNeighborList(byte index)
        {
            // Returns the cached list itself, so a caller that changes it changes the table; null
            // means no entry, e.g. before Initialize or for an index of 20 or more.
            if (m_dicNeighborList.ContainsKey(index))
            {
                return m_dicNeighborList[index];
            }

            return null;
        }

        // 인접한 정점 기준으로 솎삼각형 인덱스 리스트 얻기
        public List<byte> GetNeighborListToVertex(byte vertex)
        {
            // Same lookup over the vertex table: null for vertex ids of 12 or more, or before
            // Initialize.
            if (m_dicVerNeighborList.ContainsKey(vertex))
            {
                return m_dicVerNeighborList[vertex];
            }

            return null;
        }

        // 해당 삼각형 꼭지점에서 가장 가까운 정점 인덱스 얻기
        public byte GetNearestVertex(byte index, Vector3 position)
        {
            // An out-of-range triangle index gives 0, which is also the id of vertex N01.
            if (index >= MAX_TRIANGLE_COUNT)
            {
                return 0;
            }

            // Starting at float.MaxValue means the first finite distance always replaces it, so
            // EP_Count is returned only if no corner gives a finite distance.
            var value = float.MaxValue;
            var nVertex = (byte) EPentagon.EP_Count;

            var tmp = _getDistanceToVector(m_Triangles[index].V1, position);
            // Strict comparison keeps the earlier corner on ties: distances 3, 2, 2 for V1, V2, V3
            // return V2.
            if (value > tmp)
            {
                value = tmp;
                nVertex = m_Triangles[index].V1;
            }

            tmp = _getDistanceToVector(m_Triangles[index].V2, position);
            if (value > tmp)
            {
                value = tmp;
                nVertex = m_Triangles[index].V2;
            }

            tmp = _getDistanceToVector(m_Triangles[index].V3, position);
            if (value > tmp)
            {
                value = tmp;
                nVertex = m_Triangles[index].V3;
            }

            return nVertex;
        }

        float _getDistanceToVector(byte vertex, Vector3 position)
        {
            // A vertex id of 12 or more, or one whose transform was not found, reports distance 0,
            // so such a corner wins GetNearestVertex over any found one.
            if (vertex >= (int) EPentagon.EP_Count)
            {
                return 0.0f;
            }

            if (null == m_ptgMidpoint[vertex])
            {
                return 0.0f;
            }

            var targetPos = m_ptgMidpoint[vertex].position;
            return Vector3.Distance(targetPos, position);
        }

        void _DrawMeshTriangle()
        {
            var intResult = new CTriangle3();
            // Raycasts from the mouse position through CTriangle3.GetHitTriangle and draws the hit
            // mesh triangle in red.
            if (CTriangle3.GetHitTriangle(Input.mousePosition, ref intResult))
            {
                CTriangle3.Draw(intResult, Color.red);
            }
        }

        void _DrawMidpointTriangle()
        {
            RaycastHit hit;
            // Casts a ray from the mouse position; with no hit nothing is drawn.
            if (!CVector3.GetRaycastHit(Input.mousePosition, null, out hit))
            {
                return;
            }

            var index = GetTriangleIndex(hit.point);
            // The range check filters out the -1 that GetTriangleIndex returns when no triangle is
            // crossed.
            if (0 <= index && index < MAX_TRIANGLE_COUNT)
            {
                _DrawTriangle(m_Triangles[index]);
            }
        }

        void _DrawTriangle(CTriangleB triangle)
        {
            // Draws the triangle between the vertex objects' current positions, so it follows them
            // if they move.
            CTriangle3.Draw(m_ptgMidpoint[triangle.V1].position, m_ptgMidpoint[triangle.V2].position,
                m_ptgMidpoint[triangle.V3].position, Color.red);
        }
    }
}
