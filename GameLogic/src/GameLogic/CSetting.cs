/*
 * Declares an empty settings class that has no fields or behavior.
 */
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CSetting
    {
    }
}
