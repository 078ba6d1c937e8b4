using UnityEngine;
using Xunit;

public class ItemTriggerTests : RaceTest {
	[Fact]
	public void CoinsAddCashAndShowItWithTheBalance () {
		PlayerData.SetCoins(300);
		Frames(1);
		s.Enter(s.coin1);
		s.Enter(s.coin5);
		s.Enter(s.coin10);
		Assert.Equal(16, s.game.cash);
		Assert.Equal("316", s.game.HUDCoin.Text);
		Assert.False(s.coin10.activeInHierarchy);
		Assert.Equal(4, s.game.coin10[0].particleCount);
		Assert.Equal(1, s.game.coin10[1].particleCount);
		Assert.Equal(s.coin10.transform.position, s.game.coin10[0].transform.parent.position);
		Assert.True(s.game.coinFX.isPlaying);
	}

	[Fact]
	public void CoinWithAnUnlistedNameAddsNoCashButPlaysTheOnePointEffect () {
		Frames(1);
		s.Enter(RaceScene.Item("item_coin_2pts", "Coin", 15));
		Assert.Equal(0, s.game.cash);
		Assert.Equal(4, s.game.coin1[0].particleCount);
	}

	[Fact]
	public void GasDiamondAndWater () {
		Frames(1);
		s.game.fuel = 10;
		s.Enter(s.fuelCan);
		Assert.Equal(s.game.maxFuel, s.game.fuel);
		Assert.Empty(s.game.fuelCans);
		Assert.False(s.fuelCan.activeInHierarchy);
		Assert.Equal(4, s.game.jerryCan[0].particleCount);
		Assert.True(s.game.soundFX[0].isPlaying);

		GameObject diamond = RaceScene.Item("diamond", "Diamond", 45);
		s.Enter(diamond);
		Assert.Equal(10, s.game.diamondParticle.particleCount);
		Assert.False(diamond.activeInHierarchy);

		s.bike.transform.position = new Vector3(60, 3, 2);
		GameObject water = RaceScene.Item("waterTop", "Untagged", 0);
		water.transform.position = new Vector3(58, -1, 0);
		s.Enter(water);
		Assert.Equal(new Vector3(60, -1, 2), s.game.waterSplash.position);
		Assert.True(s.game.waterSplash.GetComponentsInChildren<ParticleSystem>()[0].isPlaying);
	}

	[Fact]
	public void NothingIsPickedUpInTheGarageOrAfterDeath () {
		Application.loadedLevelName = "Garage";
		Frames(1);
		s.Enter(s.coin5);
		Assert.Equal(0, s.game.cash);

		Application.loadedLevelName = "Level1";
		s.game.isDead = true;
		s.Enter(s.coin5);
		Assert.Equal(0, s.game.cash);
		Assert.True(s.coin5.activeInHierarchy);
		Assert.False(s.bike.GetComponent<ItemTrigger>().enabled);
	}

	[Fact]
	public void FinishLineDisablesTheVehicleAndStopsTheFuelLowBlinker () {
		Renderer fuelLow = RaceScene.Add<Renderer>("FuelLow");
		fuelLow.gameObject.AddComponent<Blinking>();
		Frames(1);
		GameInput.instance.ForwardBackward = 1;
		s.Enter(s.finishLine);
		Assert.False(s.bike.GetIsAccelerate());
		Assert.True(s.game.finishPanel.activeInHierarchy);
		Assert.False(s.pause.IsVisible());

		// Unstopped, the blinker would show again at 1.1 s.
		Frames(15);
		Assert.False(fuelLow.enabled);
	}

	[Fact]
	public void DrumCrashLosesAndPushesNearbyBodies () {
		Frames(1);
		GameObject drum = RaceScene.Item("drum", "Drum", 70);
		Rigidbody near = RaceScene.Add<Collider>("crate", null).gameObject.AddComponent<Rigidbody>();
		near.transform.position = new Vector3(75, 0, 0);
		Rigidbody far = RaceScene.Add<Collider>("rock", null).gameObject.AddComponent<Rigidbody>();
		far.transform.position = new Vector3(79, 0, 0);
		s.bike.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = drum });

		Assert.True(s.game.isDead && s.game.isFinish);
		Assert.True(s.game.losePanel.activeInHierarchy);
		Assert.False(s.bike.GetComponent<Collider>().isTrigger);
		Assert.True(near.velocity.x > 0 && near.velocity.y > 0);
		Assert.Equal(Vector3.zero, far.velocity);
		Assert.True(s.game.explosion.isPlaying);
		GameInput.instance.ForwardBackward = 1;
		Assert.False(s.bike.GetIsAccelerate());
	}

	void Stay (GameObject stopper) {
		s.bike.gameObject.SendMessage("OnTriggerStay", stopper.GetComponent<Collider>());
	}

	float RearGrip () {
		return s.bike.rearWheels[0].GetComponent<Collider>().material.staticFriction;
	}

	[Fact]
	public void StopperCutsTorqueAndTractionWhileAccelerating () {
		Frames(1);
		s.Enter(s.stopper);
		GameInput.instance.ForwardBackward = 1;
		Stay(s.stopper);
		Assert.Equal(100f, s.bike.driveTorque);
		Assert.Equal(0.3f, RearGrip(), 3);
		Assert.True(s.bike.body.GetComponent<ConstantForce>().enabled);

		GameInput.instance.ForwardBackward = 0;
		Stay(s.stopper);
		Assert.Equal(200f, s.bike.driveTorque);
		Assert.Equal(0.6f, RearGrip(), 3);
		Assert.False(s.bike.body.GetComponent<ConstantForce>().enabled);

		GameInput.instance.ForwardBackward = 1;
		Stay(s.stopper);
		s.bike.gameObject.SendMessage("OnTriggerExit", s.stopper.GetComponent<Collider>());
		Assert.Equal(200f, s.bike.driveTorque);
		Assert.Equal(0.6f, RearGrip(), 3);
		Assert.Null(s.bike.body.GetComponent<ConstantForce>());
		Assert.False(s.bike.inStopper);
	}

	[Fact]
	public void StopperExemptsUpgradesTargetsAndIgnoreStopper () {
		Frames(1);
		GameInput.instance.ForwardBackward = 1;
		s.bike.upgradesLevel[0] = 3;
		s.bike.carIdx = (int) VehicleType.Raptor;
		s.stopper.GetComponent<TerrainModifier>().tractionTarget = new VehicleType[] { VehicleType.Raptor };
		s.Enter(s.stopper);
		Stay(s.stopper);
		Assert.Equal(200f, s.bike.driveTorque);
		Assert.Equal(0.6f, RearGrip(), 3);
		Assert.True(s.bike.body.GetComponent<ConstantForce>().enabled);
		s.bike.gameObject.SendMessage("OnTriggerExit", s.stopper.GetComponent<Collider>());

		Database.ignoreStopper = true;
		s = RaceScene.Build();
		Frames(1);
		GameInput.instance.ForwardBackward = 1;
		s.Enter(s.stopper);
		Stay(s.stopper);
		Assert.Equal(200f, s.bike.driveTorque);
		Assert.False(s.bike.inStopper);
	}
}
