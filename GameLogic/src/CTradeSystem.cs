/*
 * Singleton holding a settable data interface; OnDestroy calls its C_DeInit when one is set.
 */
using UnityEngine;
using BrivaNex.Utility;

public class CTradeSystem : TalriTia.Utility.CSingleton<CTradeSystem>
{
    public CTradeSystem()
    {
    }

    public CSystemDataInterface SystemData
    {
        get;
        set;
    }

    public void OnDestroy()
    {
        if (SystemData != null)
        {
            SystemData.C_DeInit();
        }
    }
}
