/*
 * Runs a shop screen where the player picks, buys, upgrades and equips weapons, and buys or equips
 * one of three characters. Ownership, levels and selections are saved through PlayerPrefsX, and
 * coins go through GameManager. Two ids are shared state: m_CurrentWeaponID picks the weapon whose
 * panel, upgrades and preview are shown, and m_CurrentPlayerSelectID picks the character shown
 * holding the preview gun. The camera clips "ToWeapons" and "ToPlayers" move between the weapon
 * list and the character view, and coroutines wait one clip length before swapping UI groups.
 * Purchases end by re-running the display methods, so labels and buttons follow the saved data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class WeaponAndPlayer : MonoBehaviour
{
    /// <summary>
    /// Coin price to buy each weapon, indexed by weapon id; WeaponInfoInit and WeaponBuy read ids 1
    /// to 5 from it.
    /// </summary>
    [SerializeField]
    private List<int> WeaponPrice = new List<int>();
    /// <summary>
    /// Per-character data from GameManager; only PlayerPrice is read, indexed by the selected
    /// character id.
    /// </summary>
    private List<PlayerInfo> m_PlayInfoList;
    public UILabel PlayerCoinLabel;         //玩家钱币
    public UILabel PlayerBestDisLabel;    //玩家最好记录
    private GameManager m_GameManager;      //大总管
    public GameObject WeaponsGroup;           //武器组
    public GameObject UpdateGroup;            //武器升级组
    public GameObject PlayerSelectGroup;        //人物展示组
    [HideInInspector]
    public GameObject[] PlayerArray;        //人物组

    private Animation m_PlayerCameraAni;      //摄像机相关动画
    private int m_CurrentPlayerSelectID;          //当前选中玩家的Id；

    //武器信息
    public UISlider[] WeaPonUpgradeSlider;      //武器伤害 数值滚动条
    //武器购买相关
    public GameObject Button_WeaponBuy;           //武器购买
    public GameObject Button_WeaponView;          //武器查看    
    public GameObject Button_FullLevel;           //武器满级
    public Vector3 BtViewCenterPos;            //查看武器按键居中
    public Vector3 BtViewRightPos;             //查看武器按键在右边
    //武器升级相关
    public GameObject[] Button_Upgrades;          //武器升级按钮
    public UILabel[] WeaponUpgradePriceLabel;   //武器升级价格
    /// <summary>
    /// Also picks the preview prefab in WeaponInstance; it is loaded from GameManager when the
    /// screen opens.
    /// </summary>
    private int m_CurrentWeaponID;                //当前武器升级类型的ID；
    //武器装备
    public GameObject CarryOnIcon;                //当前武器被装备了的图标

    //玩家信息
    public UILabel PlayerNameLabel;             //玩家姓名
    public UILabel PlayerPriceLabel;            //玩家价格
    public GameObject PlayerPriceTeam;          //玩家价格
    //人物相关
    public GameObject Button_BuyPlayer;         //购买玩家
    public GameObject Button_CarryOnPlayer;     //装备玩家
    //姓名列表
    public string[] PlayerNameString;           //玩家姓名列表             

    /// <summary>
    /// Upgrade settings of the weapon in the panel: entries 0 to 3 each give a maximum Level and a
    /// Price array indexed by the current level. It is loaded in ShowWeaponProperty and
    /// SetWeaponFullLevle, and WeaponUpgrade reads it, so the panel must have been shown first.
    /// </summary>
    private List<Weapon> m_WeaponConfig;
    /// <summary>
    /// Price text and coin icon for each weapon row, indexed by weapon id; WeaponInfoInit fills
    /// entries 1 to 5.
    /// </summary>
    public UILabel[] WeaponPriceLabel;
    public UISprite[] WeaponPriceCoinSprte;
    /// <summary>
    /// Unity runs this before OnEnable, so the GameManager, the character array and the camera
    /// Animation exist before OnEnable builds a weapon preview.
    /// </summary>
    void Awake()
    {
        Time.timeScale = 1;
        m_GameManager = Camera.mainCamera.GetComponent<GameManager>();
        PlayerArray = m_GameManager.PlayerArray;
        m_PlayerCameraAni = Camera.mainCamera.GetComponent<Animation>();
    }

    // Use this for initialization
    void Start()
    {
        WeaponsGroup.SetActiveRecursively(false);
        PlayerSelectGroup.SetActiveRecursively(false);
        PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin() + "";  //玩家当前钱币更新
        // The best distance is the first element of a saved int array, or 0 when nothing has been
        // saved yet.
        int bestDistance = 0;
        if (PlayerPrefs.HasKey(GlobalVariables.PlayerFarthestDistance))
        {
            bestDistance = PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0];
        }
        PlayerBestDisLabel.text = bestDistance + "";
        m_PlayInfoList = m_GameManager.GetPlayerInfo();             //玩家信息列表
        // OnEnable has already run, and its coroutine set m_CurrentWeaponID before its first
        // yield, so the equipped weapon's id is the one written back here.
        WeaponInfoInit();                   //指定人物初始化
    }

    void OnEnable()
    {
        // Shows the previous slot first; after the camera clip, ShowPlayers runs again with the id
        // just reloaded from GameManager.
        ShowPlayers();
        m_CurrentPlayerSelectID = m_GameManager.GetCurrentPlayerID();
        StartCoroutine(IEShowSmallPlayers());
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Weapon 0 is saved as bought on every call, so it can't be locked. Each of weapons 1 to 5
    /// gets one of three row states from two saved flags. A buyable weapon that isn't owned shows
    /// its coin price and icon, an owned one shows nothing, and any other shows GameManager's buy
    /// condition with an "M" suffix in another colour. The current weapon id is then saved as the
    /// equipped one.
    /// </summary>
    void WeaponInfoInit()
    {
        PlayerPrefsX.SetStringArray(m_GameManager.WeaponsKey[0] + "Bought", new string[] { "HasBought" });
        for (int i = 1; i < 6; i++)
        {
            bool CanBuy = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[i] + "CanBUY");
            bool Bought = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[i] + "Bought");


            if (CanBuy == true && Bought == false)
            {
                WeaponPriceCoinSprte[i].enabled = true;
                WeaponPriceLabel[i].text = "[E0CDCD]" +  WeaponPrice[i];
            }
            else if (CanBuy == true && Bought == true)
            {
                WeaponPriceCoinSprte[i].enabled = false;
                WeaponPriceLabel[i].text = string.Empty;
            }
            else
            {
                WeaponPriceCoinSprte[i].enabled = false;
                WeaponPriceLabel[i].text = "[F90506]"+m_GameManager.WeaponBuyCondition[i] + "M";
            }

        }
        PlayerPrefsX.SetIntArray(m_GameManager.CurCarryOnWeaponKey, new int[] { m_CurrentWeaponID });       //武器装备被携带
        // The icon steps down 105 units per row; for weapon 2 it sits at y = 370 - 210 = 160.
        CarryOnIcon.transform.localPosition = new Vector3(152.5f, 370 - m_CurrentWeaponID * 105, 0);          //选中的武器被携带叹号挪动
    }

    //中间显示武器属性组
    void ShowWeaponProperty(int weaponID)
    {
        // This CanBuy is separate from the saved-flag CanBUY below: it turns false only in the
        // branch where the weapon's buy condition isn't met, and both feed the button layout at
        // the end.
        bool CanBuy = true;
        m_CurrentWeaponID = weaponID;           //当前武器
        if (!UpdateGroup.active)
        {
            UpdateGroup.SetActiveRecursively(true);
        }

        // Rows 0 to 4 place the panel beside the tapped row, 105 units apart (row 3 gives y = 335
        // - 315 = 20); any higher id uses a fixed y of -100.
        if (weaponID <= 4)
        {
            UpdateGroup.transform.localPosition = new Vector3(-12f, 335 - weaponID * 105, -60);
        }
        else
        {
            UpdateGroup.transform.localPosition = new Vector3(-12f, -100, -60);
        }
        bool CanBUY = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[weaponID] + "CanBUY");       //是否能购买
        bool Bought = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[weaponID] + "Bought");       //是否被购买
        // Three states pick the buttons. Buyable but not owned shows Buy and View and hides the
        // upgrades, owned shows the upgrades and View, and not yet buyable shows only View. The
        // two owned branches set the same buttons.
        if (CanBUY == true && Bought == false)
        {
            Debug.Log("可购买");
            Button_WeaponBuy.SetActiveRecursively(true);
            Button_WeaponView.SetActiveRecursively(true);
            for (int i = 0; i < Button_Upgrades.Length; i++)
            {
                Button_Upgrades[i].SetActiveRecursively(false);
            }
        }
        else if (CanBUY == true && Bought == true)
        {
            for (int i = 0; i < Button_Upgrades.Length; i++)
            {
                Button_Upgrades[i].SetActiveRecursively(true);
            }
            if (m_GameManager.GetCurrentWeaponID() == m_CurrentWeaponID)
            {
                Debug.Log("已购买并装备");
                Button_WeaponBuy.SetActiveRecursively(false);
                Button_WeaponView.SetActiveRecursively(true);
            }
            else
            {
                Debug.Log("已购买但未装备");
                Button_WeaponBuy.SetActiveRecursively(false);
                Button_WeaponView.SetActiveRecursively(true);
            }
        }
        else
        {
            Debug.Log("未达到购买条件");
            Button_WeaponBuy.SetActiveRecursively(false);
            Button_WeaponView.SetActiveRecursively(true);
            for (int i = 0; i < Button_Upgrades.Length; i++)
            {
                Button_Upgrades[i].SetActiveRecursively(false);
            }
            CanBuy = false;
        }
        //信息

        m_WeaponConfig = m_GameManager.GetWeaponsConfig("WeaponConfig" + weaponID);
        // The loop below walks four upgrade attributes; one attribute below its maximum is enough
        // to set CanUpgrade true and FullLevel false.
        bool CanUpgrade = false;
        bool FullLevel = true;
        //信息刷新
        for (int i = 0; i < 4; i++)
        {
            int Level = 0;                  //如果一只没被买过的 说明是默认0
            int Price = 0;
            // Attribute levels are keyed by WeaponsKey[i] plus the weapon id, so the same key
            // array names both weapons and attributes. A missing record is saved at level 1 and
            // priced from Price[1]. A level already at its maximum keeps price 0 and shows "MAX".
            if (PlayerPrefs.HasKey(m_GameManager.WeaponsKey[i] + m_CurrentWeaponID))
            {
                Level = PlayerPrefsX.GetIntArray(m_GameManager.WeaponsKey[i] + m_CurrentWeaponID)[0];  //获取等级
                if (Level < m_WeaponConfig[i].Level)
                {
                    Price = m_WeaponConfig[i].Price[Level];
                }
            }
            else
            {
                Level = 1;
                PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[i] + m_CurrentWeaponID, new int[] { Level });
                Price = m_WeaponConfig[i].Price[Level];
            }


            // Each attribute owns two sliders. Slot i*2 fills with the current level on a six-step
            // scale, and slot i*2+1 with the share above the attribute's maximum. With Level 2 and
            // maximum 4, both show about 0.33 (2/6 and 1 - 4/6).
            int curLevel = i * 2;
            if (Level > 0 && Level < m_WeaponConfig[i].Level)
            {
                WeaponUpgradePriceLabel[i].text = Price.ToString();
                CanUpgrade = true;
                FullLevel = false;

            }
            else
            {
                WeaponUpgradePriceLabel[i].text = "MAX";
                Debug.Log("level is " + Level);
                Button_Upgrades[i].SetActiveRecursively(false);
            }
            WeaPonUpgradeSlider[curLevel].sliderValue = 0.16666667f * Level;
            WeaPonUpgradeSlider[curLevel + 1].sliderValue = 1 - 0.16666667f * m_WeaponConfig[i].Level;

        }

        // The full-level button appears only for an owned weapon that still has an upgradable
        // attribute.
        if (!CanBuy || FullLevel)
        {
            Button_FullLevel.SetActiveRecursively(false);
        }
        else if (CanBUY && !Bought)
        {
            Button_FullLevel.SetActiveRecursively(false);
        }
        else
        {
            Button_FullLevel.SetActiveRecursively(CanUpgrade);
        }


        // The view button stays centred except for a weapon that is buyable, not owned and not
        // maxed, where it moves right to sit beside Buy.
        if (FullLevel || !CanBuy || Bought)
        {
            Button_WeaponView.transform.localPosition = BtViewCenterPos;
        }
        else
        {
            Button_WeaponView.transform.localPosition = BtViewRightPos;
        }
        // WeaponCarry returns early for a weapon that isn't owned, so opening an owned weapon's
        // panel also equips it.
        WeaponCarry();
    }

    /// <summary>
    /// The id is an attribute index 0 to 3 of the weapon in the panel. Nothing happens if no level
    /// record is saved or the level is at its maximum. Example: level 2, maximum 5, Price[2] = 300
    /// and 500 coins give level 3 with 200 coins left, and then the panel is redrawn.
    /// </summary>
    void WeaponUpgrade(int id)
    {
        Debug.Log("武器升级:" + id);
        if (!PlayerPrefs.HasKey(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID))
        {
            return;
        }
        bool CanUp = false;
        int CurLevel = 0;
        if (PlayerPrefs.HasKey(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID))
        {
            CurLevel = PlayerPrefsX.GetIntArray(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID)[0];
        }
        if (CurLevel >= m_WeaponConfig[id].Level)
        {
            return;
        }
        int playerCoins = m_GameManager.GetPlayerTotalCoin();
        int Price = m_WeaponConfig[id].Price[CurLevel];

        // CheckToShowShop only opens the shop and doesn't end this method, so the coin check below
        // is still needed.
        CheckToShowShop(Price);
        if (playerCoins < Price)
        {
            Debug.Log("show not enough money.");
            return;
        }

        if (PlayerPrefs.HasKey(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID))
        {
            CurLevel = PlayerPrefsX.GetIntArray(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID)[0];
            Debug.LogWarning("level" + CurLevel + " ///" + m_WeaponConfig[id].Level);
            if (CurLevel < m_WeaponConfig[id].Level && playerCoins >= Price)
            {
                CurLevel++;
                CanUp = true;
            }
        }
        else
        {
            Price = m_WeaponConfig[id].Price[CurLevel];
            CanUp = true;
            CurLevel = 1;
        }
        PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[id] + m_CurrentWeaponID, new int[] { CurLevel });
        if (CanUp && playerCoins >= Price)
        {
            playerCoins = playerCoins - Price;
            m_GameManager.SetPlayerTotalCoin(playerCoins);
            PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin() + "";
        }

        ShowWeaponProperty(m_CurrentWeaponID);
    }
    /// <summary>
    /// Saves each of the four attributes at its maximum level from the config, with no coin check
    /// or deduction, then redraws the panel.
    /// </summary>
    void SetWeaponFullLevle()
    {
        Debug.Log("SetWeaponFullLevle:" + m_CurrentWeaponID);
        m_WeaponConfig = m_GameManager.GetWeaponsConfig("WeaponConfig" + m_CurrentWeaponID);
        Debug.Log(m_WeaponConfig[0].Level);
        Debug.Log(m_WeaponConfig[1].Level);
        Debug.Log(m_WeaponConfig[2].Level);
        Debug.Log(m_WeaponConfig[3].Level);
        PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[0] + m_CurrentWeaponID, new int[] { m_WeaponConfig[0].Level });
        PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[1] + m_CurrentWeaponID, new int[] { m_WeaponConfig[1].Level });
        PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[2] + m_CurrentWeaponID, new int[] { m_WeaponConfig[2].Level });
        PlayerPrefsX.SetIntArray(m_GameManager.WeaponsKey[3] + m_CurrentWeaponID, new int[] { m_WeaponConfig[3].Level });
        ShowWeaponProperty(m_CurrentWeaponID);
    }
    //武器装带
    void WeaponCarry()
    {
        Debug.Log("WeaponCarry");
        // Equips the panel's weapon only if it is owned. It saves the id under the equipped key,
        // moves the icon and tells GameManager, then rebuilds the preview and the row labels;
        // WeaponInfoInit saves the same id again.
        bool isBought = PlayerPrefs.HasKey(m_GameManager.WeaponsKey[m_CurrentWeaponID] + "Bought");
        if (isBought == false)
        {
            return;
        }
        PlayerPrefsX.SetIntArray(m_GameManager.CurCarryOnWeaponKey, new int[] { m_CurrentWeaponID });
        CarryOnIcon.transform.localPosition = new Vector3(152.5f, 370 - m_CurrentWeaponID * 105, 0);
        m_GameManager.SetCuruentWeaponID(m_CurrentWeaponID);
        WeaponInstance();
        WeaponInfoInit();
    }

    /// <summary>
    /// The price comes from WeaponPrice by weapon id, and when coins fall short only the shop
    /// opens. On success the coins are deducted and the bought flag saved, then rows, panel and
    /// preview are refreshed. The panel refresh also equips the new weapon through WeaponCarry.
    /// </summary>
    void WeaponBuy()
    {
        CheckToShowShop(WeaponPrice[m_CurrentWeaponID]);
        int playerCoins = m_GameManager.GetPlayerTotalCoin();
        if (playerCoins >= WeaponPrice[m_CurrentWeaponID]) {

            playerCoins = playerCoins - WeaponPrice[m_CurrentWeaponID];
            m_GameManager.SetPlayerTotalCoin(playerCoins);
            PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin() + "";
            PlayerPrefsX.SetStringArray(m_GameManager.WeaponsKey[m_CurrentWeaponID] + "Bought", new string[] { "HasBought" });
            WeaponInfoInit();
            ShowWeaponProperty(m_CurrentWeaponID);
            WeaponInstance();
        }
    }

    void HideWeaponProperty()
    {
        Debug.Log("HideWeaponProperty");
        UpdateGroup.SetActiveRecursively(false);
    }
    void WeaponView()
    {
        ShowBigPlayers();
        WeaponInstance();
    }
    //实例化武器
    void WeaponInstance()
    {
        WeaponParents weaponParents = PlayerArray[m_CurrentPlayerSelectID].GetComponent<WeaponParents>();
        // Weapons 0 and 1 go on the short-gun mount with the "3CR_Wait" idle clip, and other ids
        // use the long-gun mount and "3CR_WaitLongGun". Example: weapon 3 loads "Gun/3CR_Gun_03"
        // onto the long mount.
        Transform WeaponParent = m_CurrentWeaponID <= 1 ? weaponParents.ShortGunParent : weaponParents.LongGunParent;

        // The preview object is kept on GameManager, so the previous one is destroyed first and
        // one gun at a time is shown.
        if (m_GameManager.CurrentInstanceWeapon)
        {
            Destroy(m_GameManager.CurrentInstanceWeapon);
        }
        GameObject newWeapon = Instantiate(Resources.Load("Gun/3CR_Gun_0" + m_CurrentWeaponID)) as GameObject;

        //播放动画
        String animaName = m_CurrentWeaponID <= 1 ? "3CR_Wait" : "3CR_WaitLongGun";
        Animation tempAnimation = PlayerArray[m_CurrentPlayerSelectID].GetComponent<WeaponParents>().PlayerAni;
        tempAnimation.clip = tempAnimation.GetClip(animaName);
        tempAnimation.Play();

        // This is a display copy, so the muzzle-flash light and shot effect are switched off. The
        // prefab needs a child named "muzzleFlash" with a Light, and a Gun component.
        newWeapon.transform.FindChild("muzzleFlash").GetComponent<Light>().enabled = false;
        // Sets the parent first, then zero position and rotation and unit scale, so the gun sits
        // exactly on the mount.
        newWeapon.transform.parent = WeaponParent;
        newWeapon.transform.localPosition = Vector3.zero;
        newWeapon.transform.localScale = Vector3.one;
        newWeapon.transform.localEulerAngles = Vector3.zero;
        m_GameManager.CurrentInstanceWeapon = newWeapon;

        newWeapon.GetComponent<Gun>().ShotEffect.renderer.enabled = false;
    }

    //人物展示
    IEnumerator IEShowSmallPlayers()
    {
        // When OnEnable starts this, it runs up to the first yield at once, so the id and the
        // preview are set before Start. The weapon list appears only after the full "ToWeapons"
        // clip length.
        m_CurrentWeaponID = m_GameManager.GetCurrentWeaponID();
        WeaponInstance();
        float time = m_PlayerCameraAni["ToWeapons"].length;
        m_PlayerCameraAni["ToWeapons"].speed = 1;
        m_PlayerCameraAni.Play("ToWeapons");
        yield return new WaitForSeconds(time);
        WeaponsGroup.SetActiveRecursively(true);
        UpdateGroup.SetActiveRecursively(false);
        ShowPlayers();
    }

    void ShowBigPlayers()
    {
        StartCoroutine(IEShowBigPlayers());
    }

    IEnumerator IEShowBigPlayers()
    {
        float time = m_PlayerCameraAni["ToPlayers"].length;
        m_PlayerCameraAni["ToPlayers"].speed = 1;
        m_PlayerCameraAni.Play("ToPlayers");
        yield return new WaitForSeconds(time);
        WeaponsGroup.SetActiveRecursively(false);
        PlayerSelectGroup.SetActiveRecursively(true);
        PlayerInfoInit();
    }


    void BackToWeapons()
    {
        StartCoroutine(IEBackToWeapons());
    }
    IEnumerator IEBackToWeapons()
    {
        m_CurrentWeaponID = m_GameManager.GetCurrentWeaponID();
        float time = m_PlayerCameraAni["ToPlayers"].length;
        m_PlayerCameraAni["ToPlayers"].time = time;
        m_PlayerCameraAni["ToPlayers"].speed = -1;
        m_PlayerCameraAni.Play("ToPlayers");
        yield return new WaitForSeconds(time);
        WeaponsGroup.SetActiveRecursively(true);
        PlayerSelectGroup.SetActiveRecursively(false);
        UpdateGroup.SetActiveRecursively(false);
        m_CurrentPlayerSelectID = m_GameManager.GetCurrentPlayerID();
        ShowPlayers();
        WeaponInstance();
    }


    /// <summary>
    /// Steps back through 2, 1, 0 and wraps from 0 to 2; NextPlayer wraps from 2 to 0. Both expect
    /// exactly three characters, as ShowPlayers does.
    /// </summary>
    void PrePlayer()
    {
        if (m_CurrentPlayerSelectID > 0)
        {
            m_CurrentPlayerSelectID -= 1;
        }
        else
        {
            m_CurrentPlayerSelectID = 2;
        }
        ShowPlayers();
        PlayerInfoInit();
        WeaponInstance();
    }

    void NextPlayer()
    {
        if (m_CurrentPlayerSelectID <= 1)
        {
            m_CurrentPlayerSelectID += 1;
        }
        else
        {
            m_CurrentPlayerSelectID = 0;
        }
        ShowPlayers();
        PlayerInfoInit();
        WeaponInstance();
    }


    void ShowPlayers()
    {
        // Activates the slot that matches the selected id and deactivates the other two, so
        // PlayerArray needs at least three entries.
        for (int i = 0; i < 3; i++)
        {
            PlayerArray[i].SetActiveRecursively(i == m_CurrentPlayerSelectID);
        }
    }
    void PlayerInfoInit()
    {
        // Character 0 is saved as bought on every call and also passes the id check below.
        // Ownership keys join PlayerBuyKey[id], "Bought" and the id again. Owned characters get
        // the equip button and no price, and others get the price with a "元" suffix and the buy
        // button.
        PlayerPrefsX.SetBoolArray(m_GameManager.PlayerBuyKey[0] + "Bought" + 0, new bool[] { true });             //默认人物已购买
        if (m_CurrentPlayerSelectID == 0 || PlayerPrefs.HasKey(m_GameManager.PlayerBuyKey[m_CurrentPlayerSelectID] + "Bought" + m_CurrentPlayerSelectID))
        {
            PlayerPriceLabel.text = string.Empty;
            PlayerPriceTeam.SetActiveRecursively(false);
            Button_BuyPlayer.SetActiveRecursively(false);
            Button_CarryOnPlayer.SetActiveRecursively(true);
        }
        else
        {
            PlayerPriceLabel.text = m_PlayInfoList[m_CurrentPlayerSelectID].PlayerPrice + "元";
            PlayerPriceTeam.SetActiveRecursively(true);
            Button_BuyPlayer.SetActiveRecursively(true);
            Button_CarryOnPlayer.SetActiveRecursively(false);
        }
        Debug.Log(PlayerNameString[m_CurrentPlayerSelectID]);
        PlayerNameLabel.text = PlayerNameString[m_CurrentPlayerSelectID];
    }

    void BuyPlayer()
    {

        Debug.Log("BuyPlayer");
        // Deducts the price from GameManager's total, saves the bought flag and redraws. With too
        // few coins nothing happens, and unlike a weapon purchase no shop is opened.
        int playerCoins = m_GameManager.GetPlayerTotalCoin();
        int playerPrice = m_PlayInfoList[m_CurrentPlayerSelectID].PlayerPrice;
        Debug.Log(playerCoins + "|||" + playerPrice);
        if (playerCoins >= playerPrice)
        {
            playerCoins -= playerPrice;
            m_GameManager.SetPlayerTotalCoin(playerCoins);
            PlayerCoinLabel.text = m_GameManager.GetPlayerTotalCoin() + "";
            PlayerPrefsX.SetBoolArray(m_GameManager.PlayerBuyKey[m_CurrentPlayerSelectID] + "Bought" + m_CurrentPlayerSelectID, new bool[] { true });
            PlayerInfoInit();
        }
    }

    void BuyPlayerByMoney()
    {
        // Only characters 1 and 2 have a paid route, each sent as a named message to the
        // "PaymentManager" object. DontRequireReceiver stops a missing handler from logging an
        // error.
        if (m_CurrentPlayerSelectID == 1)
        {
            GameObject.Find("PaymentManager").SendMessage("BuyWomanPlayer", SendMessageOptions.DontRequireReceiver);
        }
        else if (m_CurrentPlayerSelectID == 2)
        {

            GameObject.Find("PaymentManager").SendMessage("BuyManPlayer", SendMessageOptions.DontRequireReceiver);


        }
    }

    void BuyPlayerSuccess()
    {
        // Marks the selected character as bought without changing coins, then redraws.
        PlayerPrefsX.SetBoolArray(m_GameManager.PlayerBuyKey[m_CurrentPlayerSelectID] + "Bought" + m_CurrentPlayerSelectID, new bool[] { true });
        PlayerInfoInit();
    }

    void CarryOnPlayer()
    {
        // Saves the shown character as the selected one, then plays the camera back to the weapon
        // screen.
        PlayerPrefsX.SetIntArray(GlobalVariables.PlayerSelectedID, new int[] { m_CurrentPlayerSelectID });
        BackToWeapons();

    }
    //用于检测钱不够
    public void CheckToShowShop(int coin)
    {
        // Opens the shop through GameManager only when the total is below the given amount,
        // tagging the request as coming from the weapon shop; it never changes coins.
        int playerCoins = m_GameManager.GetPlayerTotalCoin();
        if (playerCoins < coin)
        {

            GlobalVariables.GameShowShopType = ShowShopType.WeaponShopToShop;
            this.m_GameManager.NotMoneyShowShop();
            return ;
        }
    }
    

}
