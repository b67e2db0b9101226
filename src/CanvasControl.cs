/*
 * Runs the in-game pause menu and the steering-mode button for the object tagged "vehicle". Start
 * resets the time scale and loads an AdMob interstitial. Pause freezes time with Time.timeScale 0,
 * hides the map and turns off wheel steering, then shows an ad. Resume, Restart, Main_Menu and
 * Next set the time scale back to 1 before they leave the pause state or load a scene, because the
 * scale is global and a value of 0 would stay frozen in the next scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class CanvasControl : MonoBehaviour
{

    public GameObject PausePanel;
    public GameObject map;

    public GameObject[] btn;
    /// <summary>
    /// Index of the mode the next changeControl call applies; starting at 0 means the first press
    /// selects the wheel.
    /// </summary>
    private int steeringMode = 0;
    /// <summary>
    /// Read by Resume to decide whether wheel steering is turned back on after Pause cleared it.
    /// </summary>
    public bool steering = false;
    void Start()
    {
        Time.timeScale = 1;


        admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
        admob.Admob.Instance().loadInterstitial();
    }


    void Update()
    {

    }

    public void Pause()
    {

        PausePanel.SetActive(true);
        Time.timeScale = 0;

        map.SetActive(false);

        GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;


        // Unity Ads is tried first, so the interstitial loaded in Start is shown only when no
        // Unity Ads video is ready.
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }

    }

    public void Restart()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);

        // Reloads the current scene by its index; the time scale was reset just above so the
        // reloaded scene doesn't start paused.
        Application.LoadLevel(Application.loadedLevel);
        map.SetActive(true);
    }
    public void Main_Menu()
    {
        Time.timeScale = 1;
        // Build index 1 is the same scene that Next loads.
        Application.LoadLevel(1);
        map.SetActive(false);

    }
    public void Resume()
    {
        Time.timeScale = 1;
        PausePanel.SetActive(false);
        map.SetActive(true);

        if (steering)
        {
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
        }

        if (!steering)
        {

            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;

        }
        if (level_selection.levelselected != 5 || level_selection.levelselected != 10)
        {
            map.SetActive(true);
        }
    }
    public void Next()
    {
        Time.timeScale = 1;
        map.SetActive(false);
        mainUI.isNotShowAdd = true;
        Application.LoadLevel(1);
    }
    /// <summary>
    /// steeringMode cycles: 0 selects the wheel, 1 selects the accelerometer, and 2 turns both
    /// off; the matching button in btn is shown.
    /// </summary>
    public void changeControl()
    {

        if (steeringMode == 0)
        {
            btn[0].SetActive(false);
            btn[1].SetActive(true);
            btn[2].SetActive(false);
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = true;
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;

        }

        else if (steeringMode == 1)
        {
            btn[0].SetActive(false);
            btn[1].SetActive(false);
            btn[2].SetActive(true);
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = true;
        }

        else
        {
            btn[0].SetActive(true);
            btn[1].SetActive(false);
            btn[2].SetActive(false);
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().steeringWheelControl = false;
            GameObject.FindWithTag("vehicle").GetComponent<RCCCarControllerV2>().useAccelerometerForSteer = false;
        }
        steeringMode++;

        // steeringMode wraps back to 0 after the third press, so btn needs at least three entries.
        if (steeringMode == 3)
        {
            steeringMode = 0;
        }
    }
}
