/*
 * Shared constants: sentinels for invalid template, instance and land ids (the type's maximum, or
 * -1 for land), a default millisecond count, and UI panel depths that stack the connecting hint,
 * dialog, guide and drag panels upward.
 */
using UnityEngine;

public static class CGlobalData {
    public static readonly ushort INVALID_TMPL_ID = ushort.MaxValue;
    public static readonly ulong INVALID_INST_ID = ulong.MaxValue;
    public static readonly int DEFAULT_MILLISECOND = 1000;
    public static readonly sbyte INVALID_LAND_ID = -1;
    public static readonly int UIPANEL_DEPTH_OF_CONNECTINGHINT = 500;
    public static readonly int UIPANEL_DEPTH_OF_DIALOGBOX = 501;
    public static readonly int UIPANEL_DEPTH_OF_GUIDEMASK = 1001;
    public static readonly int UIPANEL_DEPTH_OF_GUIDEPAENL = 1002;
    public static readonly int UIPANEL_DEPTH_OF_DRAGPAENL = 1003;
}
