using UnityEngine;

// 全屏播放视频 (路径相对 StreamingAssets), 交给引擎的 Handheld.PlayFullScreenMovie
public class MbMoviePlayer : CMonoSingleton<MbMoviePlayer>
{
	// 取值与 Unity 的 FullScreenMovieControlMode 相同
	public enum EMovieControlMode
	{
		Hidden = 3,
		CancelOnInput = 2,
	}

	public void PlayMovie(string path, Color bgColor, EMovieControlMode mode)
	{
		Handheld.PlayFullScreenMovie(path, bgColor, (FullScreenMovieControlMode)mode);
	}
}
