/*
 * At start, activates one level object from the saved level index, shows its number in a label,
 * and then turns on the camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class levels_manager : MonoBehaviour {
	public List<GameObject> levels = new List<GameObject>();
	public GameObject cam;
	public Text level_text;
	// Use this for initialization
	void Start () {
		
		choose_lvl ();
		
	}
	public void choose_lvl(){
		// GetInt returns 0 for a missing key, so a fresh game activates levels[0] and shows
		// "Level: 1 / 20".
		int cur_lvl = PlayerPrefs.GetInt ("lvl");
		if (cur_lvl == 20) {
			// Int Range excludes its upper bound, so this picks an index from 1 to 19 and never 0.
			levels [Random.Range (1, cur_lvl)].SetActive (true);
			level_text.text = "Level: random / 20";
		} else {
			levels [cur_lvl].SetActive (true);
			level_text.text = "Level: " + (cur_lvl + 1).ToString() + " / 20";
		}
		cam.SetActive (true);

	}
	// Update is called once per frame
	void Update () {
	}
}
