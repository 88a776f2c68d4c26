/*
 * Writes the device's identifier, type, OS, memory, GPU and CPU details to the Unity log at Start.
 * SetProtoBuf decodes a Base64 string into a protobuf CDeviceInfo message and logs its DeviceID.
 * Instance points at whichever component ran Awake last.
 */
using UnityEngine;
using System;
using System.IO;

using BrivaNex.Utility;

using PTBuf;
using ProtoBuf;


public class Belvanor_LS : MonoBehaviour
{
	private static Belvanor_LS m_instance = null;
	public static Belvanor_LS Instance
	{
		get
		{
			return m_instance;
		}
	}
	
	void Awake()
	{
		m_instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		Debug.Log("deviceUniqueIdentifier = " + SystemInfo.deviceUniqueIdentifier);
		Debug.Log("deviceType = " + SystemInfo.deviceType);
		Debug.Log("operatingSystem = " + SystemInfo.operatingSystem);
		Debug.Log("systemMemorySize = " + SystemInfo.systemMemorySize);
		Debug.Log("graphicsDeviceName = " + SystemInfo.graphicsDeviceName);
		Debug.Log("processorType = " + SystemInfo.processorType);
		Debug.Log("processorCount = " + SystemInfo.processorCount);
	}
	
	// Update is called once per frame
	void Update ()
	{
		                
	}

	/// <summary>
	/// strValue must be valid Base64, or FromBase64String throws a FormatException. The empty
	/// message created first is replaced by the deserialized one.
	/// </summary>
	public void SetProtoBuf(string strValue)
	{
		PTBuf.CDeviceInfo ptBuf = new PTBuf.CDeviceInfo();

		MemoryStream ms = new MemoryStream(System.Convert.FromBase64String(strValue));
		
		ptBuf = Serializer.Deserialize<PTBuf.CDeviceInfo>(ms);

		CDebugOut.Log(string.Format("ptBuf.DeviceID:{0}",ptBuf.DeviceID));
	}
}
