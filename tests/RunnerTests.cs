using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The runner's jobs in the example's game scene, then the rules they rest on.
/// </summary>
public class RunnerTests : SceneTest
{
	static void RunPast50(GameScene game)
	{
		RunUntil(() => game.Player.CurrentMeters > 52f);
	}

	[Fact]
	public void StartJoinsThePlayerHangsTheShopsGunAndLetsTheMonsterChaseForTenSeconds()
	{
		PlayerPrefsX.SetIntArray("CurCarryOnWeapon", new int[] { 3 });
		GameScene game = Scenes.BuildGameScene();
		game.Player.CharacterType = CharacterTypes.Girl;
		Host.Frame(Dt);
		Assert.Same(game.Player, CharacterControl.self);
		Assert.Equal("3CR_Gun_03(Clone)", game.Manager.CurrentInstanceWeapon.name);
		Assert.Same(game.Player.Parent_LongGunOff, game.Manager.CurrentInstanceWeapon.transform.parent);
		Assert.True(game.Player.animation.IsPlaying("3CR_GirlRun"));
		Assert.Equal(1f, game.Manager.PlayerVarManager.JumpGlideVar.GlideTimeout);
		Host.Run(1f);
		Assert.Equal(game.Monster.distance, game.Monster.currentDistance);
		Assert.True(game.Monster.gameObject.activeSelf);
		Host.Run(10f);
		Assert.Equal(3.5f, game.Monster.currentDistance);
		Assert.False(game.Monster.gameObject.activeSelf);
	}

