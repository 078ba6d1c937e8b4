/*
 * Connects the game to Facebook and Twitter through plugin singletons and rewards the player with
 * 100 coins after a confirmed share. For Facebook, PostFacebook stores the distance and starts a
 * login, OnFBAuth posts a feed entry, and OnPosting checks the response text. For Twitter, the
 * post is sent directly and the result comes back through OnPostingCompleteAction. Init callbacks
 * set the static IsAuthenticated flag, and a successful share sets the public posted flag on the
 * lazily created singleton, which persists across scenes.
 */
using UnityEngine;

public class AndroidSocialManager : MonoBehaviour {
	
	private static AndroidSocialManager _instance;
	private static bool IsAuthenticated;
    /// <summary>
    /// Carries the distance from PostFacebook to OnFBAuth, because the login callback receives only
    /// the login result. A second PostFacebook call before the first login completes overwrites it.
    /// </summary>
    string myDistance = string.Empty;
    
	/// <summary>
	/// Set true by OnPosting or OnPostingCompleteAction after a successful post; this class never
	/// resets it.
	/// </summary>
	public bool posted = false;
	
	public static AndroidSocialManager instance {
		get {
			if (_instance == null) {
				GameObject aObject = new GameObject("AndroidSocialManager");
				_instance = aObject.AddComponent<AndroidSocialManager>();
			}
			
			return _instance;
		}
	}
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	public void InitFacebook() {
		SPFacebook.OnInitCompleteAction += OnInit;			
		SPFacebook.Instance.Init();
		FB.Init(OnFBInit);
	}
	
	public void InitTwitter() {
		
		SA.Common.Pattern.Singleton<AndroidTwitterManager>.Instance.Init();
		
		//Adding Twitter Events
		SA.Common.Pattern.Singleton<AndroidTwitterManager>.Instance.OnPostingCompleteAction += OnPostingCompleteAction;
		SA.Common.Pattern.Singleton<AndroidTwitterManager>.Instance.OnAuthCompleteAction += OnAuthCompleteAction;
		SA.Common.Pattern.Singleton<AndroidTwitterManager>.Instance.OnTwitterInitedAction += OnTwitterInitedAction;
	}
	
	/// <summary>
	/// The distance is inserted as text followed by "m", so "1250" gives "Beat my 1250m". The
	/// outcome arrives in OnPostingCompleteAction.
	/// </summary>
	public void PostTwitter(Texture2D imageTex, string distance) {
		SA.Common.Pattern.Singleton<AndroidTwitterManager>.Instance.PostWithAuthCheck("Beat my " + distance + "m in Mini Racing Adventures! https://play.google.com/store/apps/details?id=com.sylanor.miniracingadventures", imageTex);
        Debug.Log("Twitter Post");
	}
	
	public void PostFacebook(string distance) {

        Debug.Log("AndSocMgr Start");

        Debug.Log("FB INIT? : "+ SPFacebook.Instance.IsInited);
        Debug.Log("FB Token? : "+ !string.IsNullOrEmpty(SPFacebook.Instance.AccessToken));
       
        myDistance = distance;
        FB.Login(string.Empty, OnFBAuth);

        Debug.Log("AndSocMgr Done");
    }

    /// <summary>
    /// Login success is judged by the SPFacebook plugin's IsLoggedIn, not by the FBResult passed
    /// in.
    /// </summary>
    void OnFBAuth(FBResult result) {
		if(SPFacebook.Instance.IsLoggedIn) {
			Debug.Log("OnAuth Logged in");

            FB.Feed(
                string.Empty,   // to
                "https://play.google.com/store/apps/details?id=com.sylanor.miniracingadventures", // link
                "Mini Racing Adventures",   // name
                "Download for Android. Free!",  // caption 
                "Beat my " + myDistance + "m in Mini Racing Adventures!",    // description
                "http://images.example/Share.jpg", string.Empty, string.Empty, string.Empty, string.Empty, null,
                OnPosting
            );
            Debug.Log("SP FeedSharing");
		} else {
            AndroidMessage.Create("Facebook", "Failed to post!");
            Debug.Log("FB Auth Failed");
        }
	}

    void OnPosting(FBResult res) {
        Debug.Log("FB Result Err : "+res.Error);
        Debug.Log("FB Result Txt : "+res.Text);
        // Success is decided by searching the raw response text for the exact substring
        // "posted":true. Any other text, including one with different spacing, counts as failure
        // and gives no reward.
        if(res.Text.Contains("\"posted\":true")) {
            Debug.Log("Posting complete");
            AndroidMessage.Create("Facebook", "Posting Success! You got 100 coins!");
            GameManager.instance.ShareReward(100);
            AndroidSocialManager.instance.posted = true;
        } else {
            AndroidMessage.Create("Facebook", "Failed to post!");
            Debug.Log("Oops, post failed, something was wrong");
        }
    }

    /// <summary>
    /// Same reward and posted flag as the Facebook path, but success comes from the Twitter
    /// result's IsSucceeded.
    /// </summary>
    void OnPostingCompleteAction(TWResult result) {
		if(result.IsSucceeded) {
			Debug.Log("Congrats, you just posted something to twitter");
			AndroidMessage.Create("Twitter", "Posting Success! You got 100 coins!");
			GameManager.instance.ShareReward(100);
			AndroidSocialManager.instance.posted = true;
		} else {
			AndroidMessage.Create("Twitter", "Failed to post!");
			Debug.Log("Oops, post failed, something was wrong");
		}
	}
	
	void OnAuthCompleteAction(TWResult result) {
		if(result.IsSucceeded) {
			OnAuth();
		}
	}
	
	/// <summary>
	/// If the Twitter manager is already authorized when it finishes initializing, this marks the
	/// user authenticated without a separate auth event.
	/// </summary>
	void OnTwitterInitedAction(TWResult result) {
		if(SA.Common.Pattern.Singleton<AndroidTwitterManager>.Instance.IsAuthed) {
			OnAuth();
		}
	}

    void OnAuth() {
		IsAuthenticated = true;
	}

	/// <summary>
	/// Sets IsAuthenticated when the FB SDK finishes initializing, whether or not the user is
	/// logged in. OnInit, in contrast, checks IsLoggedIn first.
	/// </summary>
	void OnFBInit() {
		IsAuthenticated = true;
        Debug.Log("FB INIT");
    }
	
	void OnInit() 
	{
		if(SPFacebook.Instance.IsLoggedIn) {
			IsAuthenticated = true;
            Debug.Log("FB LOGGED IN");
        } else {
            Debug.Log("FB NOT LOGGED IN");
        }
	}

    /// <summary>
    /// Rewards the player like OnPosting, but judges success by IsSucceeded and does not set
    /// posted.
    /// </summary>
    void OnPost(FB_PostResult res) {
        if (res.IsSucceeded) {
            Debug.Log("Posting complete");
            AndroidMessage.Create("Facebook", "Posting Success! You got 100 coins!");
            GameManager.instance.ShareReward(100);
        } else {
            AndroidMessage.Create("Facebook", "Failed to post!");
            Debug.Log("Oops, post failed, something was wrong");
        }
    }
}
