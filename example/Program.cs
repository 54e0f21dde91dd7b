using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: loads the menu, then runs the game on typed commands, one a line.
/// </summary>
public static class Program {

	public static void Main () {
		SceneLoop.scenes.AddRange (Scenes.all);
		SceneLoop.Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) {
				// As Unity's console: the error is shown and the game goes on.
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	// By name in the loaded scene, active or not, an active one first.
	public static GameObject Find (string name) {
		return SceneLoop.objects.Where (o => o.name == name).OrderBy (o => !o.activeSelf).FirstOrDefault ();
	}

	// wait SECONDS, show OBJECT, or OBJECT METHOD [OTHER].
	public static void Run (string line) {
		string[] words = line.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = (int) Math.Round (seconds * 30); i > 0; i--) {
				SceneLoop.Frame (1 / 30f);
			}
		} else if (words.Length > 1 && words [0] == "show") {
			// The rest of the line is the name: names hold spaces, as "Main Camera".
			string name = string.Join (" ", words.Skip (1));
			if (Find (name) == null) {
				Console.WriteLine ("unknown object: " + name);
			} else {
				Show (Find (name));
			}
		} else if (words.Length < 2 || words.Length > 3 || words [0] == "wait") {
			Console.WriteLine ("unknown command: " + line);
		} else if (words.Where ((word, i) => i != 1).FirstOrDefault (name => Find (name) == null) is string missing) {
			Console.WriteLine ("unknown object: " + missing);
		} else if (words.Length == 3 && Find (words [2]).GetComponent<Collider> () == null) {
			Console.WriteLine (words [2] + " has no Collider to enter a trigger with");
		} else {
			// OTHER walks into OBJECT's trigger: the physics engine passes OTHER's Collider.
			Find (words [0]).SendMessage (words [1], words.Length == 3 ? Find (words [2]).GetComponent<Collider> () : null);
		}
	}

	static void Show (GameObject o) {
		Console.WriteLine (o.name + (o.activeSelf ? " active" : " inactive") + ", position " + o.transform.position + ", rotation " + o.transform.eulerAngles);
		foreach (Component component in o.GetComponents<Component> ()) {
			foreach (FieldInfo field in component.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)) {
				object value = field.GetValue (component);
				if (value is float || value is int || value is bool || value is string || value is Vector3) {
					Console.WriteLine ("  " + component.GetType ().Name + "." + field.Name + " = " + Convert.ToString (value, CultureInfo.InvariantCulture));
				}
			}
		}
	}
}
