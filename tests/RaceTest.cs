using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the app afresh with the game's settings at their defaults, in the example's race
/// scene; the scene's scripts start on the first frame.
/// </summary>
public abstract class RaceTest {
	protected RaceScene s;

	protected RaceTest () {
		Database.isSFXon = true;
		Database.useGUIInput = true;
		Database.ignoreStopper = false;
		Database.racemode = RaceMode.Single;
		Database.control = CONTROL.DEFAULT;
		Database.adRemoved = false;
		s = RaceScene.Build();
	}

	protected static void Frames (int count, float seconds = 0.1f) {
		for (int i = 0; i < count; i++) Host.Frame(seconds);
	}
}
