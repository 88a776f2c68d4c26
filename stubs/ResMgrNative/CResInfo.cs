// Stand-in for the ResMgrNative resource updater: one file of a resource group, as a version list names
// it (path in the group, size in bytes, MD5 of the content). Download fetches it from the server into
// the local folder; LoadAssetBundle reads the local copy as an AssetBundle.
using System;
using System.IO;
using UnityEngine;

namespace CVersionInfoLocal
{
	public class CResInfo
	{
		public readonly string group;
		public readonly string name;
		public int size;
		public string hash;

		internal CResMgrNative m_mgr;

		public CResInfo(string group, string name, int size, string hash)
		{
			this.group = group;
			this.name = name;
			this.size = size;
			this.hash = hash;
		}

		// Where the local copy of the file is: the downloaded one, else the one shipped in StreamingAssets.
		public string localPath
		{
			get
			{
				string downloaded = Path.Combine(Application.persistentDataPath, group, name);
				return File.Exists(downloaded) ? downloaded : Path.Combine(Application.streamingAssetsPath, group, name);
			}
		}

		public string remoteUrl { get { return m_mgr.m_url + group + "/" + name; } }

		// Queues the download of this file (see CResMgrNative.Update); onDown gets the file and the error,
		// or null. With updateVersion, the local version list records the new file.
		public void Download(Action<CResInfo, Exception> onDown, bool updateVersion)
		{
			m_mgr._QueueDownload(this, onDown, updateVersion);
		}

		public AssetBundle LoadAssetBundle()
		{
			return CResMgrNative._WaitBundle(new WWW(localPath));
		}

		// Reads the local copy on the next updates; onLoad gets the bundle (null on failure) and the file name.
		public void BeginLoadAssetBundle(Action<AssetBundle, string> onLoad)
		{
			m_mgr._QueueLoad(new WWW(localPath), name, (www, tag) => onLoad(www.error == null ? www.assetBundle : null, tag));
		}
	}
}
