// Not Unity API: the stand-in's own frame loop, doing the part of the Unity player that runs a
// game's scripts. It keeps the host's scene builders in build order and the loaded scene's objects,
// loads levels, and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {

	public static class SceneLoop {
		public static List<Action> scenes = new List<Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static AsyncOperation loading;
		static bool building;
		static List<Routine> routines = new List<Routine> ();
		static double time;
		static int frame;

		class Routine {
			public IEnumerator body;
			public MonoBehaviour owner;
			public double until;
			public int frame;
		}

		// Drops the loaded scene and its coroutines, then runs builder level. The builder sets the
		// fields first, as a saved scene does; the scripts of active objects wake after it returns.
		public static void Load (int level) {
			objects.Clear ();
			routines.Clear ();
			loading = null;
			building = true;
			scenes [level] ();
			building = false;
			Application.loadedLevel = level;
			foreach (GameObject o in objects.ToArray ()) {
				Wake (o);
			}
		}

		// Awake, once a script, for the scripts of an active object and its active children.
		internal static void Wake (GameObject o) {
			if (building || !o.activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour> ()) {
				if (!script.awoken) {
					script.awoken = true;
					script.Call ("Awake");
				}
			}
			foreach (Transform child in o.transform) {
				Wake (child.gameObject);
			}
		}

		// Runs to the first yield; null resumes on the next frame, WaitForSeconds once that much
		// scaled time has passed.
		internal static void Start (IEnumerator body, MonoBehaviour owner) {
			Routine routine = new Routine { body = body, owner = owner };
			routines.Add (routine);
			Step (routine);
		}

		internal static void Stop (MonoBehaviour owner) {
			routines.RemoveAll (routine => routine.owner == owner);
		}

		static void Step (Routine routine) {
			if (!routine.body.MoveNext ()) {
				routines.Remove (routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = time + (wait == null ? 0 : wait.seconds);
			routine.frame = frame + 1;
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			// A level loads over a few frames to 0.9, and is swapped in on the frame after that.
			if (loading != null && loading.progress < 0.9f) {
				loading.progress = Math.Min (0.9f, loading.progress + 0.3f);
			} else if (loading != null) {
				AsyncOperation done = loading;
				Load (done.level);
				done.progress = 1;
				done.isDone = true;
			}
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject o in objects) {
				scripts.AddRange (o.GetComponents<MonoBehaviour> ());
			}
			foreach (MonoBehaviour script in scripts) {
				if (!script.started && script.gameObject.activeInHierarchy) {
					script.started = true;
					script.Call ("Start");
				}
			}
			Send (scripts, "Update");
			foreach (Routine routine in routines.ToArray ()) {
				if (routines.Contains (routine) && frame >= routine.frame && time >= routine.until) {
					Step (routine);
				}
			}
			foreach (GameObject o in objects.ToArray ()) {
				if (o.activeInHierarchy) {
					o.GetComponent<NavMeshAgent> ()?.Advance (Time.deltaTime);
					o.GetComponent<AudioSource> ()?.Advance (Time.deltaTime);
				}
			}
			Send (scripts, "LateUpdate");
		}

		static void Send (List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour script in scripts) {
				if (script.started && script.gameObject.activeInHierarchy) {
					script.Call (message);
				}
			}
		}
	}
}
