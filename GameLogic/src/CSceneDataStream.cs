/*
 * Moves scene layout data between an editor hierarchy, JSON text and a protobuf blob. Export walks
 * every MbPlant and MbStone under a sphere object, gives each an editor instance ID, and writes a
 * JSON document with "version", "name" and a "SceneObjects" object holding "Plants" and "Stones"
 * arrays. Import parses that JSON, picks a reader by "version", rebuilds each entry as a
 * CSceneObject, serializes the list with protobuf and stores it Base64-encoded in the scene
 * entity. Area IDs are looked up through the CSphereArea singleton, which export initializes on
 * demand.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Globalization;
using ProtoBuf;
using PTBuf;

public class CSceneDataStream
{
	/// <summary>
	/// Written into every export and matched by the single case in ImportDataStream_S, so raising
	/// it without adding a matching case makes new files fail to import.
	/// </summary>
	static int SCENE_DATA_VERSION = 1;

	/// <summary>
	/// Reads the whole file as text and delegates; returns false for any version other than 1,
	/// leaving ptEntityScene unchanged in that case.
	/// </summary>
	public static bool ImportDataStream(string filepath, ref CEntityScene ptEntityScene)
	{
		StreamReader strmReader = File.OpenText(filepath);
		string input_line = strmReader.ReadToEnd();
		strmReader.Close();
		return ImportDataStream_S(input_line, ref ptEntityScene);
	}

	public static bool ImportDataStream_S(string strLine, ref CEntityScene ptEntityScene)
	{
		LitJson.JsonData js = LitJson.JsonMapper.ToObject(strLine);
		int version = (int)js ["version"];
		// Only version 1 has a reader; every other value falls through to return false.
		switch (version)
		{
		case 1:
			return _importSceneStream_V1(js, ref ptEntityScene);
		default:
			break;
		}

		return false;
	}

	/// <summary>
	/// A path containing "://" is fetched with WWW and the loop polls isDone until the download
	/// finishes, so the call returns only with the complete text; other paths are read as local
	/// files. The text is returned unparsed, ready for ImportDataStream_S.
	/// </summary>
	public static string LoadDataStream(string filepath)
	{
		string dataStrm = string.Empty;
		if (filepath.Contains("://"))
		{
			Debug.Log("What am i looking at!!!!!!!! : " + filepath);
			WWW www = new WWW(filepath);
			while (!www.isDone)
			{
			}

			dataStrm = www.text;
			Debug.Log("do i read file correct?? : "+dataStrm.Length);
		}
		else
		{
		    StreamReader strmReader = File.OpenText(filepath);
		    dataStrm = strmReader.ReadToEnd();
		    strmReader.Close();
		}

		return dataStrm;
	}

	/// <summary>
	/// With clear set, every object is renumbered from 1, plants first and then stones: three
	/// plants and two stones get IDs 1..3 and 4..5. Without clear, existing IDs are kept and only
	/// objects whose ID is 0 get new ones after the current maximum: IDs 3 and 7 plus one 0 turn
	/// the 0 into 8.
	/// </summary>
	public static void ExportDataStream_V1(string filename, string scenename, GameObject sphereObj, bool clear)
	{
		// This pass only logs warnings; export goes on regardless of what it finds.
		_preExportDataStream(sphereObj);

		// 创建文件
		string filedir = Path.GetDirectoryName(filename);
		if(!Directory.Exists(filedir))
		{
			Directory.CreateDirectory(filedir);
		}

		FileInfo fileInfo = new FileInfo(filename);
		// Any existing file is deleted first, so the output always replaces it rather than
		// appending.
		if( File.Exists(filename))
		{
			File.Delete(filename);
		}

		StreamWriter strmWriter = fileInfo.CreateText();


		// 框架数据
		StringBuilder sb = new StringBuilder();
		LitJson.JsonWriter writer = new LitJson.JsonWriter(sb);
		
		// Numbering continues from the highest ID present, so IDs already in the scene are not
		// reused.
		int maxInstantID = clear ? 0 : _getMaxInstantID(sphereObj);

		// 整体数据
		writer.WriteObjectStart();
		writer.WritePropertyName("version");
		writer.Write(SCENE_DATA_VERSION);
		writer.WritePropertyName("name");
		writer.Write(scenename);

		// 场景物件部分
		writer.WritePropertyName("SceneObjects");
		writer.WriteObjectStart();

		// 植物部分
		writer.WritePropertyName("Plants");
		writer.WriteArrayStart();
		// GetComponentsInChildren without includeInactive skips inactive objects, so they are
		// neither numbered nor exported, and the order returned decides the numbering under clear.
		MbPlant[] listPlants = sphereObj.GetComponentsInChildren<MbPlant>();
		foreach (MbPlant plant in listPlants)
		{
			if(clear)
			{
				// The new ID is written back onto the component, so exporting also changes the
				// scene objects themselves.
				plant.EditorInstanceID = ++maxInstantID;
			}
			else if(plant.EditorInstanceID == 0)
			{
				plant.EditorInstanceID = ++maxInstantID;
			}

			// Plants and stones both pass type 1 here, so the array an entry sits in is what
			// separates them in the file.
			_writeObjectData(writer, plant.name, plant.EditorInstanceID, plant.EditorTemplateID, 1,
			                      _GetAreaID(plant.transform.position), plant.transform.position,
						          plant.transform.rotation, plant.transform.localScale);
		}
		writer.WriteArrayEnd();
		writer.WritePropertyName("Plants Count");
		// The count follows the array; import iterates the array itself and does not read this
		// property.
		writer.Write(listPlants.Length);

		// 石头部分
		writer.WritePropertyName("Stones");
		writer.WriteArrayStart();
		MbStone[] listStones = sphereObj.GetComponentsInChildren<MbStone>();
		foreach(MbStone stone in listStones)
		{
			if(clear)
			{
				stone.EditorInstanceID = ++maxInstantID;
			}
			else if(stone.EditorInstanceID == 0)
			{
				stone.EditorInstanceID = ++maxInstantID;
			}

			_writeObjectData(writer, stone.name, stone.EditorInstanceID, stone.EditorTemplateID, 1,
			                      _GetAreaID(stone.transform.position), stone.transform.position,
			                      stone.transform.rotation, stone.transform.localScale);
		}
		writer.WriteArrayEnd();
		writer.WritePropertyName("Stones Count");
		writer.Write(listStones.Length);

		writer.WriteObjectEnd();
		writer.WriteObjectEnd();


		// The whole JSON text is built in memory and written in one call.
		strmWriter.WriteLine(sb.ToString());
		strmWriter.Close();
		strmWriter.Dispose();
		if(clear)
		{
			Debug.Log("Rebuild Scene Data To : " + filename);
		}
		else
		{
			Debug.Log("Build Scene Data To : " + filename);
		}
	}

	/// <summary>
	/// Each entry gets a fresh InstID from CSceneSystem.GeneratorSceneInstID rather than the file's
	/// "id", and keeps the template, area and type stored in the file without recomputing them.
	/// StartTime is set from DateTime.MinValue for every object. Plants are added before stones, so
	/// the list order follows the file's arrays.
	/// </summary>
	static bool _importSceneStream_V1(LitJson.JsonData jd, ref CEntityScene ptEntityScene)
	{
		string strName = (string)jd ["name"];
		LitJson.JsonData jdSceneObjects = jd ["SceneObjects"];

		CSceneObjectList ptsceneObjList = new CSceneObjectList ();

		// 植物列表 Json数据
		LitJson.JsonData jdPlantList = jdSceneObjects ["Plants"];
		for(int i = 0; i < jdPlantList.Count; ++i)
		{
			// 初始化
			string strName1;
			int objID1;
			int tmplID1;
			int type1;
			int areaid1;
			Vector3 position1;
			Vector3 rotation1;
			Vector3 localScale1;

			// 读取编辑器中数据
			_readObjectData(jdPlantList[i],
			                     out strName1,
			                     out objID1,
			                     out tmplID1,
			                     out type1,
			                     out areaid1,
			                     out position1,
			                     out rotation1,
			                     out localScale1);

			// 赋值设定
			CSceneObject ptSceneObj = new CSceneObject ();
			ptSceneObj.InstID = CSceneSystem.GeneratorSceneInstID();
			// These casts are unchecked: an areaid of -1 in the file becomes 4294967295 as a uint.
			ptSceneObj.TmplID = (uint)tmplID1;
			ptSceneObj.AreaID = (uint)areaid1;
			ptSceneObj.ObjType = (ESceneObjType)type1;
			ptSceneObj.PositionX = position1.x;
			ptSceneObj.PositionY = position1.y;
			ptSceneObj.PositionZ = position1.z;
			ptSceneObj.RotationX = rotation1.x;
			ptSceneObj.RotationY = rotation1.y;
			ptSceneObj.RotationZ = rotation1.z;
			ptSceneObj.ScaleX = localScale1.x;
			ptSceneObj.ScaleY = localScale1.y;
			ptSceneObj.ScaleZ = localScale1.z;
			ptSceneObj.StartTime = CTimeUtil.ToTimeString(System.DateTime.MinValue);

			// 添加到列表中
			ptsceneObjList.Objects.Add (ptSceneObj);
		}

		// Same conversion as the plant loop, applied to the "Stones" array.
		LitJson.JsonData jdStoneLIst = jdSceneObjects ["Stones"];
		for (int i = 0; i < jdStoneLIst.Count; ++i)
		{
			// 初始化
			string strName1;
			int objID1;
			int tmplID1;
			int type1;
			int areaid1;
			Vector3 position1;
			Vector3 rotation1;
			Vector3 localScale1;
			
			// 读取编辑器中数据
			_readObjectData(jdStoneLIst[i],
			                     out strName1,
			                     out objID1,
			                     out tmplID1,
			                     out type1,
			                     out areaid1,
			                     out position1,
			                     out rotation1,
			                     out localScale1);
			
			// 赋值设定
			CSceneObject ptSceneObj = new CSceneObject ();
			ptSceneObj.InstID = CSceneSystem.GeneratorSceneInstID();
			ptSceneObj.TmplID = (uint)tmplID1;
			ptSceneObj.AreaID = (uint)areaid1;
			ptSceneObj.ObjType = (ESceneObjType)type1;
			ptSceneObj.PositionX = position1.x;
			ptSceneObj.PositionY = position1.y;
			ptSceneObj.PositionZ = position1.z;
			ptSceneObj.RotationX = rotation1.x;
			ptSceneObj.RotationY = rotation1.y;
			ptSceneObj.RotationZ = rotation1.z;
			ptSceneObj.ScaleX = localScale1.x;
			ptSceneObj.ScaleY = localScale1.y;
			ptSceneObj.ScaleZ = localScale1.z;
			ptSceneObj.StartTime = CTimeUtil.ToTimeString(System.DateTime.MinValue); 
			
			// 添加到列表中
			ptsceneObjList.Objects.Add (ptSceneObj);
		}

		// 序列化场景
		System.IO.MemoryStream memStrm = new System.IO.MemoryStream();
		// The serialized list is Base64-encoded so the binary data fits the string field
		// AreaList01.
		ProtoBuf.Serializer.Serialize<CSceneObjectList>(memStrm, ptsceneObjList);
				
		// 赋值给场景数据
		ptEntityScene.AreaList01 = System.Convert.ToBase64String(memStrm.ToArray());

		return true;
	}

	/// <summary>
	/// A template ID of 0 only logs a warning; the object is still written. Each vector is written
	/// as a one-element array holding an object of x, y, z strings in fixed five-decimal
	/// invariant-culture form, e.g. 1.5f becomes "1.50000" with a '.' separator on any locale.
	/// Rotation is stored as Euler angles in degrees. _readObjectData depends on this exact layout.
	/// </summary>
	static void _writeObjectData(LitJson.JsonWriter writer, string name, int objectID, int tmplID, int type, int areaid,
	                              Vector3 position, Quaternion rotation, Vector3 localScale)
	{
		if(tmplID == 0)
		{
			Debug.LogWarning(string.Format("GameObject[\"{0}\"] doesn't have \"EditorTemplateID\"", name));
		}

		writer.WriteObjectStart();
		writer.WritePropertyName("name");
		writer.Write(name);
		writer.WritePropertyName("id");
		writer.Write(objectID);
		writer.WritePropertyName("templateid");
		writer.Write(tmplID);
		writer.WritePropertyName("type");
		writer.Write(type);
		// 区域ID
		writer.WritePropertyName("areaid");
		writer.Write(areaid);
		// 物体的世界坐标
		writer.WritePropertyName("position");
		writer.WriteArrayStart();
		writer.WriteObjectStart();
		writer.WritePropertyName("x");
		writer.Write(position.x.ToString("F5", CultureInfo.InvariantCulture));
		writer.WritePropertyName("y");
		writer.Write(position.y.ToString("F5", CultureInfo.InvariantCulture));
		writer.WritePropertyName("z");
		writer.Write(position.z.ToString("F5", CultureInfo.InvariantCulture));
		writer.WriteObjectEnd();
		writer.WriteArrayEnd();
		// 旋转
		writer.WritePropertyName("rotation");
		writer.WriteArrayStart();
		writer.WriteObjectStart();
		writer.WritePropertyName("x");
		writer.Write(rotation.eulerAngles.x.ToString("F5", CultureInfo.InvariantCulture));
		writer.WritePropertyName("y");
		writer.Write(rotation.eulerAngles.y.ToString("F5", CultureInfo.InvariantCulture));
		writer.WritePropertyName("z");
		writer.Write(rotation.eulerAngles.z.ToString("F5", CultureInfo.InvariantCulture));
		writer.WriteObjectEnd();
		writer.WriteArrayEnd();
		// 缩放
		writer.WritePropertyName("scale");
		writer.WriteArrayStart();
		writer.WriteObjectStart();
		writer.WritePropertyName("x");
		writer.Write(localScale.x.ToString("F5", CultureInfo.InvariantCulture));
		writer.WritePropertyName("y");
		writer.Write(localScale.y.ToString("F5", CultureInfo.InvariantCulture));
		writer.WritePropertyName("z");
		writer.Write(localScale.z.ToString("F5", CultureInfo.InvariantCulture));
		writer.WriteObjectEnd();
		writer.WriteArrayEnd();
		writer.WriteObjectEnd();
	}

	/// <summary>
	/// Reads element [0] of each vector array and parses the strings with the invariant culture,
	/// matching _writeObjectData; a value that is not a number string makes float.Parse throw.
	/// Values come back rounded to five decimals, and rotation stays in Euler degrees, not a
	/// quaternion.
	/// </summary>
	static void _readObjectData(LitJson.JsonData reader, out string name, out int objectID, out int tmplID, out int type, out int areaID,
	                           out Vector3 position, out Vector3 rotation, out Vector3 localScale)
	{
		name = (string)reader ["name"];
		objectID = (int)reader ["id"];
		tmplID = (int)reader ["templateid"];
		type = (int)reader ["type"];
		areaID = (int)reader ["areaid"];
		position = Vector3.zero;
		rotation = Vector3.zero;
		localScale = Vector3.zero;
		
		LitJson.JsonData ldPos = reader ["position"];
		LitJson.JsonData ldRot = reader ["rotation"];
		LitJson.JsonData ldScl = reader ["scale"];
	
		position.x = float.Parse((string)ldPos [0] ["x"], CultureInfo.InvariantCulture);
		position.y = float.Parse((string)ldPos [0] ["y"], CultureInfo.InvariantCulture);
		position.z = float.Parse((string)ldPos [0] ["z"], CultureInfo.InvariantCulture);
		
		rotation.x = float.Parse((string)ldRot [0] ["x"], CultureInfo.InvariantCulture);
		rotation.y = float.Parse((string)ldRot [0] ["y"], CultureInfo.InvariantCulture);
		rotation.z = float.Parse((string)ldRot [0] ["z"], CultureInfo.InvariantCulture);
		
		localScale.x = float.Parse((string)ldScl [0] ["x"], CultureInfo.InvariantCulture);
		localScale.y = float.Parse((string)ldScl [0] ["y"], CultureInfo.InvariantCulture);
		localScale.z = float.Parse((string)ldScl [0] ["z"], CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Logs a warning for each MeshFilter in the hierarchy whose GameObject has neither MbPlant nor
	/// MbStone; such objects are left out of the export.
	/// </summary>
	static void _preExportDataStream(GameObject sphereObj)
	{
		MeshFilter[] objs = sphereObj.GetComponentsInChildren<MeshFilter>();
		foreach(MeshFilter obj in objs)
		{
			if(obj.gameObject.GetComponent<MbPlant>() != null)
			{
				continue;
			}
			else if(obj.gameObject.GetComponent<MbStone>() != null)
			{
				continue;
			}

			Debug.LogWarning(string.Format("GameObject[\"{0}\"] doesn't have either Component \"MbPlant\" or \"MbStone\" ", obj.gameObject.name));
		}
	}

	/// <summary>
	/// Takes the largest EditorInstanceID over all plants and stones, or 0 when there are none or
	/// all are 0.
	/// </summary>
	static int _getMaxInstantID(GameObject sphereObj)
	{
		int maxInstID = 0;
		MbPlant[] listPlants = sphereObj.GetComponentsInChildren<MbPlant>();
		foreach (MbPlant plant in listPlants)
		{
			maxInstID = Mathf.Max(plant.EditorInstanceID, maxInstID);
		}
		MbStone[] listStones = sphereObj.GetComponentsInChildren<MbStone>();
		foreach(MbStone stone in listStones)
		{
			maxInstID = Mathf.Max(stone.EditorInstanceID, maxInstID);
		}

		return maxInstID;
	}

	/// <summary>
	/// Initializes the CSphereArea singleton if needed so export works even when nothing has set it
	/// up yet; the sbyte triangle index is widened to int.
	/// </summary>
	static int _GetAreaID(Vector3 position)
	{
		if(!CSphereArea.Instance.IsInitialized())
		{
			CSphereArea.Instance.Initialize();
		}

		return CSphereArea.Instance.GetTriangleIndex(position);
	}
}
