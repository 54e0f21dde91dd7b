/*
 * Rotates by valRot every frame, scaled by speed and by the linked mainrot's speed divided by 100,
 * with no deltaTime factor.
 */
using UnityEngine;

public class RotScript : MonoBehaviour {

	public Vector3 valRot;
	public mainrot rots;

	public float speed = 1;

	public void Update() {
		transform.Rotate (valRot * speed * (rots.speed / 100));
	}
}
