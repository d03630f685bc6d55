// Stand-in for the game engine's scripting API (no engine on this machine): saved settings, kept in memory only.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return m_Values.ContainsKey(key);
		}


		public static int GetInt(string key)
		{
			object value;
			return m_Values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			m_Values[key] = value;
		}

		public static string GetString(string key, string defaultValue)
		{
			object value;
			return m_Values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			m_Values[key] = value;
		}

		public static void DeleteAll()
		{
			m_Values.Clear();
		}
	}
}
