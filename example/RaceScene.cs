/*
 * Builds a whole race level in code and returns its parts. These are the player bike with its
 * wheels, rider and trigger scripts, the input and camera objects, and the pause, dialog, move and
 * tilt controls. They also include the game manager with its effects and panels, and a straight
 * track of items along x. Fields of the returned object point at the parts a caller drives or
 * reads. Panels that start hidden are deactivated once their children exist, and Enter sends the
 * trigger message that physics would.
 */
using UnityEngine;

/// <summary>
/// The host's part: builds a race level's objects in code and wires the game's scripts as the
/// level's inspector would. The tests build their scene here too.
/// </summary>
public class RaceScene {
	public GameManager game;
	public Motorcycle_Controller bike;
	public Animation rider;
	public PauseButtonController pause;
	public MoveButtonController move;
	public TiltButtonController tilt;
	public GamePlayController gamePlay;
	public DialogueBox dialog;
	public UIButton pauseButton, resumeButton, retryButton, quitButton, okButton;
	public UIButton forward, reverse, forwardAlt, reverseAlt, tiltFront, tiltBack;
	public GameObject blackScreen, pauseParent, coin1, coin5, coin10, fuelCan, stopper, finishLine;

	public static T Add<T> (string name, Transform parent = null) where T : Component, new() {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// A trigger collider at (x,0,0) whose tag names the item's kind; Enter passes this collider to
	/// the bike.
	/// </summary>
	public static GameObject Item (string name, string tag, float x) {
		Collider c = Add<Collider>(name);
		c.tag = tag;
		c.isTrigger = true;
		c.transform.position = new Vector3(x, 0, 0);
		return c.gameObject;
	}

	/// <summary>
	/// All buttons share the size 100 by 60 and the same local offset; a TAP calls method on script
	/// through Host.Call.
	/// </summary>
	static UIButton Button (string name, Transform parent, MonoBehaviour script, string method) {
		UIButton b = Add<UIButton>(name, parent);
		b.SetSize(100, 60);
		b.transform.localPosition = new Vector3(-60, -40, 0);
		b.scriptWithMethodToInvoke = script;
		b.methodToInvoke = method;
		return b;
	}

	static ParticleSystem[] Effect (string name) {
		Transform parent = new GameObject(name).transform;
		return new ParticleSystem[] { Add<ParticleSystem>("flare", parent), Add<ParticleSystem>("sparkle", parent) };
	}

	// A fresh start of the app, then the level's objects.
	public static RaceScene Build () {
		// Host.Reset comes before any object is made, so each Build starts from a fresh host.
		Host.Reset();
		RaceScene s = new RaceScene();

		// The player: body first, wheels, rider, the engine sound.
		s.bike = Add<Motorcycle_Controller>("Player");
		Transform player = s.bike.transform;
		s.bike.body = Add<Rigidbody>("body", player);
		// Motorcycle_Controller.Start reads the friction of rearWheels[0] and frontWheels[0], so
		// each array needs at least one entry whose object carries a Collider.
		s.bike.rearWheels = new Transform[] { Add<Collider>("rearWheel", player).transform };
		s.bike.frontWheels = new Transform[] { Add<Collider>("frontWheel", player).transform };
		s.bike.brakeDust = Add<ParticleSystem>("brakeDust", player);
		s.rider = Add<Animation>("rider", player);
		Add<AudioSource>("engine", player);
		// SendMessage reaches only scripts on the same object, so ItemTrigger and the trigger
		// collider sit on the Player object that Enter sends to.
		s.bike.gameObject.AddComponent<Player>();
		s.bike.gameObject.AddComponent<ItemTrigger>();
		s.bike.gameObject.AddComponent<Collider>().isTrigger = true;

		Add<GameInput>("GameInput");
		CamMarker cam = Add<CamMarker>("Main Camera");
		// CameraFollow is added disabled: no target is set here, and its LateUpdate reads
		// target.position.
		cam.gameObject.AddComponent<CameraFollow>().enabled = false;

		// The race GUI.
		s.pause = Add<GuiScreenReposition>("PauseButtonController").gameObject.AddComponent<PauseButtonController>();
		Transform gui = s.pause.transform;
		GuiScreenReposition corner = s.pause.GetComponent<GuiScreenReposition>();
		// Corner (1,1) with offset (-80,-60) puts the pause button near the top right: on an 800
		// by 480 screen, Reposition gives (720,420).
		corner.corner = new Vector2(1, 1);
		corner.screenRelativePosition = new Vector3(-80, -60, 0);
		s.pauseButton = s.pause.pauseButton = Button("PauseButton", gui, s.pause, "OnPauseButton");
		s.blackScreen = s.pause.blackScreen = Add<Renderer>("BlackScreen", gui).gameObject;
		s.blackScreen.AddComponent<FadeFromBlack>();
		s.pauseParent = s.pause.pauseParent = new GameObject("PauseParent");
		s.pauseParent.transform.parent = gui;
		s.pause.pausePanel = s.pauseParent;
		s.resumeButton = Button("ResumeButton", s.pauseParent.transform, s.pause, "Resume");
		s.retryButton = Button("RetryButton", s.pauseParent.transform, s.pause, "Retry");
		s.quitButton = Button("QuitButton", s.pauseParent.transform, s.pause, "Quit");
		// The panel is deactivated after its buttons exist, so all three ignore touches until the
		// panel is shown.
		s.pauseParent.SetActive(false);
		s.pause.clickFX = Add<AudioSource>("click");
		s.pause.asRespawn = false;

		s.dialog = Add<DialogueBox>("DialogBox", gui);
		s.dialog.title = Add<SpriteText>("title", s.dialog.transform);
		s.dialog.body = Add<SpriteText>("body", s.dialog.transform);
		s.okButton = s.dialog.okButton = Button("OkButton", s.dialog.transform, s.pause, string.Empty);
		s.dialog.noButton = Button("NoButton", s.dialog.transform, s.pause, "CloseDialog");
		s.pause.dialogBox = s.dialog.gameObject;
		s.dialog.gameObject.SetActive(false);
		s.pause.disconnectDialogBox = new GameObject("DisconnectDialogBox");
		s.pause.disconnectDialogBox.SetActive(false);

		s.move = Add<MoveButtonController>("MoveButtonController");
		Transform moves = s.move.transform;
		s.forward = s.move.moveForwardButton = Button("MoveForwardButton", moves, s.move, "OnButtonMoveForward");
		s.reverse = s.move.moveReverseButton = Button("MoveReverseButton", moves, s.move, "OnButtonMoveReverse");
		// The Alt buttons keep the main buttons' names and methods; GameManager.Start passes
		// Database.control to SetControls, and the CONTROL values name which set is used.
		s.forwardAlt = s.move.moveForwardButtonAlt = Button("MoveForwardButton", moves, s.move, "OnButtonMoveForward");
		s.reverseAlt = s.move.moveReverseButtonAlt = Button("MoveReverseButton", moves, s.move, "OnButtonMoveReverse");

		// Its Update runs after the move buttons', as the level orders them.
		s.tilt = Add<GuiScreenReposition>("TiltButtonController").gameObject.AddComponent<TiltButtonController>();
		s.tiltFront = s.tilt.tiltFrontButton = Button("TiltFrontButton", s.tilt.transform, s.tilt, "OnButtonTiltFront");
		s.tiltBack = s.tilt.tiltBackButton = Button("TiltBackButton", s.tilt.transform, s.tilt, "OnButtonTiltBack");
		s.tilt.GetComponent<GuiScreenReposition>().screenRelativePosition = new Vector3(120, 80, 0);
		s.move.tiltFrontButton = s.tiltFront;
		s.move.tiltBackButton = s.tiltBack;

		// The same three objects feed GamePlayButtonsController and GameManager.toggledGui; both
		// loop over them with GetComponent<IToggledGui>(), so each needs a script that implements
		// it.
		GameObject[] controls = { s.pause.gameObject, s.move.gameObject, s.tilt.gameObject };
		s.gamePlay = Add<GamePlayController>("GamePlayController");
		s.gamePlay.gamePlayButtons = s.gamePlay.gameObject.AddComponent<GamePlayButtonsController>();
		s.gamePlay.gamePlayButtons.controls = controls;

		// The game manager with its effects, sounds and panels.
		s.game = Add<GameManager>("GameManager");
		// GameManager.Start reads Motorcycle_Controller from player, so this must be the bike's
		// own object.
		s.game.player = s.bike.gameObject;
		s.game.HUDCoin = Add<SpriteText>("HUDCoin");
		s.game.coin1 = Effect("coinFX1");
		s.game.coin5 = Effect("coinFX5");
		s.game.coin10 = Effect("coinFX10");
		s.game.jerryCan = Effect("jerryCanFX");
		s.game.diamondParticle = Add<ParticleSystem>("diamondFX");
		s.game.explosion = Add<ParticleSystem>("explosionFX");
		// Add returns the splash particles; .transform.parent gives the waterSplash object above
		// them.
		s.game.waterSplash = Add<ParticleSystem>("splash", new GameObject("waterSplash").transform).transform.parent;
		s.game.coinFX = Add<AudioSource>("coin");
		s.game.brakeFX = Add<AudioSource>("brake");
		// PlayFX matches these by object name, so gas, diamond and explosion are the names its
		// callers pass.
		s.game.soundFX = new AudioSource[] { Add<AudioSource>("gas"), Add<AudioSource>("diamond"), Add<AudioSource>("explosion") };
		s.game.moveButtons = s.move;
		s.game.driver = s.rider;
		s.game.toggledGui = controls;
		s.game.finishPanel = new GameObject("FinishPanel");
		s.game.losePanel = new GameObject("LosePanel");
		s.game.loadingScreen = new GameObject("Loading");
		s.game.finishPanel.SetActive(false);
		s.game.losePanel.SetActive(false);
		s.game.loadingScreen.SetActive(false);

		// The track: coins, a fuel can, a mud stopper and the finish line.
		s.coin1 = Item("item_coin_1pts", "Coin", 10);
		s.coin5 = Item("item_coin_5pts", "Coin", 20);
		s.coin10 = Item("item_coin_10pts", "Coin", 30);
		s.fuelCan = Item("jerrycan", "Gas", 40);
		s.game.fuelCans.Add(s.fuelCan.transform);
		s.stopper = Item("mud", "Stopper", 50);
		TerrainModifier mud = s.stopper.AddComponent<TerrainModifier>();
		mud.stoppedLevelTorque = mud.stoppedLevelTraction = mud.stoppedLevelChassis = 2;
		mud.torqueTarget = mud.tractionTarget = mud.leanTarget = new VehicleType[0];
		s.finishLine = Item("FinishLine", "Untagged", 100);
		return s;
	}

	// What physics would send the player's trigger as it passes through the item.
	public void Enter (GameObject item) {
		bike.gameObject.SendMessage("OnTriggerEnter", item.GetComponent<Collider>());
	}
}
