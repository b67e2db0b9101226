/*
 * Shows a rewarded video through Unity Ads and acts on its result. A finished video adds 500 to
 * the "TotalCoins" pref and writes the new total to the "Coin_text" label, while a skipped or
 * failed video shows the rewarded object for 2.5 seconds. ShowAd starts the flow and
 * AdCallbackhandler receives the outcome.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
    public GameObject rewarded;

    string zone = "rewardedVideo";

    // Use this for initialization
    void Awake()
    {
        zone = "rewardedVideo";
    }

    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;

        Advertisement.Show(zone, options);

    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:

                // With no saved "TotalCoins" pref GetInt returns 0, so the first reward leaves a
                // total of 500.
                int totalcoins = PlayerPrefs.GetInt("TotalCoins");
                totalcoins = totalcoins + 500;
                GameObject.Find("Coin_text").GetComponent<Text>().text = totalcoins.ToString();
                PlayerPrefs.SetInt("TotalCoins", totalcoins);
                break;
            case ShowResult.Skipped:
                rewarded.SetActive(true);
                Invoke("RemoveRewardedVid", 2.5f);

                break;
            case ShowResult.Failed:
                rewarded.SetActive(true);
                Invoke("RemoveRewardedVid", 2.5f);

                break;

        }
    }

    void RemoveRewardedVid()

    {
        rewarded.SetActive(false);
    }

}
