/*
 * Base of the data tables: T is the table class itself (for Instance), TKey the type of the first
 * column, TTmpl the row template whose public fields are filled by column name. The file name
 * comes from the class name: CItemTable reads Item.csv.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BrivaNex.Utility
{
	public class CTable<T, TKey, TTmpl> : CTableBase
		where T : CTable<T, TKey, TTmpl>, new()
		where TTmpl : class, new()
	{
		private static T m_instance;
		public static T Instance
		{
			get
			{
				if (m_instance == null)
				{
					m_instance = new T();
				}
				return m_instance;
			}
		}

		private Dictionary<TKey, TTmpl> m_Tmpls = new Dictionary<TKey, TTmpl>();
		public Dictionary<TKey, TTmpl> Tmpls
		{
			get { return m_Tmpls; }
		}

		public TTmpl GetTmpl(TKey key)
		{
			TTmpl tmpl;
			m_Tmpls.TryGetValue(key, out tmpl);
			return tmpl;
		}

		public override string FileName
		{
			get
			{
				string name = typeof(T).Name;
				if (name.StartsWith("C")) name = name.Substring(1);
				if (name.EndsWith("Table")) name = name.Substring(0, name.Length - "Table".Length);
				return name + ".csv";
			}
		}

		// 第一列是主键, 其它列按名字填进模板的公共字段
		public override void Load(string[] header, List<string[]> rows)
		{
			FieldInfo[] fields = new FieldInfo[header.Length];
			for (int i = 0; i < header.Length; ++i)
			{
				fields[i] = typeof(TTmpl).GetField(header[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
			}

			m_Tmpls.Clear();
			foreach (string[] row in rows)
			{
				TTmpl tmpl = new TTmpl();
				for (int i = 0; i < fields.Length && i < row.Length; ++i)
				{
					if (fields[i] != null)
					{
						fields[i].SetValue(tmpl, _ConvertValue(row[i], fields[i].FieldType));
					}
				}
				TKey key = (TKey)_ConvertValue(row[0], typeof(TKey));
				m_Tmpls[key] = tmpl;
			}
		}
	}
}
