// Stand-in for the Unity engine: the components the scripts use. Renderers, sounds and particles
// keep their state only, and physics has no simulation: what the host or a script sets is what is read.
using System.Collections.Generic;

namespace UnityEngine {
	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset (string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}

		public Vector2 GetTextureOffset (string propertyName) {
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : Vector2.zero;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };

		/// <summary>
		/// material returns the shared entry of materials, unlike Unity, which gives the renderer
		/// its own copy on first access.
		/// </summary>
		public Material material {
			get { return materials[0]; }
			set { materials[0] = value; }
		}
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying;
		float vol = 1;

		public float volume {
			get { return vol; }
			set { vol = System.Math.Clamp(value, 0f, 1f); }
		}

		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false once the clip has
		/// played out.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public int particleCount;

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}

		public void Emit (int count) {
			particleCount += count;
		}
	}

	// No clip is animated; Play only starts the state again at the current speed.
	public class Animator : Behaviour {
		public float speed = 1;

		public void Play (int stateNameHash) {
		}
	}

	public class Animation : Behaviour {
		string playing;

		public void CrossFade (string animation) {
			playing = animation;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class PhysicMaterial : Object {
		public float staticFriction = 0.6f;
	}

	public class Collider : Component {
		public bool isTrigger;
		public PhysicMaterial material = new PhysicMaterial();
	}

	public class Collision {
		public GameObject gameObject;
		public Vector3 relativeVelocity;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1;

		// An impulse away from the explosion (lowered by upwardsModifier); a radius of 0 means no falloff.
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float falloff = explosionRadius > 0 ? System.Math.Max(0, 1 - away.magnitude / explosionRadius) : 1;
			velocity = velocity + away.normalized * (explosionForce * falloff / mass);
		}
	}

	public class ConstantForce : Behaviour {
		public Vector3 torque;
	}

	public static class Physics {
		internal static readonly HashSet<long> ignored = new HashSet<long>();

		/// <summary>
		/// An object counts when its position is within radius, and at most one Collider per object
		/// is returned, unlike Unity, which tests each collider's shape against the sphere.
		/// </summary>
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			List<Collider> hits = new List<Collider>();
			foreach (GameObject go in Host.objects) {
				Collider c = go.GetComponent<Collider>();
				if (c && go.activeInHierarchy && Vector3.Distance(go.transform.position, position) <= radius) hits.Add(c);
			}
			return hits.ToArray();
		}

		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore) {
			if (ignore) ignored.Add(Pair(layer1, layer2));
			else ignored.Remove(Pair(layer1, layer2));
		}

		public static bool GetIgnoreLayerCollision (int layer1, int layer2) {
			return ignored.Contains(Pair(layer1, layer2));
		}

		static long Pair (int a, int b) {
			return ((long) System.Math.Min(a, b) << 32) | (uint) System.Math.Max(a, b);
		}
	}

	// One fixed number per layer name, as the project's layer settings would give.
	public static class LayerMask {
		static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
			"Rider", "Vehicle", "RiderCollider", "Wheel", "Coin", "Gas", "GUI" };

		public static int NameToLayer (string layerName) {
			return System.Array.IndexOf(layers, layerName);
		}
	}
}
