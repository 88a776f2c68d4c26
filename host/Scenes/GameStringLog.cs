using UnityEngine;

namespace Host.Scenes
{
	// MbGameStringLog: the in-game log window (a text list shown in a label), filled with sample lines.
	public static class GameStringLog
	{
		public const string Name = "GameStringLog";

		public static void Build()
		{
			GameObject ui = SceneKit.UIRoot();
			GameObject panel = SceneKit.Child(ui, "MUI_GameStringLog");
			UILabel label = SceneKit.Label(panel, "LabelLog", "");
			UITextList textList = label.gameObject.AddComponent<UITextList>();
			textList.textLabel = label;
			MbGameStringLog log = panel.AddComponent<MbGameStringLog>();
			log.textList = textList;
			log.fillWithDummyData = true;
			SceneKit.Finish();
		}
	}
}
