/*
 * Acts out the game's jobs by feeding command lines to Program.Run and reading back object
 * activity, positions, PlayerPrefs, and audio and animator fields. Each test starts with Load,
 * which resets the static values that outlive a test before building a level. A command wait S
 * runs round(S × 30) frames of 1/30 s, so wait 0.04 is one frame, wait 0.1 three and wait 1
 * thirty, and the expected numbers follow from those counts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of shared/JOBS.md, acted as a user does through the example's commands. The engine's
/// state is static, so the tests stay in this one class, which xunit runs one test at a time.
/// </summary>
public class JobTests {

	/// <summary>
	/// SceneLoop.Load clears only objects and coroutines, so saved values, time scale, pause, sleep
	/// timeout and the seed are reset here. Seed 1 repeats the same Random.Range results on each
	/// run. Clearing scenes first keeps the list from growing with each load.
	/// </summary>
	static void Load (int level) {
		SceneLoop.scenes.Clear ();
		SceneLoop.scenes.AddRange (Scenes.all);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Screen.sleepTimeout = 0;
		UnityEngine.Random.InitState (1);
		SceneLoop.Load (level);
	}

	static void Do (params string[] commands) {
		foreach (string command in commands) {
			Program.Run (command);
		}
	}

	static GameObject Find (string name) {
		return Program.Find (name);
	}

	/// <summary>
	/// Find gives null for an unknown name, so this throws and fails the test.
	/// </summary>
	static T Get<T> (string name) {
		return Find (name).GetComponent<T> ();
	}

	/// <summary>
	/// Uses activeSelf, not activeInHierarchy, so a child of a hidden parent can still read as on.
	/// </summary>
	static bool On (string name) {
		return Find (name).activeSelf;
	}

	static Vector3 At (string name) {
		return Find (name).transform.position;
	}

	static Vector3 PlayerAt () {
		return GameManager.Instance.player.transform.position;
	}

	// Each waypoint id in turn, over that many frames.
	static List<int> Visits (Func<int> id, int frames) {
		List<int> ids = new List<int> { id () };
		for (int i = 0; i < frames; i++) {
			SceneLoop.Frame (1 / 30f);
			if (id () != ids [ids.Count - 1]) {
				ids.Add (id ());
			}
		}
		return ids;
	}

	static string[] Drawn () {
		// The gizmo calls write to Console.Out, so it is swapped for a StringWriter while the path
		// draws and put back afterwards.
		TextWriter console = Console.Out;
		StringWriter drawn = new StringWriter ();
		Console.SetOut (drawn);
		Do ("Path OnDrawGizmos");
		Console.SetOut (console);
		return drawn.ToString ().Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	[Fact]
	public void MenuOpens () {
		Load (0);
		Assert.True (On ("Home") && On ("SoundOn"));
		Assert.False (On ("PlayerSelect") || On ("LoadingBar"));
	}

	[Fact]
	public void CharacterChoice () {
		Load (0);
		Do ("Canvas characterSelect", "wait 0.1");
		Assert.True (On ("PlayerSelect"));
		Assert.False (On ("Home") || On ("SelectButton"));
		Do ("Canvas Right", "wait 0.5");
		Assert.True (On ("SelectButton"));
		// Right sends the camera toward Slot1 at x 2, and half a second later it has passed 1 but
		// not yet arrived.
		Assert.InRange (At ("Main Camera").x, 1, 1.99f);
		Do ("Canvas Select", "wait 0.1");
		Assert.Equal (1, PlayerPrefs.GetInt ("character"));
		Assert.False (On ("SelectButton"));
		Do ("Canvas back");
		Assert.True (On ("Home"));
	}

	[Fact]
	public void CharacterChoiceStopsAtBothEnds () {
		Load (0);
		// Left at the first character stays at 0, then Right gives 1. Right at the last character
		// stays at 1, then Left gives 0.
		Do ("Canvas Left", "Canvas Right", "Canvas Select");
		Assert.Equal (1, PlayerPrefs.GetInt ("character"));
		Do ("Canvas Right", "Canvas Left", "Canvas Select");
		Assert.Equal (0, PlayerPrefs.GetInt ("character"));
	}

	[Fact]
	public void Sound () {
		Load (0);
		AudioSource click = Get<AudioSource> ("Canvas");
		Do ("Canvas ClickSound");
		Assert.True (click.isPlaying);
		// The 0.2 s click is not started again while it plays.
		Do ("wait 0.1", "Canvas ClickSound", "wait 0.15");
		Assert.False (click.isPlaying);
		Do ("Canvas SoundOnOff");
		Assert.False (On ("SoundOn"));
		Assert.True (AudioListener.pause);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void SoundOffStaysOffOnReloadAndSwitchesBackOn () {
		Load (0);
		Do ("Canvas SoundOnOff");
		// A new launch: the listener plays until the saved Sound pauses it.
		AudioListener.pause = false;
		// Calls SceneLoop.Load rather than Load, so PlayerPrefs keep the saved Sound.
		SceneLoop.Load (0);
		Assert.False (On ("SoundOn"));
		Assert.True (AudioListener.pause);
		Do ("Canvas SoundOnOff");
		Assert.True (On ("SoundOn"));
		Assert.False (AudioListener.pause);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
	}

	[Fact]
	public void Play () {
		Load (0);
		Do ("Canvas Play", "wait 0.04");
		Assert.False (On ("Home"));
		Assert.True (On ("LoadingBar"));
		Assert.Equal ("Loading...41%", Get<Text> ("Text").text);
		float bar = Find ("ProgressBar").transform.localScale.x;
		Do ("wait 0.04");
		Assert.True (Find ("ProgressBar").transform.localScale.x > bar);
		// SceneLoop raises progress by 0.3 a frame up to 0.9 and swaps the level in on the next
		// frame, so these frames are enough to reach level 1.
		Do ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotNull (Find ("GameManager"));
	}

	[Fact]
	public void ParkStart () {
		Load (0);
		Do ("Canvas Right", "Canvas Select", "Canvas Play", "wait 0.2");
		GameManager game = GameManager.Instance;
		Assert.Same (game.playerlist [1], game.player);
		Assert.True (game.player.activeSelf);
		Assert.False (game.playerlist [0].activeSelf);
		Assert.Equal ("GameComplete", game.gamecompletemenu.name);
		Assert.Equal ("Circle", game.circle.name);
		Assert.Equal ("Music", game.bgsound.name);
		Assert.Equal (-1, Screen.sleepTimeout);
	}

	[Fact]
	public void ParkButtons () {
		Load (1);
		Time.timeScale = 0;
		Do ("GameManager PlayBtnPress");
		Assert.Equal (1, Time.timeScale);
		GameObject before = Find ("GameManager");
		Time.timeScale = 0;
		Do ("GameManager RestartBtnPress");
		Assert.Equal (1, Time.timeScale);
		// The restart loads asynchronously, and once it finishes a new GameManager object has
		// replaced the old one.
		Do ("wait 0.2");
		Assert.Equal (1, Application.loadedLevel);
		Assert.NotSame (before, Find ("GameManager"));
		Time.timeScale = 0;
		Do ("GameManager QuitBtnPress");
		Assert.Equal (1, Time.timeScale);
		Do ("wait 0.2");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void ScreamsWhileRiding () {
		Load (1);
		AudioSource source = GameManager.Instance.S_Source;
		// 900 frames with nobody riding leave the scream source without a clip.
		Do ("wait 30");
		Assert.Null (source.clip);
		Do ("Ferris OnTriggerEnter Player");
		// Allows up to 3000 frames, 100 s, for a scream to begin.
		for (int i = 0; i < 3000 && !source.isPlaying; i++) {
			SceneLoop.Frame (1 / 30f);
		}
		Assert.True (source.isPlaying);
		Assert.Contains (source.clip, GameManager.Instance.S_Scream);
	}

	[Fact]
	public void Walk () {
		Load (1);
		Do ("wait 0.04", "Player WalkPress", "wait 0.04");
		Assert.Equal (1, Get<Animator> ("Player").GetFloat ("inputH"));
		Do ("Player WalkPressOff", "wait 0.04");
		Assert.Equal (0, Get<Animator> ("Player").GetFloat ("inputH"));
		// With the rig turned to yaw 90, one frame must bring the rig to the player, turn the
		// player to the rig's yaw and put the Joystick on the Pivot.
		Find ("Player").transform.position = new Vector3 (5, 0, 5);
		Find ("CameraRig").transform.rotation = Quaternion.Euler (0, 90, 0);
		Do ("wait 0.04");
		Assert.Equal ("(5.0, 0.0, 5.0)", At ("CameraRig").ToString ());
		Assert.Equal (90, Find ("Player").transform.eulerAngles.y, 3);
		Assert.Equal (At ("Pivot").ToString (), At ("Joystick").ToString ());
	}

	[Fact]
	public void CameraFollow () {
		Load (1);
		Do ("wait 2");
		Vector3 camera = At ("Main Camera");
		Vector3 target = GameManager.Instance.player.transform.FindChild ("CameraFollow").position;
		// The camera settles 10 from the follow point across the ground. Its forward axis, cast
		// over the camera-to-target distance, must land on the target, so it looks straight at it.
		Assert.Equal (10, Vector3.Distance (new Vector3 (camera.x, 0, camera.z), new Vector3 (target.x, 0, target.z)), 3);
		Assert.InRange (camera.y, 6.9f, 6.99f);
		Vector3 ahead = camera + Find ("Main Camera").transform.rotation * Vector3.forward * Vector3.Distance (camera, target);
		Assert.Equal (target.ToString (), ahead.ToString ());
	}

	[Fact]
	public void FerrisWheel () {
		Load (1);
		FerrisScript ferris = Get<FerrisScript> ("Ferris");
		Do ("wait 1");
		Assert.Equal (320, Find ("Wheel").transform.localEulerAngles.z, 0);
		// Seat hangs on the turning wheel yet keeps its up axis on world up.
		Assert.Equal ("(0.0, 1.0, 0.0)", (Find ("Seat").transform.rotation * Vector3.up).ToString ());
		Do ("Ferris OnTriggerEnter Player");
		Assert.True (On ("FerrisCam") && On ("FerrisRiders"));
		Assert.False (On ("Main Camera"));
		Assert.Equal (0, Find ("Wheel").transform.localEulerAngles.z);
		Do ("wait 0.5");
		Assert.Equal (1, ferris.speed, 2);
	}

	[Fact]
	public void Rotor () {
		Load (1);
		mainrot rotor = Get<mainrot> ("Rotor");
		Do ("wait 1");
		Assert.Equal (320, Find ("RotorCenter").transform.localEulerAngles.y, 0);
		Do ("Rotor OnTriggerEnter Player", "wait 0.5");
		Assert.True (On ("RotorCam") && On ("RotorRiders"));
		Assert.False (On ("Main Camera"));
		Assert.Equal (1, rotor.speed, 2);
		float before = Find ("Arm").transform.localEulerAngles.z;
		Do ("wait 0.04");
		// The 0.04 s wait is one frame, so with speed 1 and valRot.z 10 the arm turns 0.1 degree.
		Assert.Equal (before + 10 * rotor.speed / 100, Find ("Arm").transform.localEulerAngles.z, 2);
	}

	[Fact]
	public void FerrisAndRotorSlowDownThenEnd () {
		Load (1);
		FerrisScript ferris = Get<FerrisScript> ("Ferris");
		mainrot rotor = Get<mainrot> ("Rotor");
		// MaxTime 1 shortens both rides, so the slowdown begins within the 1.5 s wait.
		ferris.MaxTime = rotor.MaxTime = 1;
		Do ("wait 0.1", "Ferris OnTriggerEnter Player", "Rotor OnTriggerEnter Player", "wait 1.5");
		Assert.True (ferris.decr && rotor.decr);
		Assert.InRange (ferris.speed, 0.8f, 1.2f);
		Assert.InRange (rotor.speed, 0.8f, 1.2f);
		Do ("wait 1");
		Assert.True (ferris.stop && ferris.auto && ferris.incr && rotor.stop && rotor.auto && rotor.incr);
		Assert.True (On ("Main Camera"));
		Assert.False (On ("FerrisCam") || On ("FerrisRiders") || On ("RotorCam") || On ("RotorRiders"));
		// The rotor was boarded last, and the player ends at its spwanPoint.
		Assert.Equal (rotor.spwanPoint, PlayerAt ());
	}

	[Fact]
	public void RidesStartOnlyForThePlayer () {
		Load (1);
		// Longer than a drop tower or swing cycle, whose end would put the player at spwanPoint.
		Do ("wait 45");
		Assert.Equal ("(0.0, 0.0, 0.0)", PlayerAt ().ToString ());
		foreach (string ride in new [] { "Ferris", "Rotor", "DropTower", "Swing" }) {
			// Visitor has a Collider but is not a player, so no ride switches on.
			Do (ride + " OnTriggerEnter Visitor");
			Assert.False (On (ride + "Cam") || On (ride + "Riders"));
		}
		Assert.True (On ("Main Camera"));
	}

	[Fact]
	public void DropTower () {
		Load (1);
		DropTowerScript tower = Get<DropTowerScript> ("DropTower");
		Do ("wait 0.1", "DropTower OnTriggerEnter Player");
		Assert.True (On ("DropTowerCam") && On ("DropTowerRiders"));
		Assert.Equal ("Drop", tower.Tower.state);
		Assert.Equal (0, tower.Tower.normalizedTime);
		Assert.Equal (0, tower.U_Speed);
		Do ("wait 1");
		Assert.Equal (0.1, tower.Tower.speed, 2);
		// Boarding again while the speed falls starts a new cycle from 0.
		Do ("wait 30", "DropTower OnTriggerEnter Player", "wait 1");
		Assert.Equal (0.1, tower.Tower.speed, 2);
		Do ("wait 44");
		Assert.Equal (tower.spwanPoint, PlayerAt ());
		Assert.True (On ("Main Camera"));
		Assert.False (On ("DropTowerCam") || On ("DropTowerRiders"));
		// R_Speed must be a whole number from 30 to 79.
		Assert.InRange (tower.R_Speed, 30, 79);
		Assert.Equal (Math.Floor (tower.R_Speed), tower.R_Speed);
	}

	[Fact]
	public void Swing () {
		Load (1);
		Animator swing = Get<Animator> ("Swing");
		Do ("wait 0.1", "Swing OnTriggerEnter Player");
		Assert.True (On ("SwingCam") && On ("SwingRiders"));
		Assert.Equal ("Swing", swing.state);
		Do ("wait 1");
		Assert.Equal (0.1, swing.speed, 2);
		Do ("wait 30", "Swing OnTriggerEnter Player", "wait 1");
		Assert.Equal (0.1, swing.speed, 2);
		Do ("wait 44");
		Assert.Equal (Get<RideScript> ("Swing").spwanPoint, PlayerAt ());
		Assert.False (On ("SwingCam") || On ("SwingRiders"));
	}

	[Fact]
	public void Carousel () {
		Load (1);
		Do ("wait 30");
		float speed = Get<RoundScript> ("Carousel").U_Speed;
		Assert.InRange (speed, 0.05f, 0.49f);
		Assert.Equal (speed, Get<Animator> ("Carousel").speed);
	}

	[Fact]
	public void WaypointPath () {
		Load (1);
		string[] drawn = Drawn ();
		Assert.Equal (new [] { "Point0", "Point1", "Point2", "Point3" }, Get<EditorPathScript> ("Path").paths.Select (point => point.gameObject.name));
		// Four points give three segments, each line followed by a sphere, and nothing joins
		// Point3 back to Point0.
		Assert.Equal (new [] { "line", "sphere", "line", "sphere", "line", "sphere" }, drawn.Select (line => line.Split (' ') [0]));
		Assert.Equal ("line (-20.0, 0.0, -20.0) (20.0, 0.0, -20.0)", drawn [0]);
	}

	[Fact]
	public void WaypointPathCubeDesign () {
		Load (1);
		Get<EditorPathScript> ("Path").design = EditorPathScript.Design.Cube;
		// The cube design draws three cubes, one per segment, just as the sphere design draws
		// three spheres.
		Assert.Equal (3, Drawn ().Count (line => line.StartsWith ("cube ")));
	}

	[Fact]
	public void PathFollower () {
		Load (1);
		PathFollowToScriptEditor train = Get<PathFollowToScriptEditor> ("Train");
		// In Line mode the train visits the points in order and wraps from 3 back to 0.
		Assert.Equal (new [] { 0, 1, 2, 3, 0, 1 }, Visits (() => train.currentwaypointid, 1800).Take (6));
	}

	[Fact]
	public void PathFollowerRandomMode () {
		Load (1);
		PathFollowToScriptEditor train = Get<PathFollowToScriptEditor> ("Train");
		train.mode = PathFollowToScriptEditor.Mode.Random;
		List<int> ids = Visits (() => train.currentwaypointid, 1800);
		// In Random mode at least one step goes somewhere other than the next point in order.
		Assert.Contains (ids.Zip (ids.Skip (1)), step => step.Second != (step.First + 1) % 4);
	}

	[Fact]
	public void Visitors () {
		Load (1);
		PeopleScript visitor = Get<PeopleScript> ("Visitor");
		Do ("wait 0.04");
		Vector3 goal = visitor.pathtofollow.paths [visitor.currentwaypointid].position;
		float before = Vector3.Distance (At ("Visitor"), goal);
		Do ("wait 0.04");
		// In one frame the NavMeshAgent walks straight toward its goal at 3.5 units a second, so
		// the distance drops by 3.5 / 30, about 0.117.
		Assert.Equal (before - 3.5f / 30, Vector3.Distance (At ("Visitor"), goal), 3);
		// Within 1800 frames the visitor moves on to at least two more waypoints.
		Assert.True (Visits (() => visitor.currentwaypointid, 1800).Count > 2);
	}
}
