/*
 * Toggles this object's renderer on a repeating timer and can play a clip on every second toggle.
 * StartBlink starts the cycle only once. The cycle ends through StopBlink, or through the checks
 * at the end of each Blink tick.
 */
using UnityEngine;

public class Blinking : MonoBehaviour {
	public float delay;
	public float blinkRate = 1;
	public bool playOnAwake = true;
	
	public AudioClip sound;
	public bool useSound;
	/// <summary>
	/// Flips on every tick, so the clip plays on the first tick and every other one after it.
	/// </summary>
	private bool alternate = true;
	
	/// <summary>
	/// Stops StartBlink from scheduling a second repeating invoke.
	/// </summary>
	private bool isBlink;
	
	// Use this for initialization
	void Start () {
		if(useSound){
			transform.audio.clip = sound;
		}
		
		if(playOnAwake){
			StartBlink();
		}
	}
	
	public void StartBlink(){
		if(!isBlink){
			Debug.Log("START isBLINK : " + isBlink);
			InvokeRepeating("Blink", delay, blinkRate);
			isBlink = true;
		}
	}
	
	void Blink () {
		if(transform.audio != null){
			if(Database.isSFXon){
				transform.audio.volume = 1;
			}else{
				transform.audio.volume = 0;
			}
		}
		
		renderer.enabled = !renderer.enabled;
		
		if(useSound){
			if(alternate){transform.audio.Play();}
		}
		
		alternate = !alternate;
		
		if(transform.name == "FuelLow"){
		if(GameManager.instance.isFinish){
			CancelInvoke("Blink");
			isBlink = false;
			renderer.enabled = false;}}
		
		// Ends the repeat once the object is no longer active in the hierarchy, and clears the
		// flag so StartBlink can restart it.
		if(!gameObject.activeInHierarchy){
			CancelInvoke("Blink");
			isBlink = false;
		}
	}
	
	public void Reset () {
		CancelInvoke();
		// Starting false means the first tick after a reset toggles silently, and the sound
		// resumes on the second tick.
		alternate = false;
		InvokeRepeating("Blink", delay, blinkRate);
	}
	
	public void StopBlink () {
		// Cancels every invoke on this component and leaves the renderer visible or hidden,
		// whichever the last tick left it.
		CancelInvoke();
		isBlink = false;
	}
	
}
