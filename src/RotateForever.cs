using UnityEngine;

public class RotateForever : MonoBehaviour {

	public float speed = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Adds speed degrees about y each frame, so the rate follows frame rate; z is reset to 0.
		gameObject.transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + speed, 0);

		if(GameManager.instance.isDead) {
		}
	}
}
