// Stand-in for the game engine's scripting API (no engine on this machine): loading prefabs and text files by path.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		// A prefab registered with Host.RegisterPrefab, else Resources/<path>.txt beside the program, else null.
		public static Object Load(string path)
		{
			Object prefab = Host.FindPrefab(path);
			if(prefab != null)
			{
				return prefab;
			}
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if(!File.Exists(file))
			{
				return null;
			}
			TextAsset asset = new TextAsset(File.ReadAllText(file));
			asset.name = path.Substring(path.LastIndexOf('/') + 1);
			return asset;
		}
	}
}
