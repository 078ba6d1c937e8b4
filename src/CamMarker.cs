using UnityEngine;

/// <summary>
/// Marks the race camera and hands out its follow script.
/// </summary>
public class CamMarker : MonoBehaviour {
	public static CamMarker instance;
	
	void Awake () {
		instance = this;
	}
	
	public CameraFollow GetCameraFollow () {
		return GetComponent<CameraFollow>();
	}
}
