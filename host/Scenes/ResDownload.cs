using UnityEngine;

namespace Host.Scenes
{
	// The resource-update scene (a choice at start): MbResDownload checks the download address, fetches
	// what changed and goes on to Login01. It shows its state with OnGUI labels. The UC SDK's callback object.
	public static class ResDownload
	{
		public const string Name = "ResDownload";

		public static void Build(string downloadAddress)
		{
			SceneKit.SdkCallback();
			MbResDownload download = SceneKit.Root("ResDownload").AddComponent<MbResDownload>();
			// Never the address written in the code: the option's, else this machine.
			download.DownloadAddress = downloadAddress ?? "http://127.0.0.1/publisher/";
			SceneKit.Finish();
		}
	}
}
