// Stand-in for the game engine's scripting API (no engine on this machine): saved settings, kept in memory only.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return s_Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object value;
			return s_Values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_Values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object value;
			return s_Values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			s_Values[key] = value;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return s_Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			s_Values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			s_Values.Remove(key);
		}

		public static void DeleteAll()
		{
			s_Values.Clear();
		}

		// Nothing to write: the values live in memory.
		public static void Save()
		{
		}
	}
}
