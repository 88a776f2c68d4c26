using UnityEngine;

// 全屏播放视频 (路径相对 StreamingAssets); 引擎替身没有视频播放, 这里只记录播放请求
public class MbMoviePlayer : CMonoSingleton<MbMoviePlayer>
{
	// 与 Unity 的 FullScreenMovieControlMode 对应
	public enum EMovieControlMode
	{
		Hidden,
		CancelOnInput,
	}

	public void PlayMovie(string path, Color bgColor, EMovieControlMode mode)
	{
		Debug.Log(string.Format("<MbMoviePlayer.PlayMovie> {0} ({1})", path, mode));
	}
}
