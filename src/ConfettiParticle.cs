/*
 * Plays a confetti rain on demand. For fireworks, it fires two explosion systems in turn every
 * half second at random local positions until StopExplosions cancels the timer and stops both.
 */
using UnityEngine;

public class ConfettiParticle : MonoBehaviour {
	
	public ParticleSystem confettiRain;
	public ParticleSystem confettiExplosion1;
	public ParticleSystem confettiExplosion2;
	private bool alternateFlag = false;
	
	// Use this for initialization
	void Start () {
	}
	
	public void PlayRain () {
		confettiRain.Play();
	}
	
	public void PlayFireworks () {
		InvokeRepeating("RandomizeExplosions", 0, 0.5f);
	}
	
	void RandomizeExplosions(){
		Debug.Log("Randomize Explosion");
		ParticleSystem confetti = alternateFlag ? confettiExplosion1 : confettiExplosion2;
		// The range is ±40% of the screen size in local units. For example, a 1000-pixel-wide
		// screen gives x between -400 and 400.
		float horPos = Random.Range(-Screen.width*0.4f, Screen.width*0.4f);
		float vertPos = Random.Range(-Screen.height*0.4f, Screen.height*0.4f);
		confetti.transform.localPosition = new Vector3(horPos, vertPos, confetti.transform.localPosition.z);
		confetti.Play();
		alternateFlag = !alternateFlag;
	}
	
	public void StopExplosions(){
		CancelInvoke("RandomizeExplosions");
		confettiExplosion1.Stop();
		confettiExplosion2.Stop();
	}
}
