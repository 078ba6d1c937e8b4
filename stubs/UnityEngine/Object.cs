// Stand-in for the Unity engine (Unity 4's API), which can't be had here and is not rebuilt: the
// object model that the game's scripts, the example and the tests call. Host.cs holds the host's
// part (the frame loop). There is no rendering, audio output or physics simulation.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		// As in Unity, a destroyed object compares equal to null and tests false.
		public static implicit operator bool (Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator == (Object a, Object b) {
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object o) {
			return this == o as Object;
		}

		public override int GetHashCode () {
			return base.GetHashCode();
		}

		public static void Destroy (Object obj) {
			if (obj) obj.DestroyNow();
		}

		internal virtual void DestroyNow () {
			destroyed = true;
		}

		// No scene is ever unloaded here, so every object already outlives a load.
		public static void DontDestroyOnLoad (Object target) {
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in Host.objects) {
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		// On an active object Awake runs at once; on an inactive one, when it is activated.
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Host.Awaken(c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T) return (T) (object) c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T> (List<T> found) {
			if (!activeInHierarchy) return;
			foreach (Component c in components) {
				if (c is T) found.Add((T) (object) c);
			}
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		public void SetActive (bool value) {
			activeSelf = value;
			if (activeInHierarchy) AwakenTree();
		}

		void AwakenTree () {
			foreach (Component c in components.ToArray()) Host.Awaken(c);
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.activeSelf) child.gameObject.AwakenTree();
			}
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Calls the method of that name on every script of this object, as physics and SendMessage do.
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b) Host.Call(b, methodName, value);
			}
		}

		internal override void DestroyNow () {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
			foreach (Component c in components.ToArray()) c.DestroyNow();
			transform.parent = null;
			Host.objects.Remove(this);
			base.DestroyNow();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponentsInChildren<T> () {
			return gameObject.GetComponentsInChildren<T>();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		internal override void DestroyNow () {
			MonoBehaviour b = this as MonoBehaviour;
			if (b && b.awoken) Host.Call(b, "OnDestroy", null);
			gameObject.components.Remove(this);
			base.DestroyNow();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal readonly List<Invocation> invokes = new List<Invocation>();
		internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		internal class Invocation {
			public string method;
			public float due, rate;
		}

		// Invoked methods run on scaled time, from the host's frames.
		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke () {
			invokes.Clear();
		}

		public void CancelInvoke (string methodName) {
			invokes.RemoveAll(i => i.method == methodName);
		}

		// Runs to the first yield at once, then one step each frame.
		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext()) coroutines.Add(routine);
		}
	}
}
