using UnityEngine;

namespace Host.Scenes
{
	// Debug panel MbMUIDbgPerformance: its switch button shows FPS and the triangle and vertex counts of
	// the visible meshes (here one quad).
	public static class DbgPerformance
	{
		public const string Name = "DbgPerformance";

		public static void Build()
		{
			GameObject quad = SceneKit.Root("Quad");
			Mesh mesh = new Mesh();
			mesh.vertices = new[] { new Vector3(0f, 0f, 0f), new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(1f, 1f, 0f) };
			mesh.triangles = new[] { 0, 2, 1, 2, 3, 1 };
			quad.AddComponent<MeshFilter>().mesh = mesh;
			quad.AddComponent<MeshRenderer>();

			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_DbgPerformance");
			MbMUIDbgPerformance perf = panel.AddComponent<MbMUIDbgPerformance>();
			perf.m_ObjLabFPS = SceneKit.Label(panel, "LabelFPS", "", false);
			perf.m_ObjLabTris = SceneKit.Label(panel, "LabelTris", "", false);
			perf.m_ObjLabVerts = SceneKit.Label(panel, "LabelVerts", "", false);
			perf.m_ObjSwitchBtn = SceneKit.Button(panel, "BtnSwitch", "BtnDisabled");
			SceneKit.Finish();
		}
	}
}
