// Stand-in for the Unity engine's WWW: reads a local file path (or file:// URL) or fetches an http(s) URL
// with HttpClient on a background task. Poll isDone or yield it in a coroutine.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool m_done;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			Task.Run(() => _fetch(url, postData));
		}

		public string url { get; private set; }
		public bool isDone { get { return m_done; } }
		public string error { get { return m_done ? m_error : null; } }
		public byte[] bytes { get { return m_done ? m_bytes : new byte[0]; } }
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}
		// A bundle file here is a prefab layout (as in Resources); the bundle holds that one template, by its name.
		public AssetBundle assetBundle
		{
			get
			{
				if (m_bundle != null || !m_done || m_error != null) return m_bundle;
				GameObject go = PrefabLoader.Parse(text, Path.GetFileNameWithoutExtension(url), url);
				if (go == null) return null;
				m_bundle = new AssetBundle { name = go.name };
				m_bundle._Add(go.name, go);
				return m_bundle;
			}
		}
		AssetBundle m_bundle;

		public void Dispose() { }

		async Task _fetch(string url, byte[] postData)
		{
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					HttpResponseMessage resp = postData != null
						? await s_http.PostAsync(url, new ByteArrayContent(postData)).ConfigureAwait(false)
						: await s_http.GetAsync(url).ConfigureAwait(false);
					m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
				else
				{
					string path = url;
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) path = new Uri(url).LocalPath;
					else if (url.Contains("://")) path = url.Substring(url.IndexOf("://") + 3);
					m_bytes = File.ReadAllBytes(path);
				}
			}
			catch (Exception e)
			{
				m_error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + url : e.Message;
				m_bytes = new byte[0];
			}
			m_done = true;
		}
	}
}
