/*
 * Slows a vehicle inside a stopper zone by cutting drive torque and wheel friction and by leaning
 * its body with a ConstantForce. ParameterCheck runs on entry and picks which effects apply;
 * ReduceAttribute and PauseReduceAttribute then switch them on and off, and NormalizeAttribute
 * restores the defaults and frees the vehicle for the next stopper. An effect is skipped when its
 * upgrade level exceeds the stopped level or carIdx is in its target list.
 */
using UnityEngine;

public class TerrainModifier : MonoBehaviour {
	/// <summary>
	/// The default of -1 exempts any upgrade level of 0 or more.
	/// </summary>
	public int stoppedLevelTorque = -1;
	public VehicleType[] torqueTarget;
	public float reducedTorque = 0.5f;
	private float defaultTorque;

	/// <summary>
	/// These flags start true and are never set true again here, so an exemption persists on this
	/// stopper.
	/// </summary>
	private bool torqueAffected = true;

	public int stoppedLevelTraction = -1;
	public VehicleType[] tractionTarget;
	public float reducedTraction = 0.5f;
	private float defaultTractionRear;
	private float defaultTractionFront;

	private bool tractionAffected = true;

	public int stoppedLevelChassis = -1;
	public VehicleType[] leanTarget;
	public float leanPower = 100f;

	private bool leanAffected = true;

	private Motorcycle_Controller vehicle;
	private ConstantForce cf;

	public void ParameterCheck () {
		vehicle = GameManager.instance.player.GetComponent<Motorcycle_Controller>();
		
		// open it if Player can come in 2 stopper at the same time
		if(vehicle.inStopper) {
			return;
		}
		// Only one stopper is handled at a time; NormalizeAttribute clears this on exit.
		vehicle.inStopper = true;
		
		// E.g. with stoppedLevelTorque 2, torque upgrade 3 is exempt, while upgrade 2 is cut
		// unless carIdx matches torqueTarget.
		if(vehicle.upgradesLevel[0] > stoppedLevelTorque) {
			torqueAffected = false;
		}
		else {
			foreach(VehicleType t in torqueTarget) {
				if(vehicle.carIdx == (int) t) {
					Debug.Log ("Torque Not Affected");
					torqueAffected = false;
					
				}
			}
		}
		
		if(vehicle.upgradesLevel[2] > stoppedLevelTraction) {
			tractionAffected = false;
		}
		else {
			foreach(VehicleType t in tractionTarget) {
				if(vehicle.carIdx == (int) VehicleType.UDIN2) {
					tractionAffected = false;
				}

				if(vehicle.carIdx == (int) t) {
					Debug.Log ("Traction Not Affected");
					tractionAffected = false;
					
				}
			}
		}

		if(vehicle.upgradesLevel[3] > stoppedLevelChassis) {
			leanAffected = false;
		}
		else {
			foreach(VehicleType t in leanTarget) {
				if(vehicle.carIdx == (int) t) {
					Debug.Log ("Lean Not Affected");
					leanAffected = false;
				}
			}
		}

		if(!vehicle.torqueAffected && torqueAffected) {
			defaultTorque = vehicle.defaultTorque;
		}
		if(!vehicle.tractionAffected && tractionAffected) { 
			defaultTractionRear = vehicle.defaultRearFriction;
			defaultTractionFront = vehicle.defaultFrontFriction;
		}
		// add ConstantForce component
		if(leanAffected && !vehicle.leanAffected) {
			// Twists the body about x by -leanPower, and stays disabled until ReduceAttribute
			// enables it.
			ConstantForce cforce = vehicle.body.gameObject.AddComponent<ConstantForce>();
			if(cforce == null) {
				Debug.Log ("CF Null");
				return;
			}

			cf = cforce;
			
			Debug.Log ("CF : " + cf+ " || vehicle : " + vehicle.body);
			cf.torque = new Vector3(-leanPower, 0, 0);
			cf.enabled = false;

			Debug.Log ("Lean Affected");
		}
	}

	public void ReduceAttribute () {
		if(torqueAffected && !vehicle.torqueAffected) {
			// E.g. a default torque of 200 with reducedTorque 0.5 gives 100; friction is cut on
			// the first rear and front wheel only.
			vehicle.driveTorque = defaultTorque * reducedTorque;
		}
		if(tractionAffected && !vehicle.tractionAffected) {
			vehicle.rearWheels[0].collider.material.staticFriction = defaultTractionRear * reducedTraction;
			vehicle.frontWheels[0].collider.material.staticFriction = defaultTractionFront * reducedTraction;
		}
		if(leanAffected && cf != null && !vehicle.leanAffected) {
			cf.enabled = true;
		}
	}

	/// <summary>
	/// Restores the vehicle's own defaults while coasting, ignoring the vehicle's affected flags.
	/// </summary>
	public void PauseReduceAttribute () {
		
		if(torqueAffected) {
			vehicle.driveTorque = vehicle.defaultTorque;
		}
		if(tractionAffected) {
			vehicle.rearWheels[0].collider.material.staticFriction = vehicle.defaultRearFriction;
			vehicle.frontWheels[0].collider.material.staticFriction = vehicle.defaultFrontFriction;
		}
		if(leanAffected && cf != null) {
			cf.enabled = false;
		}

	}

	/// <summary>
	/// Restores torque and friction unconditionally; the lean force is destroyed only if one was
	/// added.
	/// </summary>
	public void NormalizeAttribute () {
		Debug.Log ("Normalize Attribute");
		vehicle.driveTorque = vehicle.defaultTorque;
		vehicle.torqueAffected = false;
		
		vehicle.rearWheels[0].collider.material.staticFriction = vehicle.defaultRearFriction;
		vehicle.frontWheels[0].collider.material.staticFriction = vehicle.defaultFrontFriction;
		vehicle.tractionAffected = false;
		
		if(leanAffected && cf != null) {
			Destroy(cf);
			vehicle.leanAffected = false;
		}

		vehicle.inStopper = false;
	}
}
