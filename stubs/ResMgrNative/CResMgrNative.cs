// Stand-in for the ResMgrNative resource updater: keeps the resource groups of the game up to date with
// a download server. Nothing runs on its own: Update() (called every frame) moves the work on.
//
// Version list format (one per group, "resver.txt", UTF-8 text): one line per file,
//     <path in the group> <size in bytes> <MD5 of the content, hex>
// separated by spaces or tabs; empty lines and lines starting with '#' are skipped. Paths use '/'.
// The server holds <url><group>/resver.txt and <url><group>/<path>. The local copy of a group lives in
// Application.persistentDataPath/<group>/ (the list and the downloaded files); before the first update
// the list shipped in Application.streamingAssetsPath/<group>/resver.txt stands for it.
//
// BeginInit fetches the groups' server lists and reads the local ones, then calls onInit (with the
// error, or null). GetNeedDownloadRes gives the files whose server entry is missing locally or differs
// in size or hash. CResInfo.Download queues a file; at most maxTask downloads run at once; with checkHash
// a file whose MD5 differs from the list is refused. WaitForTaskFinish calls back once every queued
// download has ended. taskState counts the queued (taskCount) and downloaded (downloadCount) files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using CVersionInfoLocal;
using UnityEngine;

public class CResMgrNative
{
	const string VerFile = "resver.txt";

	static CResMgrNative s_instance;

	class DownTask
	{
		public CResInfo info;
		public Action<CResInfo, Exception> onDown;
		public bool updateVersion;
		public WWW www;
	}

	class LoadTask
	{
		public WWW www;
		public string tag;
		public Action<WWW, string> onLoad;
	}

	public readonly CResLogger logger = new CResLogger();
	public readonly CResTaskState taskState = new CResTaskState();

	internal string m_url = "";
	int m_maxTask = 1;
	bool m_checkHash;
	Action<Exception> m_onInit;
	readonly Dictionary<string, WWW> m_listLoads = new Dictionary<string, WWW>();
	readonly Dictionary<string, Dictionary<string, CResInfo>> m_remote = new Dictionary<string, Dictionary<string, CResInfo>>();
	readonly Dictionary<string, Dictionary<string, CResInfo>> m_local = new Dictionary<string, Dictionary<string, CResInfo>>();
	readonly List<DownTask> m_waiting = new List<DownTask>();
	readonly List<DownTask> m_running = new List<DownTask>();
	readonly List<LoadTask> m_loads = new List<LoadTask>();
	readonly List<Action> m_onTasksFinish = new List<Action>();

	// The most recently made updater (the one CSingleton<CResMgrNative> makes, when it is made first).
	public CResMgrNative()
	{
		s_instance = this;
	}

	public static CResMgrNative Instance
	{
		get
		{
			if (s_instance == null) new CResMgrNative();
			return s_instance;
		}
	}

	public void BeginInit(string url, Action<Exception> onInit, List<string> groups, int maxTask, bool checkHash)
	{
		m_url = url.EndsWith("/") ? url : url + "/";
		m_onInit = onInit;
		m_maxTask = Math.Max(1, maxTask);
		m_checkHash = checkHash;
		m_listLoads.Clear();
		foreach (string group in groups)
		{
			m_local[group] = _readLocalList(group);
			m_listLoads[group] = new WWW(m_url + group + "/" + VerFile);
			logger.Log(2, "fetching " + m_url + group + "/" + VerFile);
		}
		if (m_listLoads.Count == 0) _finishInit(null);
	}

	public void Update()
	{
		_updateInit();
		_updateDownloads();
		foreach (LoadTask t in m_loads.ToArray())
		{
			if (!t.www.isDone) continue;
			m_loads.Remove(t);
			t.onLoad(t.www, t.tag);
		}
	}

	void _updateInit()
	{
		if (m_listLoads.Count == 0) return;
		foreach (WWW www in m_listLoads.Values)
			if (!www.isDone) return;
		Exception err = null;
		foreach (KeyValuePair<string, WWW> kv in m_listLoads)
		{
			if (kv.Value.error != null)
			{
				err = new Exception("version list of " + kv.Key + " not loaded: " + kv.Value.error);
				break;
			}
			try { m_remote[kv.Key] = _parse(kv.Key, kv.Value.text); }
			catch (FormatException e) { err = e; break; }
		}
		m_listLoads.Clear();
		_finishInit(err);
	}

	void _finishInit(Exception err)
	{
		if (err != null) logger.LogError(err.Message);
		Action<Exception> cb = m_onInit;
		m_onInit = null;
		if (cb != null) cb(err);
	}

	// The server files of those groups that are missing locally or differ from the local copy.
	public List<CResInfo> GetNeedDownloadRes(List<string> groups)
	{
		List<CResInfo> res = new List<CResInfo>();
		foreach (string group in groups)
		{
			Dictionary<string, CResInfo> remote, local;
			if (!m_remote.TryGetValue(group, out remote)) continue;
			if (!m_local.TryGetValue(group, out local)) local = new Dictionary<string, CResInfo>();
			foreach (CResInfo r in remote.Values)
			{
				CResInfo l;
				if (!local.TryGetValue(r.name, out l) || l.size != r.size || !string.Equals(l.hash, r.hash, StringComparison.OrdinalIgnoreCase))
					res.Add(r);
			}
		}
		return res;
	}

	// The local copy of a file of the group, by its path (with or without extension); null when there is none.
	public CResInfo FindResInfo(string group, string name)
	{
		Dictionary<string, CResInfo> local;
		if (!m_local.TryGetValue(group, out local)) return null;
		CResInfo info;
		if (local.TryGetValue(name, out info)) return info;
		foreach (CResInfo i in local.Values)
			if (Path.ChangeExtension(i.name, null) == name) return i;
		return null;
	}

