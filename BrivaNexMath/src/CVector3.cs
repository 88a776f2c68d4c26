using UnityEngine;

namespace BrivaNex.Math
{
    public class CVector3
    {
        public CVector3()
        {
        }

        // objTag 에 충돌한 피킹포인트 , 아무것도 체크하지 못 할 경우 ( 0 , 0 , 0 )리턴
        public static Vector3 GetHitPoint(Vector3 screenPosition, string objTag)
        {
            var resultPoint = Vector3.zero;
            var vMousePos = screenPosition;
            var mRay = Camera.main.ScreenPointToRay(vMousePos);
            RaycastHit hit;
            if (Physics.Raycast(mRay, out hit))
            {
                if (string.IsNullOrEmpty(objTag))
                {
                    resultPoint = hit.point;
                }
                else if (hit.collider.gameObject.tag == objTag)
                {
                    resultPoint = hit.point;
                }
            }

            return resultPoint;
        }

        // objTag 에 충돌한 hit정보, 아무것도 체크하지 못 할 경우 false리턴
        public static bool GetRaycastHit(Vector3 screenPosition, string objTag, out RaycastHit raycastHit)
        {
            var vMousePos = screenPosition;
            var mRay = Camera.main.ScreenPointToRay(vMousePos);
            RaycastHit hit;
            if (!Physics.Raycast(mRay, out hit))
            {
                raycastHit = hit;
                return false;
            }

            if(!string.IsNullOrEmpty(objTag))
            {
                if (hit.collider.gameObject.tag != objTag)
                {
                    raycastHit = hit;
                    return false;
                }
            }

            raycastHit = hit;
            return true;
        }
    }
}
