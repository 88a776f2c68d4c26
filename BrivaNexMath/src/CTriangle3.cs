using UnityEngine;

namespace BrivaNex.Math
{
    public class CTriangle3
    {
        private Vector3 m_V1 = Vector3.zero;
        private Vector3 m_V2 = Vector3.zero;
        private Vector3 m_V3 = Vector3.zero;

        public CTriangle3()
        {
        }

        public CTriangle3(Vector3 v1, Vector3 v2, Vector3 v3)
        {
            m_V1 = v1;
            m_V2 = v2;
            m_V3 = v3;
        }

        public Vector3 V1
        {
            set { m_V1 = value; }
            get { return m_V1; }
        }

        public Vector3 V2
        {
            set { m_V2 = value; }
            get { return m_V2; }
        }

        public Vector3 V3
        {
            set { m_V3 = value; }
            get { return m_V3; }
        }

        public bool IsNeighbor(CTriangle3 target)
        {
            // 삼각형의 선분(삼각형 길이)이 서로 겹치는지 확인
            // 1. 정점이 같은지 확인 , 선분 이용하면 재대로 체크 할 수 없다.
            if (m_V1 == target.V1) return true;
            if (m_V1 == target.V2) return true;
            if (m_V1 == target.V3) return true;

            if (m_V2 == target.V1) return true;
            if (m_V2 == target.V2) return true;
            if (m_V2 == target.V3) return true;

            if (m_V3 == target.V1) return true;
            if (m_V3 == target.V2) return true;
            if (m_V3 == target.V3) return true;

            return false;
        }

        public bool GetIntersection(Vector3 lineOrgin, Vector3 lineTarget, ref Vector3 resultPoint)
        {
            return GetIntersection(m_V1, m_V2, m_V3, lineOrgin, lineTarget, ref resultPoint);
        }

        public static bool GetIntersection(Vector3 triangleV1, Vector3 triangleV2, Vector3 triangleV3,
            Vector3 lineOrgin, Vector3 lineTarget, ref Vector3 resultPoint)
        {
            float fu;
            float fv;
            float ft;
            Vector3 pvec;
            Vector3 qvec;

            var dir = (lineTarget - lineOrgin).normalized;
            var edge1 = triangleV2 - triangleV1;
            var edge2 = triangleV3 - triangleV1;
            pvec = Vector3.Cross(dir, edge2);

            var det = Vector3.Dot(edge1, pvec);
            Vector3 tvec;

            if (det > 0)
            {
                tvec = lineOrgin - triangleV1;
            }
            else
            {
                tvec = triangleV1 - lineOrgin;
                det = -det;
            }

            if (det < 1.0e-4f)
            {
                return false;
            }

            //  Calculate U parameter and test bound
            fu = Vector3.Dot(tvec, pvec);
            if (fu < 0.0f || fu > det)
            {
                return false;
            }

            //  Prepare to test V parameter
            qvec = Vector3.Cross(tvec, edge1);

            //  Calculate V parameter and test bound
            fv = Vector3.Dot(dir, qvec);
            if (fv < 0.0f || fu + fv > det)
            {
                return false;
            }

            ft = Vector3.Dot(edge2, qvec);

            var inv_det = 1.0f / det;
            ft *= inv_det;
            fu *= inv_det;
            fv *= inv_det;

            if (ft < 0.0f) // Intersection distance
            {
                return false;
            }

            resultPoint = (1.0f - fu - fv) * triangleV1 + fu * triangleV2 + fv * triangleV3;
            return true;
        }

        /// 마우스포인터( 화면위치)에서 Ray를 쏘며 삼각형(메쉬)과 충돌체크함 
        public static bool GetHitTriangle(Vector3 screenPosition, ref CTriangle3 resultTriangle)
        {
            var ray = Camera.main.ScreenPointToRay(screenPosition);
            RaycastHit hit;
            if (!Physics.Raycast(ray, out hit, 100))
            {
                return false;
            }

            var meshCollider = hit.collider as MeshCollider;
            if (meshCollider == null || meshCollider.sharedMesh == null)
            {
                Debug.Log(null);
                return false;
            }

            var mesh = meshCollider.sharedMesh;
            var v1 = mesh.triangles[hit.triangleIndex * 3 + 0];
            var v2 = mesh.triangles[hit.triangleIndex * 3 + 1];
            var v3 = mesh.triangles[hit.triangleIndex * 3 + 2];
            var mTransform = hit.collider.transform;
            resultTriangle.V1 = mTransform.TransformPoint(mesh.vertices[v1]);
            resultTriangle.V2 = mTransform.TransformPoint(mesh.vertices[v2]);
            resultTriangle.V3 = mTransform.TransformPoint(mesh.vertices[v3]);

            return true;
        }

        public void Draw(Color color)
        {
            Debug.DrawLine(m_V1, m_V2, color);
            Debug.DrawLine(m_V1, m_V3, color);
            Debug.DrawLine(m_V2, m_V3, color);
        }

        public static void Draw(CTriangle3 triangle, Color color)
        {
            Debug.DrawLine(triangle.V1, triangle.V2, color);
            Debug.DrawLine(triangle.V1, triangle.V3, color);
            Debug.DrawLine(triangle.V2, triangle.V3, color);
        }

        public static void Draw(Vector3 triangleV1, Vector3 triangleV2, Vector3 triangleV3, Color color)
        {
            Debug.DrawLine(triangleV1, triangleV2, color);
            Debug.DrawLine(triangleV1, triangleV3, color);
            Debug.DrawLine(triangleV2, triangleV3, color);
        }
    }
}