	// Calls onFinish once no download is queued or running (on the next Update when none is).
	public void WaitForTaskFinish(Action onFinish)
	{
		m_onTasksFinish.Add(onFinish);
	}

	public AssetBundle LoadFromStreamingAssetsImmediate(string path)
	{
		return _WaitBundle(new WWW(Path.Combine(Application.streamingAssetsPath, path)));
	}

	// Reads a StreamingAssets file on the next updates; onLoad gets the finished WWW and the tag.
	public void LoadFromStreamingAssets(string path, string tag, Action<WWW, string> onLoad)
	{
		_QueueLoad(new WWW(Path.Combine(Application.streamingAssetsPath, path)), tag, onLoad);
	}

	internal static AssetBundle _WaitBundle(WWW www)
	{
		while (!www.isDone) Thread.Sleep(1);
		return www.error == null ? www.assetBundle : null;
	}

	internal void _QueueLoad(WWW www, string tag, Action<WWW, string> onLoad)
	{
		LoadTask t = new LoadTask();
		t.www = www;
		t.tag = tag;
		t.onLoad = onLoad;
		m_loads.Add(t);
	}

	internal void _QueueDownload(CResInfo info, Action<CResInfo, Exception> onDown, bool updateVersion)
	{
		DownTask t = new DownTask();
		t.info = info;
		t.onDown = onDown;
		t.updateVersion = updateVersion;
		m_waiting.Add(t);
		taskState.taskCount++;
	}

	void _updateDownloads()
	{
		while (m_running.Count < m_maxTask && m_waiting.Count > 0)
		{
			DownTask t = m_waiting[0];
			m_waiting.RemoveAt(0);
			t.www = new WWW(t.info.remoteUrl);
			m_running.Add(t);
			logger.Log(3, "downloading " + t.info.remoteUrl);
		}
		foreach (DownTask t in m_running.ToArray())
		{
			if (!t.www.isDone) continue;
			m_running.Remove(t);
			Exception err = null;
			try { _store(t); }
			catch (Exception e) { err = e; }
			if (err == null) taskState.downloadCount++;
			else
			{
				taskState.errorCount++;
				logger.LogError(t.info.group + "/" + t.info.name + ": " + err.Message);
			}
			if (t.onDown != null) t.onDown(t.info, err);
		}
		if (m_waiting.Count == 0 && m_running.Count == 0 && m_onTasksFinish.Count > 0)
		{
			Action[] cbs = m_onTasksFinish.ToArray();
			m_onTasksFinish.Clear();
			foreach (Action cb in cbs) cb();
		}
	}

	// Writes a finished download into the local folder (after the hash check) and records it.
	void _store(DownTask t)
	{
		CResInfo info = t.info;
		if (t.www.error != null) throw new IOException(t.www.error);
		byte[] data = t.www.bytes;
		if (m_checkHash && !string.Equals(_md5(data), info.hash, StringComparison.OrdinalIgnoreCase))
			throw new InvalidDataException("hash differs from the version list");
		string path = Path.Combine(Application.persistentDataPath, info.group, info.name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, data);
		if (!t.updateVersion) return;
		Dictionary<string, CResInfo> local;
		if (!m_local.TryGetValue(info.group, out local)) m_local[info.group] = local = new Dictionary<string, CResInfo>();
		CResInfo rec = new CResInfo(info.group, info.name, data.Length, info.hash);
		rec.m_mgr = this;
		local[info.name] = rec;
		_writeLocalList(info.group, local);
	}

	static string _md5(byte[] data)
	{
		using (MD5 md5 = MD5.Create())
		{
			StringBuilder sb = new StringBuilder();
			foreach (byte b in md5.ComputeHash(data)) sb.Append(b.ToString("x2"));
			return sb.ToString();
		}
	}

	Dictionary<string, CResInfo> _parse(string group, string text)
	{
		Dictionary<string, CResInfo> res = new Dictionary<string, CResInfo>();
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim().TrimStart('\uFEFF');
			if (line.Length == 0 || line.StartsWith("#")) continue;
			string[] parts = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			int size;
			if (parts.Length != 3 || !int.TryParse(parts[1], out size))
				throw new FormatException("bad line in the version list of " + group + ": " + line);
			CResInfo info = new CResInfo(group, parts[0], size, parts[2]);
			info.m_mgr = this;
			res[info.name] = info;
		}
		return res;
	}

	Dictionary<string, CResInfo> _readLocalList(string group)
	{
		string persistent = Path.Combine(Application.persistentDataPath, group, VerFile);
		string shipped = Path.Combine(Application.streamingAssetsPath, group, VerFile);
		try
		{
			if (File.Exists(persistent)) return _parse(group, File.ReadAllText(persistent));
			if (File.Exists(shipped)) return _parse(group, File.ReadAllText(shipped));
		}
		catch (FormatException e)
		{
			logger.LogError(e.Message);
		}
		return new Dictionary<string, CResInfo>();
	}

	// Saves the group's local list; files still shipped in StreamingAssets stay listed (they are still there).
	void _writeLocalList(string group, Dictionary<string, CResInfo> local)
	{
		StringBuilder sb = new StringBuilder();
		foreach (CResInfo i in local.Values) sb.Append(i.name).Append(' ').Append(i.size).Append(' ').Append(i.hash).Append('\n');
		string path = Path.Combine(Application.persistentDataPath, group, VerFile);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, sb.ToString());
	}
}
