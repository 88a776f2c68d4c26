/*
 * Draws two on-screen debug buttons. TakePhoto captures a screenshot under a fixed file name, logs
 * where it is expected under persistent data, and keeps that name. SavePhoto only logs.
 */
using UnityEngine;

public class MbSavePhoto : MonoBehaviour {
	private string _cptrAddr;
		
	void OnGUI(){
		if(GUILayout.Button("TakePhoto",GUILayout.Height(50),GUILayout.Width(200))){
			UnityEngine.Debug.Log("TakePhoto");
			string addr = "testpic";
			string readAddr = Application.persistentDataPath +"/"+ addr;
			UnityEngine.Debug.Log("cptr:"+ addr +", read:"+ readAddr);
			Application.CaptureScreenshot(addr);
			_cptrAddr = addr;
		}
		if(GUILayout.Button("SavePhoto!",GUILayout.Height(50),GUILayout.Width(200))){
			UnityEngine.Debug.Log("SavePhoto");
			UnityEngine.Debug.Log("这里是安卓设备^_^");
		}
		
	}
	
}
