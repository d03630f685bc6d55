/// <summary>
/// Settings and PlayerPrefs key names shared by the game and the shop.
/// </summary>
public static class GlobalVariables
{
	public static float SensitivityValue = 1f;
	public const string PlayerFarthestDistance = "PlayerFarthestDistance";
	public const string PlayerSelectedID = "PlayerSelectedID";
	public static ShowShopType GameShowShopType = ShowShopType.MainToShop;
}
