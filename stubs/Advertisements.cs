// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad service is reached. Initialize keeps the
// game id and makes videos ready; Show prints the video and hands the callback its outcome, Finished
// unless the player said otherwise for the next video.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static string gameId;
		/// <summary>How the next video ends (the host's "ad" action).</summary>
		public static ShowResult next = ShowResult.Finished;

		public static void Initialize (string id)
		{
			gameId = id;
		}

		public static bool IsReady ()
		{
			return gameId != null;
		}

		public static void Show (string zone)
		{
			Show (zone, new ShowOptions ());
		}

		public static void Show (string zone, ShowOptions options)
		{
			var result = next;
			next = ShowResult.Finished;
			Engine.Print ("video played (" + zone + "): " + result);
			options.resultCallback?.Invoke (result);
		}
	}
}
