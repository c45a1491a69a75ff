/*
 * Ends the game on touching an enemy-tagged collider, and completes the level when nearly stopped
 * inside a parking trigger.
 */
using UnityEngine;

public class hit_trigger : MonoBehaviour {
	public Game_Manager GM;

	private void OnTriggerEnter(Collider other) {
		if (other.transform.tag == "enemy") {
			GM.game_over ();
		}
	}
	private void OnTriggerStay(Collider other){
		if (other.transform.tag == "parking") {
			// This runs each physics step while overlapping, so level_comp keeps firing while the
			// car stays stopped.
			if (GetComponent<Rigidbody> ().velocity.magnitude < 0.1f) {
				GM.level_comp ();
			}
		}
	}
}
