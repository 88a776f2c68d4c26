/*
 * Forwards calls to the Java methods Max, Vibrate and SaveImage on the current Android activity.
 * The activity is fetched from Unity's UnityPlayer class on first use and reused after that.
 */
using UnityEngine;
using TalriTia.Utility;

public class CNative : CSingleton<CNative> {
	private AndroidJavaObject m_activity;
	
	private AndroidJavaObject _GetCurrentActivity(){
		if(m_activity == null)
		{
			AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			m_activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}
		
		return m_activity;
	}
	
	public int Max(int a, int b){
		return _GetCurrentActivity().Call<int>("Max", a, b);
	}
	
	public void Vibrate(){
		_GetCurrentActivity().Call("Vibrate");
	}
	
	public void SaveImage(string fromFile){
		_GetCurrentActivity().Call("SaveImage",fromFile);
	}
}
