/*
 * Represents a moment as whole milliseconds since a fixed reference moment in local time, with
 * offsetting, conversion and ordering comparisons. The copy constructor gives an independent
 * value.
 */
using System;

public class CRealTime
{
	private Int64 m_milliseconds;
	public CRealTime(int delay = 0){
		Now();
		DelayMilliseconds(delay);
	}
	//复制CRealTime
	public CRealTime(CRealTime ct) {
		this.m_milliseconds		= ct.m_milliseconds;
	}
	public void Now() {
		DateTime reckon			= new DateTime(2001, 1, 1);
		DateTime nowTime		= DateTime.Now;
		// Using local DateTime.Now means clock or daylight-saving changes shift readings; the cast
		// drops fractional milliseconds.
		TimeSpan span			= nowTime.Subtract(reckon);
		m_milliseconds			= (Int64)span.TotalMilliseconds;
	}
	public Int64 GetMilliseconds () {
		return m_milliseconds;
	}
	public Int64 GetSeconds() {
		return m_milliseconds / 1000;
	}
	public void DelayMilliseconds(int delay) {
		this.m_milliseconds		+= delay;
	}
	/// <summary>
	/// Only ordering operators are defined, so == still compares references.
	/// </summary>
	public static bool operator <(CRealTime ct1, CRealTime ct2) {
		return ct1.m_milliseconds < ct2.m_milliseconds;
	}
	public static bool operator <=(CRealTime ct1, CRealTime ct2) {
		return ct1.m_milliseconds <= ct2.m_milliseconds;
	}
	public static bool operator >(CRealTime ct1, CRealTime ct2) {
		return ct1.m_milliseconds > ct2.m_milliseconds;
	}
	public static bool operator >=(CRealTime ct1, CRealTime ct2) {
		return ct1.m_milliseconds >= ct2.m_milliseconds;
	}
}
