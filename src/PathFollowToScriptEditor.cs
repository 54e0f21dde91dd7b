/*
 * Moves forward at speed every frame and eases its rotation toward the current waypoint of
 * pathtofollow. Once it is within reachdistance of that waypoint, it picks the next one either at
 * random or in list order.
 */
using UnityEngine;

public class PathFollowToScriptEditor : MonoBehaviour
{
	public enum Mode{
		Random, Line
	}
	public Mode mode;

	public EditorPathScript pathtofollow;
	public int currentwaypointid = 0;
	public float speed = 5f;
	public float rotationspeed = 1;
	public float reachdistance = 5f;
	Vector3 last_position;
	Vector3 current_position;

	void Update ()
	{
		float distance = Vector3.Distance (pathtofollow.paths [currentwaypointid].position, transform.position);
		// Movement is always along the local forward axis, so the path curves toward each waypoint
		// as rotationspeed allows.
		transform.Translate (0,0, speed * Time.deltaTime);

		var rotation = Quaternion.LookRotation (pathtofollow.paths [currentwaypointid].position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation,rotation, Time.deltaTime * rotationspeed);

		if (distance <= reachdistance) {
			if (mode == Mode.Random) {
				currentwaypointid = Random.Range (0, pathtofollow.paths.Count);
			} else if (mode == Mode.Line) {
				// For example, with 4 paths, id 3 becomes 4, which equals Count, so it wraps to 0.
				currentwaypointid++;
				if (currentwaypointid == pathtofollow.paths.Count) {
					currentwaypointid = 0;
				}
			}
		}
	}
}
