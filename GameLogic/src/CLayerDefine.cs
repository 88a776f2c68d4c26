/*
 * Layer names; CGlobalConfig turns the UI and guide ones into indices by name.
 */
using UnityEngine;

public class CLayerDefine
{
    public static string LYR_PROJECTOR = "ML_Projector";
    public static string LYR_HOMEOBJECT = "ML_HomeObject";
    public static string LYR_GUIDE = "ML_Guide";
    public static string LYR_UI = "UI";

}
