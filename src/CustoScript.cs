using UnityEngine;

/// <summary>
/// Holds a ride's riders: shown while the player rides, hidden otherwise.
/// </summary>
public class CustoScript : MonoBehaviour {

	public GameObject[] people;

	public void OnPeople () {
		foreach (GameObject person in people) {
			person.SetActive (true);
		}
	}

	public void OffPeople () {
		foreach (GameObject person in people) {
			person.SetActive (false);
		}
	}
}
