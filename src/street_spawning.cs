/*
 * Each next_spawn call places a new street tile further along z. It then destroys the tile passed
 * in on the previous call.
 */
using UnityEngine;

public class street_spawning : MonoBehaviour {
	public GameObject street_tile;

	private GameObject current;
	private int n_spawned = 1;
	private int offset = 144;
	// Use this for initialization
	void Start () {
		n_spawned = 1;
		
	}
	public void next_spawn(GameObject passed_tile){
		if (current != null) {
			Destroy (current);
		} 

		
		GameObject go = Instantiate(street_tile, transform.position, transform.rotation) as GameObject;
		go.transform.parent = transform;
		// With offset 144, the first call puts the tile at z 144 and the next at 288; this
		// overrides the Instantiate position.
		go.transform.position = new Vector3 (0,0,n_spawned*offset);
		n_spawned++;


		current = passed_tile;
	}
	// Update is called once per frame
	void Update () {
		
	}
}
