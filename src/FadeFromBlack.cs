/*
 * Fades the object's material alpha with iTween. By default it fades to transparent on start. With
 * reverse set, it starts transparent so that FadeOut can bring it up to opaque.
 */
using UnityEngine;

public class FadeFromBlack : MonoBehaviour {
	public bool reverse;
	// Use this for initialization
	void Start () {
		if(reverse){
			renderer.material.color = new Color(1,1,1,0);
		}else{
			iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 1.2f, "easetype", "easeInQuad"));
		}
	}
	
	public void FadeOut()
	{
		// Forcing alpha to 0 first makes the fade always run from transparent, whatever the
		// current value.
		renderer.material.color = new Color(1,1,1,0f);
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 1.2f, "easetype", "easeInQuad"));
	}
	
	public void FadeIn()
	{
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.7f, "time", 1.2f, "easetype", "easeInQuad"));
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
