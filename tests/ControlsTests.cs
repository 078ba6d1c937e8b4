using UnityEngine;
using Xunit;
using static POINTER_INFO.INPUT_EVENT;

public class ControlsTests : RaceTest {
	[Fact]
	public void ForwardHeldRunsAndReleaseIdles () {
		Frames(1);
		s.forward.Touch(PRESS);
		Frames(1);
		Assert.Equal(1f, GameInput.instance.ForwardBackward);
		Assert.True(s.rider.IsPlaying("motorcycle_run"));

		s.forward.Touch(RELEASE);
		Frames(1);
		Assert.Equal(0f, GameInput.instance.ForwardBackward);
		Assert.True(s.rider.IsPlaying("motorcycle_idle"));
	}

	[Fact]
	public void CarUsesCarClips () {
		s.bike.formFactor = Motorcycle_Controller.form.CAR;
		Frames(1);
		s.forward.Touch(PRESS);
		Assert.True(s.rider.IsPlaying("car_run"));
	}

	[Fact]
	public void ReverseBrakesOnGroundOnly () {
		Frames(1);
		s.bike.isGround = false;
		s.reverse.Touch(PRESS);
		Assert.False(s.game.brakeFX.isPlaying);
		Assert.False(s.bike.brakeDust.isPlaying);

		s.reverse.Touch(RELEASE);
		s.bike.isGround = true;
		s.reverse.Touch(PRESS);
		Assert.True(s.game.brakeFX.isPlaying);
		Assert.True(s.bike.brakeDust.isPlaying);
		Frames(5);
		Assert.Equal(1f, s.game.brakeFX.volume);

		s.reverse.Touch(RELEASE);
		Assert.False(s.bike.brakeDust.isPlaying);
		Assert.True(s.rider.IsPlaying("motorcycle_idle"));
		// Released, the brake sound fades again.
		Frames(5);
		Assert.Equal(0.5f, s.game.brakeFX.volume, 3);
	}

	[Fact]
	public void ReverseWhileMovingBackwardsPlaysReverse () {
		s.bike.body.velocity = new Vector3(-3, 0, 0);
		Frames(1);
		s.reverse.Touch(PRESS);
		Assert.True(s.rider.IsPlaying("motorcycle_reverse"));
		Assert.False(s.bike.brakeDust.isPlaying);
		// Reversing is no braking: the volume falls by 1 a second and stops at 0.
		Frames(5);
		Assert.Equal(0.5f, s.game.brakeFX.volume, 3);
		Frames(10);
		Assert.Equal(0f, s.game.brakeFX.volume);
	}

	[Fact]
	public void ReverseWinsWhenBothHeldAndDeadIgnoresPresses () {
		Frames(1);
		s.forward.Touch(PRESS);
		s.reverse.Touch(PRESS);
		Frames(1);
		Assert.Equal(-1f, GameInput.instance.ForwardBackward);

		s.game.isDead = true;
		s.forward.Touch(RELEASE);
		Assert.True(s.rider.IsPlaying("motorcycle_run"));
	}

	[Fact]
	public void IndependentUsesAltButtons () {
		Database.control = CONTROL.INDEPENDENT;
		Frames(1);
		s.forward.Touch(PRESS);
		Frames(1);
		Assert.Equal(0f, GameInput.instance.ForwardBackward);
		Assert.False(s.rider.IsPlaying("motorcycle_run"));

		s.forward.Touch(RELEASE);
		s.forwardAlt.Touch(PRESS);
		Frames(1);
		Assert.Equal(1f, GameInput.instance.ForwardBackward);
		Assert.True(s.rider.IsPlaying("motorcycle_run"));
	}

	[Fact]
	public void WithoutGuiInputButtonsMirrorGameInput () {
		Database.useGUIInput = false;
		s = RaceScene.Build();
		Frames(1);
		GameInput.instance.ForwardBackward = -1;
		GameInput.instance.RightLeft = 1;
		Frames(1);
		Assert.Equal(UIButton.CONTROL_STATE.ACTIVE, s.reverse.controlState);
		Assert.Equal(UIButton.CONTROL_STATE.ACTIVE, s.tiltFront.controlState);

		GameInput.instance.ForwardBackward = 0;
		GameInput.instance.RightLeft = 0;
		Frames(1);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, s.reverse.controlState);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, s.tiltFront.controlState);
		Assert.Equal(0f, GameInput.instance.ForwardBackward);
	}

	[Fact]
	public void MoveResizeVisibleAndEnable () {
		Frames(1);
		s.move.Resize(0.5f);
		Assert.Equal(50f, s.forward.width);
		Assert.Equal(30f, s.reverse.height);
		Assert.Equal(100f, s.tiltFront.width);

		s.move.SetVisible(false);
		Assert.True(s.reverse.IsHidden());
		Assert.False(s.move.IsVisible());
		Assert.False(s.tiltFront.IsHidden());

		s.move.SetEnable(false);
		Assert.False(s.forward.controlIsEnabled);
		Assert.True(s.tiltBack.controlIsEnabled);
	}

	[Fact]
	public void TiltButtonsSetRightLeftAndFrontWins () {
		Frames(1);
		s.tiltBack.Touch(PRESS);
		Frames(1);
		Assert.Equal(-1f, GameInput.instance.RightLeft);
		s.tiltFront.Touch(PRESS);
		Frames(1);
		Assert.Equal(1f, GameInput.instance.RightLeft);
		s.tiltFront.Touch(RELEASE);
		s.tiltBack.Touch(RELEASE_OFF);
		Frames(1);
		Assert.Equal(0f, GameInput.instance.RightLeft);
	}

	[Fact]
	public void TiltResizeMovesThroughScreenReposition () {
		Frames(1);
		s.tilt.Resize(0.5f);
		Assert.Equal(50f, s.tiltBack.width);
		Assert.Equal(new Vector3(-30, -20, 0), s.tiltFront.transform.localPosition);
		Assert.Equal(new Vector3(60, 40, 0), s.tilt.transform.position);

		s.tilt.SetVisible(false);
		Assert.True(s.tiltBack.IsHidden());
		Assert.False(s.tilt.IsVisible());
		s.tilt.SetEnable(false);
		Assert.False(s.tiltFront.controlIsEnabled);
	}

	[Fact]
	public void RaceGuiHidesShowsAndDisables () {
		Frames(1);
		s.game.HideGui();
		Assert.False(s.pause.IsVisible());
		Assert.False(s.move.IsVisible());
		Assert.False(s.tilt.IsVisible());
		s.game.ShowGui();
		Assert.True(s.pause.IsVisible() && s.move.IsVisible() && s.tilt.IsVisible());

		s.gamePlay.SetEnable(false);
		s.forward.Touch(PRESS);
		s.pauseButton.Touch(TAP);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, s.forward.controlState);
		Assert.False(s.tiltBack.controlIsEnabled);
		Assert.Equal(1f, Time.timeScale);
	}
}
