/*
 * Builds the two levels in code: each builder creates GameObjects through Make, adds components
 * and fills the public fields their scripts read. SceneLoop.Load runs a builder by its index in
 * all, so this array's order is the level numbering, menu 0 and park 1. No script wakes while a
 * builder runs. Afterwards only scripts on objects active in the hierarchy get Awake and later
 * Start, so objects built inactive keep theirs asleep until something activates them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes in build order, built in code with the fields a saved scene would hold. Art is
/// blank: objects have no meshes.
/// </summary>
public static class Scenes {

	public static System.Action[] all = { Menu, Park };

	/// <summary>
	/// Coordinates are world ones, not offsets from the parent, because the position is set before
	/// parenting and the parent setter keeps the world position. For example, Seat at (20, 2, 20)
	/// under Wheel at (20, 10, 20) ends up 8 below the wheel's centre.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true) {
		GameObject made = new GameObject (name);
		made.transform.position = new Vector3 (x, y, z);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		made.SetActive (active);
		return made;
	}

	static void Menu () {
		Make ("Main Camera", null, 0, 1, -5).AddComponent<Camera> ();
		GameObject canvas = Make ("Canvas");
		HomeCanvasScript home = canvas.AddComponent<HomeCanvasScript> ();
		// The click lasts 0.2 s of unpaused time, and the Sound test times its replay against that
		// length.
		canvas.AddComponent<AudioSource> ().clip = new AudioClip { name = "Click", length = 0.2f };
		home.Home = Make ("Home", canvas);
		home.playerSelect = Make ("PlayerSelect", canvas);
		home.loadingBar = Make ("LoadingBar", canvas);
		home.progressBar = Make ("ProgressBar", home.loadingBar);
		home.text = Make ("Text", home.loadingBar).AddComponent<Text> ();
		home.sound_On = Make ("SoundOn", canvas, active: false);
		home.selectbtn = Make ("SelectButton", canvas);
		home.player = new [] { Make ("Boy", null, -2), Make ("Girl", null, 2) };
		// Slot0 and Slot1 stand 5 in front of the Boy and Girl at the same x. CharacterChoice sees
		// the main camera heading to Slot1's x after Right.
		home.cam = new [] { Make ("Slot0", null, -2, 1, -5), Make ("Slot1", null, 2, 1, -5) };
	}

	// A ride at x, z with its trigger, its riders and its camera, both off.
	static GameObject Ride (string name, float x, float z, out GameObject ridecam) {
		GameObject ride = Make (name, null, x, 0, z);
		ride.AddComponent<Collider> ();
		ride.AddComponent<CustoScript> ().people = new [] { Make (name + "Riders", ride, x, 1, z, false) };
		// The camera sits 10 up and 15 back in z from the ride, for example (20, 10, 5) for the
		// Ferris at x 20, z 20.
		ridecam = Make (name + "Cam", ride, x, 10, z - 15, false);
		ridecam.AddComponent<Camera> ();
		return ride;
	}

	static void Park () {
		GameObject main = Make ("Main Camera", null, 0, 5, -10);
		main.AddComponent<Camera> ();
		main.AddComponent<BRAVELINSmoothFollow> ();
		GameObject rig = Make ("CameraRig");
		Make ("Pivot", rig, 0, 2, -4);
		GameObject joystick = Make ("Joystick");
		GameObject[] players = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			// Both players are named Player and built inactive. Program.Find returns the active
			// one, and ParkStart shows it is the one at the saved character's index.
			players [i] = Make ("Player", null, i, 0, 0, false);
			PlayerControllerScript controller = players [i].AddComponent<PlayerControllerScript> ();
			controller.camcaon = rig;
			controller.move = joystick;
			players [i].AddComponent<Animator> ();
			players [i].AddComponent<Collider> ();
			Make ("CameraFollow", players [i], i, 2, 0);
		}

		GameObject menu = Make ("MenuCanvas");
		Make ("GameComplete", menu);
		Make ("GameOver", menu);
		Make ("Circle", menu);
		GameObject sound = Make ("Sound");
		Make ("Music", sound);
		GameObject manager = Make ("GameManager");
		GameManager game = manager.AddComponent<GameManager> ();
		game.playerlist = players;
		game.menucanvas = menu;
		game.sound = sound;
		game.cams = main;
		game.S_Scream = new [] { new AudioClip { name = "Scream0", length = 1 }, new AudioClip { name = "Scream1", length = 2 } };
		game.S_Source = manager.AddComponent<AudioSource> ();

		GameObject ride = Ride ("Ferris", 20, 20, out GameObject cam);
		FerrisScript ferris = ride.AddComponent<FerrisScript> ();
		ferris.cent = Make ("Wheel", ride, 20, 10, 20);
		Make ("Seat", ferris.cent, 20, 2, 20).AddComponent<FixScript> ();
		ferris.Mycam = main;
		ferris.Ridecam = cam;
		ferris.spwanPoint = new Vector3 (20, 0, 10);

		ride = Ride ("Rotor", -20, 20, out cam);
		mainrot rotor = ride.AddComponent<mainrot> ();
		rotor.cent = Make ("RotorCenter", ride, -20, 2, 20);
		// Arm stands 5 from RotorCenter in x. The Rotor test expects its z to turn each frame by
		// valRot.z of 10 times the rotor's speed / 100.
		RotScript arm = Make ("Arm", rotor.cent, -15, 2, 20).AddComponent<RotScript> ();
		arm.rots = rotor;
		arm.valRot = new Vector3 (0, 0, 10);
		rotor.Mycam = main;
		rotor.Ridecam = cam;
		rotor.spwanPoint = new Vector3 (-20, 0, 10);

		ride = Ride ("DropTower", 0, 40, out cam);
		DropTowerScript tower = ride.AddComponent<DropTowerScript> ();
		tower.Tower = Make ("Tower", ride, 0, 0, 40).AddComponent<Animator> ();
		tower.cent = Make ("TowerCenter", ride, 0, 20, 40);
		tower.Anim_Name = "Drop";
		tower.Mycam = main;
		tower.Ridecam = cam;
		tower.spwanPoint = new Vector3 (0, 0, 30);

		ride = Ride ("Swing", 20, 40, out cam);
		ride.AddComponent<Animator> ();
		RideScript swing = ride.AddComponent<RideScript> ();
		swing.Anim_Name = "Swing";
		swing.Mycam = main;
		swing.Ridecam = cam;
		swing.spwanPoint = new Vector3 (20, 0, 30);

		GameObject carousel = Make ("Carousel", null, -20, 0, 40);
		carousel.AddComponent<Animator> ();
		carousel.AddComponent<RoundScript> ();

		GameObject path = Make ("Path");
		for (int i = 0; i < 4; i++) {
			// The points form a rectangle in child order: (-20, -20), (20, -20), (20, -40), (-20,
			// -40).
			Make ("Point" + i, path, i == 1 || i == 2 ? 20 : -20, 0, i < 2 ? -20 : -40);
		}
		EditorPathScript points = path.AddComponent<EditorPathScript> ();
		// This runs during building, before any script wakes, and any shapes drawn through Gizmos
		// are printed to the console.
		path.SendMessage ("OnDrawGizmos");

		GameObject visitor = Make ("Visitor", null, 0, 0, -30);
		visitor.AddComponent<NavMeshAgent> ();
		visitor.AddComponent<Collider> ();
		visitor.AddComponent<PeopleScript> ().pathtofollow = points;

		PathFollowToScriptEditor train = Make ("Train", null, -20, 0, -30).AddComponent<PathFollowToScriptEditor> ();
		train.mode = PathFollowToScriptEditor.Mode.Line;
		train.pathtofollow = points;
		train.rotationspeed = 2;
	}
}
