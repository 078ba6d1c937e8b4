// Stand-in for the Google Analytics plug-in (the analytics service is not rebuilt): each event is
// logged and kept in events, so that it can be read back.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	static GoogleAnalyticsV3 _instance;
	public readonly List<string> events = new List<string>();

	public static GoogleAnalyticsV3 instance {
		get {
			if (_instance == null) _instance = new GameObject("GoogleAnalyticsV3").AddComponent<GoogleAnalyticsV3>();
			return _instance;
		}
	}

	public void LogEvent (string eventCategory, string eventAction, string eventLabel, long value) {
		string e = eventCategory + "/" + eventAction + "/" + eventLabel + "/" + value;
		Debug.Log("Analytics event " + e);
		events.Add(e);
	}
}
