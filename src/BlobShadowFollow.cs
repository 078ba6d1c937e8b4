/*
 * Copies the target's world position onto this object every frame.
 */
using UnityEngine;

public class BlobShadowFollow : MonoBehaviour {
	public Transform target;
	
	void Start () {
	}
	
	void Update () {
		transform.position = target.position;
	}
}
