using UnityEngine;

//枚举
public enum ShowShopType
{
	/// <summary>
	/// Each value names the screen the shop was opened from.
	/// </summary>
	MainToShop = 0,			//主场景跳转过来
	NotMoneyToShop = 1,		//在游戏途中因钱不够而跳转过来
	ResultToShop = 2,			//在结算界面跳转过来
	WeaponShopToShop = 3			//武器商店界面跳转过来
}
