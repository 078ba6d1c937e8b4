// Stand-in for the device's native dialogs (the Android plug-in's message box and the iOS pop-up):
// each is logged, and the last Android one is kept so that it can be read back.
using UnityEngine;

public class AndroidMessage {
	public static string lastTitle, lastMessage;

	public static void Create (string title, string message) {
		Debug.Log("Android message: " + title + " - " + message);
		lastTitle = title;
		lastMessage = message;
	}
}

public class IOSNativePopUpManager {
	public static void showMessage (string title, string message) {
		Debug.Log("iOS pop-up: " + title + " - " + message);
	}
}
