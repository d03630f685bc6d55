// Stand-in for the game engine's scripting API (no engine on this machine): the immediate-mode GUI; nothing is drawn.
namespace UnityEngine
{
	public class GUIStyle
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color = Color.white;

		// Calls the window's function at once.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			func(id);
			return clientRect;
		}

		public static void BringWindowToFront(int windowID)
		{
		}

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}
}
