/*
 * Level-select menu. Start locks buttons beyond the saved HighestLevel. Each levelN handler stores
 * SelectLevel and the static levelselected, then opens vehicle selection only when HighestLevel is
 * at least N−1. Picking a vehicle saves it, shows the loading screen and loads build scene 2 after
 * 4 s. The gameplay scene reads levelselected to pick its stages.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class level_selection : MonoBehaviour
{

	#region initialize

	public GameObject loading;
	public GameObject level_sel;
	public GameObject vechile_sel;

	/// <summary>
	/// Static, so it survives the scene load and is read by the gameplay scripts to choose
	/// per-level objects.
	/// </summary>
	public static int levelselected;

	public GameObject[] button;
	public static int ringcount;

	private int highestLevel;
	#endregion

	// Use this for initialization
	void Start ()
	{
		// Indices 0–8 only, so button needs at least nine entries; an entry at index 9 or beyond
		// is never changed here.
		for (int i = 0; i < 9; i++) {
			button [i].GetComponent<Button> ().interactable = true;
		}
		// 0 when never saved, which leaves only button 0 usable on a first run.
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");


		// Buttons from index "HighestLevel" + 1 to 8 are locked. Example: with HighestLevel 3, buttons
		// 0–3 stay usable, and button i opens level i+1 and needs level i cleared.
		for (int i = highestLevel + 1; i < 9; i++) {
			button [i].GetComponent<Button> ().interactable = false;
		}
		setBtn ();
		admob.Admob.Instance ().initAdmob (mainUI.banner, mainUI.inter);
		admob.Admob.Instance ().loadInterstitial ();
	}


	// Update is called once per frame
	void Update ()
	{
		
	}

	public void setBtn ()
	{
	}

	public void level1 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 1);
		levelselected = 1;
		common ();
	}

	public void level2 ()
	{
		// SelectLevel and levelselected are written before the check, so a press on a locked level
		// still changes both, though the menu stays put.
		PlayerPrefs.SetInt ("SelectLevel", 2);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 2;
		if (highestLevel >= 1) {
			common ();
		}
	}

	public void level3 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 3);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 3;
		if (highestLevel >= 2) {

			common ();
		}
	}

	public void level4 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 4);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 4;
		if (highestLevel >= 3) {

			common ();
		} 
	}

	public void level5 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 5);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 5;
		if (highestLevel >= 4) {

			common ();
		}
	}
	public void level6 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 6);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 6;
		if (highestLevel >= 5) {

			common ();
		}
	}
	public void level7 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 7);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 7;
		if (highestLevel >= 6) {

			common ();
		}
	}
	public void level8 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 8);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 8;
		if (highestLevel >= 7) {

			common ();
		} 
	}
	public void level9 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 9);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 9;
		if (highestLevel >= 8) {

			common ();
		} 
	}
	public void level10 ()
	{
		PlayerPrefs.SetInt ("SelectLevel", 10);
		highestLevel = PlayerPrefs.GetInt ("HighestLevel");
		levelselected = 10;
		if (highestLevel >= 9) {
			common ();

		} 
	}


	/// <summary>
	/// Plays the click if Sound is 1, swaps the level panel for the vehicle canvas, then shows a
	/// Unity Ads video if ready, otherwise the AdMob interstitial if loaded.
	/// </summary>
	void common ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
		level_sel.SetActive (false);
		vechile_sel.GetComponent<Canvas> ().enabled = true;
		if (Advertisement.IsReady ()) {
			Advertisement.Show ("video");
		} else if (admob.Admob.Instance ().isInterstitialReady ()) {
			admob.Admob.Instance ().showInterstitial ();
		}
	}

	// this function is used in the vehicle buttons' "onClick"
	public void select_vehicle (int n)
	{
		PlayerPrefs.SetInt ("VehicleSelection", n);
		loading.SetActive (true);
		StartCoroutine (Loadnext ());
	}

	void loadNext ()
	{
		Application.LoadLevel (2);
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so the 4 s delay assumes Time.timeScale is not 0 here.
	/// </summary>
	IEnumerator Loadnext ()
	{
		yield return new WaitForSeconds (4f);
		loadNext ();
	}

}
