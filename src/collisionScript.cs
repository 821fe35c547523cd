/*
 * Each collision drains a fifth of the health bar, and at empty it sets the static failed flag
 * that GuiManager polls.
 */
using UnityEngine;
using UnityEngine.UI;

public class collisionScript : MonoBehaviour
{
	public Image HealthBar;
	public static bool failed;

	// Use this for initialization
	void Start ()
	{
		HealthBar.fillAmount = 1;
		failed = false;
	}

	void OnCollisionEnter (Collision col)
	{
		HealthBar.fillAmount -= 0.2f;
		if (HealthBar.fillAmount <= 0) {

			failed = true;
		}
	}
}
