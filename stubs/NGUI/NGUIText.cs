// Stand-in for NGUI's NGUIText: the label markup helpers ([RRGGBB] color tags and [b]/[i]/[-] ... symbols).
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUIText
{
	static readonly Regex s_symbols = new Regex(@"\[(?:[0-9A-Fa-f]{6}|[0-9A-Fa-f]{8}|-|/?[biusc]|/?sub|/?sup|url=[^\]]*|/url)\]");

	// The color as six hex digits, RRGGBB.
	public static string EncodeColor(Color c)
	{
		return _byte(c.r) + _byte(c.g) + _byte(c.b);
	}

	static string _byte(float v) { return Mathf.Clamp(Mathf.RoundToInt(v * 255f), 0, 255).ToString("X2"); }

	// The text without its markup symbols.
	public static string StripSymbols(string text)
	{
		return text == null ? null : s_symbols.Replace(text, "");
	}
}
