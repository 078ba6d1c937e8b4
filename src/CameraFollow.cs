using UnityEngine;

/// <summary>
/// Keeps the camera at offset from the target's position.
/// </summary>
public class CameraFollow : MonoBehaviour {
	public Transform target;
	public Vector3 offset;
	
	void LateUpdate () {
		transform.position = target.position + offset;
	}
}
