/*
 * Runs a timed ride on a tower. When the Player enters the trigger, btnprs switches to the ride
 * camera, restarts the Anim_Name animation, zeroes U_Speed and calls OnPeople. Update then starts
 * one RideCycle. Every frame, RandomAnim spins cent and applies U_Speed to the Animator. When the
 * cycle ends, CancleRide puts the player at spwanPoint, restores the main camera, sets the speed
 * back to 1 and calls OffPeople.
 */
using UnityEngine;
using System.Collections;

public class DropTowerScript : MonoBehaviour {

	public Animator Tower;
	public GameObject cent;

	public GameObject Mycam;
	public GameObject Ridecam;
	public float R_Speed;

	int phase;
	public float U_Speed = 1f;
	public Vector3 spwanPoint;
	public bool auto = false;
	bool incr = false;
	bool decr = false;

	public string Anim_Name;

	public void Start() {
		gameObject.GetComponent<CustoScript>().OffPeople ();
	}

	public void Update() {
		// RideCycle sets phase to 1 before its first wait, so only one cycle starts per ride.
		if (auto && phase == 0) {
			StartCoroutine (RideCycle());
		}
		RandomAnim ();
	}

	IEnumerator RideCycle() {
		phase = 1;
		incr = true;
		yield return new WaitForSeconds (22f);
		incr = false;
		decr = true;
		yield return new WaitForSeconds (22f);
		decr = false;
		phase = 0;
		CancleRide ();
	}

	public void btnprs ()
	{
		Mycam.SetActive (false);
		Ridecam.SetActive (true);
		Tower.Play (Anim_Name, -1, 0);
		cent.transform.localRotation = Quaternion.identity;
		U_Speed = 0f;
		auto = true;
		StopAllCoroutines ();
		phase = 0;
		gameObject.GetComponent<CustoScript>().OnPeople ();
	}

	public void CancleRide ()
	{
		GameManager.Instance.player.transform.position = spwanPoint;
		Mycam.SetActive (true);
		Ridecam.SetActive (false);
		U_Speed = 1f;
		auto = false;
		gameObject.GetComponent<CustoScript>().OffPeople ();
	}

	public void OnTriggerEnter(Collider other) {	
		if (other.gameObject.name == "Player") {
			btnprs ();
		}
	}
	public void RandomAnim() {

		// About one frame in 200 picks a new spin rate of 30 to 79 degrees per second, since the
		// int maximum is exclusive.
		if (Random.Range (0, 200) == 0) {
			R_Speed = Random.Range (30, 80);
		}
		cent.transform.Rotate (Vector3.up * Time.deltaTime * R_Speed);
		// The speed moves by 0.1 per second over each 22-second phase, so a ride starting at 0
		// rises to about 2.2 and falls back to about 0.
		if (incr) {
			U_Speed += Time.deltaTime * .1f;
		} else if (decr) {
			U_Speed -= Time.deltaTime * .1f;
		}
		Tower.speed = U_Speed;
	}
}
