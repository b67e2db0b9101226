/*
 * Preloads an AdMob interstitial using IDs kept in mainUI's statics. On hitting a
 * "CarCrash"-tagged object, it shows the fail screen and plays a Unity Ads video if one is ready,
 * otherwise the interstitial if loaded.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class carCrash_level_fail : MonoBehaviour
{

	#region initialize

	public GameObject levelFail;

	#endregion

	// Use this for initialization
	void Start ()
	{
		admob.Admob.Instance ().initAdmob (mainUI.banner, mainUI.inter);
		admob.Admob.Instance ().loadInterstitial ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void OnCollisionEnter (Collision other)
	{
		if (other.gameObject.tag == "CarCrash") {
			levelFail.SetActive (true);
			if (Advertisement.IsReady ()) {
				Advertisement.Show ("video");
			} else if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
			}
		}
	}
}
