using UnityEngine;

namespace Host.Scenes
{
	// The login scene: MbLoginSystem (its script brings up MUI_Login01 under the UI root), the login tables.
	public static class Login01
	{
		public const string Name = "Login01";

		public static void Build()
		{
			SceneKit.UIRoot();
			SceneKit.Tables(MbTableManager.ETableLoadSceneType.ETLST_LOGIN);
			SceneKit.Root("LoginSystem").AddComponent<MbLoginSystem>();
			SceneKit.Finish();
		}
	}
}
