/*
 * Scene switching through the loading scene. AsncyLoadScene keeps the target scene and loads the
 * loading scene; there the loading scene's component calls _LoadScene when it is ready, which loads
 * the target asynchronously and feeds the progress (0..100) and the tip to m_LoadingUpdate.
 */
using System.Collections;
using UnityEngine;

namespace BrivaNex.Utility
{
	public class CLoadingScene : MonoBehaviour
	{
		private const string LOADING_SCENE_NAME = "Loading01";

		private static string s_TargetSceneName = string.Empty;
		private static string s_LoadingSceneBg = string.Empty;
		private static string s_LoadingTip = string.Empty;

		public string m_LoadingSceneName = LOADING_SCENE_NAME;
		public string m_LoadingSceneBg = string.Empty;
		public CLoadingUpdate m_LoadingUpdate = null;

		// 记住目标场景, 先进入Loading场景
		public static void AsncyLoadScene(string sceneName, string loadingBg, string loadingTip)
		{
			s_TargetSceneName = sceneName;
			s_LoadingSceneBg = (loadingBg == null) ? string.Empty : loadingBg;
			s_LoadingTip = (loadingTip == null) ? string.Empty : loadingTip;
			Application.LoadLevel(LOADING_SCENE_NAME);
		}

		protected void Awake()
		{
			if (s_LoadingSceneBg != string.Empty)
			{
				m_LoadingSceneBg = s_LoadingSceneBg;
			}
		}

		protected void _LoadScene()
		{
			if (string.IsNullOrEmpty(s_TargetSceneName))
			{
				CDebugOut.LogError("<CLoadingScene> no target scene to load");
				return;
			}
			StartCoroutine(_LoadSceneAsync(s_TargetSceneName));
		}

		private IEnumerator _LoadSceneAsync(string sceneName)
		{
			_UpdateLoading(s_LoadingTip, 0);

			AsyncOperation op = Application.LoadLevelAsync(sceneName);
			if (op == null) yield break;
			op.allowSceneActivation = false;
			// 不激活时进度停在0.9
			while (op.progress < 0.9f)
			{
				_UpdateLoading(null, (int)(op.progress * 100));
				yield return null;
			}

			_UpdateLoading(null, 100);
			yield return null;
			op.allowSceneActivation = true;
		}

		private void _UpdateLoading(string tip, int value)
		{
			if (m_LoadingUpdate == null) return;
			if (!string.IsNullOrEmpty(tip)) m_LoadingUpdate.UpdateLoadingTip(tip);
			m_LoadingUpdate.UpdateLoadingValue(value);
		}
	}
}
