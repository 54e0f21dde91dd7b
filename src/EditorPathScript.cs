/*
 * Rebuilds paths from this object's direct children each time gizmos are drawn. It then draws a
 * line from each point to the one before it, with a sphere or cube on every point after the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorPathScript : MonoBehaviour {

	public enum Design{
		Spare, Cube
	}

	public Design design;

	public List<Transform> paths = new List<Transform>();
	private Transform[] TheArray;

	public Color raycolor = Color.white;

	void OnDrawGizmos ()
	{
		Gizmos.color = raycolor;
		Transform Trans = GetComponentInChildren<Transform> ();

		// The list is emptied and refilled on every draw, so reordering or adding children changes
		// the waypoint order that the followers read.
		paths.Clear ();
		foreach (Transform Tran in Trans) {
			if (Tran != this.transform) {
				paths.Add (Tran);
			}
		}

		for (int i = 0; i < paths.Count; i++) {
			Vector3 position = paths [i].position;
			if (i > 0) {
				Vector3 previous = paths [i - 1].position;
				Gizmos.DrawLine (previous, position);
				if (design == Design.Spare) {
					Gizmos.DrawSphere (position, 1);
				} else {
					Gizmos.DrawCube (position, Vector3.one);
				}
			}
		}
	}
}
