/*
 * At start, spawns one to three cars on this tile, each a random one of four models. Lanes are
 * taken from the front of the shuffled cars list, so they differ when its entries do. Lane numbers
 * 1 to 4 map to spawn points s1 to s4.
 */
using System.Collections.Generic;
using UnityEngine;

public class street_tile : MonoBehaviour {
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public Transform s1;
	public Transform s2;
	public Transform s3;
	public Transform s4;
	public List<int> cars = new List<int>();
	Random rng = new Random();


	// Use this for initialization
	void Start () {
		//shuffle
		for(int i=0; i < cars.Count; i++) {
			int temp = cars[i];
			// Swapping with an index drawn from i to the end makes every ordering equally likely.
			int randomIndex = Random.Range(i, cars.Count);
			cars[i] = cars[randomIndex];
			cars[randomIndex] = temp;
		}
		// The upper bound is exclusive, giving 1 to 3 cars, so cars needs at least three entries.
		int n_cars = Random.Range (1, 4);
		for (int i = 0; i < n_cars; i++) {
			spawn_at (cars [i]);
		}
	}
	public void spawn_at(int lane){
		// This yields 1 to 4, so one of the four branches below always applies.
		int car_type = Random.Range (1, 5);
		GameObject car = car1;

		if (car_type == 1) {
			car = car1;
		}
		if (car_type == 2) {
			car = car2;
		}
		if (car_type == 3) {
			car = car3;
		}
		if (car_type == 4) {
			car = car4;
		}

		// A lane value outside 1 to 4 spawns nothing.
		if (lane == 1)
			Instantiate (car, s1.position, s1.rotation);
		if (lane == 2)
			Instantiate (car,s2.position, s2.rotation);
		if (lane == 3)
			Instantiate (car,s3.position, s3.rotation);
		if (lane == 4)
			Instantiate (car,s4.position, s4.rotation);
	}

	// Update is called once per frame
	void Update () {
		
	}
}
