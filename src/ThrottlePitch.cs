/*
 * Sweeps an audio source's pitch up and back over one second. It then restores the vehicle
 * controller's minimum pitch and clears its pitching flag. Outside the Garage scene, it also
 * destroys its own object.
 */
using UnityEngine;

public class ThrottlePitch : MonoBehaviour {
	private AudioSource soundSource;
	private bool isActive;
	private float startTime, basePitch = 1.0f;
	
	// Use this for initialization
	void Start () {
	}
	
	public void Pitching(AudioSource sound, float pitch)
	{
		Invoke("StopPitch", 1.0f);
		basePitch = pitch;
		soundSource = sound;
		isActive = true;
		startTime = Time.time;
		
	}
	
	void StopPitch()
	{
		isActive = false;
		Motorcycle_Controller bikeControl = soundSource.transform.root.GetComponent<Motorcycle_Controller>();
		bikeControl.isPitching = false;
		soundSource.pitch = bikeControl.minPitch;
		if(Application.loadedLevelName != "Garage"){
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isActive){
			// This covers half a sine cycle per second. At 0.5 s the pitch is basePitch + 2, and
			// at 1 s it is back at basePitch just as StopPitch fires.
			float sinFrequency = (Time.time - startTime) * 180 * Mathf.Deg2Rad;
			soundSource.pitch = basePitch + Mathf.Sin(sinFrequency) * 2;
		}
	}
}
