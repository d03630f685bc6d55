// Stand-in for the game engine's scripting API (no engine on this machine): time, log, screen size and the device.
using System;

namespace UnityEngine
{
	public static class Time
	{
		// Kept in double so that many small steps add up without drift.
		internal static double m_Time;
		internal static float m_DeltaTime;
		static float m_TimeScale = 1f;

		// Both already scaled by timeScale.
		public static float time => (float)m_Time;
		public static float deltaTime => m_DeltaTime;

		public static float timeScale
		{
			get => m_TimeScale;
			set => m_TimeScale = Math.Max(0f, value);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Out.WriteLine(message == null ? "Null" : message.ToString());
		}

		public static void LogWarning(object message)
		{
			Log("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 480;
	}

	public static class Handheld
	{
		// A device function: here it only says it was called.
		public static void Vibrate()
		{
			Debug.Log("Handheld.Vibrate");
		}
	}
}
