/*
 * Runs a home menu that switches between home, character-select and loading panels, restores and
 * toggles sound through the "Sound" preference, moves a character index that Update uses to steer
 * the camera, and loads scene 1 asynchronously behind a progress bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;


public class HomeCanvasScript : MonoBehaviour 
{
	public GameObject Home;
	public GameObject playerSelect;
	public GameObject loadingBar;
	public GameObject progressBar;
	public Text text;
	public float loadprocess;
	public GameObject sound_On;
	public GameObject selectbtn;

	public GameObject[] player;
	public GameObject[] cam;

	int i;

	public void Awake()
	{
		Time.timeScale = 1;
		Home.SetActive (true);
		playerSelect.SetActive (false);
		loadingBar.SetActive (false);

		// An unset "Sound" reads as 0, so a first run shows the sound-on icon and leaves audio
		// unpaused.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			sound_On.SetActive (true);
		}
		AudioListener.pause = PlayerPrefs.GetInt ("Sound") == 1;
	}

	public void Play()
	{
		Home.SetActive(false);
		loadingBar.SetActive(true);
		StartCoroutine (SwapLevel ());
	}

	public IEnumerator SwapLevel()
	{
		progressBar.transform.localScale = new Vector3 (loadprocess,progressBar.transform.localScale.y,progressBar.transform.localScale.z);
		text.text = "Loading " + loadprocess + "%";

		AsyncOperation async = Application.LoadLevelAsync (1);
		while (async.isDone == false) 
		{
			// Adds 11 to the percentage; for example, progress 0.5 shows 61% and scales the bar to
			// 0.61 on x.
			loadprocess =  (int)(async.progress * 100) + 11;
			text.text = "Loading..." + (int)loadprocess + "%";
			

			progressBar.transform.localScale = new Vector3(async.progress + 0.11f, progressBar.transform.localScale.y, progressBar.transform.localScale.z);

			yield return null;
		}
	}

	public void ClickSound()
	{
		if (this.gameObject.GetComponent<AudioSource>().isPlaying == false) 
		{
			this.gameObject.GetComponent<AudioSource>().Play ();
		}
	}

	public void characterSelect()
	{
		Home.SetActive (false);
		playerSelect.SetActive (true);
	}

	public void back()
	{
		Home.SetActive (true);
		playerSelect.SetActive (false);
	}

	public void SoundOnOff()
	{
		// Flips the icon, then swaps the stored 0/1 value and pauses or resumes all audio to
		// match.
		sound_On.SetActive (!sound_On.activeSelf);

		if (PlayerPrefs.GetInt ("Sound") == 0) {
			AudioListener.pause = true;
			PlayerPrefs.SetInt ("Sound", 1);
		} else if (PlayerPrefs.GetInt ("Sound") == 1) {
			AudioListener.pause = false;
			PlayerPrefs.SetInt ("Sound", 0);
		}
	}

	static void Custom()
	{
		PlayerPrefs.DeleteAll ();
	}

	public void Left()
	{
		if (i > 0) 
		{
			i--;
		}
	}

	public void Right()
	{
		// Keeps i within player's bounds; cam needs at least as many entries, since Update indexes
		// it with i.
		if (i < player.Length -1) 
		{
			i++;
		}
	}

	public void Update()
	{

		// Each frame moves deltaTime*4 of the remaining distance, easing the camera toward cam[i].
		Camera.main.transform.position = Vector3.Lerp (Camera.main.transform.position, cam [i].transform.position, Time.deltaTime * 4);

		// Hides the select button while the shown character is already the saved one.
		if (PlayerPrefs.GetInt ("character") == i) 
		{
			selectbtn.SetActive (false);
		} 
		else 
		{
			selectbtn.SetActive (true);
		}

		print (i);
	}

	public void Select()
	{
		PlayerPrefs.SetInt ("character", i);
	}
}
