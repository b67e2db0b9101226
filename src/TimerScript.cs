/*
 * Counts down a time limit set by level and shows it as minutes and seconds. At zero it freezes
 * time and shows a panel that offers a rewarded video. Finishing the video adds 10 seconds and
 * resumes play. Skipping, failing or declining the video shows the level-fail panel and tries to
 * show an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TimerScript : MonoBehaviour {

    public Text timeText;

    public GameObject levelFail;
    public GameObject map;
    public float startTime;

	public GameObject watchvideo;
	public GameObject video_fail;
	string zone = "rewardedVideo";

    public static bool stop;

	public bool adshow = false;
    // Use this for initialization
    void Start()
    {

		// A level outside 1 to 10 keeps 0, so the timer runs out on the first frame.
		startTime = 0;
		watchvideo.SetActive (false);
        if (level_selection.levelselected == 1)
        {

            // Levels 1 to 3 get 120 seconds, levels 4 to 6 get 150 and levels 7 to 10 get 180.
            startTime = 120f;

        }
            
        if (level_selection.levelselected == 2)
        {

            startTime = 120f;

        }

        if (level_selection.levelselected == 3)
        {

            startTime = 120f;

        }

        if (level_selection.levelselected == 4)
        {

            startTime = 150f;
        }
        if (level_selection.levelselected == 5)
        {

            startTime = 150f;
        }
        else if (level_selection.levelselected == 6)
        {

            startTime = 150f;
        }
        if (level_selection.levelselected == 7)
        {

            startTime = 180f;
        }
        if (level_selection.levelselected == 8)
        {

            startTime = 180f;
        }
        if (level_selection.levelselected == 9)
        {

            startTime = 180f;
        }
        if (level_selection.levelselected == 10)
        {

            startTime = 180f;
        }

    }


    void Update()
    {
        startTime -= Time.deltaTime;
     

        // The cast to int truncates, so 125.7 seconds becomes 125 and shows as "2:05".
        string minutes = ((int)startTime / 60).ToString();
        string seconds = ((int)startTime % 60).ToString("00");

        timeText.text = minutes + ":" + seconds;
        // The whole seconds left are saved every frame, so after time runs out the pref holds 0.
        PlayerPrefs.SetInt("TimeLeft",(int)startTime);
        if (startTime <= 0)
        {
			// adshow makes the freeze happen once. Update keeps running at time scale 0, but
			// deltaTime is then 0, so startTime stays at 0 until a reward resets it.
			if (!adshow) {
				adshow = true;
				Time.timeScale = 0;
                    startTime = 0f;
				watchvideo.SetActive (true);
                map.SetActive(false);
			}
        }


    }
	public void skip(){

		watchvideo.SetActive (false);
		levelFail.SetActive(true);

		Time.timeScale = 1;
		// Disabling the component stops Update, which ends both the countdown and the "TimeLeft"
		// writes for this attempt.
		enabled = false;
		if (Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}
		GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;



	}
	public void watch_video(){

		GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackhandler;
		Advertisement.Show(zone, options);
	}
	void AdCallbackhandler(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:

			Time.timeScale = 1;
			watchvideo.SetActive (false);
            playUI.isTime = true;
			adshow = false;
            // The reward gives 10 more seconds, shown at once as "0:10". Clearing adshow lets the
            // freeze happen again when those seconds run out.
            startTime = 10;
			string minutes = ((int)startTime / 60).ToString();
			string seconds = (startTime % 60).ToString("00");

			timeText.text = minutes + ":" + seconds;
			map.SetActive (true);

			break;
		case ShowResult.Skipped:
			Time.timeScale = 1;
			watchvideo.SetActive (false);
			video_fail.SetActive(true);
			map.SetActive (false);
			loadNext ();
		
			Invoke ("loadNext", 2.5f);

			break;
		case ShowResult.Failed:
			Time.timeScale = 1;
			watchvideo.SetActive (false);
			video_fail.SetActive(true);
			map.SetActive (false);
			loadNext ();

			break;

		}
	}
	void loadNext(){
		levelFail.SetActive(true);

		// Unlike skip, this leaves time frozen while the fail panel is shown.
		Time.timeScale = 0;
		map.SetActive(false);
		if (Advertisement.IsReady())
		{
			Advertisement.Show("video");
		}
		else if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}
		GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;

	}
}
