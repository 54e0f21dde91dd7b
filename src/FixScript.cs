/*
 * Each frame sets this object's local z angle to the negative of its parent's local z angle, so a
 * parent at 30 degrees leaves this at -30.
 */
using UnityEngine;

public class FixScript : MonoBehaviour {
	void Update () {
		transform.localRotation = Quaternion.Euler(0, 0, -transform.parent.transform.localEulerAngles.z);
	}
}
