using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The game's manager on the main camera: holds the scene's shared parts, the props' HUD icons and
/// spans, hands the equipped gun to the runner, and keeps coins, weapons and characters in
/// PlayerPrefs for the shop.
/// </summary>
public class GameManager : MonoBehaviour
{
	public static GameManager self;
	public static GameManager Instance;
	public static float counts;

	public bool jumpTos2;
	public bool IsPaused;
	//奖励场景的根对象及两个摄像机
	public GameObject sc;
	public Camera mainCamera;
	public Camera otherCamera;
	public GameObject Player;
	public GameObject MonsterObj;
	public GameAudioManager GameAudioManager;
	public PlayerVarManager PlayerVarManager = new PlayerVarManager();
	public GUIManager GUIManager;
	public GamePlayingShowGUI GamePlayingShowGUI;
	public FingerAction GameFingerAction;
	public Material WudiMaterial;
	public GameObject SaveMePanel;
	public GameObject CoinShopPanel;
	//道具图标及时长（沙漏为秒，火箭为米），以PropType为下标
	public GameObject[] PropIcons = new GameObject[7];
	public float[] PropTimes = { 5f, 0f, 0f, 0f, 300f, 5f, 5f };
	[HideInInspector]
	public GameObject CurrentInstanceWeapon;

	//商店相关
	public GameObject[] PlayerArray;
	public string[] WeaponsKey = { "Weapon0", "Weapon1", "Weapon2", "Weapon3", "Weapon4", "Weapon5" };
	public int[] WeaponBuyCondition = { 0, 500, 1000, 2000, 3000, 5000 };
	public string CurCarryOnWeaponKey = "CurCarryOnWeapon";
	public string[] PlayerBuyKey = { "Player0", "Player1", "Player2" };
	public string PlayerTotalCoinKey = "PlayerTotalCoin";
	public List<PlayerInfo> PlayerInfoList = new List<PlayerInfo>
	{
		new PlayerInfo { PlayerPrice = 0 },
		new PlayerInfo { PlayerPrice = 3000 },
		new PlayerInfo { PlayerPrice = 5000 }
	};

	//本局已存入总金币的金币数，复活后再死亡时只存入新增的金币
	private int m_SavedRunCoins;

	void Awake()
	{
		self = this;
		Instance = this;
		CurrentInstanceWeapon = Instantiate(Resources.Load("Gun/3CR_Gun_0" + GetCurrentWeaponID())) as GameObject;
	}

	public void SetCurrentPropType(PropType type, bool isShow)
	{
		PropIcons[(int)type].SetActive(isShow);
	}

	public float GetPropTime(PropType type)
	{
		return PropTimes[(int)type];
	}

	/// <summary>
	/// Waits for the death clip, saves the run for the shop (best distance, the coins not yet
	/// saved, the weapons the best distance unlocks), then shows the save-me panel.
	/// </summary>
	public IEnumerator ShowSaveMe(int score, int meters, int coins, float waitTime, int boxNum)
	{
		yield return new WaitForSeconds(waitTime);

		int farthestDistance = 0;
		if(PlayerPrefs.HasKey(GlobalVariables.PlayerFarthestDistance))
		{
			farthestDistance = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
		}
		if(meters > farthestDistance)
		{
			farthestDistance = meters;
			PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance, new int[] { farthestDistance });
		}

		SetPlayerTotalCoin(GetPlayerTotalCoin() + coins - m_SavedRunCoins);
		m_SavedRunCoins = coins;

		for(int i = 0; i < WeaponBuyCondition.Length; i++)
		{
			if(farthestDistance >= WeaponBuyCondition[i])
			{
				PlayerPrefsX.SetStringArray(WeaponsKey[i] + "CanBUY", new string[] { "CanBuy" });
			}
		}

		SaveMePanel.SetActive(true);
	}

	public int GetPlayerTotalCoin()
	{
		return PlayerPrefs.GetInt(PlayerTotalCoinKey);
	}

	public void SetPlayerTotalCoin(int coins)
	{
		PlayerPrefs.SetInt(PlayerTotalCoinKey, coins);
	}

	public int GetCurrentWeaponID()
	{
		return GetSavedID(CurCarryOnWeaponKey);
	}

	public void SetCuruentWeaponID(int weaponID)
	{
		PlayerPrefsX.SetIntArray(CurCarryOnWeaponKey, new int[] { weaponID });
	}

	public int GetCurrentPlayerID()
	{
		return GetSavedID(GlobalVariables.PlayerSelectedID);
	}

	int GetSavedID(string key)
	{
		if(PlayerPrefs.HasKey(key))
		{
			return PlayerPrefsX.GetIntArray(key)[0];
		}
		return 0;
	}

	public List<PlayerInfo> GetPlayerInfo()
	{
		return PlayerInfoList;
	}

	/// <summary>
	/// Reads the text resource of that name: one line a stat, its top level then the price of each
	/// level's upgrade, separated by spaces.
	/// </summary>
	public List<Weapon> GetWeaponsConfig(string name)
	{
		TextAsset config = Resources.Load(name) as TextAsset;
		List<Weapon> weapons = new List<Weapon>();
		foreach(string line in config.text.Split('\n'))
		{
			string[] values = line.Split(new char[] { ' ', '\t', '\r' }, System.StringSplitOptions.RemoveEmptyEntries);
			if(values.Length == 0)
			{
				continue;
			}
			Weapon weapon = new Weapon();
			weapon.Level = int.Parse(values[0]);
			weapon.Price = new int[values.Length - 1];
			for(int i = 1; i < values.Length; i++)
			{
				weapon.Price[i - 1] = int.Parse(values[i]);
			}
			weapons.Add(weapon);
		}
		return weapons;
	}

	public void NotMoneyShowShop()
	{
		CoinShopPanel.SetActive(true);
	}
}
