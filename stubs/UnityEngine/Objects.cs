// A plain stand-in for the Unity engine, not Unity's code: objects, components, the transform hierarchy, and the loop a host runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		// A copy of the object with its children and its components' fields, named "X(Clone)".
		public static Object Instantiate (Object original, Transform parent = null) {
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = source.Copy (parent ?? Host.root.transform, "(Clone)");
			return component != null ? copy.components[source.components.IndexOf (component)] : copy;
		}
		/// <summary>
		/// Detaches the whole object from the scene at once, even when given a component; Unity
		/// removes just that component, and only at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			((obj as Component)?.gameObject ?? (GameObject)obj).transform.SetParent (null, false);
		}
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		// A new object joins the loaded scene.
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			transform.SetParent (Host.root?.transform, false);
		}
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's behaviours.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		// An active object of the loaded scene, by name.
		public static GameObject Find (string name) { return Host.Active<Transform> ().FirstOrDefault (t => t.name == name)?.gameObject; }
		// Calls that method, public or not, on each MonoBehaviour of the object.
		public void SendMessage (string methodName, object value = null) {
			// Reaches behaviours on inactive objects too and stays silent when no method matches;
			// Unity sends nothing to inactive objects and by default logs an error for a missing
			// receiver.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ())
				behaviour.Call (methodName, value);
		}
		internal GameObject Copy (Transform parent, string suffix) {
			GameObject copy = new GameObject (name + suffix) { tag = tag, activeSelf = activeSelf };
			copy.transform.SetParent (parent, false);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components.Skip (1))
				copy.components.Add (component.Clone (copy));
			foreach (Transform child in transform.children.ToList ())
				child.gameObject.Copy (copy.transform, "");
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public bool enabled = true;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInParent<T> () {
			for (Transform t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> () != null) return t.GetComponent<T> ();
			return default (T);
		}
		internal Component Clone (GameObject owner) {
			// A shallow copy: references to other objects in the cloned hierarchy still point at
			// the originals, where Unity's Instantiate redirects them to the copies.
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component {
		public Transform parent { get; private set; }
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }
		public void SetParent (Transform p, bool worldPositionStays = true) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}
		// Both in the object's own frame.
		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		// Runs at once up to the first yield, then from the host's loop.
		public void StartCoroutine (IEnumerator routine) { Host.Resume (routine); }
		public void Invoke (string methodName, float time) { Host.invokes.Add ((Host.time + time, this, methodName)); }
		internal object Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	// The loop a host runs: the stand-in's own, not Unity's API.
	public static class Host {
		public static GameObject root;
		internal static double time;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		internal static List<(double at, IEnumerator routine)> routines = new List<(double, IEnumerator)> ();
		internal static List<(double at, MonoBehaviour owner, string method)> invokes = new List<(double, MonoBehaviour, string)> ();
		internal static string pending;
		internal static AsyncOperation loading;

		// Drops the loaded scene's objects and runs the scene's builder.
		public static void Load (string scene) {
			root = null;
			root = new GameObject (scene);
			routines.Clear ();
			invokes.Clear ();
			pending = null;
			loading = null;
			scenes[scene] ();
		}
		// One fixed step: Start, FixedUpdate, Update, then coroutines, Invoke timers and a scene load.
		public static void Step () {
			List<MonoBehaviour> live = Active<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				b.started = true;
				if (b.Call ("Start") is IEnumerator routine) b.StartCoroutine (routine);
			}
			foreach (string method in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in live)
					if (b.gameObject.activeInHierarchy) b.Call (method);
			time += Time.fixedDeltaTime;
			foreach (var r in routines.Where (r => r.at <= time + 1e-6).ToList ()) {
				routines.Remove (r);
				Resume (r.routine);
			}
			foreach (var i in invokes.Where (i => i.at <= time + 1e-6).ToList ()) {
				invokes.Remove (i);
				i.owner.Call (i.method);
			}
			if (loading != null) {
				if (loading.allowSceneActivation && loading.progress == 0.9f) {
					loading.progress = 1;
					loading.isDone = true;
					pending = loading.scene;
				} else if (loading.progress < 0.9f)
					loading.progress = ++loading.steps >= 10 ? 0.9f : loading.steps * 0.09f;
			}
			if (pending != null) Load (pending);
		}
		internal static void Resume (IEnumerator routine) {
			if (routine.MoveNext ())
				routines.Add ((time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
		}
		// The components of the loaded scene's active objects.
		internal static IEnumerable<T> Active<T> (Transform t = null) {
			foreach (Transform child in (t ?? root.transform).children.ToList ())
				if (child.gameObject.activeSelf) {
					foreach (T c in child.gameObject.components.OfType<T> ()) yield return c;
					foreach (T c in Active<T> (child)) yield return c;
				}
		}
	}
}
