using UnityEngine;

// 全屏播放视频 (路径相对 StreamingAssets), 交给 Handheld 播放
public class MbMoviePlayer : CMonoSingleton<MbMoviePlayer>
{
	// 与 FullScreenMovieControlMode 对应
	public enum EMovieControlMode
	{
		Hidden,
		CancelOnInput,
	}

	public void PlayMovie(string path, Color bgColor, EMovieControlMode mode)
	{
		FullScreenMovieControlMode ctrlMode = mode == EMovieControlMode.Hidden ? FullScreenMovieControlMode.Hidden : FullScreenMovieControlMode.CancelOnInput;
		Handheld.PlayFullScreenMovie(path, bgColor, ctrlMode);
	}
}
