/*
 * On start, sets up AdMob and requests an interstitial. It then shows a Unity Ads video if one is
 * ready, or else the AdMob interstitial if that has finished loading.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class LevelCompleteAds : MonoBehaviour { 

    // Use this for initialization
    void Start()
    {

        admob.Admob.Instance().initAdmob(mainUI.banner, mainUI.inter);
        admob.Admob.Instance().loadInterstitial();
        if (Advertisement.IsReady())
        {
            Advertisement.Show("video");
        }
        else if (admob.Admob.Instance().isInterstitialReady())
        {
            admob.Admob.Instance().showInterstitial();
        }



    }


    // Update is called once per frame
    void Update()
    {

    }
}
