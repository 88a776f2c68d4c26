using UnityEngine;

namespace BrivaNex.Math
{
    public class CTriangle2
    {
        private Vector2 m_V1 = Vector2.zero;
        private Vector2 m_V2 = Vector2.zero;
        private Vector2 m_V3 = Vector2.zero;

        public CTriangle2()
        {
        }

        public CTriangle2(Vector2 v1, Vector2 v2, Vector2 v3)
        {
            m_V1 = v1;
            m_V2 = v2;
            m_V3 = v3;
        }

        public Vector2 V1
        {
            set { m_V1 = value; }
            get { return m_V1; }
        }

        public Vector2 V2
        {
            set { m_V2 = value; }
            get { return m_V2; }
        }

        public Vector2 V3
        {
            set { m_V3 = value; }
            get { return m_V3; }
        }

        public bool IsNeighbor(CTriangle2 target)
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

        public void Draw(Color color)
        {
            Debug.DrawLine(m_V1, m_V2, color);
            Debug.DrawLine(m_V1, m_V3, color);
            Debug.DrawLine(m_V2, m_V3, color);
        }

        public static void Draw(CTriangle2 triangle, Color color)
        {
            Debug.DrawLine(triangle.V1, triangle.V2, color);
            Debug.DrawLine(triangle.V1, triangle.V3, color);
            Debug.DrawLine(triangle.V2, triangle.V3, color);
        }

        public static void Draw(Vector2 triangleV1, Vector2 triangleV2, Vector2 triangleV3, Color color)
        {
            Debug.DrawLine(triangleV1, triangleV2, color);
            Debug.DrawLine(triangleV1, triangleV3, color);
            Debug.DrawLine(triangleV2, triangleV3, color);
        }
    }
}
