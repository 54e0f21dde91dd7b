/*
 * Copies the static inputH into the Animator's inputH parameter every frame; the walk press
 * handlers set it to 1 or 0. Each frame it also moves camcaon to the player, copies camcaon's yaw
 * onto the player, and moves move to camcaon's first child.
 */
using UnityEngine;

public class PlayerControllerScript : MonoBehaviour {

	Animator MyAnim;
	public  float MoveSpeed = 70;
	public float TurnSpeed = 2.5f;

	/// <summary>
	/// Static, so every instance shares one value, and each Start resets it to 0.
	/// </summary>
	public static float inputH;
	public GameObject camcaon;

	public GameObject move;

	void Start() {
		MyAnim = GetComponent<Animator>();
		inputH = 0;
	}
	void Update() {
		Movement();

		camcaon.transform.position = transform.position;
		transform.rotation = Quaternion.Euler (0, camcaon.transform.eulerAngles.y, 0);

		move.transform.position = camcaon.transform.GetChild (0).transform.position;
	}

	void Movement() {
		MyAnim.SetFloat("inputH", inputH);
	}
	public void WalkPress(){
		inputH = 1;
	}
	public void WalkPressOff(){
		inputH = 0;
	}
}
