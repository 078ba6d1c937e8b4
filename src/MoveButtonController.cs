/*
 * Connects the on-screen drive and tilt buttons to the shared GameInput axes. Start caches the
 * player's controller and picks car or motorcycle animation names. SetControls chooses the button
 * set and hooks InputDelegate to it. SetDriver supplies the animation that InputDelegate
 * cross-fades. Each frame, Update either turns button states into axis values or mirrors the axes
 * back onto the buttons, and it fades the brake sound.
 */
using UnityEngine;

public class MoveButtonController : MonoBehaviour, IToggledGui {
	public UIButton moveForwardButton;
	public UIButton moveReverseButton;
	
	public UIButton moveForwardButtonAlt;
	public UIButton moveReverseButtonAlt;
	
	public UIButton tiltFrontButton;
	public UIButton tiltBackButton;
	
	private GuiScreenReposition scrReposition;
	private float maxWidth;
	private float maxHeight;
	private Vector3 maxScreenReposition;
	
	private Animation driverAnim;

	/// <summary>
	/// isBackward makes the reverse animation cross-fade only once per hold. isBrake stops Update
	/// from fading the brake sound.
	/// </summary>
	private bool isBackward, isBrake;
	private Motorcycle_Controller mc;
	/// <summary>
	/// These are the car clip names; Start replaces them with the motorcycle set when the form
	/// factor is MOTORBIKE.
	/// </summary>
	private string idle = "car_idle", run = "car_run", reverse= "car_reverse";

	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		// The base size is captured once, so Resize scales from it and repeated calls don't
		// compound. For example, 0.5 and then 2 ends at twice the base size.
		maxWidth = moveForwardButton.width;
		maxHeight = moveForwardButton.height;
		
