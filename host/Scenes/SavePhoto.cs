using UnityEngine;

namespace Host.Scenes
{
	// MbSavePhoto: two OnGUI buttons, TakePhoto (a screenshot under persistent data) and SavePhoto.
	public static class SavePhoto
	{
		public const string Name = "SavePhoto";

		public static void Build()
		{
			SceneKit.Root("SavePhoto").AddComponent<MbSavePhoto>();
			SceneKit.Finish();
		}
	}
}
