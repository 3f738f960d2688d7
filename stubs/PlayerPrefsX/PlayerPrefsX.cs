/*
 * Replacement for the PlayerPrefsX array helper: stores arrays in UnityEngine.PlayerPrefs as one
 * string each. Ints are comma-separated; each string is written as its length, ':' and the string
 * itself, so any character survives. A missing key gives an empty array.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", System.Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture))));
	}

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		if (s == "") return new int[0];
		string[] parts = s.Split(',');
		int[] result = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++) result[i] = int.Parse(parts[i], CultureInfo.InvariantCulture);
		return result;
	}

	public static void SetStringArray(string key, string[] values)
	{
		StringBuilder sb = new StringBuilder();
		foreach (string v in values) sb.Append((v ?? "").Length).Append(':').Append(v);
		PlayerPrefs.SetString(key, sb.ToString());
	}

	public static string[] GetStringArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		List<string> result = new List<string>();
		int i = 0;
		while (i < s.Length)
		{
			int colon = s.IndexOf(':', i);
			int length = int.Parse(s.Substring(i, colon - i));
			result.Add(s.Substring(colon + 1, length));
			i = colon + 1 + length;
		}
		return result.ToArray();
	}
}
