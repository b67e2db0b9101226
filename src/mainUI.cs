using UnityEngine;
using UnityEngine.UI;
using admob;
using UnityEngine.Advertisements;

public class mainUI : MonoBehaviour
{


	#region initialize

	public GameObject mainMenu;
	public GameObject levelSelection;
	public GameObject loading;
	public GameObject quitPannel;
	public GameObject soundOn;
	public GameObject soundOff;

	public static bool isNotShowAdd;
	// for sound
	private int soundVal;
	public static bool is_music;
	/// <summary>
	/// Text sent by the share button.
	/// </summary>
	private string body = "Download and The most thrilling 3D game with realistic effect." +
	                      " It contains Beautiful  HD environment with Easy and smooth controls" +
	                      " of differnet kind of gun and shoot the enemy" +
	                      " https://play.google.com/store/apps/details?id=com.example.commando.shooter";


	#endregion


	// Use this for initialization

	void Start ()
	{


		// "StartCoin" is 0 only on the first run, so the coin total is set to 0 just once and
		// later runs keep it.
		if (PlayerPrefs.GetInt ("StartCoin") == 0) {
			PlayerPrefs.SetInt ("StartCoin", 1);
			PlayerPrefs.SetInt ("TotalCoins", 0);
		}


        GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		banner = "YOUR_ADMOB_BANNER_ID";
		inter = "YOUR_ADMOB_INTERSTITIAL_ID";

		Admob.Instance ().initAdmob (banner, inter);
		Admob.Instance ().showBannerRelative (AdSize.Banner, AdPosition.TOP_CENTER, 0, "defaultBanner");
		Admob.Instance ().loadInterstitial ();

		// Keeps the screen awake while playing.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		soundVal = 0;
		soundOn.SetActive (true);
		soundOff.SetActive (false);
		quitPannel.SetActive (false);

		// Sets timeScale back to 1, because the level-complete screen left it at 0.
		Time.timeScale = 1;
		mainMenu.SetActive (false);

		// isNotShowAdd is static, so it lasts across scene loads. When it is set, the loading
		// screen and ad are skipped and level selection opens directly. The flag is then cleared.
		if (isNotShowAdd) {
			isNotShowAdd = false;
			levelSelection.SetActive (true);
			loading.SetActive (false);
		} else {
			Invoke ("showAdd", 1f);
			loading.SetActive (true);
			levelSelection.SetActive (false);
			Invoke ("showMenu", 6f);
		}



		// is_music is static, so this branch runs once per app launch and turns sound on at that
		// point. Later visits to this scene follow the saved "Sound" value instead.
		if (!is_music) {
			is_music = true;
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
			PlayerPrefs.SetInt ("Sound", 1);
		} else {
			// for sound on and off
			if (PlayerPrefs.GetInt ("Sound") == 0) {
				GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 0;
				soundOff.SetActive (true);
				soundOn.SetActive (false);
				soundVal = 1;
			} else {
				GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;
				soundOff.SetActive (false);
				soundOn.SetActive (true);
				soundVal = 0;
			}
		}
	}


	void showAdd ()
	{
		if (Admob.Instance ().isInterstitialReady ()) {
			Admob.Instance ().showInterstitial ();
		}
	}

	void showMenu ()
	{
		loading.SetActive (false);
		mainMenu.SetActive (true);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}


	// this function is used in button "onClick"
	public void Play ()
	{
		// for sound on click
		clickSound ();
		mainMenu.SetActive (false);
		levelSelection.SetActive (true);
	}


	// this function is used in button "onClick"
	public void rate_us ()
	{
		// for sound on click
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.rickshaw.driver");
	}

	// this function is used in button "onClick"
	public void more_games ()
	{
		// for sound on click
		clickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}

	// this function is used in button "onClick"
	public void share ()
	{
		// for sound on click
		clickSound ();
		// for share
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}

	// this function is used in button "onClick"
	public void sound_on ()
	{
		// for sound on click
		clickSound ();
		// soundVal 0 means sound is on. Each press flips the state and saves it as "Sound" (1 on,
		// 0 off), which clickSound and level_selection read.
		if (soundVal == 0) {
			PlayerPrefs.SetInt ("Sound", 0);
			soundVal = 1;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 0;

		} else {
			PlayerPrefs.SetInt ("Sound", 1);
			soundVal = 0;
			soundOff.SetActive (false);
			soundOn.SetActive (true);
			GameObject.Find ("bg_music").GetComponent<AudioSource> ().volume = 1;

		}
	}


	//animal selection
	// this function is used in button "onClick"
	public void backFromAnimalSel ()
	{
		mainMenu.SetActive(true);
	}

	//animal selection
	public void select_animal (int n)
	{
		PlayerPrefs.SetInt ("SelectAnimal", n);
		levelSelection.SetActive (true);
		GameObject.Find("GameObject").GetComponent<level_selection>().setBtn();
	}


	// this function is used in button "onClick"
	public void backFromLevlSel ()
	{
		// for sound on click
		clickSound ();
		levelSelection.SetActive (false);
		loading.SetActive (false);
		mainMenu.SetActive (true);
	}


	// this function is used in button "onClick"
	public void backFromVehicleSel ()
	{
		// for sound on click
		clickSound ();
		levelSelection.SetActive (true);
		GameObject.Find ("VehicleSelection").GetComponent<Canvas> ().enabled = false;
	}

	void loadNext ()
	{
		Application.LoadLevel (1);
	}


	// this function is used in button "onClick"
	public void quit ()
	{
		// for sound on click
		clickSound ();
		quitPannel.SetActive (true);
	}

	// this function is used in button "onClick"
	public void yes ()
	{
		// for sound on click
		clickSound ();
		Application.Quit ();
	}

	// this function is used in button "onClick"
	public void no ()
	{
		// for sound on click
		clickSound ();
		quitPannel.SetActive (false);
	}

	// for sound on click
	void clickSound ()
	{
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}

	// all banner and intertial ad id
	public static string banner = null;
	/// <summary>
	/// Set in mainUI.Start and read by the other scripts when they call initAdmob, so this menu
	/// scene must run first.
	/// </summary>
	public static string inter;

}
