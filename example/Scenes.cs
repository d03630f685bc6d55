/*
 * Builds the game scene and the shop scene in code and returns GameScene or ShopScene, whose
 * fields point at the parts callers inspect. Both builders follow the same order. They register
 * the gun prefabs, create a root and deactivate it, add children through Child, add components and
 * wire their fields, then activate the root. Because the root is inactive, components such as
 * GameManager and GameAudioManager get their Awake only at that last step, once every reference is
 * set. The helpers at the end create parented objects, labels, renderers, named clips, Animation
 * components and audio clips.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The game scene's objects that the example and the tests look at.
/// </summary>
public class GameScene
{
	public GameObject Root;
	public GameManager Manager;
	public CharacterControl Player;
	public MonsterFollow Monster;
	public FlickerManager Flicker;
	public Road Road;
	public GameObject Target;
	public GameObject Hud;
	public createBox BoxCreator;
	public boxTrg Box;
	public carMove Car;
	public zombieTrg Zombie;
	public RagdollControl Pedestrian;
	public white White;
	public carTohum CarTohum;
}

/// <summary>
/// The shop scene's objects that the example and the tests look at.
/// </summary>
public class ShopScene
{
	public GameObject Root;
	public GameManager Manager;
	public WeaponAndPlayer Shop;
	public Animation CameraAnimation;
}

/// <summary>
/// Builds the two scenes from the project's classes as the engine would load them from scene
/// files: the objects under an inactive root, their components added and fields set, then the root
/// set active. The art is blank: empty materials, named clips with a length, silent audio clips.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index order matters. Entries 0 to 7 are assigned below to the boy run, girl run, jump,
	/// glide, fall-dead, stand-dead, long-gun run and short-gun run clips. Program.Print checks
	/// each name with IsPlaying and keeps the last one that is playing.
	/// </summary>
	public static readonly string[] PlayerClipNames = { "3CR_Run", "3CR_GirlRun", "3CR_Jump", "3CR_Glide", "3CR_FallDead", "3CR_StandDead", "3CR_LongGunRun", "3CR_ShortGunRun" };

	/// <summary>
	/// Returns the scene active, but several parts inside it stay inactive: the bonus objects under
	/// sc, the box creator, both panels, the prop icons and the flicker cubes.
	/// </summary>
	public static GameScene BuildGameScene()
	{
		// Must run before the root is activated, because GameManager.Awake instantiates the
		// resource "Gun/3CR_Gun_0" plus the saved weapon ID.
		RegisterPrefabs();
		GameScene scene = new GameScene();
		scene.Root = new GameObject("GameScene");
		// Kept inactive so that no Awake, OnEnable or Start runs on the half-built objects below.
		scene.Root.SetActive(false);

		GameObject cameraObj = Child(scene.Root, "Main Camera", new Vector3(0f, 3f, -6f));
		cameraObj.tag = "MainCamera";
		Camera camera = cameraObj.AddComponent<Camera>();
		GameManager manager = cameraObj.AddComponent<GameManager>();
		cameraObj.AddComponent<SmoothFollow>();
		cameraObj.AddComponent<CameraShake>();
		scene.Manager = manager;
		manager.mainCamera = camera;

		GameAudioManager audio = Child(scene.Root, "GameAudio", Vector3.zero).AddComponent<GameAudioManager>();
		audio.MonsterClip = Sound("Monster");
		audio.JumpClip = Sound("Jump");
		audio.JumpToGroundClip = Sound("JumpToGround");
		audio.GlideClip = Sound("Glide");
		audio.SplatClip = Sound("Splat");
		audio.HitPropClip = Sound("HitProp");
		audio.EatCoinClip = Sound("EatCoin");
		// GameAudioManager.PlayDeathSound indexes this array by the DeadType value, so the five
		// entries must follow that enum's order and cover every value played.
		audio.DeathClips = new AudioClip[] { Sound("DeathFall"), Sound("DeathHall"), Sound("DeathBarrier"), Sound("DeathZombie"), Sound("DeathWater") };
		manager.GameAudioManager = audio;

		scene.Hud = Child(scene.Root, "HUD", Vector3.zero);
		GUIManager gui = scene.Hud.AddComponent<GUIManager>();
		gui.ScoreLabel = Label(scene.Hud, "ScoreLabel", "0");
		gui.GoldLabel = Label(scene.Hud, "GoldLabel", "0");
		manager.GUIManager = gui;
		GamePlayingShowGUI showGui = scene.Hud.AddComponent<GamePlayingShowGUI>();
		showGui.MileageLabel = Label(scene.Hud, "MileageLabel", "");
		// Hidden at start; GamePlayingShowGUI.ShowMileageMeters shows it for ShowTime seconds and
		// then hides it again.
		showGui.MileageLabel.gameObject.SetActive(false);
		manager.GamePlayingShowGUI = showGui;
		// PropIcons has seven slots from GameManager's initializer, indexed by PropType.
		// Concatenating (PropType)i gives the enum member's name, or the bare number when no
		// member has that value.
		for(int i = 0; i < manager.PropIcons.Length; i++)
		{
			manager.PropIcons[i] = Child(scene.Hud, "PropIcon_" + (PropType)i, Vector3.zero);
			manager.PropIcons[i].SetActive(false);
		}
		// Both panels start hidden. GameManager.ShowSaveMe activates SaveMePanel after the death
		// wait, which is what Program waits for, and NotMoneyShowShop activates CoinShopPanel.
		manager.SaveMePanel = Child(scene.Root, "SaveMePanel", Vector3.zero);
		manager.SaveMePanel.SetActive(false);
		manager.CoinShopPanel = Child(scene.Root, "CoinShopPanel", Vector3.zero);
		manager.CoinShopPanel.SetActive(false);
		manager.GameFingerAction = Child(scene.Root, "FingerAction", Vector3.zero).AddComponent<FingerAction>();
		manager.WudiMaterial = new Material("WudiMaterial");

		// This is the manager's own PlayerVarManager, created by its field initializer, so the
		// clips set here are the ones the manager holds.
		PlayerVarManager vars = manager.PlayerVarManager;
		vars.BoyRunAnimation = Clip(PlayerClipNames[0], 0.8f);
		vars.GirlRunAnimation = Clip(PlayerClipNames[1], 0.8f);
		vars.JumpPoseAnimation = Clip(PlayerClipNames[2], 0.9f);
		vars.GlideAnimation = Clip(PlayerClipNames[3], 1f);
		vars.FallDeadAnimation = Clip(PlayerClipNames[4], 1.2f);
		vars.StandDeadAnimation = Clip(PlayerClipNames[5], 1.5f);
		vars.LongGunRunAnimation = Clip(PlayerClipNames[6], 0.8f);
		vars.ShortGunRunAnimation = Clip(PlayerClipNames[7], 0.8f);

		// MonsterFollow places the monster currentDistance behind its target, and the default is
		// 3.5. For a target at the origin facing +z, that is (0,0,0) - (0,0,1)*3.5 = (0,0,-3.5).
		// The clip names must match MonsterState member names, since SetMonsterState plays
		// state.ToString(). Run comes first, so it becomes the default clip.
		GameObject monsterObj = Child(scene.Root, "Monster", new Vector3(0f, 0f, -3.5f));
		Animate(monsterObj, Clip("Run", 1f), Clip("Eat", 1f), Clip("Wait", 1f), Clip("Dead", 1f), Clip("Attack", 1f));
		scene.Monster = monsterObj.AddComponent<MonsterFollow>();
		manager.MonsterObj = monsterObj;

		GameObject flickerObj = Child(scene.Root, "FlickerManager", Vector3.zero);
		scene.Flicker = flickerObj.AddComponent<FlickerManager>();
		// Four cubes, all hidden at start, which FlickerManager shows, hides or toggles together.
		scene.Flicker.Cubes = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			scene.Flicker.Cubes[i] = Child(flickerObj, "Cube" + i, Vector3.zero);
			scene.Flicker.Cubes[i].SetActive(false);
		}

		GameObject playerObj = Child(scene.Root, "Player", Vector3.zero);
		playerObj.tag = "Player";
		playerObj.layer = 14;
		CharacterController controller = playerObj.AddComponent<CharacterController>();
		// With the default capsule height of 2, a center of (0,1,0) puts the capsule's bottom at
		// the object's origin, so it spans y 0 to 2.
		controller.center = new Vector3(0f, 1f, 0f);
		Animation playerAnimation = playerObj.AddComponent<Animation>();
		// Each clip is added under its own name, so animation.IsPlaying with a PlayerClipNames
		// entry finds it.
		foreach(AnimationClip clip in new AnimationClip[] { vars.BoyRunAnimation, vars.GirlRunAnimation, vars.JumpPoseAnimation, vars.GlideAnimation, vars.FallDeadAnimation, vars.StandDeadAnimation, vars.LongGunRunAnimation, vars.ShortGunRunAnimation })
		{
			playerAnimation.AddClip(clip, clip.name);
		}
		CharacterControl player = playerObj.AddComponent<CharacterControl>();
		player.PlayerEffectVar = new PlayerEffect();
		player.PlayerEffectVar.MainRender = Render(playerObj, "Body", "BodyMaterial");
		player.PlayerEffectVar.HairMesh = Render(playerObj, "Hair", "HairMaterial");
		// Read from the hair renderer after Render has given it its material.
		player.PlayerEffectVar.HairMaterial = player.PlayerEffectVar.HairMesh.material;
		player.CharacterType = CharacterTypes.Boy;
		player.Parent_LongGunOn = Child(playerObj, "LongGunOn", new Vector3(0.3f, 1.2f, 0.3f)).transform;
		player.Parent_ShortGunOn = Child(playerObj, "ShortGunOn", new Vector3(0.3f, 1f, 0.3f)).transform;
		player.Parent_LongGunOff = Child(playerObj, "LongGunOff", new Vector3(0f, 1.3f, -0.3f)).transform;
		player.Parent_ShortGunOff = Child(playerObj, "ShortGunOff", new Vector3(0.3f, 0.9f, 0f)).transform;
		player.BigCoinEffect = Child(playerObj, "BigCoinEffect", Vector3.zero).AddComponent<ParticleSystem>();
		player.SmallCoinEffect = Child(playerObj, "SmallCoinEffect", Vector3.zero).AddComponent<ParticleSystem>();
		player.MagnetEffect = Child(playerObj, "MagnetEffect", Vector3.zero).AddComponent<ParticleSystem>();
		scene.Player = player;
		manager.Player = playerObj;
		cameraObj.GetComponent<SmoothFollow>().target = playerObj.transform;

		// The road's trigger begins just ahead of the player, so the run enters it at once.
		GameObject roadObj = Child(scene.Root, "Road", Vector3.zero);
		// In the road's local space the trigger spans z 2 to 102 (center 52, depth 100), x -5 to 5
		// and y 0 to 10.
		BoxCollider roadTrigger = roadObj.AddComponent<BoxCollider>();
		roadTrigger.isTrigger = true;
		roadTrigger.center = new Vector3(0f, 5f, 52f);
		roadTrigger.size = new Vector3(10f, 10f, 100f);
		scene.Road = roadObj.AddComponent<Road>();
		scene.Road.CanTurnDirection = AllowTurnDirection.Left;
		// Start points sit at z 2 and z 10, with the relive point between them at z 5.
		scene.Road.StartRoadPoints = new Transform[] { Child(roadObj, "StartPoint0", new Vector3(0f, 0f, 2f)).transform, Child(roadObj, "StartPoint1", new Vector3(0f, 0f, 10f)).transform };
		scene.Road.RelivePointTransform = Child(roadObj, "RelivePoint", new Vector3(0f, 0f, 5f)).transform;
		scene.Target = Child(roadObj, "Target", new Vector3(0f, 1f, 80f));
		scene.Target.layer = 16;
		scene.Target.AddComponent<BoxCollider>();

		// The box stands waiting on a road piece that is laid later, as the run goes on.
		GameObject boxCreatorObj = Child(scene.Root, "BoxCreator", Vector3.zero);
		// Stays inactive until Program moves it 15 units ahead of the player and activates it, so
		// the box and its boxTrg do nothing until then.
		boxCreatorObj.SetActive(false);
		scene.BoxCreator = boxCreatorObj.AddComponent<createBox>();
		GameObject boxObj = Child(boxCreatorObj, "Box", new Vector3(0f, 1f, 0f));
		BoxCollider boxTrigger = boxObj.AddComponent<BoxCollider>();
		boxTrigger.isTrigger = true;
		// The trigger is 4 wide and 4 high but only 1 deep, centered one unit above the creator.
		boxTrigger.size = new Vector3(4f, 4f, 1f);
		scene.Box = boxObj.AddComponent<boxTrg>();
		scene.Box.it = scene.Hud;
		scene.BoxCreator.box = boxObj;

		scene.White = Child(scene.Root, "White", Vector3.zero).AddComponent<white>();
		scene.White.blackScreen = new Texture2D(1, 1);

		// Built before the root is activated so the bonus objects get their references first. They
		// still stay asleep under the inactive sc.
		BuildBonusScene(scene);

		scene.Root.SetActive(true);
		return scene;
	}

	/// <summary>
	/// Puts every bonus object under sc at x 1000, away from the main road. The car starts at z 0,
	/// the zombie at z 60 and the pedestrian at z 120.
	/// </summary>
	static void BuildBonusScene(GameScene scene)
	{
		// sc starts inactive. Program treats sc.activeSelf turning true and then false again as
		// the start and end of the bonus drive.
		GameObject sc = Child(scene.Root, "sc", Vector3.zero);
		sc.SetActive(false);
		scene.Manager.sc = sc;
		GameObject otherCameraObj = Child(sc, "OtherCamera", new Vector3(1000f, 5f, -10f));
		scene.Manager.otherCamera = otherCameraObj.AddComponent<Camera>();
		// The other camera is also deactivated on its own object, so activating sc alone does not
		// enable it.
		otherCameraObj.SetActive(false);

		GameObject carObj = Child(sc, "car", new Vector3(1000f, 0f, 0f));
		carObj.AddComponent<CharacterController>().center = new Vector3(0f, 1f, 0f);
		scene.Car = carObj.AddComponent<carMove>();

		GameObject zombieObj = Ragdoll(sc, "Zombie", new Vector3(1000f, 0f, 60f));
		scene.Zombie = zombieObj.AddComponent<zombieTrg>();
		// FindChild looks for the "pelvis" child that Ragdoll creates. If that name changes it
		// returns null, and .gameObject then throws.
		scene.Zombie.pelvis = zombieObj.transform.FindChild("pelvis").gameObject;
		scene.Zombie.hitss = Sound("Hit");
		// Registered under "Prefabs/" paths as top-level objects, outside the scene root.
		scene.Zombie.CFX2_SparkHit_DirectionalRed = Prefab("Prefabs/CFX2_SparkHit_DirectionalRed").transform;
		GameObject coin = Prefab("Prefabs/coin");
		// One coin prefab, given coinFly here, is shared by the zombie and the pedestrian.
		coin.AddComponent<coinFly>();
		scene.Zombie.coin = coin.transform;

		GameObject pedestrianObj = Ragdoll(sc, "Pedestrian", new Vector3(1000f, 0f, 120f));
		scene.Pedestrian = pedestrianObj.AddComponent<RagdollControl>();
		scene.Pedestrian.pelvis = pedestrianObj.transform.FindChild("pelvis").gameObject;
		scene.Pedestrian.coin = coin.transform;

		scene.CarTohum = Child(sc, "CarTohum", Vector3.zero).AddComponent<carTohum>();
		scene.CarTohum.blackScreen = new Texture2D(1, 1);
	}

	/// <summary>
	/// Creates a body with a 2 by 2 by 2 trigger centered one unit up, so it spans y 0 to 2. It
	/// also gets an Animation whose only clip is the name plus "Walk", such as "ZombieWalk", and
	/// pelvis and spine children that each have a Rigidbody.
	/// </summary>
	static GameObject Ragdoll(GameObject parent, string name, Vector3 position)
	{
		GameObject body = Child(parent, name, position);
		BoxCollider trigger = body.AddComponent<BoxCollider>();
		trigger.isTrigger = true;
		trigger.center = new Vector3(0f, 1f, 0f);
		trigger.size = new Vector3(2f, 2f, 2f);
		Animate(body, Clip(name + "Walk", 1f));
		Child(body, "pelvis", new Vector3(0f, 1f, 0f)).AddComponent<Rigidbody>();
		Child(body, "spine", new Vector3(0f, 1.5f, 0f)).AddComponent<Rigidbody>();
		return body;
	}

	/// <summary>
	/// Uses the same order as BuildGameScene: register the guns, build under an inactive root, then
	/// activate, so that GameManager.Awake finds the gun prefab.
	/// </summary>
	public static ShopScene BuildShopScene()
	{
		RegisterPrefabs();
		ShopScene scene = new ShopScene();
		scene.Root = new GameObject("ShopScene");
		scene.Root.SetActive(false);

		GameObject cameraObj = Child(scene.Root, "Main Camera", Vector3.zero);
		cameraObj.tag = "MainCamera";
		cameraObj.AddComponent<Camera>();
		scene.Manager = cameraObj.AddComponent<GameManager>();
		// ToWeapons is the first clip and so becomes the camera animation's default.
		scene.CameraAnimation = Animate(cameraObj, Clip("ToWeapons", 1f), Clip("ToPlayers", 1f));
		scene.Manager.CoinShopPanel = Child(scene.Root, "CoinShopPanel", Vector3.zero);
		scene.Manager.CoinShopPanel.SetActive(false);
		// Three characters, two units apart on x (0, 2, 4). The count matches the three
		// PlayerBuyKey entries, the three PlayerInfoList entries and the three names set below.
		scene.Manager.PlayerArray = new GameObject[3];
		for(int i = 0; i < 3; i++)
		{
			GameObject character = Child(scene.Root, "Player" + i, new Vector3(i * 2f, 0f, 0f));
			WeaponParents parents = character.AddComponent<WeaponParents>();
			parents.LongGunParent = Child(character, "LongGunParent", new Vector3(0.3f, 1.2f, 0.3f)).transform;
			parents.ShortGunParent = Child(character, "ShortGunParent", new Vector3(0.3f, 1f, 0.3f)).transform;
			parents.PlayerAni = Animate(character, Clip("3CR_Wait", 1f), Clip("3CR_WaitLongGun", 1f));
			scene.Manager.PlayerArray[i] = character;
		}

		GameObject shopObj = Child(scene.Root, "WeaponAndPlayer", Vector3.zero);
		WeaponAndPlayer shop = shopObj.AddComponent<WeaponAndPlayer>();
		scene.Shop = shop;
		// WeaponPrice is a non-public instance field, so it is set through reflection. If the
		// field is renamed, GetField returns null and the call throws; a field of another type
		// makes SetValue throw ArgumentException. The six prices line up with weapon IDs 0 to 5.
		typeof(WeaponAndPlayer).GetField("WeaponPrice", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(shop, new List<int> { 0, 500, 1000, 1500, 2000, 3000 });
		shop.PlayerCoinLabel = Label(shopObj, "PlayerCoinLabel", "");
		shop.PlayerBestDisLabel = Label(shopObj, "PlayerBestDisLabel", "");

		shop.WeaponsGroup = Child(shopObj, "WeaponsGroup", Vector3.zero);
		// Six price labels and six coin sprites, one of each per weapon ID; Program.PrintShop
		// reads labels 1 to 5.
		shop.WeaponPriceLabel = new UILabel[6];
		shop.WeaponPriceCoinSprte = new UISprite[6];
		for(int i = 0; i < 6; i++)
		{
			shop.WeaponPriceLabel[i] = Label(shop.WeaponsGroup, "WeaponPriceLabel" + i, "");
			shop.WeaponPriceCoinSprte[i] = Child(shop.WeaponsGroup, "WeaponPriceCoin" + i, Vector3.zero).AddComponent<UISprite>();
		}
		shop.CarryOnIcon = Child(shop.WeaponsGroup, "CarryOnIcon", Vector3.zero);

		shop.UpdateGroup = Child(shopObj, "UpdateGroup", Vector3.zero);
		shop.Button_WeaponBuy = Child(shop.UpdateGroup, "Button_WeaponBuy", Vector3.zero);
		shop.Button_WeaponView = Child(shop.UpdateGroup, "Button_WeaponView", Vector3.zero);
		shop.Button_FullLevel = Child(shop.UpdateGroup, "Button_FullLevel", Vector3.zero);
		shop.BtViewCenterPos = new Vector3(0f, -150f, 0f);
		shop.BtViewRightPos = new Vector3(120f, -150f, 0f);
		// Four upgrade buttons, each holding its own child price label named "UpgradePriceLabel".
		shop.Button_Upgrades = new GameObject[4];
		shop.WeaponUpgradePriceLabel = new UILabel[4];
		for(int i = 0; i < 4; i++)
		{
			shop.Button_Upgrades[i] = Child(shop.UpdateGroup, "Button_Upgrade" + i, Vector3.zero);
			shop.WeaponUpgradePriceLabel[i] = Label(shop.Button_Upgrades[i], "UpgradePriceLabel", "");
		}
		shop.WeaPonUpgradeSlider = new UISlider[8];
		for(int i = 0; i < 8; i++)
		{
			shop.WeaPonUpgradeSlider[i] = Child(shop.UpdateGroup, "Slider" + i, Vector3.zero).AddComponent<UISlider>();
		}

		shop.PlayerSelectGroup = Child(shopObj, "PlayerSelectGroup", Vector3.zero);
		shop.PlayerNameLabel = Label(shop.PlayerSelectGroup, "PlayerNameLabel", "");
		shop.PlayerPriceTeam = Child(shop.PlayerSelectGroup, "PlayerPriceTeam", Vector3.zero);
		shop.PlayerPriceLabel = Label(shop.PlayerPriceTeam, "PlayerPriceLabel", "");
		shop.Button_BuyPlayer = Child(shop.PlayerSelectGroup, "Button_BuyPlayer", Vector3.zero);
		shop.Button_CarryOnPlayer = Child(shop.PlayerSelectGroup, "Button_CarryOnPlayer", Vector3.zero);
		shop.PlayerNameString = new string[] { "Jack", "Lily", "Uncle Wang" };

		// PaymentManager is added with no fields set and wakes with the rest when the root is
		// activated.
		Child(scene.Root, "PaymentManager", Vector3.zero).AddComponent<PaymentManager>();

		scene.Root.SetActive(true);
		return scene;
	}

	/// <summary>
	/// The gun prefabs "Gun/3CR_Gun_00" to "05" (long guns from ID 2 on, as the shop holds them),
	/// each with its muzzle light and shot effect.
	/// </summary>
	public static void RegisterPrefabs()
	{
		// IDs 0 to 5 give the paths "Gun/3CR_Gun_00" to "Gun/3CR_Gun_05", the same form
		// GameManager.Awake builds. An ID of 10 would give "Gun/3CR_Gun_010", which is not
		// registered. Each call creates a fresh set of top-level gun objects, so destroying a
		// scene root leaves them in place.
		for(int i = 0; i < 6; i++)
		{
			GameObject gunObj = Prefab("Gun/3CR_Gun_0" + i);
			Gun gun = gunObj.AddComponent<Gun>();
			gun.IsLongGun = i >= 2;
			Child(gunObj, "muzzleFlash", Vector3.zero).AddComponent<Light>();
			gun.ShotEffect = Child(gunObj, "ShotEffect", new Vector3(0f, 0f, 1f));
			// Gun.Update turns this renderer on when the gun fires and off after ShotEffectTime,
			// so it starts disabled.
			gun.ShotEffect.AddComponent<Renderer>().enabled = false;
		}
	}

	/// <summary>
	/// Names the object after the last path segment, so "Gun/3CR_Gun_03" gives "3CR_Gun_03". With
	/// no '/', LastIndexOf returns -1 and the whole path becomes the name.
	/// </summary>
	static GameObject Prefab(string path)
	{
		GameObject prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
		Host.RegisterPrefab(path, prefab);
		return prefab;
	}

	/// <summary>
	/// The parent is set before localPosition because assigning a parent keeps the world position.
	/// Setting the offset first would leave it in world space rather than relative to the parent.
	/// </summary>
	static GameObject Child(GameObject parent, string name, Vector3 localPosition)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name, Vector3.zero).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Each renderer gets its own new Material under the given name.
	/// </summary>
	static Renderer Render(GameObject parent, string name, string materialName)
	{
		Renderer renderer = Child(parent, name, Vector3.zero).AddComponent<Renderer>();
		renderer.material = new Material(materialName);
		return renderer;
	}

	static AnimationClip Clip(string name, float length)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}

	/// <summary>
	/// The first clip becomes the default, so at least one clip is required; an empty call throws
	/// IndexOutOfRangeException.
	/// </summary>
	static Animation Animate(GameObject obj, params AnimationClip[] clips)
	{
		Animation animation = obj.AddComponent<Animation>();
		foreach(AnimationClip clip in clips)
		{
			animation.AddClip(clip, clip.name);
		}
		animation.clip = clips[0];
		return animation;
	}

	static AudioClip Sound(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}
}
