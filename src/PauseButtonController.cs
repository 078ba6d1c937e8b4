/*
 * Drives the in-race pause button, the pause panel with its dimming black screen, the confirmation
 * and disconnect dialogs, and the share buttons. With asRespawn set, pressing pause lifts the
 * player's body to y 20 with velocities cleared; otherwise it stops time and shows the panel, and
 * Resume, Retry, Quit and HideDialog put Time.timeScale back to 1. Escape, the Android back
 * button, closes the topmost dialog or panel before it will pause. Resize and the visibility calls
 * implement IToggledGui, scaling from sizes captured in Start.
 */
using UnityEngine;
using System.Collections;
using AndroidNativeExample;
using System.Collections.Generic;

public class PauseButtonController : MonoBehaviour, IToggledGui {
	public UIButton pauseButton;
	public GameObject pausePanel;
	public GameObject pauseParent;
	public GameObject blackScreen;
	public bool asRespawn = true;

	public GameObject dialogBox;
	public GameObject disconnectDialogBox;

	/// <summary>
	/// Read in Awake so Start can capture its base offset.
	/// </summary>
	private GuiScreenReposition screenRepos;

	private float pausePanelX;

	/// <summary>
	/// Base size and positions are captured once in Start; Resize always scales from these, never
	/// from the current values.
	/// </summary>
	private float maxWidth;
	private float maxHeight;
	
	private Vector3 maxLocalPosPause;

	private Vector3 maxScreenReposition;

	public Texture2D textureForPost;
	string androidLink = "https://play.example/store/apps/details?id=com.example.racinggame";
	string iOSLink = "https://apps.example/app/racing-game/id100000000";

	string androidLinkShort = "http://short.example/a1";
	string iOSLinkShort = "http://short.example/b2";

	public AudioSource clickFX;

	public PauseButtonController () {
	}
	
	void Awake() {
		Debug.Log ("Awake PauseButtonController");
		screenRepos = GetComponent<GuiScreenReposition> ();

	}

	void OnDestroy() {
	}

	// Use this for initialization
	void Start () {
		maxWidth = pauseButton.width;
		maxHeight = pauseButton.height;
		
		maxLocalPosPause = pauseButton.transform.localPosition;

		maxScreenReposition = screenRepos.screenRelativePosition;

		// Pause Panel
		pausePanelX = pausePanel.transform.position.x;
		// The black screen stays active and is dimmed or cleared only by fading its alpha.
		blackScreen.SetActive(true);
		
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController Start 22"});
	}
	
	void Retry () {
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController Retry 22"});

		GameManager.instance.ShowLoading();
		
		// Pausing sets timeScale to 0, so it is restored before the reload.
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);


		if(Database.isSFXon) clickFX.Play();

