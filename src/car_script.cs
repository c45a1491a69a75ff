using UnityEngine;


public class car_script : MonoBehaviour
{
	private float speed;
	// Use this for initialization
	void Start () {
		// Integer overload, so speed is a whole number from 10 to 14.
		speed = Random.Range (10, 15);
			
	}
	
	// Update is called once per frame
	void Update () {
		// Moves along the car's own forward axis, scaled by frame time so speed is per second.
		transform.Translate (0, 0, speed*Time.deltaTime);
		
	}
}
