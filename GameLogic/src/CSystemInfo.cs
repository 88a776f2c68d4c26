/*
 * Writes the device's identifier, type, OS, memory size, GPU name and processor details to the
 * Unity log at Start, and Print can be called again at any time.
 */
using UnityEngine;

public class CSystemInfo : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Print();
	}
	
	// Update is called once per frame
	void Update ()
	{
                
	}

	public void Print()
	{
		Debug.Log("deviceUniqueIdentifier = " + SystemInfo.deviceUniqueIdentifier);
		Debug.Log("deviceType = " + SystemInfo.deviceType);
		Debug.Log("operatingSystem = " + SystemInfo.operatingSystem);
		// Unity reports systemMemorySize in megabytes.
		Debug.Log("systemMemorySize = " + SystemInfo.systemMemorySize);
		Debug.Log("graphicsDeviceName = " + SystemInfo.graphicsDeviceName);
		Debug.Log("processorType = " + SystemInfo.processorType);
		Debug.Log("processorCount = " + SystemInfo.processorCount);
	}
}
