/*
 * Two-car selection screen. Next and Previous switch the shown car and index, and Update polls the
 * saved coin balance each frame. For index 1, Update shows Buy or Select depending on the saved
 * purchase1 flag. buy6 spends 1000 coins to set that flag, and Select saves the index under the
 * Car key for GuiManager to read in the gameplay scene.
 */
using StartApp;
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour
{
	public bool adBool1=true;
	public Text Amount;
	public int currentIndex;
	public GameObject playerCar1;
	public GameObject playercar2;
	public GameObject Buy;
	public GameObject lessmoneny;
	public GameObject select;
	public GameObject next11;
	public GameObject prev11;
	private int money;
	private bool buy1=false;
	// Use this for initialization
	void Start ()
	{
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		adBool1 = true;
		playercar2.SetActive (false);
		prev11.SetActive (false);

	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel ("Main_Menu");
		}

		// Reread every frame so a purchase made in buy6 shows up on the next frame.
		money = PlayerPrefs.GetInt("Amount");

		Amount.text = money.ToString ();
		if (currentIndex == 0) {
			playercar2.SetActive (false);
			select.SetActive (true);
			Buy.SetActive (false);
		} else if (currentIndex == 1 && PlayerPrefs.GetInt("purchase1")!=1) {
			playerCar1.SetActive (false);
			playercar2.SetActive (true);
			select.SetActive (false);
			Buy.SetActive (true);
		} else if (currentIndex == 1 && PlayerPrefs.GetInt ("purchase1") == 1) {
			playerCar1.SetActive(false);
			playercar2.SetActive (true);
			select.SetActive (true);
			Buy.SetActive (false);
					}

	}

	public void BackButton ()
	{
		Application.LoadLevel ("Main_Menu");
	}

	public void Next ()
	{
		currentIndex = 1;
		playerCar1.SetActive (false);
		playercar2.SetActive (true);
		next11.SetActive (false);
		prev11.SetActive (true);
	}

	public void Previous ()
	{
		currentIndex = 0;
		playercar2.SetActive (false);
		playerCar1.SetActive (true);
		next11.SetActive (true);
		prev11.SetActive (false);
	}

	public void Select ()
	{
		PlayerPrefs.SetInt ("Car", currentIndex);
		Application.LoadLevel ("SceneSelection");
	}

	public void MainMenu ()
	{
		Time.timeScale = 1;
		Application.LoadLevel ("Main_Menu");
	}

	/// <summary>
	/// Example: 1500 coins leaves 500 saved and sets purchase1; 800 coins shows the short-money
	/// panel, which HidePanel hides 3 scaled seconds later.
	/// </summary>
	public void buy6 ()
	{
		if (money >= 1000) {
			money = money - 1000;
			PlayerPrefs.SetInt ("Amount", money);
			PlayerPrefs.SetInt ("purchase1", 1);
		} else {
			lessmoneny.SetActive (true);
            Invoke("HidePanel", 3);
		}
	}


    public void HidePanel()
    {
        lessmoneny.SetActive(false);
    }
}
