// Stand-in for PlayerPrefsX (the community array-prefs script): int and string arrays kept in PlayerPrefs strings.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	public static int[] GetIntArray(string key)
	{
		string s = PlayerPrefs.GetString(key, "");
		return s.Length == 0 ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
			return GetIntArray(key);
		int[] values = new int[defaultSize];
		for (int i = 0; i < defaultSize; i++)
			values[i] = defaultValue;
		return values;
	}

	public static void SetStringArray(string key, string[] values)
	{
		PlayerPrefs.SetString(key, string.Join("|", values));
	}
}
