/*
 * Time text as the server and the data use it, e.g. "2014-02-16 12:38:59" (19 characters).
 * DateTime.MinValue is "0001-01-01 00:00:00" and reads back as MinValue; empty or unreadable text
 * reads as MinValue too.
 */
using System;
using System.Globalization;

public class CTimeUtil
{
	private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";

	public static string ToTimeString(DateTime time)
	{
		return time.ToString(TIME_FORMAT, CultureInfo.InvariantCulture);
	}

	public static DateTime ToDateTime(string text)
	{
		if (string.IsNullOrEmpty(text))
			return DateTime.MinValue;

		DateTime time;
		if (DateTime.TryParseExact(text.Trim(), TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
			return time;
		if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
			return time;

		return DateTime.MinValue;
	}
}
