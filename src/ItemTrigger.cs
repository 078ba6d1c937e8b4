/*
 * Handles what the player's collider touches in a race: coin, fuel and diamond pickups, water, the
 * finish line, stopper zones and explosive drums. OnTriggerEnter dispatches on the other
 * collider's tag or name, updating GameManager and playing the effects it holds. A stopper gets
 * ParameterCheck on entry, ReduceAttribute or PauseReduceAttribute on each stay, and
 * NormalizeAttribute on exit. Trigger entry and drum collisions are ignored in the Garage scene
 * and after death.
 */
using UnityEngine;

public class ItemTrigger : MonoBehaviour {
	/// <summary>
	/// Cached only outside the Garage; the finish line and stopper stay handling read it.
	/// </summary>
	private Motorcycle_Controller mc;

	// Use this for initialization
	void Start () {
		if(Application.loadedLevelName != "Garage")
			mc = GameManager.instance.player.GetComponent<Motorcycle_Controller>();
	}
	
	void OnTriggerEnter(Collider collision) {
		if(Application.loadedLevelName == "Garage") {
			return;
		}
		if(GameManager.instance.isDead) {
			enabled = false;
			return;
		}
		if(collision.tag == "Coin") {
			
			// Defaults to the one-point effect, so a Coin-tagged object with another name adds no
			// cash but still plays that effect and is removed.
			ParticleSystem[] coins = GameManager.instance.coin1;

			if(collision.name == "item_coin_1pts") {
				GameManager.instance.cash = GameManager.instance.cash + 1;
				
				coins = GameManager.instance.coin1;
			}
			else if(collision.name == "item_coin_5pts") {
				GameManager.instance.cash = GameManager.instance.cash + 5;
				coins = GameManager.instance.coin5;

			}
			else if(collision.name == "item_coin_10pts") {
				GameManager.instance.cash = GameManager.instance.cash + 10;
				coins = GameManager.instance.coin10;
			}

			// Shows race cash plus stored balance, e.g. 12 collected with 300 saved displays
			// "312".
			GameManager.instance.HUDCoin.Text = (GameManager.instance.cash + GameManager.instance.balance).ToString();

			// Moves the effects' shared parent to the pickup; systems named "flare" emit 4
			// particles, the others 1 each.
			coins[0].transform.parent.position = collision.transform.position;
			foreach(ParticleSystem ps in coins) {
				if(ps.name == "flare") {
					ps.Emit(4);
				}else {
					ps.Emit(1);
				}
			}
			GameManager.instance.PlayCoin();

			collision.gameObject.SetActive(false);
			
		}
		else if(collision.tag == "Gas") {
			GameManager.instance.Refuel();

			GameManager.instance.jerryCan[0].transform.parent.position = collision.transform.position;
			foreach(ParticleSystem ps in GameManager.instance.jerryCan) {
				if(ps.name == "flare") {
					ps.Emit(4);
				}else {
					ps.Emit(1);
				}
			}


			GameManager.instance.PlayFX("gas");

			collision.gameObject.SetActive(false);
			GameManager.instance.RemoveFuel(collision.transform);

		}
		else if(collision.tag == "Diamond") {
			GameManager.instance.diamondParticle.transform.position = collision.transform.position;
			GameManager.instance.diamondParticle.Emit(10);

			GameManager.instance.PlayFX("diamond");
			collision.gameObject.SetActive(false);
		}
		else if(collision.name == "waterTop") {
			Transform splashParent = GameManager.instance.waterSplash;
			
			// The splash keeps this object's x and z but takes the water's height, e.g. player at
			// (10, 2, 0) and water at y 5 gives (10, 5, 0).
			Vector3 pos = transform.position;
			pos.y = collision.transform.position.y;
			
			splashParent.transform.position = pos;
			
			ParticleSystem[] explosions = splashParent.GetComponentsInChildren<ParticleSystem> ();
			foreach(ParticleSystem p in explosions) {
				p.Play();
			}
			
		}
		else if(collision.name == "waterMiddle") {
			Transform splashParent = GameManager.instance.waterSplash;

			Vector3 pos = transform.position;
			pos.y = collision.transform.position.y;
			splashParent.transform.position = pos;
			
			ParticleSystem[] explosions = splashParent.GetComponentsInChildren<ParticleSystem> ();
			foreach(ParticleSystem p in explosions) {
				p.Play();
			}
		}
		else if(collision.name == "FinishLine") {
			Debug.Log("FINISH");
			mc.Disable ();
			GameManager.instance.FinishGUI ();
		}
		else if(collision.tag == "Stopper") {
			Debug.Log("Stopper In = " + collision.name);
			
			// Database.ignoreStopper skips stopper handling on enter, stay and exit alike.
			if(!Database.ignoreStopper) {
				collision.gameObject.GetComponent<TerrainModifier>().ParameterCheck ();
			}

		}
	}

	void OnTriggerStay(Collider collision) {
		if(collision.tag == "Stopper") {
			if(!Database.ignoreStopper) {
				// Rechecked each physics step while inside: accelerating applies the cut values,
				// coasting restores the defaults.
				if(mc.GetIsAccelerate()) {
					collision.gameObject.GetComponent<TerrainModifier>().ReduceAttribute ();
				}else {
					collision.gameObject.GetComponent<TerrainModifier>().PauseReduceAttribute ();
				}
			}
		}
	}

	void OnTriggerExit(Collider collision) {
		if(collision.tag == "Stopper") {
			Debug.Log("Stopper Exit : " + collision.name);
			
			if(!Database.ignoreStopper) {
				collision.gameObject.GetComponent<TerrainModifier>().NormalizeAttribute ();
			}
		}
	}

	void OnCollisionEnter (Collision collision) {
		if(Application.loadedLevelName == "Garage") return;

		if(GameManager.instance.isDead) return;

		if(collision.gameObject.tag == "Drum") {
			Debug.Log ("Drum");

			// Setting isDead makes later trigger entries and collisions be ignored.
			GameManager.instance.Lose(GameManager.LoseState.Crash);

			GameManager.instance.player.GetComponent<Motorcycle_Controller>().Dead();
			GameManager.instance.isDead = true;

			transform.collider.isTrigger = false;

			float radius = 8.0f;
			float power = 4000.0f;

			Vector3 pos = collision.transform.position;
			// Every rigidbody within 8 units of the drum gets a force of 4000; an explosion radius
			// of 0 applies it in full whatever the distance, with an upward bias of 3.
			Collider[] colliders = Physics.OverlapSphere(pos, radius);
			foreach (Collider hit in colliders) {
				if (hit && hit.rigidbody) {
					Debug.Log (hit.name + " : " + hit.rigidbody.mass);
					hit.rigidbody.AddExplosionForce(power, pos, 0, 3.0F);
				}
			}

			GameManager.instance.Explode ();
		}
	}
}
