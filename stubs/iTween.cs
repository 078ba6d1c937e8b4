// Replacement for iTween (a tweening library that no registry serves): Hash and FadeTo, the calls
// the game's scripts make. A fade is a component on its object that the host's frames advance; a
// new fade on the object takes the place of the one running.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	float from, to, duration, elapsed;
	string easeType;
	bool ignoreTimeScale;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void FadeTo (GameObject target, Hashtable args) {
		Destroy(target.GetComponent<iTween>());
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.GetComponent<Renderer>().material.color.a;
		tween.to = (float) args["alpha"];
		tween.duration = (float) args["time"];
		tween.easeType = (string) args["easetype"];
		tween.ignoreTimeScale = args["ignoretimescale"] is true;
	}

	void Update () {
		elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float t = duration > 0 ? System.Math.Min(elapsed / duration, 1) : 1;
		if (easeType == "easeInQuad") t = t * t;
		else if (easeType == "easeOutQuad") t = t * (2 - t);
		Color c = renderer.material.color;
		c.a = from + (to - from) * t;
		renderer.material.color = c;
		if (elapsed >= duration) Destroy(this);
	}
}
