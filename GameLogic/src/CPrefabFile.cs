/*
 * Collects relative asset paths for prefabs and textures, grouped as models, textures, common UI
 * and backpack UI. Most model paths are copied from CModels01Prefab when this class is first
 * initialised; the remaining paths are literal strings. Every field is a mutable static, so any
 * code can repoint a path, and the new value is seen by all later readers.
 */
using UnityEngine;

public class CPrefabFile {
    // Prefab: Models
    public static string MDL_BSpaceStation001Normal = CModels01Prefab.MDL_BSpaceStation001Normal;
    /// <summary>
    /// Copied from CModels01Prefab once, during static initialisation; a later change to that field
    /// is not reflected here.
    /// </summary>
    public static string MDL_BHouse001Normal = CModels01Prefab.MDL_BHouse001Normal;
    public static string MDL_BHouse001Upgrade = CModels01Prefab.MDL_BHouse001Upgrade;
    public static string MDL_CFarmer001 = CModels01Prefab.MDL_CFarmer001;
    /// <summary>
    /// Unlike the other models, the main player path is a literal rather than taken from
    /// CModels01Prefab.
    /// </summary>
    public static string MDL_MainPlayer = "Models01/Characters/MDL_Damon";

    // Prefab: Textures
    public static string MTX_GuideHint = "UI01/Texture01/Hint";
    public static string MTX_AnimalHungry = "UI01/Texture01/PIC_Hungry01";
    public static string MTX_AnimalHarvest = "UI01/Texture01/PIC_Animalharvest01";

    // Prefab: Commons
    public static string MUI_Connecting = "UI01/Common01/MUI_Connecting";
    public static string MUI_DialogBox01 = "UI01/Common01/MUI_DialogBox01";
    public static string MUI_DialogBox02 = "UI01/Common01/MUI_DialogBox02";
    public static string MUI_MoviePlayer = "UI01/Common01/MUI_MoviePlayer";
    public static string MUI_DialogText = "UI01/Common01/MUI_DialogText";
    public static string MUI_FullScreenMask = "UI01/Common01/MUI_FullScreenMask";
    public static string MUI_MakeDecision = "UI01/Common01/MUI_MakeDecision";
    public static string MUI_NotificationHint = "UI01/Common01/MUI_NotificationHint";
    public static string MUI_HighlightObject = "UI01/Common01/MUI_HighlightObject";
    public static string MUI_ScreenMask = "UI01/Common01/MUI_ScreenMask";
    public static string MUI_SwitchSceneEffect = "UI01/Common01/MUI_SwitchSceneEffect";

    // Prefab: BackPack
    public static string MUI_BackPack01 = "UI01/BackPack01/MUI_BackPack01";
    public static string MUI_BackPack01Item = "UI01/BackPack01/MUI_BackPack01_Item";
    /// <summary>
    /// This prefab lives in the Component01 folder, even though it is listed with the backpack
    /// prefabs.
    /// </summary>
    public static string MUI_MultiChoice = "UI01/Component01/MUI_MultiChoice";
    public static string MUI_AnimalCardBar = "UI01/BackPack01/MUI_AnimalCardBar";
    public static string MUI_AnimalCardItem = "UI01/BackPack01/MUI_AnimalCardItem";
}
