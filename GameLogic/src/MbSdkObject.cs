/*
 * Starts the iOS platform SDK when running as an iPhone player, and logs any message passed to
 * SDKMsgInit.
 */
using UnityEngine;


public class MbSdkObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		if(Application.platform  == RuntimePlatform.IPhonePlayer)
		{
			CSDKToIOS.InitSDK ();
		}
	}

    void Update () {
	
	}


    void SDKMsgInit(string message)
    {
        Debug.Log("<MbSdkObject.SDKMsgInit> " + message);
    }
}
