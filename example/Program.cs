/*
 * Plays one race through a script and prints a line for each check. Main builds the level with
 * RaceScene.Build and stores 300 coins before the first frame, so GameManager.Start reads them. It
 * then repeats one pattern: act as the player or physics would (touch a button, move the body,
 * send a trigger message, press a key), advance frames through Host.Frame, and read state back
 * from the scene's scripts, PlayerData and the stub dialogs.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the host for a short race on the stand-in engine and prints what the game shows.
/// </summary>
public static class Program {
	static RaceScene s;

	static void Show (string what) {
		Console.WriteLine("> " + what);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) Host.Frame(0.1f);
	}

	// The bike moves as the driving physics would move it.
	static void DriveTo (float x) {
		// Velocity and position are set together, and one frame runs so GameManager.Update takes
		// distancePlayer from the new x; the positive x speed keeps isBackward false.
		s.bike.body.velocity = new Vector3(10, 0, 0);
		s.bike.body.transform.position = new Vector3(x, 0, 0);
		Frames(1);
	}

	public static void Main () {
		s = RaceScene.Build();
		PlayerData.SetCoins(300);
		Frames(1);
		// With cash 0 and balance 300 the HUD reads "300".
		Show("race started, HUD coins " + s.game.HUDCoin.Text + ", fade from black at alpha " + s.blackScreen.GetComponent<Renderer>().material.color.a);

		// A PRESS only marks the button ACTIVE and runs its input delegates; the button's named
		// method runs only on a TAP.
		s.forward.Touch(POINTER_INFO.INPUT_EVENT.PRESS);
		Frames(1);
		Show("forward held: throttle " + GameInput.instance.ForwardBackward + ", rider runs " + s.rider.IsPlaying("motorcycle_run"));

		foreach (GameObject coin in new GameObject[] { s.coin1, s.coin5, s.coin10 }) {
			DriveTo(coin.transform.position.x);
			s.Enter(coin);
			Show("picked up " + coin.name + ": HUD coins " + s.game.HUDCoin.Text);
		}

		s.game.fuel = 20;
		DriveTo(s.fuelCan.transform.position.x);
		s.Enter(s.fuelCan);
		Show("fuel can: tank " + s.game.fuel + ", cans ahead " + s.game.fuelCans.Count);

		DriveTo(s.stopper.transform.position.x);
		s.Enter(s.stopper);
		s.bike.gameObject.SendMessage("OnTriggerStay", s.stopper.GetComponent<Collider>());
		Show("in the mud: drive torque " + s.bike.driveTorque + ", rear grip " + s.bike.rearWheels[0].GetComponent<Collider>().material.staticFriction);
		s.bike.gameObject.SendMessage("OnTriggerExit", s.stopper.GetComponent<Collider>());
		Show("out of the mud: drive torque " + s.bike.driveTorque);

		Host.PressKey(KeyCode.Escape);
		Frames(3);
		Show("back key: time scale " + Time.timeScale + ", pause panel shown " + s.pauseParent.activeInHierarchy + ", black at alpha " + s.blackScreen.GetComponent<Renderer>().material.color.a);
		// Touch ignores a button whose object is inactive in hierarchy, so this tap reaches Resume
		// only while the pause panel is shown.
		s.resumeButton.Touch(POINTER_INFO.INPUT_EVENT.TAP);
		Frames(5);
		Show("resume: time scale " + Time.timeScale + ", pause button shown " + s.pause.IsVisible());

		AndroidPaymentManager.instance.Init();
		Frames(2);
		Show("store: " + AndroidPaymentManager.instance.storeProduct.Count + " products listed");
		// No PayForTest was made for this SKU, so the billing stub answers with response 1, not
		// purchased.
		AndroidPaymentManager.instance.purchase(AndroidPaymentManager.COINS10000);
		Frames(1);
		Show("buy 10.000 coins: \"" + AndroidMessage.lastTitle + " " + AndroidMessage.lastMessage + "\", stored coins " + PlayerData.coins);

		Application.internetReachability = NetworkReachability.NotReachable;
		s.pause.ShareFacebook();
		Show("share offline: \"" + AndroidMessage.lastTitle + " - " + AndroidMessage.lastMessage + "\"");

		s.forward.Touch(POINTER_INFO.INPUT_EVENT.RELEASE);
		DriveTo(s.finishLine.transform.position.x);
		s.Enter(s.finishLine);
		Frames(1);
		Show("finish line after " + (int) s.game.distancePlayer + "m: finished " + s.game.isFinish + ", finish panel shown " + s.game.finishPanel.activeInHierarchy + ", throttle taken " + s.bike.GetIsAccelerate());
	}
}
