/*
 * Holds an NPC's position and rotation as settable values.
 */
using UnityEngine;

namespace GameLogic
{
    public class CNpcAttr
    {
        public Vector3 Position { get; set; }
        public Quaternion Rotation { get; set; }
    }
}