	[Fact]
	public void RunningCountsMetersAndShowsTheScoreAndTheBanner()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Run(1f);
		Assert.InRange(game.Player.CurrentMeters, 13.9f, 14.1f);
		game.Player.CurrentScores = 42f;
		game.Player.CurrentMeters = 499.9f;
		Host.Run(0.1f);
		UILabel banner = game.Manager.GamePlayingShowGUI.MileageLabel;
		Assert.Equal("42", game.Manager.GUIManager.ScoreLabel.text);
		Assert.True(banner.gameObject.activeSelf);
		Assert.Equal("500M", banner.text);
		Host.Run(2.5f);
		Assert.False(banner.gameObject.activeSelf);
	}

	[Fact]
	public void SpeedRisesAtEachThousandPast3000OnlyWhileUnder17()
	{
		GameScene game = Scenes.BuildGameScene();
		PlayerVarManager vars = game.Manager.PlayerVarManager;
		game.Player.CurrentMeters = 2999.9f;
		Host.Run(0.1f);
		Assert.Equal("3000M", game.Manager.GamePlayingShowGUI.MileageLabel.text);
		Assert.Equal(14f, vars.MoveSpeed);
		game.Player.CurrentMeters = 3999.9f;
		Host.Run(0.1f);
		Assert.Equal(15f, vars.MoveSpeed);
		vars.MoveSpeed = 17f;
		game.Player.CurrentMeters = 4999.9f;
		Host.Run(0.1f);
		Assert.Equal("5000M", game.Manager.GamePlayingShowGUI.MileageLabel.text);
		Assert.Equal(17f, vars.MoveSpeed);
	}

	[Fact]
	public void JumpRisesFallsAndLands()
	{
		GameScene game = Scenes.BuildGameScene();
		RunPast50(game);
		Host.PressKey(KeyCode.W);
		Host.Frame(Dt);
		Assert.Equal("Jump", Sound(game));
		Assert.True(Camera.main.GetComponent<SmoothFollow>().isJump);
		Assert.True(game.Monster.IsJump);
		Host.Run(0.43f);
		Assert.InRange(game.Player.transform.position.y, 1.8f, 2.2f);
		Assert.True(game.Player.animation.IsPlaying("3CR_Jump"));
		Host.Run(0.5f);
		Assert.Equal(0f, game.Player.transform.position.y, 3);
		Assert.Equal("JumpToGround", Sound(game));
		Assert.False(Camera.main.GetComponent<SmoothFollow>().isJump);
		Assert.False(game.Monster.IsJump);
		Assert.True(game.Player.animation.IsPlaying("3CR_Run"));
	}

	[Fact]
	public void InputWaitsFor50MetersWhileASwipeStaysQueued()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Run(0.5f);
		Host.PressKey(KeyCode.W);
		Swipe(200f);
		Host.Run(0.5f);
		Assert.Equal(0f, game.Player.transform.position.y);
		RunUntil(() => game.Player.transform.position.y > 0f);
		Assert.InRange(game.Player.CurrentMeters, 50f, 50.5f);
	}

	[Fact]
	public void SwipeDownSlidesForTheGlideClipsLength()
	{
		GameScene game = Scenes.BuildGameScene();
		RunPast50(game);
		Swipe(-200f);
		Assert.True(game.Player.IsGlide());
		Assert.True(game.Player.animation.IsPlaying("3CR_Glide"));
		Assert.Equal("Glide", Sound(game));
		Host.Run(1.05f);
		Assert.False(game.Player.IsGlide());
		Assert.True(game.Player.animation.IsPlaying("3CR_Run"));
	}

	[Fact]
	public void AxisAndTiltSteerSideways()
	{
		GameScene game = Scenes.BuildGameScene();
		RunPast50(game);
		float x = game.Player.transform.position.x;
		Host.SetAxis("Horizontal", 1f);
		Host.Run(0.5f);
		Assert.InRange(game.Player.transform.position.x - x, 4.9f, 5.1f);
		Host.SetAxis("Horizontal", 0f);
		Host.SetAcceleration(new Vector3(-0.2f, 0f, 0f));
		x = game.Player.transform.position.x;
		Host.Run(0.5f);
		Assert.InRange(game.Player.transform.position.x - x, -1.6f, -1.4f);
	}

	[Fact]
	public void TurnRequestOnlyToTheSideTheRoadAllows()
	{
		GameScene game = Scenes.BuildGameScene();
		RunPast50(game);
		PlayerVarManager.TurnVariable turn = game.Manager.PlayerVarManager.TurnVar;
		turn.IsEnterReadyTurn = true;
		Host.PressKey(KeyCode.L);
		Host.Frame(Dt);
		Assert.Equal(PlayerTurnState.None, turn.CurrentTrunState);
		Host.PressKey(KeyCode.K);
		Host.Frame(Dt);
		Assert.Equal(PlayerTurnState.Left, turn.CurrentTrunState);
	}

	[Fact]
	public void EnteringARoadTakesItsDirectionAndCornersSetTheirFlags()
	{
		GameScene game = Scenes.BuildGameScene();
		game.Road.StartRoadPoints[1].localPosition = new Vector3(10f, 0f, 2f);
		RunUntil(() => game.Player.transform.forward.x > 0.99f);
		float x = game.Player.transform.position.x;
		Host.Run(1f);
		Assert.InRange(game.Player.transform.position.x - x, 13.9f, 14.1f);
		PlayerVarManager.CornerVariables corner = game.Manager.PlayerVarManager.CornerVariable;
		game.Player.CornerEnter();
		Assert.True(corner.IsEnterCorner && !corner.IsEndCorner);
		game.Player.CornerEnd();
		Assert.True(!corner.IsEnterCorner && corner.IsEndCorner);
	}

	[Fact]
	public void GunIsDrawnFiresAtTheTargetAndGoesBack()
	{
		GameScene game = Scenes.BuildGameScene();
		GameObject gun = game.Manager.CurrentInstanceWeapon;
		RunUntil(() => gun.transform.parent == game.Player.Parent_ShortGunOn);
		Assert.InRange(game.Target.transform.position.z - game.Player.transform.position.z, 55f, 63.5f);
		RunUntil(() => game.Target == null);
		Assert.Equal(1, game.Player.CurrentAttacks);
		Assert.True(gun.GetComponent<Gun>().ShotEffect.renderer.enabled);
		RunUntil(() => gun.transform.parent == game.Player.Parent_ShortGunOff);
		Assert.True(game.Player.ReloadBulletTime <= 0f);
	}

	[Fact]
	public void WallBetweenClearsTheTarget()
	{
		GameScene game = Scenes.BuildGameScene();
		GameObject wall = new GameObject("Wall");
		wall.layer = 15;
		wall.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
		wall.transform.position = new Vector3(0f, 1f, 60f);
		RunUntil(() => game.Manager.CurrentInstanceWeapon.transform.parent == game.Player.Parent_ShortGunOn);
		Host.Run(1f);
		Assert.False(game.Target == null);
		Assert.Null(game.Manager.CurrentInstanceWeapon.GetComponent<Gun>().ShotTarget);
	}

	[Fact]
	public void CoinsRaiseThePitchWhenQuickAndMagnetLastsFiveSeconds()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		CharacterControl player = game.Player;
		AudioSource audio = game.Manager.GameAudioManager.GetComponent<AudioSource>();
		player.EatCoin(1, false);
		Assert.Equal("1", game.Manager.GUIManager.GoldLabel.text);
		Assert.True(player.SmallCoinEffect.enableEmission);
		Assert.Equal(1f, audio.pitch);
		Host.Run(0.2f);
		player.EatCoin(1, false);
		Assert.Equal("EatCoin", Sound(game));
		Assert.Equal(1.15f, audio.pitch, 3);
		player.EatCoin(5, true);
		Assert.Equal("7", game.Manager.GUIManager.GoldLabel.text);
		Assert.True(player.BigCoinEffect.enableEmission);
		Assert.Equal("HitProp", Sound(game));
		Host.Run(1.1f);
		Assert.False(player.SmallCoinEffect.enableEmission || player.BigCoinEffect.enableEmission);
		player.EatCoin(1, false);
		Assert.Equal(1f, audio.pitch);
		player.EatMagnet();
		Assert.True(player.IsInMagnetTime() && player.MagnetEffect.enableEmission);
		Host.Run(5.1f);
		Assert.False(player.IsInMagnetTime() || player.MagnetEffect.enableEmission);
	}

	[Fact]
	public void ShieldShowsBlinksAtTheEndAndIsRestored()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		PlayerEffect effect = game.Player.PlayerEffectVar;
		Material body = effect.MainRender.material;
		game.Player.EatProtection(4f);
		Host.Frame(Dt);
		Assert.Same(game.Manager.WudiMaterial, effect.MainRender.material);
		Assert.Same(game.Manager.WudiMaterial, effect.HairMesh.material);
		Assert.True(Icon(game, PropType.保护罩));
		Host.Run(1.6f);
		Assert.Equal(2, effect.WutiBlinkState);
		HashSet<Material> seen = new HashSet<Material>();
		for(int i = 0; i < 42; i++)
		{
			Host.Frame(Dt);
			seen.Add(effect.MainRender.material);
		}
		Assert.Equal(2, seen.Count);
		Host.Run(2f);
		Assert.Equal(0, effect.WutiBlinkState);
		Assert.Same(body, effect.MainRender.material);
		Assert.Same(effect.HairMaterial, effect.HairMesh.material);
	}

	[Fact]
	public void RocketSpeedsTheRunForItsMeters()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		game.Player.EatRocket();
		float z = game.Player.transform.position.z;
		Host.Run(1f);
		Assert.InRange(game.Player.transform.position.z - z, 27.5f, 28.5f);
		Assert.True(Icon(game, PropType.火箭));
		game.Player.CurrentMeters += 300f;
		Host.Frame(Dt);
		Assert.Equal(1f, game.Manager.PlayerVarManager.AccelerVar.CurrentAccelerRate);
		Assert.False(Icon(game, PropType.火箭));
	}

	[Fact]
	public void HourglassSlowsTimeForItsSeconds()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		game.Player.EatTimeFunnel();
		Host.Frame(Dt);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.True(Icon(game, PropType.沙漏));
		Host.Run(9.8f);
		Assert.Equal(0.5f, Time.timeScale);
		Host.Run(0.4f);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Icon(game, PropType.沙漏));
	}

	[Fact]
	public void StumbleSlowsForThreeSecondsAndASecondWhileChasedKills()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Run(11f);
		game.Player.HitEdge(new GameObject("Edge"));
		Assert.True(game.Player.IsAlive() && game.Monster.gameObject.activeSelf);
		float z = game.Player.transform.position.z;
		Host.Run(1f);
		Assert.InRange(game.Player.transform.position.z - z, 10.9f, 11.1f);
		Host.Run(2.1f);
		z = game.Player.transform.position.z;
		Host.Run(1f);
		Assert.InRange(game.Player.transform.position.z - z, 13.9f, 14.1f);
		game.Player.HitEdge(new GameObject("Edge"));
		Assert.False(game.Player.IsAlive());
	}

	[Fact]
	public void ShieldStopsHitsAndTheSameObstacleCountsOnce()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Run(0.5f);
		GameObject barrier = new GameObject("Barrier");
		game.Player.EatProtection(1f);
		game.Player.HitBarrier(barrier);
		Assert.False(game.Player.HitZombie());
		Host.Run(1.2f);
		game.Player.HitBarrier(barrier);
		Assert.True(game.Player.IsAlive());
		game.Player.HitHall(new GameObject("Hall"));
		Assert.False(game.Player.IsAlive());
		Assert.Equal("DeathHall", Sound(game));
	}

	[Fact]
	public void UnshieldedZombieKills()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		Assert.True(game.Player.HitZombie());
		Assert.False(game.Player.IsAlive());
		Assert.True(game.Player.animation.IsPlaying("3CR_StandDead"));
	}

	[Fact]
	public void DeapFallKillsWithoutTheMonster()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Run(11f);
		game.Player.DeapFall();
		Host.Run(1f);
		Assert.False(game.Player.IsAlive());
		Assert.True(game.Player.animation.IsPlaying("3CR_FallDead"));
		Assert.False(game.Monster.gameObject.activeSelf);
		Assert.Equal("DeathFall", Sound(game));
	}

	[Fact]
	public void DeathBringsTheMonsterThenSavesTheRunAndShowsSaveMe()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Run(11f);
		game.Player.EatCoin(7, false);
		game.Player.HitBarrier(new GameObject("Barrier"));
		Assert.False(game.Player.GetComponent<CharacterController>().enabled);
		Assert.Null(game.Manager.GetComponent<SmoothFollow>().target);
		Assert.Equal("DeathBarrier", Sound(game));
		Assert.Contains("Handheld.Vibrate", Log.ToString());
		Host.Run(1.7f);
		Assert.Equal(0.5f, game.Monster.currentDistance);
		Assert.True(game.Monster.animation.IsPlaying("Eat"));
		Assert.False(game.Manager.SaveMePanel.activeSelf);
		Host.Run(0.2f);
		Assert.True(game.Manager.SaveMePanel.activeSelf);
		Assert.Equal((int)game.Player.CurrentMeters, PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0]);
		Assert.Equal(7, game.Manager.GetPlayerTotalCoin());
		Assert.True(PlayerPrefs.HasKey(game.Manager.WeaponsKey[0] + "CanBUY"));
		Assert.False(PlayerPrefs.HasKey(game.Manager.WeaponsKey[1] + "CanBUY"));
	}

	[Fact]
	public void ARevivedRunSavesOnlyItsNewCoinsAndKeepsTheBestDistance()
	{
		PlayerPrefsX.SetIntArray(GlobalVariables.PlayerFarthestDistance, new int[] { 600 });
		GameScene game = Scenes.BuildGameScene();
		game.Manager.SetPlayerTotalCoin(100);
		Host.Run(0.5f);
		game.Player.EatCoin(10, false);
		game.Player.HitBarrier(new GameObject("Barrier"));
		Host.Run(2f);
		Assert.Equal(110, game.Manager.GetPlayerTotalCoin());
		Assert.True(PlayerPrefs.HasKey(game.Manager.WeaponsKey[1] + "CanBUY"));
		game.Player.SaveMe();
		game.Player.Relive();
		Host.Run(5.5f);
		game.Player.EatCoin(5, false);
		game.Player.HitBarrier(new GameObject("Barrier"));
		Host.Run(2f);
		Assert.Equal(115, game.Manager.GetPlayerTotalCoin());
		Assert.Equal(600, PlayerPrefsX.GetIntArray(GlobalVariables.PlayerFarthestDistance)[0]);
	}

	[Fact]
	public void ReviveClearsTheRoadAndRunsOnShieldedFromTheRevivePoint()
	{
		GameScene game = Scenes.BuildGameScene();
		GameObject rock = new GameObject("Rock");
		rock.transform.parent = game.Road.transform;
		Host.Run(11f);
		game.Player.HitBarrier(new GameObject("Barrier"));
		Host.Run(2f);
		game.Player.SaveMe();
		game.Player.Relive();
		Assert.Equal(new Vector3(0f, 0f, 5f), game.Player.transform.position);
		Assert.Equal(Vector3.forward, game.Player.transform.forward);
		Assert.Equal(5f, game.Player.m_ProtectedTime);
		Assert.True(Physics.GetIgnoreLayerCollision(14, 16));
		Assert.False(game.Monster.gameObject.activeSelf);
		Host.Run(1f);
		Assert.True(rock == null);
		Assert.NotNull(game.Road.RelivePointTransform.gameObject);
		Assert.InRange(game.Player.transform.position.z, 18.9f, 19.1f);
		Assert.True(game.Player.IsRunningState());
		Host.Run(4.5f);
		Assert.False(Physics.GetIgnoreLayerCollision(14, 16));
	}

	[Fact]
	public void BoxShowsOnlyWhenPast100MetersOnItsFirstFrame()
	{
		GameScene game = Scenes.BuildGameScene();
		game.BoxCreator.gameObject.SetActive(true);
		Host.Frame(Dt);
		game.Player.CurrentMeters = 101f;
		Host.Frame(Dt);
		Assert.False(game.Box.gameObject.activeSelf);
		Host.Reset();
		game = Scenes.BuildGameScene();
		game.Player.CurrentMeters = 101f;
		game.BoxCreator.gameObject.SetActive(true);
		Host.Frame(Dt);
		Assert.True(game.Box.gameObject.activeSelf);
	}
}
