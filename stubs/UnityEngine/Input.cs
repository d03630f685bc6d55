// Stand-in for the game engine's scripting API (no engine on this machine): input, as set by the Host.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// There are only six keys here, numbered from 0, unlike Unity's KeyCode values.
	/// </summary>
	public enum KeyCode
	{
		W,
		S,
		K,
		L,
		UpArrow,
		DownArrow
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> m_KeysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> m_Axes = new Dictionary<string, float>();
		internal static Vector3 m_Acceleration;
		internal static Vector3 m_MousePosition;
		internal static bool m_MouseHeld;
		internal static bool m_MouseDown;
		internal static bool m_MouseUp;

		public static bool GetKeyDown(KeyCode key)
		{
			return m_KeysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return m_Axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static Vector3 acceleration => m_Acceleration;
		public static Vector3 mousePosition => m_MousePosition;

		/// <summary>
		/// Any button but 0 gives false here, unlike Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && m_MouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && m_MouseUp;

		internal static void Clear()
		{
			m_KeysDown.Clear();
			m_Axes.Clear();
			m_Acceleration = Vector3.zero;
			m_MousePosition = Vector3.zero;
			m_MouseHeld = false;
			m_MouseDown = false;
			m_MouseUp = false;
		}
	}
}
