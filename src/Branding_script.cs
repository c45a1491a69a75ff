/*
 * Holds the store, social and ad settings, and offers calls for UI buttons that open those links
 * or trigger the ad and analytics services.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Branding_script : MonoBehaviour {

	public string More_Games_Link = string.Empty;
	public string Admob_Code = string.Empty;
	public string Rating_link = string.Empty;
	public string facebookLink = string.Empty;
	public string twitterLink = string.Empty;


	// Use this for initialization
	void Start () {
		// Survives scene loads, so the ad setup done in Start and these settings stay available in
		// later scenes.
		DontDestroyOnLoad (gameObject);
		(AdmobAd.Instance()).Init (Admob_Code);
	}

	public void call_more_games(){
		Application.OpenURL (More_Games_Link);
	}


	public void call_facebook(){
		Application.OpenURL (facebookLink);
	}

	public void call_twitter(){
		Application.OpenURL (twitterLink);
	}

	/// <summary>
	/// Loading_level calls this each time it starts.
	/// </summary>
	public void call_admob(){
		
		(AdmobAd.Instance ()).LoadInterstitialAd ();
		(AdmobAd.Instance ()).Init (Admob_Code);

	}

	public void call_analytics(string lvl, string status){
		Analytics.gua.sendEventHit (lvl, status, null, -1);
	}

	public void call_rating(){
		Application.OpenURL (Rating_link);
	}





}
