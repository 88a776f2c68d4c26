/*
 * Holds global settings: the joystick and camera names, a networking flag on the singleton
 * instance, and static checks of what the UI camera is hovering. Movement code uses these checks
 * so that input aimed at UI or at clickable scene objects does not move the player.
 */
using UnityEngine;
using TalriTia.Utility;

public class CGlobalConfig : CSingleton<CGlobalConfig> {
	public static string leftJoystickNameString = "LLJoystick";
	public static string rightJoystickNameString = "LRJoystick";
	public static string mainCameraString = "Global Camera";
	public static string followCameraString = "Follow Camera";

	public bool IsNetworking { get; set; }

    /// <summary>
    /// True only when the hovered object sits on the UI or guide layer; both layer indices are
    /// looked up by name on every call.
    /// </summary>
    public static bool IsHoverUI()
    {
        if (UICamera.hoveredObject != null)
        {
            if (UICamera.hoveredObject.layer == LayerMask.NameToLayer(CLayerDefine.LYR_UI) ||
                UICamera.hoveredObject.layer == LayerMask.NameToLayer(CLayerDefine.LYR_GUIDE))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only on a frame with a left or right mouse press or any touch, while the hovered object
    /// has a clickable tag and no MbAutoTransparent in itself or its children. With ignorePlayer
    /// set, the Player tag does not count.
    /// </summary>
    public static bool IsClickFunctionObject(bool ignorePlayer = false)
    {
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1) || Input.touchCount > 0)
        {
            if (ignorePlayer)
            {
                if (UICamera.hoveredObject != null)
                {
                    if (UICamera.hoveredObject.tag == CTagDefine.TAG_Nonplayer || UICamera.hoveredObject.tag == CTagDefine.TAG_PlanetObject)
                    {
                        // An object with MbAutoTransparent anywhere below it is not treated as
                        // clickable.
                        var mbAutoTransparents = UICamera.hoveredObject.GetComponentsInChildren<MbAutoTransparent>();
                        if (mbAutoTransparents.Length > 0)
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }
            else
            {
                if (UICamera.hoveredObject != null)
                {
                    if (UICamera.hoveredObject.tag == CTagDefine.TAG_Player ||
                        UICamera.hoveredObject.tag == CTagDefine.TAG_Nonplayer || UICamera.hoveredObject.tag == CTagDefine.TAG_PlanetObject)
                    {
                        var mbAutoTransparents = UICamera.hoveredObject.GetComponentsInChildren<MbAutoTransparent>();
                        if (mbAutoTransparents.Length > 0)
                        {
                            return false;
                        }

                        return true;
                    }
                }
            }
        }

        return false;
    }
}
