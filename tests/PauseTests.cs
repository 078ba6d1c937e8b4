using UnityEngine;
using Xunit;
using static POINTER_INFO.INPUT_EVENT;

public class PauseTests : RaceTest {
	float BlackAlpha () {
		return s.blackScreen.GetComponent<Renderer>().material.color.a;
	}

	[Fact]
	public void PauseButtonPausesAndResumeButtonResumes () {
		Frames(1);
		s.pauseButton.Touch(TAP);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(s.move.IsVisible());
		Assert.True(s.pauseParent.activeInHierarchy);
		Frames(3);
		Assert.Equal(0.7f, BlackAlpha(), 3);
		Assert.True(s.pause.clickFX.isPlaying);

		s.resumeButton.Touch(TAP);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(s.move.IsVisible());
		Assert.False(s.pauseParent.activeInHierarchy);
		Frames(5);
		Assert.Equal(0f, BlackAlpha());
	}

	[Fact]
	public void RespawnModeLiftsAndStopsTheBody () {
		s.pause.asRespawn = true;
		Frames(1);
		s.bike.body.transform.position = new Vector3(30, 2, 1);
		s.bike.body.velocity = new Vector3(5, -1, 0);
		s.pauseButton.Touch(TAP);
		Assert.Equal(new Vector3(30, 20, 1), s.bike.body.transform.position);
		Assert.Equal(Vector3.zero, s.bike.body.velocity);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.pauseParent.activeInHierarchy);
	}

	void Back () {
		Host.PressKey(KeyCode.Escape);
		Frames(1);
	}

	[Fact]
	public void BackKeyClosesDialogsFirstThenPanelThenPauses () {
		Frames(1);
		s.dialog.gameObject.SetActive(true);
		Back();
		Assert.False(s.dialog.gameObject.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);

		Back();
		Assert.Equal(0f, Time.timeScale);
		s.pause.disconnectDialogBox.SetActive(true);
		Back();
		Assert.False(s.pause.disconnectDialogBox.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.pauseParent.activeInHierarchy);

		Back();
		Back();
		Assert.False(s.pauseParent.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);

		s.game.racemode = Database.racemode = RaceMode.Multiplayer;
		Back();
		Assert.Equal(1f, Time.timeScale);
		Database.racemode = RaceMode.Single;
		s.game.isFinish = s.game.isDead = true;
		Back();
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(3, false)]
	[InlineData(6, false)]
	public void RetryReloadsAndCountsEvenPlaysButSix (int playCount, bool logged) {
		Database.playCount = playCount;
		Frames(1);
		s.pauseButton.Touch(TAP);
		s.retryButton.Touch(TAP);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Application.loadedLevel, Host.requestedLevel);
		Assert.True(s.game.loadingScreen.activeInHierarchy);
		Assert.Equal(logged ? 1 : 0, GoogleAnalyticsV3.instance.events.Count);
	}

	[Theory]
	[InlineData("Level3", true)]
	[InlineData("Tutorial", false)]
	public void QuitGoesToTheMainMenu (string level, bool returned) {
		Application.loadedLevelName = level;
		Frames(1);
		s.pauseButton.Touch(TAP);
		s.quitButton.Touch(TAP);
		Assert.Equal(returned, Database.isReturned);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MainMenu", Host.requestedLevel);
	}

	[Fact]
	public void ShareFacebookPostsOnceForCoins () {
		PlayerData.SetCoins(50);
		Frames(1);
		s.pause.ShareFacebook();
		Assert.Equal(150, PlayerData.coins);
		Assert.Equal("150", s.game.HUDCoin.Text);
		Assert.True(AndroidSocialManager.instance.posted);
		Assert.Equal("Posting Success! You got 100 coins!", AndroidMessage.lastMessage);

		s.pause.ShareFacebook();
		Assert.Equal("You have shared it!", AndroidMessage.lastMessage);
		Assert.Equal(150, PlayerData.coins);
	}

	[Fact]
	public void SharingWithoutNetworkOnlyTellsSo () {
		Application.internetReachability = NetworkReachability.NotReachable;
		Frames(1);
		s.pause.ShareFacebook();
		Assert.Equal("Network is unreachable", AndroidMessage.lastTitle);
		s.pause.ShareTwitter();
		Assert.Equal("Network is unreachable", AndroidMessage.lastTitle);
		Assert.Equal(0, PlayerData.coins);
		Assert.False(AndroidSocialManager.instance.posted);
	}

	[Fact]
	public void ShareTwitterPostsForCoins () {
		Frames(1);
		AndroidSocialManager.instance.InitTwitter();
		s.pause.ShareTwitter();
		Assert.Equal(100, PlayerData.coins);
		Assert.True(AndroidSocialManager.instance.posted);
		Assert.Equal("Twitter", AndroidMessage.lastTitle);
	}
}
