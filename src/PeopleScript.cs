/*
 * Each frame, sends the NavMeshAgent toward the current waypoint of pathtofollow. It picks a new
 * random waypoint on arrival within reachdistance, and also about once per 1000 frames regardless.
 */
using UnityEngine;

public class PeopleScript : MonoBehaviour
{
	NavMeshAgent agent;
	public EditorPathScript pathtofollow;
	public int currentwaypointid = 0;
	public float reachdistance = 5f;

	void Start(){
		agent = GetComponent<NavMeshAgent> ();	
	}
	void Update ()
	{
		agent.SetDestination (pathtofollow.paths [currentwaypointid].position);
		float distance = Vector3.Distance (pathtofollow.paths [currentwaypointid].position, transform.position);
		if (distance <= reachdistance) {
			// The random pick may return the same waypoint again.
			currentwaypointid = Random.Range (0, pathtofollow.paths.Count);
		}

		if (Random.Range (0, 1000) == 50) {
			currentwaypointid = Random.Range (0, pathtofollow.paths.Count); 
		}
	}
}
