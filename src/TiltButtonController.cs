/*
 * Links two on-screen tilt buttons with GameInput.RightLeft. When GUI input is in use, the pressed
 * button sets the value; otherwise the value set elsewhere is mirrored onto the button states.
 * Resize and the visibility calls implement IToggledGui, scaling both buttons from sizes captured
 * in Start.
 */
using UnityEngine;

public class TiltButtonController : MonoBehaviour, IToggledGui {
	public UIButton tiltFrontButton;
	public UIButton tiltBackButton;
	
	private GuiScreenReposition scrReposition;
	
	private float maxWidth;
	private float maxHeight;
	
	private Vector3 maxLocalPosFront;
	private Vector3 maxLocalPosBack;
	
	private Vector3 maxScreenReposition;
	
	public TiltButtonController () {
	}
	
	void Awake() {
		scrReposition = GetComponent<GuiScreenReposition> ();
	}
	
	// Use this for initialization
	void Start () {
		// Both buttons share the front button's base size.
		maxWidth = tiltFrontButton.width;
		maxHeight = tiltFrontButton.height;
		
		maxLocalPosFront = tiltFrontButton.transform.localPosition;
		maxLocalPosBack = tiltBackButton.transform.localPosition;
		
		maxScreenReposition = scrReposition.screenRelativePosition;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(GameInput.instance.useGUIasInput) {
			// Front wins if both are held: front gives 1, back gives -1, neither gives 0.
			if(tiltFrontButton.controlState == UIButton.CONTROL_STATE.ACTIVE) {
				GameInput.instance.RightLeft = 1;
			}
			else if(tiltBackButton.controlState == UIButton.CONTROL_STATE.ACTIVE) {
				GameInput.instance.RightLeft = -1;
			}
			else {
				GameInput.instance.RightLeft = 0;
			}
		}
		else {
			// Any positive value lights the front button, any negative value the back, and zero
			// lights neither.
			if(GameInput.instance.RightLeft > 0) {
				tiltFrontButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				tiltBackButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			else if(GameInput.instance.RightLeft < 0) {
				tiltBackButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				tiltFrontButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			else {
				tiltFrontButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				tiltBackButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
		}
	}
	
	public void OnButtonTiltFront() {
		if(GameInput.instance.useGUIasInput) {
		}
	}
	
	public void OnButtonTiltBack() {
		if(GameInput.instance.useGUIasInput) {
		}
	}
	
	public void Resize(float size) {
		tiltFrontButton.SetSize(maxWidth * size, maxHeight * size);
		tiltBackButton.SetSize(maxWidth * size, maxHeight * size);
		
		tiltFrontButton.transform.localPosition = maxLocalPosFront * size;
		tiltBackButton.transform.localPosition = maxLocalPosBack * size;
		
		// The screen offset scales too, e.g. a base offset of (40, 20) at size 0.5 becomes (20,
		// 10).
		scrReposition.screenRelativePosition = maxScreenReposition * size;
		
		scrReposition.Reposition();
	}
	public void SetVisible(bool state) {
		tiltFrontButton.Hide(!state);
		tiltBackButton.Hide(!state);
	}
	/// <summary>
	/// Visibility is read from the front button only, since SetVisible sets both together.
	/// </summary>
	public bool IsVisible() {
		return !tiltFrontButton.IsHidden();
	}
	public void SetEnable(bool state) {
		tiltBackButton.controlIsEnabled = state;
		tiltFrontButton.controlIsEnabled = state;
	}
}
