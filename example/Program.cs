using UnityEngine;

/// <summary>
/// Does the engine's part on the stand-in: loads the game scene, plays a run with a jump, a slide,
/// the box and the bonus drive, ends it on a barrier, then opens the shop on what the run saved
/// and presses a few of its buttons.
/// </summary>
public static class Program
{
	const float FrameTime = 1f / 30f;

	public static void Main()
	{
		GameScene game = Scenes.BuildGameScene();
		CharacterControl player = game.Player;
		Print(game, "start");

		RunUntil(game, () => player.CurrentMeters > 60f);
		Host.PressKey(KeyCode.W);
		Host.Frame(FrameTime);
		Print(game, "jump");
		RunUntil(game, () => player.CurrentMeters > 80f);
		// A swipe down: a press that moves 200 pixels down before its release.
		Host.SetMouse(new Vector3(400f, 300f, 0f), true);
		Host.Frame(FrameTime);
		Host.SetMouse(new Vector3(400f, 100f, 0f), false);
		Host.Frame(FrameTime);
		Print(game, "slide");

		// A road piece with the box is laid ahead once the run is past 100 m.
		RunUntil(game, () => player.CurrentMeters > 110f);
		game.BoxCreator.transform.position = player.transform.position + new Vector3(0f, 0f, 15f);
		game.BoxCreator.gameObject.SetActive(true);
		RunUntil(game, () => game.Manager.sc.activeSelf);
		Print(game, "bonus drive");
		RunUntil(game, () => !game.Manager.sc.activeSelf);
		Print(game, "back from the drive");

		player.EatCoin(1, false);
		player.EatCoin(1, false);
		player.EatCoin(10, true);
		RunUntil(game, () => player.CurrentMeters > 520f);
		GameObject barrier = new GameObject("Barrier");
		player.HitBarrier(barrier);
		Print(game, "hit a barrier");
		RunUntil(game, () => game.Manager.SaveMePanel.activeSelf);
		Print(game, "save-me panel");
		Debug.Log("saved: best " + PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0] + " m, coins " + game.Manager.GetPlayerTotalCoin() + ", weapon 1 unlocked " + PlayerPrefs.HasKey(game.Manager.WeaponsKey[1] + "CanBUY"));

		Object.Destroy(game.Root);
		Host.Frame(FrameTime);
		ShopScene shop = Scenes.BuildShopScene();
		Host.Run(1.5f, FrameTime);
		PrintShop(shop, "shop open");
		Press(shop, "ShowWeaponProperty", 1);
		PrintShop(shop, "weapon 1");
		Press(shop, "WeaponBuy", null);
		PrintShop(shop, "buy weapon 1");
		Press(shop, "WeaponView", null);
		Press(shop, "NextPlayer", null);
		PrintShop(shop, "character 1");
		Press(shop, "BuyPlayerByMoney", null);
		Press(shop, "BackToWeapons", null);
		PrintShop(shop, "back to the weapons");
	}

	static void RunUntil(GameScene game, System.Func<bool> done)
	{
		for(int frame = 1; !done(); frame++)
		{
			Host.Frame(FrameTime);
			if(frame % 150 == 0)
			{
				Print(game, "running");
			}
		}
	}

	static void Print(GameScene game, string what)
	{
		CharacterControl player = game.Player;
		string clip = "";
		foreach(string name in Scenes.PlayerClipNames)
		{
			if(player.animation.IsPlaying(name))
			{
				clip = name;
			}
		}
		Debug.Log(string.Format("[{0,6:F2} s] {1,-20} meters {2,6:F1}  height {3:F2}  score {4}  coins {5}  clip {6}  alive {7}", Time.time, what, player.CurrentMeters, player.transform.position.y, game.Manager.GUIManager.ScoreLabel.text, player.CurrentCoins, clip, player.IsAlive()));
	}

	static void Press(ShopScene shop, string button, object value)
	{
		Debug.Log("press " + button + (value == null ? "" : " " + value));
		if(value == null)
		{
			shop.Shop.SendMessage(button);
		}
		else
		{
			shop.Shop.SendMessage(button, value);
		}
		Host.Run(1.2f, FrameTime);
	}

	static void PrintShop(ShopScene shop, string what)
	{
		WeaponAndPlayer s = shop.Shop;
		string prices = "";
		for(int i = 1; i < 6; i++)
		{
			prices += " [" + s.WeaponPriceLabel[i].text + "]";
		}
		Debug.Log(string.Format("{0}: coins {1}, best {2} m, weapons{3}, equipped {4}, coin shop {5}, character {6} {7}", what, s.PlayerCoinLabel.text, s.PlayerBestDisLabel.text, prices, shop.Manager.GetCurrentWeaponID(), shop.Manager.CoinShopPanel.activeSelf, s.PlayerNameLabel.text, s.PlayerPriceLabel.text));
	}
}
