/*
 * Builds small scenes around the race's view and effect scripts, advances them in frames of 0.1
 * seconds and checks what they show: banner text and animator speed, dialog layouts, blinking,
 * confetti, fades, spinning, scrolling, engine pitch, the room label and the player and camera
 * setup. Each test adds its objects with RaceScene.Add and sets their fields. It then lets one
 * frame pass so their scripts start before their methods are called.
 */
using UnityEngine;
using Xunit;
using static POINTER_INFO.INPUT_EVENT;

public class ViewTests : RaceTest {
	/// <summary>
	/// Gives a banner both an Animator and a SpriteText, the two parts the view's banner fields are
	/// checked through.
	/// </summary>
	static GameObject Banner (string name) {
		GameObject banner = RaceScene.Add<Animator>(name).gameObject;
		banner.AddComponent<SpriteText>();
		return banner;
	}

	[Fact]
	public void LevelCompletedShowsBannersAndMultiplayerBonus () {
		LevelCompleteView view = RaceScene.Add<LevelCompleteView>("LevelComplete");
		view.levelComplete = Banner("levelComplete");
		view.nextLevel = Banner("nextLevel");
		view.beatChallenge = Banner("beatChallenge");
		view.status = RaceScene.Add<SpriteText>("status");
		view.winFx = RaceScene.Add<AudioSource>("win");
		view.isMultiPlayer = true;
		PlayerData.SetCoins(40);
		Frames(1);
		// Until LevelCompleted runs, the next-level banner's animator is held at speed 0.
		Assert.Equal(0f, view.nextLevel.GetComponent<Animator>().speed);

		view.LevelCompleted(3, true);
		Assert.Equal("Level 3 Completed!", view.levelComplete.GetComponent<SpriteText>().Text);
		Assert.Equal(1f, view.levelComplete.GetComponent<Animator>().speed);
		// A multiplayer win adds 100 coins, so the HUD goes from 40 to 140.
		Assert.Equal("1st Position (+100 Coins)", view.status.Text);
		Assert.Equal("140", s.game.HUDCoin.Text);
		Assert.True(view.winFx.isPlaying);
		Assert.Equal("Next Level : 2000m", view.nextLevel.GetComponent<SpriteText>().Text);
		// The next-level banner is still paused after 16 frames of 0.1 s and runs by frame 18, so
		// it starts between 1.6 and 1.8 seconds later.
		Frames(16);
		Assert.Equal(0f, view.nextLevel.GetComponent<Animator>().speed);
		Frames(2);
		Assert.Equal(1f, view.nextLevel.GetComponent<Animator>().speed);

		view.ShowChallenge(700);
		Assert.Equal("Beat your enemy at 700m!", view.beatChallenge.GetComponent<SpriteText>().Text);
		Assert.Equal(0.9f, view.beatChallenge.GetComponent<Animator>().speed);

		// Level 0 without a win leaves cash at 100 and sets the next target to 500m, against 2000m
		// after level 3.
		view.LevelCompleted(0, false);
		Assert.Equal(100, s.game.cash);
		Assert.Equal("Next Level : 500m", view.nextLevel.GetComponent<SpriteText>().Text);
	}

	[Fact]
	public void DialogSwitchesAndOkReachesItsHandler () {
		Frames(1);
		s.dialog.gameObject.SetActive(true);
		s.dialog.SwitchToCarConfirmation();
		Assert.Equal("Confirm", s.dialog.title.Text);
		Assert.Equal("BuyCar", s.okButton.methodToInvoke);
		// For a car confirmation, OK sits at x 240 beside a visible No button.
		Assert.Equal(240f, s.okButton.transform.localPosition.x);
		Assert.True(s.dialog.noButton.gameObject.activeInHierarchy);

		s.dialog.SwitchToUpgradeConfirmation(7);
		Assert.Equal("Do you want to buy this vehicle?", s.dialog.body.Text);
		Assert.Equal("BuyUpgrade", s.okButton.methodToInvoke);

		s.dialog.SwitchToDailyBonus(250);
		Assert.Equal("Daily Bonus", s.dialog.title.Text);
		Assert.Equal("You got Daily Bonus : 250 coins", s.dialog.body.Text);

		s.dialog.SwitchToInsufficientFund();
		Assert.Equal("Info", s.dialog.title.Text);
		// The info dialog centres OK at x 0 and hides No, and tapping OK closes the dialog.
		Assert.Equal(0f, s.okButton.transform.localPosition.x);
		Assert.False(s.dialog.noButton.gameObject.activeInHierarchy);
		s.okButton.Touch(TAP);
		Assert.False(s.dialog.gameObject.activeInHierarchy);
	}

