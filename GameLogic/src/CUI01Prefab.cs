/// <summary>
/// Static resource paths for the first UI set, grouped by screen. Each screen has its main prefab
/// path, and list screens such as pets, tasks, friends and mail also have a separate _Item prefab
/// path for a single row. The fields are not readonly, so assigning one changes the path for every
/// later user.
/// </summary>
public class CUI01Prefab
{

    //Login01 ========================================================
    public static string MUI_Login01 = "UI01/Login01/MUI_Login01";

    //Lobby01 ========================================================
    public static string MUI_LobbyMain = "UI01/Lobby01/MUI_LobbyMain";
    public static string MUI_LobbySpringIcon = "UI01/Lobby01/MUI_LobbySpring03";

    //-Pet01 =========================================================
    public static string MUI_Pet01 = "UI01/Pet01/MUI_Pet01";
    public static string MUI_Pet01_Item = "UI01/Pet01/MUI_Pet01_Item";
    //-Task01 =========================================================
    public static string MUI_Task01 = "UI01/Task01/MUI_Task01";
    public static string MUI_Task01_Item = "UI01/Task01/MUI_Task01_Item";
    //-Friend01 =========================================================
    public static string MUI_Friend01 = "UI01/Friend01/MUI_Friend01";
    public static string MUI_Friend01_Item = "UI01/Friend01/MUI_Friend01_Item";
    //-Mail01 =========================================================
    public static string MUI_Mail01 = "UI01/Mail01/MUI_Mail01";
    public static string MUI_Mail01_Item = "UI01/Mail01/MUI_Mail01_Item";
    //-Setting01 =========================================================
    public static string MUI_Setting01 = "UI01/Setting01/MUI_Setting01";
}
