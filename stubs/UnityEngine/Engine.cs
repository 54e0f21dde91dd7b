// Stand-in for the Unity engine, not Unity's code: time, settings, levels, animation, audio,
// cameras, navigation, gizmos and UI text, with only the members that src/, example/ and tests/
// call. Nothing is drawn or heard: the stand-in keeps the state that Unity would show.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		public static AsyncOperation LoadLevelAsync (int index) {
			return SceneLoop.loading = new AsyncOperation { level = index };
		}
	}

	public class AsyncOperation {
		internal int level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// Keeps the state it was told to play, from which normalized time, and its parameters.
	public class Animator : Component {
		public float speed = 1;
		public string state;
		public float normalizedTime;
		Dictionary<string, float> parameters = new Dictionary<string, float> ();

		public void Play (string stateName, int layer, float normalizedTime) {
			state = stateName;
			this.normalizedTime = normalizedTime;
		}

		public void SetFloat (string name, float value) {
			parameters [name] = value;
		}

		public float GetFloat (string name) {
			return parameters.GetValueOrDefault (name);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	// Plays for its clip's length of unpaused time.
	public class AudioSource : Component {
		public AudioClip clip;
		float played;

		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = clip != null;
			played = 0;
		}

		internal void Advance (float seconds) {
			if (isPlaying && !AudioListener.pause) {
				played += seconds;
				isPlaying = played < clip.length;
			}
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Camera : Component {
		// The first camera on an active object.
		public static Camera main {
			get { return SceneLoop.objects.Find (o => o.activeInHierarchy && o.GetComponent<Camera> () != null)?.GetComponent<Camera> (); }
		}
	}

	public class Collider : Component {
	}

	// Walks straight toward its destination; there is no navigation mesh.
	public class NavMeshAgent : Component {
		public float speed = 3.5f;
		Vector3? destination;

		public bool SetDestination (Vector3 target) {
			destination = target;
			return true;
		}

		internal void Advance (float seconds) {
			if (destination.HasValue) {
				float left = Vector3.Distance (destination.Value, transform.position);
				transform.position = Vector3.Lerp (transform.position, destination.Value, left == 0 ? 1 : speed * seconds / left);
			}
		}
	}

	// The renderer's stand-in: one line a shape, with its points.
	public static class Gizmos {
		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to) {
			Console.WriteLine ("line " + from + " " + to);
		}

		public static void DrawSphere (Vector3 center, float radius) {
			Console.WriteLine ("sphere " + center + " " + radius);
		}

		public static void DrawCube (Vector3 center, Vector3 size) {
			Console.WriteLine ("cube " + center + " " + size);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}
}