	[Fact]
	public void BlinkingTogglesWithSoundEveryOtherBlink () {
		Blinking blink = RaceScene.Add<Renderer>("Warning").gameObject.AddComponent<Blinking>();
		AudioSource beep = blink.gameObject.AddComponent<AudioSource>();
		blink.useSound = true;
		blink.blinkRate = 0.5f;
		// With rate 0.5 the first toggle hides the renderer and beeps.
		Frames(1);
		Assert.False(blink.renderer.enabled);
		Assert.True(beep.isPlaying);

		// The beep is stopped by hand so the next check shows whether the following toggle plays
		// it again; it does not.
		beep.Stop();
		Frames(5);
		Assert.True(blink.renderer.enabled);
		Assert.False(beep.isPlaying);

		// With SFX off, StopBlink leaves the renderer shown, and a restarted blink still beeps but
		// at volume 0.
		Database.isSFXon = false;
		blink.StopBlink();
		Frames(10);
		Assert.True(blink.renderer.enabled);
		blink.StartBlink();
		Frames(1);
		Assert.False(blink.renderer.enabled);
		Assert.Equal(0f, beep.volume);

		beep.Stop();
		// After Reset the next toggle plays no sound.
		blink.Reset();
		Frames(1);
		Assert.False(beep.isPlaying);
	}

	[Fact]
	public void ConfettiRainsAndAlternatesExplosionsUntilStopped () {
		ConfettiParticle confetti = RaceScene.Add<ConfettiParticle>("Confetti");
		confetti.confettiRain = RaceScene.Add<ParticleSystem>("rain");
		confetti.confettiExplosion1 = RaceScene.Add<ParticleSystem>("explosion1");
		confetti.confettiExplosion2 = RaceScene.Add<ParticleSystem>("explosion2");
		Frames(1);
		confetti.PlayRain();
		Assert.True(confetti.confettiRain.isPlaying);

		// Fireworks start with explosion2; explosion1 follows within five more frames, placed
		// within x ±320 and y ±192.
		confetti.PlayFireworks();
		Frames(1);
		Assert.True(confetti.confettiExplosion2.isPlaying);
		Assert.False(confetti.confettiExplosion1.isPlaying);
		Frames(5);
		Assert.True(confetti.confettiExplosion1.isPlaying);
		Vector3 spot = confetti.confettiExplosion1.transform.localPosition;
		Assert.InRange(spot.x, -320, 320);
		Assert.InRange(spot.y, -192, 192);

		// Once stopped, neither explosion is playing ten frames later.
		confetti.StopExplosions();
		Frames(10);
		Assert.False(confetti.confettiExplosion1.isPlaying || confetti.confettiExplosion2.isPlaying);
	}

	[Fact]
	public void FadesRunOverTheirTime () {
		Renderer black = RaceScene.Add<Renderer>("Black");
		FadeFromBlack fade = black.gameObject.AddComponent<FadeFromBlack>();
		Renderer curtain = RaceScene.Add<Renderer>("Curtain");
		FadeFromBlack reverse = curtain.gameObject.AddComponent<FadeFromBlack>();
		reverse.reverse = true;
		Frames(1);
		// Six frames after start the black cover's alpha has dropped from 1 to 0.75; six more
		// bring both faders to 0.
		Frames(6);
		Assert.Equal(0.75f, black.material.color.a, 3);
		Frames(6);
		Assert.Equal(0f, black.material.color.a);
		Assert.Equal(0f, curtain.material.color.a);

		// FadeOut on the reversed fader reaches full alpha in twelve frames, while FadeIn over the
		// same twelve frames only comes back down to 0.7.
		reverse.FadeOut();
		Frames(12);
		Assert.Equal(1f, curtain.material.color.a, 3);
		reverse.FadeIn();
		Frames(12);
		Assert.Equal(0.7f, curtain.material.color.a, 3);
	}

