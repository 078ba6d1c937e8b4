// Stand-ins for the Facebook SDK and the social plug-in's Facebook and Twitter managers (sign-in
// services, not rebuilt). The user signs in when asked; a post is made only for a signed-in user,
// and is logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Models {
	public class Result {
		public bool IsSucceeded;
	}
}

namespace SA.Common.Pattern {
	public static class Singleton<T> where T : MonoBehaviour, new() {
		static T instance;

		public static T Instance {
			get {
				if (instance == null) instance = new GameObject(typeof(T).Name).AddComponent<T>();
				return instance;
			}
		}
	}
}

namespace AndroidNativeExample {
}

public class FB_PostResult : SA.Common.Models.Result {
}

public class FBResult {
	public string Error;
	public string Text;

	public FBResult (string text, string error) {
		Text = text;
		Error = error;
	}
}

public static class FB {
	internal static bool isInited, isLoggedIn;
	internal static string accessToken = string.Empty;

	public static void Init (Action onInitComplete) {
		isInited = true;
		onInitComplete();
	}

	/// <summary>
	/// Login here succeeds at once with a random token, whatever scope is asked and with no dialog,
	/// unlike the Facebook SDK, which asks the user to sign in.
	/// </summary>
	public static void Login (string scope, Action<FBResult> callback) {
		isLoggedIn = true;
		accessToken = Guid.NewGuid().ToString("N");
		callback(new FBResult("{\"access_token\":\"" + accessToken + "\"}", null));
	}

	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
			string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, Action<FBResult> callback) {
		if (!isLoggedIn) {
			callback(new FBResult("{\"posted\":false}", "Not logged in"));
			return;
		}
		Debug.Log("Facebook feed post: " + linkDescription + " " + link);
		callback(new FBResult("{\"posted\":true,\"id\":\"" + Guid.NewGuid().ToString("N") + "\"}", null));
	}
}

public class SPFacebook {
	public static event Action OnInitCompleteAction;
	public static readonly SPFacebook Instance = new SPFacebook();

	public bool IsInited { get { return FB.isInited; } }
	public bool IsLoggedIn { get { return FB.isLoggedIn; } }
	public string AccessToken { get { return FB.accessToken; } }

	public void Init () {
		FB.Init(() => {
			if (OnInitCompleteAction != null) OnInitCompleteAction();
		});
	}
}

public class TWResult {
	public bool IsSucceeded;

	public TWResult (bool isSucceeded) {
		IsSucceeded = isSucceeded;
	}
}

public class AndroidTwitterManager : MonoBehaviour {
	public event Action<TWResult> OnTwitterInitedAction = delegate { };
	public event Action<TWResult> OnAuthCompleteAction = delegate { };
	public event Action<TWResult> OnPostingCompleteAction = delegate { };

	public bool IsAuthed { get; private set; }

	public void Init () {
		OnTwitterInitedAction(new TWResult(true));
	}

	public void PostWithAuthCheck (string status, Texture2D texture) {
		if (!IsAuthed) {
			IsAuthed = true;
			OnAuthCompleteAction(new TWResult(true));
		}
		Debug.Log("Twitter post: " + status);
		OnPostingCompleteAction(new TWResult(true));
	}
}
