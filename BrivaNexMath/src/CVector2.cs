using UnityEngine;

namespace BrivaNex.Math
{
    public class CVector2
    {
        public static bool IsEnlarge(Vector2 oldPos1, Vector2 oldPos2, Vector2 newPos1, Vector2 newPos2)
        {
            var nOldLength = Mathf.Sqrt((oldPos1.x - oldPos2.x)*(oldPos1.x - oldPos2.x) +
                                        (oldPos1.y - oldPos2.y)*(oldPos1.y - oldPos2.y));
            var nNewLength = Mathf.Sqrt((newPos1.x - newPos2.x)*(newPos1.x - newPos2.x) +
                                        (newPos1.y - newPos2.y)*(newPos1.y - newPos2.y));
            if (nOldLength < nNewLength) return true;
            return false;
        }

        public static Vector2 GetTouchPercent(Touch touch)
        {
            return new Vector2(Mathf.Clamp01(touch.position.x/Screen.width),
                Mathf.Clamp01((Screen.height - touch.position.y)/Screen.height));
        }
    }
}