	[Fact]
	public void SmallEffects () {
		RotateForever spin = RaceScene.Add<RotateForever>("Wheel");
		spin.speed = 5;
		ScrollingUVs river = RaceScene.Add<Renderer>("River").gameObject.AddComponent<ScrollingUVs>();
		river.renderer.materials = new Material[] { new Material(), new Material() };
		river.materialIndex = 1;
		BlobShadowFollow shadow = RaceScene.Add<BlobShadowFollow>("Shadow");
		shadow.target = s.bike.body.transform;
		s.bike.body.transform.position = new Vector3(12, 3, 0);
		Frames(2);
		// Speed 5 over two frames gives 10 degrees about y, so the turn is per frame, not per
		// second.
		Assert.Equal(10f, spin.transform.eulerAngles.y);
		// Only the material at materialIndex scrolls, to 0.2 after two frames; material 0 keeps
		// offset 0.
		Assert.Equal(0.2f, river.renderer.materials[1].GetTextureOffset("_MainTex").x, 3);
		Assert.Equal(0f, river.renderer.materials[0].GetTextureOffset("_MainTex").x);
		// The shadow takes on the bike body's position.
		Assert.Equal(new Vector3(12, 3, 0), shadow.transform.position);

		ThrottlePitch throttle = RaceScene.Add<ThrottlePitch>("Throttle");
		AudioSource engine = s.bike.GetComponentsInChildren<AudioSource>()[0];
		s.bike.minPitch = 0.8f;
		s.bike.isPitching = true;
		// Pitching from 1.5 reaches 3.5 after five frames. Later it drops back to the bike's
		// minPitch of 0.8, clears isPitching and destroys the ThrottlePitch, which then compares
		// equal to null.
		throttle.Pitching(engine, 1.5f);
		Frames(5);
		Assert.Equal(3.5f, engine.pitch, 3);
		Frames(6);
		Assert.Equal(0.8f, engine.pitch);
		Assert.False(s.bike.isPitching);
		Assert.True(throttle == null);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void RoomNameShowsInMultiplayerUnlessHidden (bool hidden) {
		Database.racemode = RaceMode.Multiplayer;
		// The scene is rebuilt so it starts in multiplayer mode.
		s = RaceScene.Build();
		PhotonNetwork.room = new Room { name = "Room 7" };
		PhotonNetwork.room.customProperties["R"] = hidden;
		SpriteText label = RaceScene.Add<SpriteText>("RoomName");
		label.gameObject.AddComponent<RoomNameDisplay>();
		Frames(1);
		Assert.Equal("Room 7", label.Text);
		// The label always shows the room name; custom property R set to true hides it.
		Assert.Equal(!hidden, label.gameObject.activeInHierarchy);
	}

	[Fact]
	public void PlayerRegistersOnceAndTheCameraFollowsTheBody () {
		Frames(1);
		Player player = s.bike.GetComponent<Player>();
		Assert.Same(player, Player.instance);
		Assert.True(Player.Exists());
		// Start turns off collisions between rider and vehicle layers and between coin and wheel
		// layers.
		Assert.True(Physics.GetIgnoreLayerCollision(LayerMask.NameToLayer("Rider"), LayerMask.NameToLayer("Vehicle")));
		Assert.True(Physics.GetIgnoreLayerCollision(LayerMask.NameToLayer("Coin"), LayerMask.NameToLayer("Wheel")));

		// The camera follow is enabled and moves to the body's position after one frame.
		CameraFollow follow = CamMarker.instance.GetCameraFollow();
		Assert.True(follow.enabled);
		s.bike.body.transform.position = new Vector3(42, 1, 0);
		Frames(1);
		Assert.Equal(new Vector3(42, 1, 0), follow.transform.position);

		// A second Player does not replace the first; only after the first is destroyed does the
		// ghost become the instance.
		Player ghost = RaceScene.Add<Player>("Ghost");
		Assert.Same(player, Player.instance);
		Object.Destroy(player.gameObject);
		Assert.Same(ghost, Player.instance);
	}
}
