/*
 * Drives the Animator at U_Speed, which about once per 200 frames is rerolled to a value from 0.05
 * to 0.49.
 */
using UnityEngine;

public class RoundScript : MonoBehaviour {
	Animator myAnim;
	public float U_Speed;

	void Start () {
		myAnim = GetComponent<Animator> ();
	}

	void Update () {

		if (Random.Range (0, 200) == 50) {
			U_Speed = Random.Range (5, 50) / 100f;
		}

		myAnim.speed = U_Speed;
	}
}
