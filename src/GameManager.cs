/*
 * Keeps the race's running state: where the player is, what this run has earned, the fuel, and
 * whether the race has ended. Awake publishes the instance and the race mode. Start needs player
 * to hold a Motorcycle_Controller; it records the body's start x, loads stored coins as balance,
 * fills the tank and hands the control layout and driver to the move buttons. Update then derives
 * distance and direction each frame. Other scripts call the public methods for sounds, refuelling,
 * share rewards and the end panels.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Runs the race: the player, this run's cash, the pickup effects and sounds, the race GUI and the
/// end of the race.
/// </summary>
public class GameManager : MonoBehaviour {
	public enum LoseState { Crash }
	
	public static GameManager instance;
	
	public GameObject player;
	public RaceMode racemode;
	public bool hasStart, isFinish, isDead, isBackward;
	public float distancePlayer;
	public int cash, balance;
	public float fuel, maxFuel = 100;
	
	public SpriteText HUDCoin;
	public ParticleSystem[] coin1, coin5, coin10, jerryCan;
	public ParticleSystem diamondParticle, explosion;
	public Transform waterSplash;
	public List<Transform> fuelCans = new List<Transform>();
	
	public AudioSource coinFX, brakeFX;
	// Played by name through PlayFX: "gas", "diamond", "explosion".
	public AudioSource[] soundFX;
	
	public MoveButtonController moveButtons;
	public Animation driver;
	// The race's controls, each holding an IToggledGui.
	public GameObject[] toggledGui;
	public GameObject finishPanel, losePanel, loadingScreen;
	
	private Motorcycle_Controller mc;
	private float startX;
	
	void Awake () {
		instance = this;
		racemode = Database.racemode;
	}
	
	// Use this for initialization
	void Start () {
		mc = player.GetComponent<Motorcycle_Controller>();
		startX = mc.body.transform.position.x;
		balance = PlayerData.coins;
		// Example: cash 0 and 300 stored coins show "300".
		HUDCoin.Text = (cash + balance).ToString();
		fuel = maxFuel;
		hasStart = true;
		
		moveButtons.SetControls(Database.control);
		moveButtons.SetDriver(driver);
	}
	
	// Update is called once per frame
	void Update () {
		// With a start x of 0 and the body at x 100, distance is 100; it goes negative behind the
		// start.
		distancePlayer = mc.body.transform.position.x - startX;
		isBackward = mc.body.velocity.x < 0;
	}
	
	public void PlayCoin () {
		if(Database.isSFXon) coinFX.Play();
	}
	
	public void PlayFX (string fxName) {
		// Every source whose object name matches plays; nothing plays when sound is off or no name
		// matches.
		foreach(AudioSource fx in soundFX) {
			if(fx.name == fxName && Database.isSFXon) fx.Play();
		}
	}
	
	public AudioSource GetBrakeFX () {
		return brakeFX;
	}
	
	public void PlayBrakeFX () {
		if(Database.isSFXon) brakeFX.Play();
	}
	
	public bool GetIsGround () {
		return mc.isGround;
	}
	
	public void Refuel () {
		fuel = maxFuel;
	}
	
	public void RemoveFuel (Transform can) {
		fuelCans.Remove(can);
	}
	
	public void FinishGUI () {
		isFinish = true;
		HideGui();
		finishPanel.SetActive(true);
	}
	
	public void Lose (LoseState state) {
		Debug.Log("Lose : " + state);
		// Lose also sets isFinish, so isFinish marks any end of the race, not only a win.
		isFinish = true;
		HideGui();
		losePanel.SetActive(true);
	}
	
	public void Explode () {
		explosion.transform.position = mc.body.transform.position;
		explosion.Play();
		PlayFX("explosion");
	}
	
	public void ShareReward (int amount) {
		// Example: 300 stored plus a reward of 50 stores 350, and the HUD shows cash + 350.
		PlayerData.SetCoins(PlayerData.coins + amount);
		balance = PlayerData.coins;
		HUDCoin.Text = (cash + balance).ToString();
	}
	
	public void ShowLoading () {
		loadingScreen.SetActive(true);
	}
	
	public void ShowGui () {
		SetGuiVisible(true);
	}
	
	public void HideGui () {
		SetGuiVisible(false);
	}
	
	void SetGuiVisible (bool state) {
		foreach(GameObject gui in toggledGui) {
			gui.GetComponent<IToggledGui>().SetVisible(state);
		}
	}
	
	public void GotoMain () {
		Application.LoadLevel("MainMenu");
	}
}
