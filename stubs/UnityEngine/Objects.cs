// Stand-in for the Unity engine, not Unity's code: objects, components, scripts and transforms,
// with only the members that src/, example/ and tests/ call, doing their plain work in memory.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		public string name { get; set; }

		/// <summary>
		/// This is only a null check, whereas Unity's Object also reads a destroyed object as
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) {
			return (object) o != null;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		// This object first, then its children depth first.
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			// Inactive children are searched too, unlike Unity's GetComponentInChildren without
			// includeInactive, which skips them.
			foreach (Transform child in transform) {
				if (found != null) {
					break;
				}
				found = child.GetComponentInChildren<T> ();
			}
			return found;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			SceneLoop.Start (routine, this);
		}

		public void StopAllCoroutines () {
			SceneLoop.Stop (this);
		}

		public static void print (object message) {
			System.Console.WriteLine (message);
		}

		// Calls a message by name whatever its visibility, as Unity does; false when there is none.
		internal bool Call (string method, object value = null) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) {
				return false;
			}
			m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
			return true;
		}
	}

	public class GameObject : Object {
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			AddComponent<Transform> ();
			SceneLoop.objects.Add (this);
		}

		public bool activeSelf { get; private set; }

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject gameObject {
			get { return this; }
		}

		public Transform transform {
			get { return (Transform) components [0]; }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			SceneLoop.Wake (this);
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			// The name is copied once, while in Unity a component's name is always its
			// GameObject's current name.
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			SceneLoop.Wake (this);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T found) {
					return found;
				}
			}
			return default (T);
		}

		public T[] GetComponents<T> () {
			return components.FindAll (c => c is T).ConvertAll (c => (T) (object) c).ToArray ();
		}

		// With Unity's default options a message that no script receives is reported.
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			// Scripts on an inactive object get the message too, while Unity does not send
			// messages to inactive objects.
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				received |= script.Call (methodName, value);
			}
			if (!received) {
				System.Console.WriteLine ("SendMessage " + methodName + " has no receiver on " + name + "!");
			}
		}
	}

	// World position and rotation compose through the parents; scale is left out.
	public class Transform : Component, IEnumerable {
		internal Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
		}

		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z);
		}

		public void Translate (float x, float y, float z) {
			position = position + rotation * new Vector3 (x, y, z);
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string name) {
			return children.Find (child => child.gameObject.name == name);
		}

		public IEnumerator GetEnumerator () {
			return children.GetEnumerator ();
		}
	}

	public class HideInInspector : System.Attribute {
	}
}
