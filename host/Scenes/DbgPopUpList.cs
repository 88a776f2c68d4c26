using UnityEngine;

namespace Host.Scenes
{
	// Debug pop-up list MbMUIDbgPopUpList (an arrow that folds the icon list) with MbCreateObj, whose icon
	// buttons ask for a space station, a house or a player on the planet (MbLobbyConfig's sphere field).
	public static class DbgPopUpList
	{
		public const string Name = "DbgPopUpList";

		public static void Build()
		{
			GameObject sphereField = SceneKit.Root("SphereField");
			sphereField.AddComponent<MbMagnetic>();
			SceneKit.Root("LobbyConfig").AddComponent<MbLobbyConfig>().m_ObjSphereField = sphereField;

			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_DbgPopUpList");
			MbMUIDbgPopUpList list = panel.AddComponent<MbMUIDbgPopUpList>();
			list.m_ObjBtnArrow = SceneKit.Button(panel, "BtnArrow", "BtnArrowUp1");
			list.m_ObjBtnList = SceneKit.Child(panel, "BtnList");
			list.m_ObjBtnIcon01 = SceneKit.Button(list.m_ObjBtnList, "BtnIcon01", "BtnIcon01");
			list.m_ObjBtnIcon02 = SceneKit.Button(list.m_ObjBtnList, "BtnIcon02", "BtnIcon02");
			list.m_ObjBtnIcon03 = SceneKit.Button(list.m_ObjBtnList, "BtnIcon03", "BtnIcon03");
			panel.AddComponent<MbCreateObj>().m_mbMUIDbgPopUpList = list;
			SceneKit.Finish();
		}
	}
}