		mc = GameManager.instance.player.GetComponent<Motorcycle_Controller> ();
		if (mc.formFactor == Motorcycle_Controller.form.MOTORBIKE)
		{
			idle = "motorcycle_idle";
			run = "motorcycle_run";
			reverse= "motorcycle_reverse";
		}
	}
	
	public void SetControls ( CONTROL value )
	{
		if ( value == CONTROL.INDEPENDENT ) {
			// Swapping the fields before the delegates are added means the alternate buttons
			// receive input. Update, Resize, SetVisible and SetEnable then act on them too.
			moveForwardButton = moveForwardButtonAlt;
			moveReverseButton = moveReverseButtonAlt;
		}
		
		moveForwardButton.AddInputDelegate( InputDelegate );
		moveReverseButton.AddInputDelegate( InputDelegate );
		
		tiltFrontButton.AddInputDelegate( InputDelegate );
		tiltBackButton.AddInputDelegate( InputDelegate );
	}
	
	public void SetDriver(Animation driver){
		// Must be set before any button input arrives, because InputDelegate calls CrossFade on it
		// directly.
		driverAnim = driver;
	}
	
	void InputDelegate (ref POINTER_INFO ptr)
	{
		if(GameManager.instance.isDead) return;
		// Buttons are told apart by GameObject name, so renaming them in the scene stops these
		// branches from running.
		if(ptr.targetObj.gameObject.name == "MoveForwardButton"){
			if ( ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS ) {
				driverAnim.CrossFade(run);
			}
			else if ((ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) || (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF) || (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP))
			{
				driverAnim.CrossFade(idle);
			}
		}
		
		if(ptr.targetObj.gameObject.name == "MoveReverseButton"){
			if ( ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS ) {
				// Brake sound and dust start only on the ground, but isBrake is set either way,
				// which pauses the sound fade in Update.
				if(mc.isGround){
					GameManager.instance.GetBrakeFX().volume=1;
					GameManager.instance.PlayBrakeFX();
					mc.BrakeDust(true);
				}
				isBrake = true;
			}
			// This is a separate if, so a PRESS event also reaches the else-if branch below in the
			// same call.
			if ((ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE) || (ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
			         || (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP))
			{
				Debug.Log("STOP MUNDUR");
				driverAnim.CrossFade(idle);
						
				isBackward = false;
				isBrake = false;
				mc.BrakeDust(false);
				
			}else if(GameManager.instance.isBackward && !isBackward && moveReverseButton.controlState == UIButton.CONTROL_STATE.ACTIVE
		         	 && GameManager.instance.GetIsGround())
			{
		 		Debug.Log("ANIM MUNDUR");
				// The reverse animation starts once per hold, and only while GameManager reports
				// backward motion, the button is held and the bike is grounded. Clearing isBrake
				// lets the brake sound start fading.
				isBackward = true;
				driverAnim.CrossFade(reverse);
				isBrake = false;
				GameManager.instance.player.GetComponent<Motorcycle_Controller>().BrakeDust(false);
			}
			
		}
	}
	
	void Update () {
		if(GameInput.instance.useGUIasInput){
			// Forward is written before reverse, so holding both gives -1. The axis returns to 0
			// only when both buttons are back in NORMAL.
			if(moveForwardButton.controlState == UIButton.CONTROL_STATE.ACTIVE){
				GameInput.instance.ForwardBackward = 1.0f;
			}
			
			if(moveReverseButton.controlState == UIButton.CONTROL_STATE.ACTIVE){
				GameInput.instance.ForwardBackward = -1.0f;
			}
			if(moveReverseButton.controlState == UIButton.CONTROL_STATE.NORMAL 
			   && moveForwardButton.controlState == UIButton.CONTROL_STATE.NORMAL){
				GameInput.instance.ForwardBackward = 0.0f;
			}
			
			// Tilt follows the same rule: back overrides front, and 0 needs both buttons released.
			if(tiltFrontButton.controlState == UIButton.CONTROL_STATE.ACTIVE){
				GameInput.instance.RightLeft = 1.0f;
			}
			
			if(tiltBackButton.controlState == UIButton.CONTROL_STATE.ACTIVE){
				GameInput.instance.RightLeft = -1.0f;
			}
			if(tiltBackButton.controlState == UIButton.CONTROL_STATE.NORMAL 
			   && tiltFrontButton.controlState == UIButton.CONTROL_STATE.NORMAL){
				GameInput.instance.RightLeft = 0.0f;
			}
		}
		else{
			// When input comes from elsewhere, the buttons follow the axes. A positive value
			// lights forward, a negative one lights reverse, and zero clears both.
			if(GameInput.instance.ForwardBackward > 0){
				moveForwardButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				moveReverseButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			else if(GameInput.instance.ForwardBackward < 0){
				moveReverseButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				moveForwardButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			else{
				moveForwardButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				moveReverseButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			
			if(GameInput.instance.RightLeft > 0){
				tiltFrontButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				tiltBackButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			else if(GameInput.instance.RightLeft < 0){
				tiltBackButton.SetControlState(UIButton.CONTROL_STATE.ACTIVE);
				tiltFrontButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			else{
				tiltFrontButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
				tiltBackButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
			}
			
		}
		
		// While not braking, this lowers the brake sound by one volume unit per second, for
		// example from 1 to 0.5 after half a second.
		if(!isBrake) GameManager.instance.GetBrakeFX().volume -= 1 * Time.deltaTime;
	}
	
	public void OnButtonMoveReverse () {
		if(GameInput.instance.useGUIasInput){
		}
	}
	
	public void OnButtonMoveForward () {
		if(GameInput.instance.useGUIasInput){
		}
	}
	
	public void Resize(float size){
		moveForwardButton.SetSize(maxWidth * size, maxHeight * size);
		moveReverseButton.SetSize(maxWidth * size, maxHeight * size);
	}
	
	/// <summary>
	/// Only the two move buttons are hidden here; the tilt buttons are left as they are.
	/// </summary>
	public void SetVisible(bool state){
		moveForwardButton.Hide(!state);
		moveReverseButton.Hide(!state);
	}
	
	public bool IsVisible(){
		// Visibility is judged by the forward button alone.
		return (!moveForwardButton.IsHidden()); // So will return true if control is visible
	}
	
	public void SetEnable(bool state){
		moveForwardButton.controlIsEnabled = state;
		moveReverseButton.controlIsEnabled = state;
			
	}
}
