// Stand-in for the game engine's scripting API (no engine on this machine): input, as set by the Host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		W,
		A,
		S,
		D,
		K,
		L,
		UpArrow,
		DownArrow,
		LeftArrow,
		RightArrow,
		Space,
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		internal static Vector3 s_Acceleration;
		internal static Vector3 s_MousePosition;
		internal static bool s_MouseHeld;
		internal static bool s_MouseDown;
		internal static bool s_MouseUp;

		public static bool GetKeyDown(KeyCode key)
		{
			return s_KeysDown.Contains(key);
		}

		// Keys are only pressed for one frame here, so held equals pressed.
		public static bool GetKey(KeyCode key)
		{
			return s_KeysDown.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
		}

		public static Vector3 acceleration => s_Acceleration;
		public static Vector3 mousePosition => s_MousePosition;

		public static bool GetMouseButtonDown(int button) => button == 0 && s_MouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_MouseUp;
		public static bool GetMouseButton(int button) => button == 0 && s_MouseHeld;

		internal static void Clear()
		{
			s_KeysDown.Clear();
			s_Axes.Clear();
			s_Acceleration = Vector3.zero;
			s_MousePosition = Vector3.zero;
			s_MouseHeld = false;
			s_MouseDown = false;
			s_MouseUp = false;
		}
	}
}
