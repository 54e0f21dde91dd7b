/*
 * Holds the shared scene references that the ride and player scripts reach through Instance. Awake
 * activates the player chosen by the saved character index and picks the menus and the background
 * sound by their child position. While cams is inactive, Update sometimes picks a random scream
 * clip and plays it. The button handlers set timeScale back to 1, and two of them reload the
 * current or the first scene.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	
	private static GameManager _instance;
	public static GameManager Instance{
		get{
			// AddComponent runs Awake at once, and Awake assigns _instance, so the getter returns
			// the new component.
			if(_instance == null){
				GameObject obj = new GameObject ("GameManager");
				obj.AddComponent<GameManager> ();
			}
			return _instance;
		}
	}
	[HideInInspector]
	public GameObject gamecompletemenu, gameovermenu, circle, moveJS, CameraJS, bgsound;
	public GameObject[] playerlist;
	public GameObject player, menucanvas, movecanvas, sound, cams;

	public AudioClip[] S_Scream;
	public AudioSource S_Source;

	void Awake() {
		_instance = this;
		// GetInt returns 0 when the character key is unset, so the first playerlist entry is used.
		player = playerlist[PlayerPrefs.GetInt("character")].gameObject;
		player.SetActive(true);
		// The children of menucanvas must keep this order: 0 is the complete menu, 1 is game over
		// and 2 is circle.
		gamecompletemenu = menucanvas.transform.GetChild (0).gameObject;
		gameovermenu = menucanvas.transform.GetChild (1).gameObject;
		circle = menucanvas.transform.GetChild(2).gameObject;
		bgsound = sound.transform.GetChild (0).gameObject;
		// Keeps the screen on.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public void Update() {
		if (cams.activeSelf == false) {
			// The two rolls are independent and each hits about once in 200 frames. This one only
			// swaps the clip, while the next one swaps the clip and also plays it if nothing is
			// playing.
			if (Random.Range (0, 200) == 2) {
				S_Source.clip = S_Scream [Random.Range (0, S_Scream.Length)];
			}
			if (Random.Range (0, 200) == 50) {
				S_Source.clip = S_Scream [Random.Range (0, S_Scream.Length)];
				if (S_Source.isPlaying == false) {
					S_Source.Play ();
				}
			}
		}
	}

	public void PlayBtnPress() {
		Time.timeScale = 1;
	}
	
	public void RestartBtnPress() {
		Application.LoadLevelAsync(Application.loadedLevel);
		Time.timeScale = 1;
	}	
	
	public void QuitBtnPress() {
		Application.LoadLevelAsync(0);
		Time.timeScale = 1;
	}
}
