using UnityEngine;

/// <summary>
/// The player's vehicle: its parts, upgrades and the values the stopper zones change. Upgrade
/// levels run speed, springs, traction, frame, fuel.
/// </summary>
public class Motorcycle_Controller : MonoBehaviour {
	public enum form { MOTORBIKE, CAR }
	
	public form formFactor;
	public Rigidbody body;
	public Transform[] rearWheels;
	public Transform[] frontWheels;
	public ParticleSystem brakeDust;
	
	public bool isGround = true;
	public int carIdx;
	public int[] upgradesLevel = new int[5];
	
	public float driveTorque = 200;
	public float defaultTorque;
	public float defaultRearFriction, defaultFrontFriction;
	
	public bool inStopper, torqueAffected, tractionAffected, leanAffected;
	
	public bool isPitching;
	public float minPitch = 1;
	
	private bool isDisabled;
	
	// Use this for initialization
	void Start () {
		defaultTorque = driveTorque;
		defaultRearFriction = rearWheels[0].collider.material.staticFriction;
		defaultFrontFriction = frontWheels[0].collider.material.staticFriction;
	}
	
	public bool GetIsAccelerate () {
		return !isDisabled && GameInput.instance.ForwardBackward > 0;
	}
	
	public void Disable () {
		isDisabled = true;
	}
	
	public void Dead () {
		Disable();
	}
	
	public void BrakeDust (bool on) {
		if(on) {
			brakeDust.Play();
		}else {
			brakeDust.Stop();
		}
	}
}
