/*
 * Static, writable resource path strings for the debug UI prefabs, a tip prefab and a button
 * prefab, for code that loads them by path.
 */
using UnityEngine;

public class CUILibPrefab
{
	public static string MUI_DbgJoystickMove = "UILib/DbgJoystickMove/MUI_DbgJoystickMove";
	public static string MUI_DbgPerformance = "UILib/DbgPerformance/MUI_DbgPerformance";
	public static string MUI_DbgPopUpList = "UILib/DbgPopUpList/MUI_DbgPopUpList";
	public static string MUI_DbgTouchPosition = "UILib/DbgTouchPosition/MUI_DbgTouchPosition";
	public static string MUI_Tip01 = "UILib/MUI_Tip01";

	public static string MUI_Button01 = "UI06/MUI_Button01";
}
