/*
 * Holds one 64-bit entity ID behind a read-write property.
 */
using UnityEngine;
using BrivaNex.Utility;

public class CTestUlg
{
    private ulong _EntityID;
    public ulong EntityID
    {
        get { return _EntityID; }
        set { _EntityID = value; }
    }
}
