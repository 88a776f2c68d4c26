using UnityEngine;

namespace BrivaNex.Math
{
    public class CTriangleB
    {
        private byte m_V1;
        private byte m_V2;
        private byte m_V3;

        public CTriangleB()
        {
        }

        public CTriangleB(byte v1, byte v2, byte v3)
        {
            m_V1 = v1;
            m_V2 = v2;
            m_V3 = v3;
        }


        public byte V1
        {
            get { return m_V1; }
        }

        public byte V2
        {
            get { return m_V2; }
        }

        public byte V3
        {
            get { return m_V3; }
        }

        // 인접한 삼각형 확인
        public bool IsNeighbor(CTriangleB target)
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

        public bool IsNeighborToVertex(byte V)
        {
            if (m_V1 == V) return true;
            if (m_V2 == V) return true;
            if (m_V3 == V) return true;

            return false;
        }
    }
}
