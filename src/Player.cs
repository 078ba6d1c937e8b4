using UnityEngine;

public class Player : MonoBehaviour
{
	
	public Motorcycle_Controller bikeControl;
	
	private static Player s_Instance;
	
	/// <summary>
	/// Lazy lookup: when nothing is registered yet, it searches the scene and runs that Player's
	/// Awake early, so registration and the layer rules are in place before first use.
	/// </summary>
	public static Player instance {
		get {
			if (s_Instance == null) {
				Player obj = FindObjectOfType (typeof(Player)) as Player;
				if (obj != null) {
					// Awake is guarded by m_awake, so this early call and Unity's own call do the
					// setup once.
					obj.Awake ();
				}
				s_Instance = obj;
				if (s_Instance == null && Application.isEditor) {
					Debug.LogError ("Could not locate a Player object. You have to have exactly one Player in the scene.");
				}
			}
			return s_Instance;
		}
	}
	
	protected bool m_started;
	
	/// <summary>
	/// Returns whether an instance of Player exists or not. Use this
	/// function to determine whether to reference Player.instance or
	/// not in OnDestroy of a MonoBehaviour object as their execution
	/// order is random.
	/// </summary>
	/// <returns>
	/// False if Player.instance is null, true otherwise.
	/// </returns>
	public static bool Exists ()
	{
		// Same lookup as instance, but it never logs when no Player is found.
		if (s_Instance == null) {
			Player obj = FindObjectOfType (typeof(Player)) as Player;
			if (obj != null) {
				obj.Awake ();
			}
			s_Instance = obj;
		}
		return s_Instance != null;
	}
	/// <summary>
	/// Make sure to set s_Instance to null on destroy.
	/// </summary>
	public void OnDestroy ()
	{
		s_Instance = null;
	}
	
	
	// Singleton Setup-------------------------------------------
	
	protected bool m_awake = false;
	
	void Awake ()
	{
		// Awake may already have run from instance or Exists, and the flag keeps registration and
		// the layer setup to a single pass.
		if (m_awake)
			return;
		m_awake = true;
		// A second Player logs and leaves the registered one in place, but still applies the layer
		// rules below.
		if (s_Instance != null) {
			Debug.LogError ("You can only have one instance of this singleton object in existence.");
		} else {
			s_Instance = this;
		}	
		// Players ignores his own motorcycle collider
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Rider"), LayerMask.NameToLayer ("Vehicle"), true);
		// IgnoreLayerCollision settings are global to the physics scene, so they persist after
		// this Player is destroyed.
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Rider"), LayerMask.NameToLayer ("RiderCollider"), true);
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Rider"), LayerMask.NameToLayer ("Wheel"), true);
		
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Vehicle"), LayerMask.NameToLayer ("Vehicle"), true);
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Vehicle"), LayerMask.NameToLayer ("RiderCollider"), true);
		
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Wheel"), LayerMask.NameToLayer ("Coin"), true);
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Wheel"), LayerMask.NameToLayer ("Gas"), true);
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Wheel"), LayerMask.NameToLayer ("Vehicle"), true);
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Wheel"), LayerMask.NameToLayer ("Wheel"), true);
		
		Physics.IgnoreLayerCollision (LayerMask.NameToLayer ("Rider"), LayerMask.NameToLayer ("GUI"), true);
    }

	// Use this for initialization
	void Start ()
	{
		if (m_started)
			return;
		m_started = true;
		
		// Needs a Motorcycle_Controller on this same object and a CamMarker in the scene.
		bikeControl = GetComponent<Motorcycle_Controller> ();

		// The camera follows the bike body, not this transform, and is enabled only after its
		// target is set.
		CamMarker.instance.GetCameraFollow ().target = bikeControl.body.transform;
		CamMarker.instance.GetCameraFollow ().enabled = true;
    }

	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void FixedUpdate ()
	{
	}
	
	// Use this function to initialize stuff that DOES NOT depend on other objects in the scene
	public void OnInitPhase (int phaseNo)
	{
		
	}
	
	void OnCollisionEnter (Collision hit)
	{
		Debug.Log ("Collision Bike hitting = " + hit.gameObject.name + " velocity = " + hit.relativeVelocity);
	}
    
}
