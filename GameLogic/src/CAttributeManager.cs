/*
 * Maps integer keys to integer attribute values from a JSON table in Resources, parsed on the
 * first Get and then kept in static fields.
 */
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;

public class CAttributeManager
{
	private static Object m_TextAsset;
	private static Dictionary<string, object> m_TextDic;
	private static string m_AttributeIdPath = "Table/AttributeId";
	
	
	public static int Get(int key)
	{
		// A reload is tried only while the asset is missing. An asset that loads but isn't a JSON
		// object makes every Get return 0, as an unknown key does.
		if(m_TextAsset == null)
		{
			if(!_InitializeText())
			{
				Debug.LogError("can't load AttributeId.txt");
				return 0;
			}
		}
		
		if(m_TextDic != null && m_TextDic.ContainsKey(key.ToString()))
		{
			return System.Convert.ToInt32(m_TextDic[key.ToString()]);
		}
		
		return 0;
		
	}
	
	private static bool _InitializeText()
	{
		m_TextAsset = Resources.Load(m_AttributeIdPath, typeof(TextAsset)) as TextAsset;
		if(m_TextAsset != null)
		{
			m_TextDic = Json.Deserialize(((TextAsset)m_TextAsset).text) as Dictionary<string, object>;
		}
		return m_TextDic!=null;
	}

}
