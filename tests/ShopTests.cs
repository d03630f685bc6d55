/*
 * Drives the shop scene's weapon and character screens from start to finish. Each test opens the
 * shop on the distance and coins saved by a played run, sends button messages to the
 * WeaponAndPlayer component, and checks labels, active objects, the equipped gun's parent and the
 * values stored through PlayerPrefs. Open and Press wait out the camera clips between screens, so
 * the checks read the settled state.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The shop's jobs in the example's shop scene, opened on what a game run saved, its
/// buttons pressed by SendMessage; then the rules they rest on.
/// </summary>
public class ShopTests : SceneTest
{
	/// <summary>
	/// Runs 1.1 seconds past OpenShop so the opening "ToWeapons" camera clip has ended; the first
	/// test shows that the coin and distance labels are only read after that wait.
	/// </summary>
	static ShopScene Open(int meters, int coins)
	{
		ShopScene shop = OpenShop(meters, coins);
		Host.Run(1.1f);
		return shop;
	}

	/// <summary>
	/// Sends the button message, then waits the same 1.1 seconds; used where the button starts a
	/// camera move between the weapon and character screens.
	/// </summary>
	static void Press(ShopScene shop, string button)
	{
		shop.Shop.SendMessage(button);
		Host.Run(1.1f);
	}

	/// <summary>
	/// Reads one stat's saved level for one weapon from the int array stored under WeaponsKey[stat]
	/// followed by the weapon ID; stat 0 of weapon 0 reads the key WeaponsKey[0] + "0".
	/// </summary>
	static int Level(ShopScene shop, int stat, int weaponID)
	{
		return PlayerPrefsX.GetIntArray(shop.Manager.WeaponsKey[stat] + weaponID)[0];
	}

	/// <summary>
	/// The base constructor sets the show type to MainToShop, so finding WeaponShopToShop shows
	/// that the shortage path switched it when it opened the coin shop.
	/// </summary>
	static void AssertCoinShopOpened(ShopScene shop)
	{
		Assert.True(shop.Manager.CoinShopPanel.activeSelf);
		Assert.Equal(ShowShopType.WeaponShopToShop, GlobalVariables.GameShowShopType);
	}

	[Fact]
	public void OpeningShowsCoinsBestDistanceTheCharacterWithItsGunAndTheWeaponList()
	{
		ShopScene shop = OpenShop(1200, 700);
		WeaponAndPlayer s = shop.Shop;
		// Marks weapon 2 as owned before the following run fills the list, so its price label
		// shows empty.
		PlayerPrefsX.SetStringArray(shop.Manager.WeaponsKey[2] + "Bought", new string[] { "HasBought" });
		Assert.True(shop.CameraAnimation.IsPlaying("ToWeapons"));
		Host.Run(1.1f);
		Assert.Equal("700", s.PlayerCoinLabel.text);
		Assert.Equal("1200", s.PlayerBestDisLabel.text);
		Assert.True(s.WeaponsGroup.activeSelf && !s.UpdateGroup.activeSelf);
		Assert.True(shop.Manager.PlayerArray[0].activeSelf && !shop.Manager.PlayerArray[1].activeSelf);
		Assert.Same(shop.Manager.PlayerArray[0].GetComponent<WeaponParents>().ShortGunParent, shop.Manager.CurrentInstanceWeapon.transform.parent);
		// Weapon 1 costs 500 coins and shows the coin sprite; weapon 3 needs 2000 M of distance,
		// above the 1200 M best, and shows no coin sprite.
		Assert.Equal("[E0CDCD]500", s.WeaponPriceLabel[1].text);
		Assert.True(s.WeaponPriceCoinSprte[1].enabled);
		Assert.Equal("", s.WeaponPriceLabel[2].text);
		Assert.Equal("[F90506]2000M", s.WeaponPriceLabel[3].text);
		Assert.False(s.WeaponPriceCoinSprte[3].enabled);
	}

	[Fact]
	public void WeaponPropertyShowsButtonsByStateAndTheConfigsLevelsAndPrices()
	{
		ShopScene shop = Open(1200, 5000);
		WeaponAndPlayer s = shop.Shop;
		// A boxed nonzero int reaches the handler as its argument.
		s.SendMessage("ShowWeaponProperty", 1);
		Assert.Equal(new Vector3(-12f, 230f, -60f), s.UpdateGroup.transform.localPosition);
		Assert.True(s.Button_WeaponBuy.activeSelf && s.Button_WeaponView.activeSelf);
		Assert.False(s.Button_Upgrades[0].activeSelf || s.Button_FullLevel.activeSelf);
		Assert.Equal("300", s.WeaponUpgradePriceLabel[0].text);
		// At level 1 both sliders stand at 1/6; the full-level test later shows level 4 at 4/6.
		Assert.Equal(1f / 6f, s.WeaPonUpgradeSlider[0].sliderValue, 4);
		Assert.Equal(1f / 6f, s.WeaPonUpgradeSlider[1].sliderValue, 4);
		Assert.Equal(0, shop.Manager.GetCurrentWeaponID());
		// With 1200 M against weapon 3's 2000 M requirement, Buy is hidden and View moves to the
		// center position.
		s.SendMessage("ShowWeaponProperty", 3);
		Assert.False(s.Button_WeaponBuy.activeSelf);
		Assert.Equal(s.BtViewCenterPos, s.Button_WeaponView.transform.localPosition);
		// The cast is needed because a literal 0 converts implicitly to SendMessageOptions, so
		// SendMessage("ShowWeaponProperty", 0) would pick that overload and pass no weapon ID.
		s.SendMessage("ShowWeaponProperty", (object)0);
		Assert.True(s.Button_Upgrades[0].activeSelf && s.Button_FullLevel.activeSelf);
		Assert.False(s.Button_WeaponBuy.activeSelf);
	}

	[Fact]
	public void UpgradePaysAndRaisesTheLevel()
	{
		ShopScene shop = Open(1200, 5000);
		shop.Shop.SendMessage("ShowWeaponProperty", (object)0);
		// From 5000 coins, one upgrade of stat 0 leaves 4850, and the next price label reads 200
		// where it read 300 before.
		shop.Shop.SendMessage("WeaponUpgrade", (object)0);
		Assert.Equal(2, Level(shop, 0, 0));
		Assert.Equal(4850, shop.Manager.GetPlayerTotalCoin());
		Assert.Equal("4850", shop.Shop.PlayerCoinLabel.text);
		Assert.Equal("200", shop.Shop.WeaponUpgradePriceLabel[0].text);
	}

	[Fact]
	public void UpgradeShortOfCoinsOpensTheCoinShopAndChangesNothing()
	{
		ShopScene shop = Open(1200, 100);
		shop.Shop.SendMessage("ShowWeaponProperty", (object)0);
		shop.Shop.SendMessage("WeaponUpgrade", (object)0);
		AssertCoinShopOpened(shop);
		Assert.Equal(1, Level(shop, 0, 0));
		Assert.Equal(100, shop.Manager.GetPlayerTotalCoin());
	}

	[Fact]
	public void FullLevelSetsTheFourStatsAtTheirTop()
	{
		// Starts with no coins, and the full level is still set on all four stats.
		ShopScene shop = Open(1200, 0);
		WeaponAndPlayer s = shop.Shop;
		s.SendMessage("ShowWeaponProperty", (object)0);
		s.SendMessage("SetWeaponFullLevle");
		for(int stat = 0; stat < 4; stat++)
		{
			Assert.Equal(4, Level(shop, stat, 0));
			Assert.Equal("MAX", s.WeaponUpgradePriceLabel[stat].text);
		}
		Assert.False(s.Button_FullLevel.activeSelf);
		Assert.Equal(4f / 6f, s.WeaPonUpgradeSlider[0].sliderValue, 4);
	}

	[Fact]
	public void BuyPaysEquipsAndShowsTheWeapon()
	{
		ShopScene shop = Open(1200, 700);
		shop.Shop.SendMessage("ShowWeaponProperty", 1);
		shop.Shop.SendMessage("WeaponBuy");
		// 700 coins minus weapon 1's price of 500 leaves 200; an owned weapon shows an empty
		// price.
		Assert.Equal("200", shop.Shop.PlayerCoinLabel.text);
		Assert.Equal("", shop.Shop.WeaponPriceLabel[1].text);
		Assert.Equal(1, shop.Manager.GetCurrentWeaponID());
		// The instance's name is read one frame later: the prefab name plus Unity's "(Clone)"
		// suffix.
		Host.Frame(Dt);
		Assert.Equal("3CR_Gun_01(Clone)", shop.Manager.CurrentInstanceWeapon.name);
	}

	[Fact]
	public void BuyShortOfCoinsOpensTheCoinShopAndBuysNothing()
	{
		ShopScene shop = Open(1200, 100);
		shop.Shop.SendMessage("ShowWeaponProperty", 1);
		shop.Shop.SendMessage("WeaponBuy");
		AssertCoinShopOpened(shop);
		Assert.False(PlayerPrefs.HasKey(shop.Manager.WeaponsKey[1] + "Bought"));
		Assert.Equal(100, shop.Manager.GetPlayerTotalCoin());
	}

	[Fact]
	public void CarryEquipsOnlyAnOwnedWeaponAndHideClosesThePanel()
	{
		ShopScene shop = Open(1200, 0);
		WeaponAndPlayer s = shop.Shop;
		s.SendMessage("ShowWeaponProperty", 2);
		// Weapon 2 is not owned yet, so Carry leaves weapon 0 equipped.
		s.SendMessage("WeaponCarry");
		Assert.Equal(0, shop.Manager.GetCurrentWeaponID());
		PlayerPrefsX.SetStringArray(shop.Manager.WeaponsKey[2] + "Bought", new string[] { "HasBought" });
		s.SendMessage("WeaponCarry");
		Assert.Equal(2, shop.Manager.GetCurrentWeaponID());
		// Weapon 2 hangs on the long-gun parent, while weapon 0 hangs on the short-gun parent in
		// the opening test.
		Assert.Equal(160f, s.CarryOnIcon.transform.localPosition.y);
		Assert.Same(shop.Manager.PlayerArray[0].GetComponent<WeaponParents>().LongGunParent, shop.Manager.CurrentInstanceWeapon.transform.parent);
		s.SendMessage("HideWeaponProperty");
		Assert.False(s.UpdateGroup.activeSelf);
	}

	[Fact]
	public void ViewGoesToTheCharacterSelectAndBackPlaysTheClipBackwards()
	{
		ShopScene shop = Open(1200, 0);
		WeaponAndPlayer s = shop.Shop;
		s.SendMessage("WeaponView");
		Assert.True(shop.CameraAnimation.IsPlaying("ToPlayers"));
		Host.Run(1.1f);
		Assert.True(s.PlayerSelectGroup.activeSelf && !s.WeaponsGroup.activeSelf);
		Assert.Equal("Jack", s.PlayerNameLabel.text);
		s.SendMessage("BackToWeapons");
		// Going back plays the same clip in reverse at speed -1 rather than a separate clip.
		Assert.Equal(-1f, shop.CameraAnimation["ToPlayers"].speed);
		Host.Run(1.1f);
		Assert.True(s.WeaponsGroup.activeSelf && !s.PlayerSelectGroup.activeSelf);
	}

	[Fact]
	public void PreAndNextCycleTheCharactersWithTheirPriceAndGun()
	{
		ShopScene shop = Open(1200, 0);
		WeaponAndPlayer s = shop.Shop;
		Press(shop, "WeaponView");
		// Pre from character 0 lands on index 2, and Next from 2 returns to 0, so the cycle wraps
		// at both ends.
		s.SendMessage("PrePlayer");
		Assert.True(shop.Manager.PlayerArray[2].activeSelf && !shop.Manager.PlayerArray[0].activeSelf);
		Assert.Equal("Uncle Wang", s.PlayerNameLabel.text);
		Assert.Equal("5000元", s.PlayerPriceLabel.text);
		Assert.True(s.Button_BuyPlayer.activeSelf && !s.Button_CarryOnPlayer.activeSelf);
		// The equipped gun follows the shown character onto that character's short-gun parent.
		Assert.Same(shop.Manager.PlayerArray[2].GetComponent<WeaponParents>().ShortGunParent, shop.Manager.CurrentInstanceWeapon.transform.parent);
		s.SendMessage("NextPlayer");
		Assert.True(shop.Manager.PlayerArray[0].activeSelf);
		Assert.Equal("", s.PlayerPriceLabel.text);
		Assert.True(s.Button_CarryOnPlayer.activeSelf && !s.PlayerPriceTeam.activeSelf);
	}

	[Fact]
	public void CharactersAreBoughtWithCoinsOrThroughThePaymentCallbackButNotByTheUnpaidBilling()
	{
		ShopScene shop = Open(1200, 4000);
		WeaponAndPlayer s = shop.Shop;
		Press(shop, "WeaponView");
		s.SendMessage("NextPlayer");
		// BuyPlayerByMoney stores nothing even after a second, and the buy button stays up.
		s.SendMessage("BuyPlayerByMoney");
		Host.Run(1f);
		Assert.False(PlayerPrefs.HasKey(shop.Manager.PlayerBuyKey[1] + "Bought1"));
		Assert.True(s.Button_BuyPlayer.activeSelf);
		// BuyPlayer takes 3000 of the 4000 coins for character 1 and stores its key,
		// PlayerBuyKey[1] + "Bought1".
		s.SendMessage("BuyPlayer");
		Assert.True(PlayerPrefs.HasKey(shop.Manager.PlayerBuyKey[1] + "Bought1"));
		Assert.Equal("1000", s.PlayerCoinLabel.text);
		Assert.True(s.Button_CarryOnPlayer.activeSelf);
		s.SendMessage("NextPlayer");
		// With 1000 coins left, BuyPlayer on character 2 stores nothing; BuyPlayerSuccess then
		// stores the key and leaves the coins at 1000.
		s.SendMessage("BuyPlayer");
		Assert.False(PlayerPrefs.HasKey(shop.Manager.PlayerBuyKey[2] + "Bought2"));
		s.SendMessage("BuyPlayerSuccess");
		Assert.True(PlayerPrefs.HasKey(shop.Manager.PlayerBuyKey[2] + "Bought2"));
		Assert.Equal(1000, shop.Manager.GetPlayerTotalCoin());
	}

	[Fact]
	public void CarryOnSavesTheCharacterAndGoesBackToTheWeapons()
	{
		ShopScene shop = Open(1200, 0);
		WeaponAndPlayer s = shop.Shop;
		Press(shop, "WeaponView");
		s.SendMessage("NextPlayer");
		// Grants character 1 with no coins spent, so CarryOnPlayer has an owned character to save.
		s.SendMessage("BuyPlayerSuccess");
		Press(shop, "CarryOnPlayer");
		// The saved character ID becomes 1, the screen returns to the weapons, and the gun moves
		// to that character's short-gun parent.
		Assert.Equal(1, shop.Manager.GetCurrentPlayerID());
		Assert.True(s.WeaponsGroup.activeSelf && shop.Manager.PlayerArray[1].activeSelf);
		Assert.Same(shop.Manager.PlayerArray[1].GetComponent<WeaponParents>().ShortGunParent, shop.Manager.CurrentInstanceWeapon.transform.parent);
	}
}
