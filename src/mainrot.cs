/*
 * Turns cent about the negative y-axis at 40 degrees per second while auto is set. When the Player
 * enters the trigger, btnprs switches cameras, resets cent and clears stop, so RideCont ramps
 * speed up for MaxTime seconds and then down for MaxTime seconds before CancleRide restores idle
 * and moves the player to spwanPoint. The speed field also scales every RotScript linked to this
 * component.
 */
using UnityEngine;

public class mainrot : MonoBehaviour {

	public GameObject cent;

	public float speed;
	public float time;
	public float maxspeed = 100f;
	public float MaxTime = 100f;
	public bool decr = false;
	public bool incr = true;
	public Vector3 spwanPoint;

	public bool stop = true;
	public bool auto = true;

	public GameObject Mycam;
	public GameObject Ridecam;

	public void Start() {
		gameObject.GetComponent<CustoScript>().OffPeople ();
		time = MaxTime;
	}
	void Update() {
		if (auto) {
			cent.transform.Rotate (-Vector3.up * 40 * Time.deltaTime);
		}
		if (stop == false) {
			RideCont ();
		}
	}

	/// <summary>
	/// The speed changes by 2 per second. With MaxTime at 100 it climbs by 200 and then falls back
	/// by 200, so each RotScript turns twice as far per frame at speed 200 as at 100.
	/// </summary>
	public void RideCont() {
		if (incr) { 
			speed += Time.deltaTime * 2;
		} else if (decr) {
			speed -= Time.deltaTime * 2;
		}

		time -= Time.deltaTime;
		if (time <= 0) {
			if (incr) {
				incr = false;
				decr = true;
			} else if (decr) {
				// incr is set again, so the next ride starts by speeding up.
				incr = true;
				decr = false;
				CancleRide ();
			}
			// time is refilled at each switch, so both phases last MaxTime seconds.
			time = MaxTime;
		}

		cent.transform.Rotate (-Vector3.up * speed * Time.deltaTime);
	}

	public void btnprs ()
	{
		Mycam.SetActive (false);
		Ridecam.SetActive (true);
		cent.transform.localRotation = Quaternion.identity;
		auto = false;
		stop = false;
		gameObject.GetComponent<CustoScript>().OnPeople ();
	}

	public void CancleRide ()
	{
		GameManager.Instance.player.transform.position = spwanPoint;
		Mycam.SetActive (true);
		Ridecam.SetActive (false);
		stop = true;
		auto = true;
		gameObject.GetComponent<CustoScript>().OffPeople ();
	}	

	public void OnTriggerEnter(Collider other) {	
		if (other.gameObject.name == "Player") {
			btnprs ();
		}
	}
}
