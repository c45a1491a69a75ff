/*
 * Runs the menu buttons: starting a game goes through the Loading scene, store and social buttons
 * forward to the Branding_script, and quit closes the application.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;


public class Menu_Script : MonoBehaviour {

	public Text highscore;
	public Branding_script BS;
	// Use this for initialization
	void Start () {

		BS = GameObject.Find ("Branding_Manager").GetComponent<Branding_script> ();

		if (BS == null) {
			Debug.Log ("Not found");
		}
            
        
	}

	/// <summary>
	/// Both this and retry in the game go to Loading rather than straight to Game.
	/// </summary>
	public void start_game(){
		Application.LoadLevel ("Loading");
	}

	public void more_games(){
		BS.call_more_games ();
	}

	public void rate_game(){
		BS.call_rating ();
	}

	public void facebook(){
		BS.call_facebook ();
	}

	public void twitter(){
		BS.call_twitter ();
	}

	public void quit_btn(){
		Application.Quit ();
	}


	// Update is called once per frame
	void Update () {
	
	}
}
