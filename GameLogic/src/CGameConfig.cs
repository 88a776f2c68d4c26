/*
 * Answers queries into a JSON game-configuration object, loaded from Resources on first use and
 * addressed by slash-separated key paths. The typed getters wrap GetValue and return their own
 * result for a missing value.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;
using BrivaNex.Utility;
using CDebugOut = BrivaNex.Utility.CDebugOut;
using TalriTia.Utility;

public class CGameConfig : CSingleton<CGameConfig> {
	private bool m_bLoadGameConfig = false;
	private Dictionary<string, object> m_dicGameConfig;
	private static readonly string Config_FilePath		= "Config/GameConfig";

	public object GetValue(string keyValue) {
		// Loading is tried again on each call until one succeeds.
		if( !m_bLoadGameConfig && !_loadGameConfig() )
			return null;

		const char _divider = '/';

		// E.g. "Battle/Hero/Speed" reads top-level "Battle", then "Hero" inside it, then "Speed";
		// a missing key or a non-object step anywhere returns null.
		string [] keyArray	= keyValue.Split(_divider);
		if (keyArray.Length <= 0) {
			return null;
		}

		string key			= keyArray[0];
		object retObject;
		if (!m_dicGameConfig.TryGetValue(key, out retObject)) {
			return null;
		}

		for (int i = 1; i < keyArray.Length; ++i) {
			string keyItem				= keyArray[i];

			Dictionary<string, object> objectDic	= retObject as Dictionary<string, object>;
			if (objectDic == null) {
				return null;
			}

			if (!objectDic.TryGetValue(keyItem, out retObject)) {
				return null;
			}
		}

		return retObject;
	}

	public List<object> GetValueArray(string keyValue) {
		object oRetObj		= GetValue(keyValue);
		List<object> arrRetObj	= oRetObj as List<object>;
		return arrRetObj;
	}

	/// <summary>
	/// Gathers itemKey from each object in the array at keyValue, skipping objects that lack it. A
	/// missing array gives an empty list, but any element that is not an object makes the whole
	/// result null.
	/// </summary>
	public List<object> GetValueArray(string keyValue, string itemKey){
		List<object> arrRetSet	= new List<object>();

		List<object> arrRetObj	= GetValueArray(keyValue);
		if (arrRetObj == null) {
			return arrRetSet;
		}

		foreach (object arrayItem in arrRetObj) {
			Dictionary<string, object> dicScheme	= arrayItem as Dictionary<string, object>;
			if (dicScheme == null) {
				return null;
			}

			object objValue;
			if (dicScheme.TryGetValue(itemKey, out objValue)){
				arrRetSet.Add(objValue);
			}
		}
		
		return arrRetSet;
	}

	public string GetValueStr(string keyValue) {
		object retObject	= GetValue(keyValue);
		return retObject == null ? string.Empty : retObject.ToString();
	}

	public int GetValueInt(string keyValue){
		object retObject	= GetValue(keyValue);
		// Convert.ToInt32 accepts the numeric types MiniJSON produces and numeric strings; other
		// text throws.
		return retObject == null ? 0 : System.Convert.ToInt32(retObject);
	}

	private bool _loadGameConfig() {
		TextAsset configTextAsset	= Resources.Load(Config_FilePath, typeof(TextAsset)) as TextAsset;
		if (configTextAsset == null) {
			CDebugOut.LogError("加载Resoures/Table/GameConfig.txt文件失败");
			return false;
		}

		m_dicGameConfig		= Json.Deserialize(configTextAsset.text) as Dictionary<string, object>;
		if (m_dicGameConfig == null) {
			return false;
		}
		m_bLoadGameConfig	= true;

		return true;
	}
}
