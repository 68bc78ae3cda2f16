// A plain stand-in for the Unity engine, not Unity's code: prefs, physics, sound, scenes, UI and touches.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		public static float fixedDeltaTime = 0.02f;
	}

	// In memory.
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is float f ? f : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public class Collider : Component {
		// Set by the host.
		public Vector3 size = Vector3.one;
		public Bounds bounds { get { return new Bounds (transform.position, size); } }
	}

	public static class Physics {
		// Enabled colliders of active objects whose bounds come within the radius.
		public static Collider[] OverlapSphere (Vector3 position, float radius) {
			return Host.Active<Collider> ().Where (c => c.enabled && c.bounds.SqrDistance (position) <= radius * radius).ToArray ();
		}
	}

	public class Renderer : Component {
	}

	public class AudioSource : Component {
		/// <summary>
		/// A settable field here; in Unity, isPlaying is read-only and reports actual playback.
		/// </summary>
		public bool isPlaying;
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animation : Component {
		public string playing;
		/// <summary>
		/// Only records the clip name: fadeLength is ignored and nothing blends, unlike Unity's
		/// Animation.CrossFade.
		/// </summary>
		public void CrossFade (string animation, float fadeLength) { playing = animation; }
	}

	public static class Application {
		public static event Action quitting;
		public static void Quit () { quitting?.Invoke (); }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation {
		public float progress;
		public bool isDone, allowSceneActivation = true;
		internal string scene;
		internal int steps;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Both load in the host's loop.
		public static void LoadScene (string sceneName) { Host.pending = sceneName; }
		public static AsyncOperation LoadSceneAsync (string sceneName) { return Host.loading = new AsyncOperation { scene = sceneName }; }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = string.Empty;
	}

	public class Slider : Component {
		/// <summary>
		/// Not clamped to a range, unlike Unity's Slider.value.
		/// </summary>
		public float value;
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {
	}

	public interface IPointerDownHandler {
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler {
		void OnPointerUp (PointerEventData eventData);
	}
}
