using UnityEngine;
using Xunit;

/// <summary>
/// The bonus drive's jobs in the example's game scene.
/// </summary>
public class BonusTests : SceneTest
{
	/// <summary>
	/// Lays the box 20 m ahead on a run past 100 m and runs into it.
	/// </summary>
	static GameScene RunIntoTheBox()
	{
		GameScene game = Scenes.BuildGameScene();
		game.BoxCreator.transform.position = new Vector3(0f, 0f, 20f);
		game.Player.CurrentMeters = 101f;
		game.BoxCreator.gameObject.SetActive(true);
		RunUntil(() => game.Manager.jumpTos2);
		return game;
	}

	static GameScene StartTheDrive()
	{
		GameScene game = Scenes.BuildGameScene();
		Host.Frame(Dt);
		game.Manager.sc.SetActive(true);
		Host.Frame(Dt);
		return game;
	}

	[Fact]
	public void BoxShieldsFadesThenPausesAndSwitchesToTheBonusCamera()
	{
		GameScene game = RunIntoTheBox();
		Assert.Equal(5f, game.Player.m_ProtectedTime, 2);
		Assert.False(game.Hud.activeSelf);
		Assert.True(game.White.fadeOutTime > 0f);
		Host.Run(1.05f);
		Assert.True(game.Manager.IsPaused);
		Assert.True(game.Hud.activeSelf);
		Assert.True(game.Manager.sc.activeSelf);
		Assert.True(game.Manager.otherCamera.gameObject.activeSelf);
		Assert.False(game.Manager.mainCamera.gameObject.activeSelf);
	}

	[Fact]
	public void CarDrivesSteersFallsAndAfterEightSecondsReturnsToTheRun()
	{
		GameScene game = Scenes.BuildGameScene();
		Transform car = game.Car.transform;
		car.position = new Vector3(1000f, 2f, 0f);
		game.BoxCreator.transform.position = new Vector3(0f, 0f, 20f);
		game.Player.CurrentMeters = 101f;
		game.BoxCreator.gameObject.SetActive(true);
		RunUntil(() => game.Manager.sc.activeSelf);
		float meters = game.Player.CurrentMeters;
		Host.Run(1f);
		Assert.InRange(car.position.z, 33f, 35f);
		Assert.Equal(0f, car.position.y, 3);
		Host.SetAxis("Horizontal", 0.1f);
		Host.Run(0.5f);
		Assert.InRange(car.position.x, 1004.4f, 1004.6f);
		Assert.Equal(meters, game.Player.CurrentMeters);
		// Tilt steers as far a second at 30 frames a second as at 60.
		Host.SetAxis("Horizontal", 0f);
		Host.SetAcceleration(new Vector3(0.02f, 0f, 0f));
		Host.Run(0.5f, 1f / 30f);
		Assert.InRange(car.position.x, 1006.8f, 1007f);
		Host.Run(7.1f);
		Assert.Equal(new Vector3(1000f, 2f, 0f), car.position);
		Assert.True(game.Manager.mainCamera.gameObject.activeSelf);
		Assert.False(game.Manager.IsPaused || game.Manager.sc.activeSelf);
		Assert.InRange(game.Player.m_ProtectedTime, 4.8f, 5f);
		Host.Run(1f);
		Assert.True(game.Player.CurrentMeters > meters);
	}

	[Fact]
	public void FadesRiseAndFallOverTwoSeconds()
	{
		GameScene game = StartTheDrive();
		game.Manager.jumpTos2 = true;
		game.Car.carTohum = true;
		Host.Run(0.5f);
		Assert.InRange(game.White.fadeOutTime, 0.45f, 0.55f);
		Assert.InRange(game.CarTohum.fadeOutTime, 0.45f, 0.55f);
		Host.Run(1f);
		Assert.InRange(game.White.fadeOutTime, 0.45f, 0.55f);
		Assert.InRange(game.CarTohum.fadeOutTime, 0.45f, 0.55f);
		Host.Run(0.6f);
		Assert.False(game.Manager.jumpTos2);
		Assert.Equal(0f, game.White.fadeOutTime);
		Assert.InRange(game.CarTohum.fadeOutTime, -0.02f, 0.02f);
	}

	[Fact]
	public void CarHittingAZombiePaysFiveCoinsAndThrowsItBriefly()
	{
		GameScene game = StartTheDrive();
		Rigidbody pelvis = game.Zombie.pelvis.rigidbody;
		Assert.True(pelvis.isKinematic);
		RunUntil(() => !pelvis.isKinematic);
		Assert.Equal(5, game.Player.CurrentCoins);
		Assert.True(game.Zombie.GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(GameObject.Find("CFX2_SparkHit_DirectionalRed(Clone)"));
		Assert.NotNull(GameObject.Find("coin(Clone)"));
		Assert.True(pelvis.useGravity && pelvis.velocity.y > 0f);
		Host.Run(0.85f);
		Assert.True(pelvis.isKinematic);
		Assert.True(game.Zombie.animation.isPlaying);
	}

	[Fact]
	public void CarHittingAPedestrianMakesItAPushedRagdoll()
	{
		GameScene game = StartTheDrive();
		Rigidbody pelvis = game.Pedestrian.pelvis.rigidbody;
		Assert.True(pelvis.isKinematic);
		RunUntil(() => !pelvis.isKinematic);
		Assert.True(pelvis.useGravity);
		Assert.Equal(150000f, pelvis.velocity.y);
		Assert.False(game.Pedestrian.animation.isPlaying);
	}

	[Fact]
	public void CoinFliesToTheCarThenDriftsUpAndGoes()
	{
		GameScene game = StartTheDrive();
		Transform coin = (Transform)Object.Instantiate(game.Zombie.coin, new Vector3(1000f, 0f, 200f), Quaternion.identity);
		Host.Run(1f);
		Assert.InRange(coin.position.z, 184f, 186f);
		Assert.Equal(0f, coin.position.y, 3);
		RunUntil(() => Vector3.Distance(coin.position, game.Car.transform.position) <= 50f);
		Host.Run(0.5f);
		Assert.True(coin.position.y > 4f);
		Host.Run(2f);
		Assert.True(coin == null);
	}
}
