/*

 demo for protobuf-net

 */


using System;
using System.IO;

using UnityEngine;
using PTBuf;
using ProtoBuf;
using Message;

/// <summary>
/// A demo with two IMGUI buttons. One writes a sample CPerson to person.bin under StreamingAssets.
/// The other reads the file back through WWW in a coroutine and shows its ID and name.
/// </summary>
public class MbProtoBufTest : MonoBehaviour
{
	private CPerson inPerson;
	private string outputPath = string.Empty;
	private string info = string.Empty;
	private string erro = string.Empty;

	// Use this for initialization
	void Start ()
	{
		outputPath = Path.Combine(Application.streamingAssetsPath, "person.bin");

	}


	// Update is called once per frame
	void Update ()
	{
                
	}
	
	System.Collections.IEnumerator LoadFile(string filePath)
	{
		WWW www = new WWW(filePath);
		
		yield return www;
		if (www.error != null) { erro = www.error; yield break; }
		
		MemoryStream ms = new MemoryStream(www.bytes);
		inPerson = Serializer.Deserialize<CPerson>(ms);
		
		// Clearing erro means only the person label shows after a successful read.
		erro = string.Empty;
	}
	
	void OnGUI()
	{
		if(GUI.Button(new Rect(600,100,100,50), "输出")) 
		{
			CPerson person = new CPerson();
			person.ID = 1;
			person.Name = "First";
			person.Email = "Address";
			CResult result = null;
			result = new CResult();
			result.Title = "Title01";
			// Result is a repeated field, so both entries are written to the file.
			person.Result.Add(result);
			result = new CResult();
			result.Title = "Title02";
			person.Result.Add(result);
			//创建/打开文件
			using (var file = File.Create(outputPath)) 
			{
				Serializer.Serialize(file, person);
			}
		}
		
		if (GUI.Button(new Rect(200, 100, 100, 50), "反序列化1"))
		{
			// StartCoroutine runs the body only up to its first yield, so this block covers only
			// that part; LoadFile itself sets erro when the read fails.
			try
			{
				string filePath = outputPath;
				StartCoroutine(LoadFile(filePath));
			}
			catch (Exception e)
			{
				erro = e.Message;
			}
		}
		
		// A loaded person takes priority, and the path and error labels show only when nothing has
		// loaded.
		if (inPerson != null)
		{
			string messagePerson = string.Format("inPerson ID:{0}, Name:{1}", inPerson.ID, inPerson.Name);

			GUI.Label(new Rect(200, 200, 800, 50), messagePerson);
		}
		else if (!string.IsNullOrEmpty(erro))
		{
			GUI.Label(new Rect(200, 150, 800, 50), outputPath);
			GUI.Label(new Rect(200, 200, 800, 50), erro);
		}

		GUI.Label(new Rect(200, 250, 800, 50), info);
	}
}
