using UnityEngine;

namespace Host.Scenes
{
	// Debug panel MbMUIDbgTouchPosition: once switched on, a resting touch shows the screen size, the
	// touch position and its angle around the screen centre.
	public static class DbgTouchPosition
	{
		public const string Name = "DbgTouchPosition";

		public static void Build()
		{
			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_DbgTouchPosition");
			MbMUIDbgTouchPosition touch = panel.AddComponent<MbMUIDbgTouchPosition>();
			touch.m_ObjScreenW = SceneKit.Label(panel, "LabelScreenW", "", false);
			touch.m_ObjScreenH = SceneKit.Label(panel, "LabelScreenH", "", false);
			touch.m_ObjPosX = SceneKit.Label(panel, "LabelPosX", "", false);
			touch.m_ObjPosY = SceneKit.Label(panel, "LabelPosY", "", false);
			touch.m_ObjAngle = SceneKit.Label(panel, "LabelAngle", "", false);
			touch.m_ObjSwitchBtn = SceneKit.Button(panel, "BtnSwitch", "BtnDisabled");
			SceneKit.Finish();
		}
	}
}
