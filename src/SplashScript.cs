/*
 * Waits one second of scaled time, then loads the next scene in build order; the time scale is set
 * to 1 first so the wait can end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScript : MonoBehaviour {


    void Start()
    {

        Time.timeScale = 1;

        StartCoroutine(LoadMainMenu());
    }




    // Update is called once per frame
    void Update () {
		
	}


    IEnumerator LoadMainMenu()
    {
        yield return new WaitForSeconds(1f);
        Application.LoadLevel(SceneManager.GetActiveScene().buildIndex + 1);

    }
}
