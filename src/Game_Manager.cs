/*
 * Handles the in-game UI: mute and pause toggles, the death and level-complete screens, scene
 * changes, and store and social buttons forwarded to the Branding_script found on the
 * Branding_Manager object. Mute and pause both write AudioListener.volume, and pausing only
 * touches it when sound is not muted, so the mute choice survives a pause cycle. Completing a
 * level stores progress in PlayerPrefs under lvl.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Manager : MonoBehaviour {

	public Branding_script BS;
	bool muted = false;
	bool paused = false;
	public Image mute_btn_s;
	public Sprite muted_s;
	public Sprite unmuted_s;
	public GameObject pause_screen;
	public GameObject death_screen;
	public GameObject complete_screen;
	public AudioSource AS;
	private bool is_game_over = false;
	private bool is_level_complete = false;

	public GameObject player;
	public float counter = 0;

	// Use this for initialization
	void Start () {
		is_game_over = false;
		is_level_complete = false;
		// Resets the global listener volume in case an earlier scene left it at 0.
		AudioListener.volume = 1.0f;
		BS = GameObject.Find ("Branding_Manager").GetComponent<Branding_script> ();
	}

	public void mute_btn (){
		if (muted == true) {
			muted = false;
			AudioListener.volume = 1.0f;
			mute_btn_s.sprite = unmuted_s;

		} else {
			muted = true;
			AudioListener.volume = 0.0f;
			mute_btn_s.sprite = muted_s;
		}
	}

	public void pause_btn (){
		if (paused == true) {
			paused = false;
			pause_screen.SetActive (false);
			Time.timeScale = 1.0f;
			if (muted == false) {
				AudioListener.volume = 1.0f;
			}
		}

		else {
			paused = true;
			pause_screen.SetActive (true);
			Time.timeScale = 0.0f;
			if (muted == false) {
				AudioListener.volume = 0.0f;
			}
		}

	}

	public void game_over(){
		is_game_over = true;

		Destroy (GameObject.Find("Flatbed"));
		if (muted == false) {
		AS.Play ();
		}
		death_screen.SetActive (true);

	}

	public void level_comp(){
		// This guard stops repeated calls in one scene from raising progress twice.
		if (is_level_complete == false) {
			Destroy (GameObject.Find("Flatbed"));
			is_level_complete = true;
			Debug.Log ("SUP");
			complete_screen.SetActive (true);
			// Progress stops at 20: at lvl 19 this raises it to 20, and at 20 it stays at 20.
			if (PlayerPrefs.GetInt ("lvl") != 20) {
				PlayerPrefs.SetInt ("lvl", (PlayerPrefs.GetInt ("lvl") + 1));
			}
		}
	}

	public void continue_btn(){
		pause_btn ();
	}

	public void retry_game(){
		// timeScale is global and outlasts a scene load, so it is reset first in case pausing had
		// set it to 0.
		Time.timeScale = 1f;

		Application.LoadLevel ("Loading");



	}

	public void menu_btn(){
		Time.timeScale = 1f;
		Application.LoadLevel ("Menu");
	}

	public void more_games(){
		BS.call_more_games ();
	}

	public void rate_btn(){
		BS.call_rating ();
	}

	public void facebook(){
		BS.call_facebook ();
	}

	public void twitter(){
		BS.call_twitter ();
	}


	void Update () {
	}
}
