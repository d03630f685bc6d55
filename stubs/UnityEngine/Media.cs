// Stand-in for the game engine's scripting API (no engine on this machine): renderers, lights, particles, sound and assets; nothing is drawn or heard.
namespace UnityEngine
{
	public class Material : Object
	{
		public Material(string name)
		{
			this.name = name;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Light : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;
	}



	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;

		// True after Play until Stop.
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public class TextAsset : Object
	{
		public string text = "";

		public TextAsset(string text)
		{
			this.text = text;
		}
	}
}
