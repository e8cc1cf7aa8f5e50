// Stand-in for the PlayerPrefsX helper (arrays in PlayerPrefs): a small working replacement written
// from its caller in src/ (PlayerPrefManager). An int array is kept as a comma-joined string.
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
	}

	// A missing key gives defaultSize copies of defaultValue.
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] values = new int[defaultSize];
			Array.Fill(values, defaultValue);
			return values;
		}
		string s = PlayerPrefs.GetString(key);
		return s.Length == 0 ? new int[0] : Array.ConvertAll(s.Split(','), int.Parse);
	}
}
