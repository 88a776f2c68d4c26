/*
 * Returns translated strings for integer or string keys from a JSON table in Resources, parsed on
 * first use, and fills numbered placeholders from the extra arguments. A failed load or an unknown
 * key gives an empty string.
 */
using UnityEngine;
using MiniJSON;
using System.Collections.Generic;

public class CLanguageManager
{
	private static Object m_TextAsset;
	private static Dictionary<string, object> m_TextDic;
	private static string m_LanaguagePath = "Localization/Language";
	
	
	public static string Get(int key, params string[] vals)
	{
		if(m_TextAsset == null)
		{
			if(!_InitializeText())
			{
				Debug.LogError("can't load Lanaguage.txt");
				return string.Empty;
			}
		}
		
		if(m_TextDic != null && m_TextDic.ContainsKey(key.ToString()))
		{
			string strContect = m_TextDic[key.ToString()].ToString();
			// Argument i replaces every "<i>": "Lv <0> of <1>" with ("5","10") becomes "Lv 5 of
			// 10". Replacements run in order, so a "<1>" inside the value for <0> is replaced too;
			// unmatched placeholders stay as written.
			for(int i=0; i<vals.Length; ++i)
			{
				if(strContect.IndexOf("<"+i+">") != -1)
				{
					strContect = strContect.Replace("<"+i+">",vals[i]);
				}
			}
			return strContect;
		}
		
		return string.Empty;
		
	}
		
	public static string Get(string key, params string[] vals)
	{
		if(m_TextAsset == null)
		{
			if(!_InitializeText())
			{
				Debug.LogError("can't load Lanaguage.txt");
				return string.Empty;
			}
		}
		
		if(m_TextDic != null && m_TextDic.ContainsKey(key.ToString()))
		{
			string strContect = m_TextDic[key.ToString()].ToString();
			for(int i=0; i<vals.Length; ++i)
			{
				if(strContect.IndexOf("<"+i+">") != -1)
				{
					strContect = strContect.Replace("<"+i+">",vals[i]);
				}
			}
			return strContect;
		}
		
		return string.Empty;
		
	}

	
	private static bool _InitializeText()
	{
		m_TextAsset = Resources.Load(m_LanaguagePath, typeof(TextAsset)) as TextAsset;
		if(m_TextAsset != null)
		{
			m_TextDic = Json.Deserialize(((TextAsset)m_TextAsset).text) as Dictionary<string, object>;
		}
		return m_TextDic!=null;
	}

}
