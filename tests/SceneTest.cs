using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from a reset world. The engine stand-in, like the engine, logs a script's
/// exception and goes on, so a test fails when anything was logged as an error.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected const float Dt = 1f / 60f;
	protected readonly StringWriter Log = new StringWriter();
	private readonly TextWriter m_OldOut = Console.Out;

	protected SceneTest()
	{
		Console.SetOut(Log);
		Host.Reset();
		GlobalVariables.GameShowShopType = ShowShopType.MainToShop;
	}

	public void Dispose()
	{
		Console.SetOut(m_OldOut);
		Assert.DoesNotContain("Error:", Log.ToString());
	}

	protected static void RunUntil(Func<bool> done)
	{
		for(int i = 0; i < 6000 && !done(); i++)
		{
			Host.Frame(Dt);
		}
		Assert.True(done());
	}

	protected static string Sound(GameScene game)
	{
		return game.Manager.GameAudioManager.GetComponent<AudioSource>().clip.name;
	}

	protected static bool Icon(GameScene game, PropType type)
	{
		return game.Manager.PropIcons[(int)type].activeSelf;
	}

	/// <summary>
	/// A press that moves by dy pixels before its release, as a finger's swipe.
	/// </summary>
	protected static void Swipe(float dy)
	{
		Host.SetMouse(new Vector3(400f, 240f, 0f), true);
		Host.Frame(Dt);
		Host.SetMouse(new Vector3(400f, 240f + dy, 0f), false);
		Host.Frame(Dt);
	}

	/// <summary>
	/// Plays a game run that ends on a barrier at that distance with those coins, as the shop's
	/// saved values come from, then opens the shop scene on them.
	/// </summary>
	protected static ShopScene OpenShop(int meters, int coins)
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		game.Player.CurrentMeters = meters;
		game.Player.CurrentCoins = coins;
		game.Player.HitBarrier(new GameObject("Barrier"));
		Host.Run(2f);
		UnityEngine.Object.Destroy(game.Root);
		Host.Frame(Dt);
		return Scenes.BuildShopScene();
	}
}