		// An interstitial follows every even play count except 6: counts 2, 4 and 8 show one,
		// while 3 and 6 do not.
		if((Database.playCount % 2 == 0) && (Database.playCount != 6)) {
			GoogleAnalyticsV3.instance.LogEvent("Monetization", "Video Race #6", "Count", 1);

			Database.ShowInterstitials();
			Debug.Log("Show Interstitial Retry Button");
		}
	}

	void DeactivateRestart () {
	}

	void CloseDialog () {
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController CloseDialog 22"});

		dialogBox.SetActive(false);
	}

	void Resume () {
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController Resume 22"});
		Time.timeScale = 1f;
		GameManager.instance.ShowGui();

		// Fades the dimming out over 0.4 seconds of real time and hides the panel at once.
		iTween.FadeTo(blackScreen, iTween.Hash("alpha", 0f, "time", 0.4f, "easetype", "easeOutQuad", "ignoretimescale", true));
		pauseParent.SetActive(false);

		if(Database.isSFXon) clickFX.Play();
	}

	void HideDialog() {
		dialogBox.SetActive(false);

		// Closing while the disconnect dialog is up also resumes the race.
		if(disconnectDialogBox.activeInHierarchy) {
			Time.timeScale = 1f;
			disconnectDialogBox.SetActive(false);
			Resume();
		}

		if(Database.isSFXon) clickFX.Play();
	}

	void ShowDialog() {
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController ShowDialog 22"});

		dialogBox.SetActive(true);
		if(Database.isSFXon) clickFX.Play();
	}

	void Quit () {
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController Quit 22"});
		jc.CallStatic("showPosAds", new object[]{ "videoquit",  "PauseButtonController Quit videoquit "});

		Time.timeScale = 1f;
		// isReturned is false only when leaving the Tutorial scene.
		if(Application.loadedLevelName == "Tutorial") {
			Database.isReturned = false;
		}
		else {
			Database.isReturned = true;
		}

		if(GameManager.instance.racemode == RaceMode.Multiplayer && !GameManager.instance.hasStart) {
			Debug.Log ("Refund");
		}

		if(Database.isSFXon) clickFX.Play();
		GameManager.instance.GotoMain();
	}
	
	/// <summary>
	/// Scales from the captured base values, so a base width of 100 at size 0.8 gives 80, and a
	/// later size of 0.5 gives 50 rather than 40.
	/// </summary>
	public void Resize(float size) {
		pauseButton.SetSize(maxWidth * size, maxHeight * size);
		
		pauseButton.transform.localPosition = maxLocalPosPause * size;
		
		screenRepos.screenRelativePosition = maxScreenReposition * size;
		
		screenRepos.Reposition();
	}
	public void SetVisible(bool state) {
		pauseButton.Hide(!state);
	}
	public bool IsVisible() {
		return !pauseButton.IsHidden();
	}
	public void SetEnable(bool state) {
		pauseButton.controlIsEnabled = state;
	}

	public void ShareFacebook() {

		// Without a network connection, shows a native message and posts nothing.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			
			Debug.Log("Internet Not Reachable");
			AndroidMessage.Create("Network is unreachable", "Please connect to the Internet");
			return;
		}
		else Debug.Log("Internet Reachable");
		
		Debug.Log ("Facebook");
		
		// Distance is truncated toward zero, e.g. 123.9 becomes "123".
		string distance = ((int) GameManager.instance.distancePlayer).ToString();
		
		// Once AndroidSocialManager reports posted, further presses only show a notice.
		if(!AndroidSocialManager.instance.posted) {
			AndroidSocialManager.instance.PostFacebook (distance);
			
		}
		else {
			AndroidMessage.Create("Hello", "You have shared it!");
		}

		Debug.Log ("Beat my " + distance + "m in Mini Racing Adventures!\n" 
		           + "iOS : " + iOSLink + "\n" 
		           + "Android : " + androidLink);
	}

	public void ShareTwitter() {
		
		if(Application.internetReachability == NetworkReachability.NotReachable){
			
			Debug.Log("Internet Not Reachable");
			AndroidMessage.Create("Network is unreachable", "Please connect to the Internet");
			return;
		}
		else Debug.Log("Twitter Reachable");

		string distance = ((int) GameManager.instance.distancePlayer).ToString();

		if(!AndroidSocialManager.instance.posted) {
			AndroidSocialManager.instance.PostTwitter (textureForPost, distance);
		}
		else {
			AndroidMessage.Create("Hello", "You have shared it!");
		}

		Debug.Log ("Beat my " + distance + "m in Mini Racing Adventures! [iOS]: " + iOSLinkShort +" [Android]: " + androidLinkShort);
	}
	/// <summary>
	/// Stops every non-kinematic rigidbody on the player's "body" child and below, then lifts the
	/// body to y 20 at the same x and z.
	/// </summary>
	void Respawn () {
		Transform body = GameManager.instance.player.transform.FindChild("body");
		Debug.Log (body.name);
		
		Rigidbody[] rb = body.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody r in rb) {
			if(!r.isKinematic) {
				r.velocity = Vector3.zero;
			}
		}
		
		body.position = new Vector3(body.position.x, 20, body.position.z);
	}

	void OnPauseButton () {
		// The trace message and native ad call run on every press, in both modes.
		AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
		jc.CallStatic("logi", new object[]{"PauseButtonController OnPauseButton 22"});
		jc.CallStatic("showPosAds", new object[]{ "intervalpause",  "PauseButtonController OnPauseButton 22" });

		// In respawn mode the press never pauses: the player's first child gets the same velocity
		// reset and lift to y 20 as Respawn.
		if(asRespawn) {

			Transform body = GameManager.instance.player.transform.GetChild(0);
			Debug.Log (body.name);
			
			Rigidbody[] rb = body.GetComponentsInChildren<Rigidbody>();
			foreach(Rigidbody r in rb) {
				if(!r.isKinematic) {
					r.velocity = Vector3.zero;
				}
			}
			
			body.position = new Vector3(body.position.x, 20, body.position.z);

		}else {
			// With time stopped, ignoretimescale lets the 0.2 second fade to 0.7 alpha still play.
			Time.timeScale = 0f;
			GameManager.instance.HideGui();

			iTween.FadeTo(blackScreen, iTween.Hash("alpha", 0.7f, "time", 0.2f, "easetype", "easeOutQuad", "ignoretimescale", true));
			
			pauseParent.SetActive(true);
		}
		
		if(Database.isSFXon) clickFX.Play();

		StartCoroutine(CoroutinePause());
	}

	IEnumerator CoroutinePause() {
		yield return 0;
	}

	/// <summary>
	/// A successful post shows a message and grants 100 coins through ShareReward; a failure only
	/// shows a message.
	/// </summary>
	void HandleOnTwitterPostResult (SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage("Twitter", "Posting Success, you got 100 coins!");
			GameManager.instance.ShareReward(100);
			//get reward twitter
		} else {
			IOSNativePopUpManager.showMessage("Twitter", "Posting Failed.");
		}
	}
	
	void HandleOnFacebookPostResult (SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage("Facebook", "Posting Success, you got 100 coins!");
			GameManager.instance.ShareReward(100);
			//get reward facebook
		} else {
			IOSNativePopUpManager.showMessage("Facebook", "Posting Failed.");
		}
	}

	void Update () {
		// Each Escape press takes the first match: close the dialog, close the disconnect dialog,
		// resume an open pause, refuse in multiplayer, and otherwise pause unless both isFinish
		// and isDead are set, which only logs.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			AndroidJavaClass jc = new AndroidJavaClass("com.yyxx.infa.u2jgame");
			jc.CallStatic("logi", new object[]{"PauseButtonController Update  Back Button 22"});

			Debug.Log("Back Button");
			if(dialogBox.activeInHierarchy) {
				HideDialog();
				return;
			}
			if(disconnectDialogBox.activeInHierarchy) {
				HideDialog();
				return;
			}
			if(pauseParent.activeInHierarchy) {
				Resume();
				return;
			}
			if(Database.racemode == RaceMode.Multiplayer) {
				Debug.Log("MULTIPLAYER : DISABLED PAUSE");
				return;
			}

			if(GameManager.instance.isFinish && GameManager.instance.isDead) {
				jc.CallStatic("logi", new object[]{"PauseButtonController Update  Back Button 33  exit"});
			}
			else {
				OnPauseButton();
			}

		}
	}

}
