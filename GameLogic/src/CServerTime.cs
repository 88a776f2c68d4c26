/*
 * Server clock: SetSystemTime keeps the difference between the server's time and the local clock,
 * and Now gives the local clock moved by that difference (the local time until the first sync).
 */
using System;

public class CServerTime
{
	private static TimeSpan m_offset = TimeSpan.Zero;

	public static DateTime Now()
	{
		return DateTime.Now + m_offset;
	}

	public static void SetSystemTime(DateTime serverTime)
	{
		m_offset = serverTime - DateTime.Now;
	}
}
