// Replacement for EZ GUI (a GUI library that no registry serves): the button, its input events and
// the sprite text, as far as the game's scripts call them. Touch is the host's part: a touch on a
// button, as the GUI's input manager would deliver it.
using UnityEngine;

public delegate void EZInputDelegate (ref POINTER_INFO ptr);

public struct POINTER_INFO {
	public enum INPUT_EVENT {
		PRESS,
		RELEASE,
		RELEASE_OFF,
		TAP
	}

	public INPUT_EVENT evt;
	public UIButton targetObj;
}

public class SpriteText : MonoBehaviour {
	public string Text = string.Empty;
	public Color Color = new Color(1, 1, 1);
}

public class UIButton : MonoBehaviour {
	public enum CONTROL_STATE {
		NORMAL,
		ACTIVE
	}

	public float width, height;
	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = string.Empty;

	CONTROL_STATE state;
	bool hidden;
	EZInputDelegate inputDelegates;

	public CONTROL_STATE controlState {
		get { return state; }
	}

	public void SetControlState (CONTROL_STATE s) {
		state = s;
	}

	public void SetSize (float width, float height) {
		this.width = width;
		this.height = height;
	}

	public void Hide (bool tf) {
		hidden = tf;
	}

	public bool IsHidden () {
		return hidden;
	}

	public void AddInputDelegate (EZInputDelegate del) {
		inputDelegates += del;
	}

	// A press holds the button active until it is released or tapped; a tap invokes its method.
	public void Touch (POINTER_INFO.INPUT_EVENT evt) {
		if (!controlIsEnabled || hidden || !gameObject.activeInHierarchy) return;
		state = evt == POINTER_INFO.INPUT_EVENT.PRESS ? CONTROL_STATE.ACTIVE : CONTROL_STATE.NORMAL;
		POINTER_INFO ptr = new POINTER_INFO { evt = evt, targetObj = this };
		if (inputDelegates != null) inputDelegates(ref ptr);
		if (evt == POINTER_INFO.INPUT_EVENT.TAP && scriptWithMethodToInvoke) {
			Host.Call(scriptWithMethodToInvoke, methodToInvoke, null);
		}
	}
}
