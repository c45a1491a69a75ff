/*
 * On start, requests an interstitial ad and logs a level-start analytics event through
 * Branding_script, then loads Game after five seconds.
 */
using UnityEngine;
using System.Collections;

public class Loading_level : MonoBehaviour {

	public Branding_script BS;
	// Use this for initialization
	void Start () {
		BS = GameObject.Find ("Branding_Manager").GetComponent<Branding_script> ();
		BS.call_admob ();
		BS.call_analytics ("Level", "starting");
		StartCoroutine (loading (5.0f));
	}

	IEnumerator loading(float secs){

		yield return new WaitForSeconds (secs);
		Application.LoadLevel ("Game");

						
	}


}
