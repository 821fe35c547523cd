/*
 * Tracks the player car through an ordered array of checkpoint transforms and advances when the
 * car comes within 5 units of the current one. With arrowScript set, it rotates this object toward
 * the current checkpoint and advances without scoring. Otherwise each reached checkpoint adds 35
 * to the static score, which FinishCollaider banks as coins, adds 10 seconds to
 * GuiManager.leveltime, and hides that checkpoint's renderer.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour
{

	public Transform[] checkPoints;
	public int currentIndex;
	public GameObject car;
	public int chkPntNo;
	public static int score = 0;
	public bool arrowScript;

	// Use this for initialization
	void Start ()
	{
		currentIndex = 0;
		score = 0;
	}

	void FixedUpdate ()
	{
		for (int i = 0; i == 4; i++) {
			checkPoints [chkPntNo] = GameObject.FindGameObjectWithTag ("CheckPoints").transform;
		}
	}

	void Update ()
	{
		// Once every checkpoint is passed, currentIndex equals the array length and indexing would
		// go out of range, so tracking stops.
		if (currentIndex >= checkPoints.Length)
			return;
		car = GameObject.FindGameObjectWithTag ("Player");
		float distance = Vector3.Distance (checkPoints [currentIndex].transform.position, car.transform.position);
        if (arrowScript)
        {
            var rot = Quaternion.LookRotation(checkPoints[currentIndex].position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime * 50);
            if (distance <= 5)
            {
                currentIndex++;
            }
        }

        if (!arrowScript)
        {
            if (distance <= 5)
            {
                currentIndex++;
                score += 35;
                GuiManager.leveltime += 10;
                checkPoints[currentIndex - 1].GetComponent<Renderer>().enabled = false;



            }
        }
    }

	public void Restarting ()
	{
		Application.LoadLevel (Application.loadedLevel);
	}	
}
