/*
 * Holds a list of NGUI atlases and finds one by name, ignoring case and returning the first match
 * or null. MInstance points to whichever instance ran Awake last.
 */
using System;
using UnityEngine;

public class MbAtlasReference : MonoBehaviour
{
    public UIAtlas[] uiAtlasList;

    public static MbAtlasReference MInstance
    {
        get;
        private set;
    }
    void Awake()
    {
        MInstance = this;
    }

    public UIAtlas GetAltas(string name)
    {
        if(this.uiAtlasList==null)
        {
            return null;
        }
        foreach(var altas in this.uiAtlasList)
        {
            if(string.Equals(name,altas.name,StringComparison.OrdinalIgnoreCase))
            {
                return altas;
            }
        }
        return null;
    }
}
