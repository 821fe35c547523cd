/*
 * Moves this object back and forth between two transforms at 3 units per second while facing its
 * target. Triggers tagged Cube1 and Cube2 flip the direction.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	public Transform destination1;
	public Transform destination2;
	private bool goagain;
	/// <summary>
	/// Starts heading toward destination2; for example, a 12-unit gap takes 4 seconds.
	/// </summary>
	private bool go=true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (go) {
			transform.LookAt (destination2);
			transform.position = Vector3.MoveTowards (transform.position, destination2.transform.position, Time.deltaTime * 3);
		}

		if (goagain) {
			transform.LookAt (destination1);
			transform.position = Vector3.MoveTowards (transform.position, destination1.transform.position, Time.deltaTime * 3);
		}
	}

	void OnTriggerEnter(Collider col){
		if (col.tag == "Cube1") {
			go = true;
			goagain = false;
		}
		if (col.tag == "Cube2") {
			goagain = true;
			go = false;
		}
	}
}
