// Stand-in for an outside helper that keeps arrays in PlayerPrefs: each array is one string, its values joined by '|'.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
	const char Separator = '|';

	public static void SetIntArray(string key, int[] values)
	{
		string[] parts = new string[values.Length];
		for(int i = 0; i < values.Length; i++)
		{
			parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, string.Join(Separator, parts));
	}

	// A missing key gives an empty array; a value that is not a number reads as 0.
	public static int[] GetIntArray(string key)
	{
		string stored = PlayerPrefs.GetString(key, "");
		if(stored.Length == 0)
		{
			return new int[0];
		}
		string[] parts = stored.Split(Separator);
		int[] values = new int[parts.Length];
		for(int i = 0; i < parts.Length; i++)
		{
			int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]);
		}
		return values;
	}

	// Values must not contain '|' themselves.
	public static void SetStringArray(string key, string[] values)
	{
		PlayerPrefs.SetString(key, string.Join(Separator, values));
	}

	public static void SetBoolArray(string key, bool[] values)
	{
		PlayerPrefs.SetString(key, string.Join(Separator, Array.ConvertAll(values, v => v ? "1" : "0")));
	}
}
