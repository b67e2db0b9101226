// Stand-in for the AdMob plugin (namespace admob): no ad service is reached. It keeps the ids, makes
// an interstitial ready when one is loaded, and prints the banner and the interstitials it shows.
namespace admob
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public static class AdPosition
	{
		public const int TOP_CENTER = 1;
	}

	public class Admob
	{
		internal static Admob instance;
		string bannerId, interstitialId;
		bool ready;

		public static Admob Instance ()
		{
			return instance = instance ?? new Admob ();
		}

		public void initAdmob (string banner, string interstitial)
		{
			bannerId = banner;
			interstitialId = interstitial;
		}

		public void loadInterstitial ()
		{
			ready = true;
		}

		public bool isInterstitialReady ()
		{
			return ready;
		}

		public void showInterstitial ()
		{
			ready = false;
			UnityEngine.Engine.Print ("AdMob interstitial " + interstitialId);
		}

		public void showBannerRelative (AdSize size, int position, int marginY, string name)
		{
			UnityEngine.Engine.Print ("AdMob banner " + bannerId + " at the top (" + name + ")");
		}
	}
}
