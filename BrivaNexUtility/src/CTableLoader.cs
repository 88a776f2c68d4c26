/*
 * Loads the queued tables from StreamingAssets/Table/<name>.csv, one table a frame, then calls
 * back. A CSV file is a header row of template field names, then one row a template; fields are
 * comma separated and may be quoted ("" inside quotes is a quote). A table that can't be read or
 * parsed is logged and the load stops without calling back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace BrivaNex.Utility
{
	public class CTableLoader : MonoBehaviour
	{
		private List<CTableBase> m_LoadTables = new List<CTableBase>();

		public void ResetLoad()
		{
			m_LoadTables.Clear();
		}

		public void AddLoadTable(CTableBase table)
		{
			if (table != null && !m_LoadTables.Contains(table))
			{
				m_LoadTables.Add(table);
			}
		}

		public void StartLoad(Action callback)
		{
			StartCoroutine(_LoadTables(new List<CTableBase>(m_LoadTables), callback));
		}

		private IEnumerator _LoadTables(List<CTableBase> tables, Action callback)
		{
			foreach (CTableBase table in tables)
			{
				yield return null;

				string path = Application.streamingAssetsPath + "/Table/" + table.FileName;
				string text = null;
				if (path.Contains("://"))
				{
					WWW www = new WWW(path);
					yield return www;
					if (string.IsNullOrEmpty(www.error)) text = www.text;
				}
				else if (File.Exists(path))
				{
					text = File.ReadAllText(path);
				}
				if (text == null)
				{
					CDebugOut.LogError("<CTableLoader> can't read table " + path);
					yield break;
				}

				try
				{
					List<string[]> rows = _ParseCsv(text);
					string[] header = rows.Count > 0 ? rows[0] : new string[0];
					if (rows.Count > 0) rows.RemoveAt(0);
					table.Load(header, rows);
				}
				catch (Exception e)
				{
					CDebugOut.LogError("<CTableLoader> bad table " + path + " : " + e.Message);
					yield break;
				}
			}

			if (callback != null)
			{
				callback();
			}
		}

		// 解析csv: 逗号分隔, 引号里可以有逗号/换行, "" 是一个引号; 跳过空行
		private static List<string[]> _ParseCsv(string text)
		{
			List<string[]> rows = new List<string[]>();
			List<string> row = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			int i = (text.Length > 0 && text[0] == '\uFEFF') ? 1 : 0;
			for (; i < text.Length; ++i)
			{
				char c = text[i];
				if (quoted)
				{
					if (c != '"') field.Append(c);
					else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); ++i; }
					else quoted = false;
				}
				else if (c == '"') quoted = true;
				else if (c == ',') { row.Add(field.ToString()); field.Length = 0; }
				else if (c == '\n' || c == '\r')
				{
					if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') ++i;
					_EndRow(rows, row, field);
				}
				else field.Append(c);
			}
			_EndRow(rows, row, field);
			return rows;
		}

		private static void _EndRow(List<string[]> rows, List<string> row, StringBuilder field)
		{
			row.Add(field.ToString());
			field.Length = 0;
			if (row.Count > 1 || row[0].Trim().Length > 0)
			{
				rows.Add(row.ToArray());
			}
			row.Clear();
		}
	}
}
