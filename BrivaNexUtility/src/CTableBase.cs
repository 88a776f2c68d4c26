/*
 * A data table that CTableLoader fills from StreamingAssets/Table/<FileName>: Load gets the header
 * row (template field names) and the data rows of the CSV file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace BrivaNex.Utility
{
	public abstract class CTableBase
	{
		public abstract string FileName { get; }

		public abstract void Load(string[] header, List<string[]> rows);

		// 把表格里的文字转成字段类型, 空格子给默认值
		protected static object _ConvertValue(string text, Type type)
		{
			text = (text == null) ? string.Empty : text.Trim();
			if (type == typeof(string))
			{
				return text;
			}
			if (text.Length == 0)
			{
				return type.IsValueType ? Activator.CreateInstance(type) : null;
			}
			if (type.IsEnum)
			{
				return Enum.Parse(type, text, true);
			}
			if (type == typeof(bool))
			{
				if (text == "1") return true;
				if (text == "0") return false;
				return bool.Parse(text);
			}
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}
	}
}
