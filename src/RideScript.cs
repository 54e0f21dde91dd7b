/*
 * Runs a timed animated ride. When the Player enters the trigger, the ride camera turns on,
 * Anim_Name restarts with speed 0 and OnPeople is called. Update then starts a RideCycle, during
 * which RandomAnim ramps the Animator speed up by 0.1 per second for 22 seconds and down for 22
 * seconds, so 0 rises to about 2.2 and falls back. Afterwards CancleRide puts the player at
 * spwanPoint and sets the speed back to 1.
 */
using UnityEngine;
using System.Collections;

public class RideScript : MonoBehaviour {
	int phase;

	public GameObject Mycam;
	public GameObject Ridecam;

	Animator Anim;
	public float speed = 1;
	public Vector3 spwanPoint;

	public bool auto = false;
	bool incr = false;
	bool decr = false;

	public string Anim_Name;

	public void Start() {
		Anim = GetComponent<Animator> ();
		gameObject.GetComponent<CustoScript>().OffPeople ();
	}
	public void Update() {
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
		Anim.Play (Anim_Name, -1, 0);
		speed = 0f;
		auto = true;
		// Stopping the coroutines and zeroing phase means a retrigger during a ride starts a fresh
		// cycle on the next Update.
		StopAllCoroutines ();
		phase = 0;
	}

	public void CancleRide ()
	{
		GameManager.Instance.player.transform.position = spwanPoint;
		Mycam.SetActive (true);
		Ridecam.SetActive (false);
		speed = 1f;
		auto = false;
		gameObject.GetComponent<CustoScript>().OffPeople ();
	}

	public void OnTriggerEnter(Collider other) {	
		if (other.gameObject.name == "Player") {
			btnprs ();
			gameObject.GetComponent<CustoScript>().OnPeople ();
		}
	}
	public void RandomAnim() {
		if (incr) {
			speed += Time.deltaTime * .1f;
		} else if (decr) {
			speed -= Time.deltaTime * .1f;
		}
		Anim.speed = speed;
	}
}
