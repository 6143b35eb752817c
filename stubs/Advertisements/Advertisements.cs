// Plain stand-in for the Unity Ads service: an ad is always ready, and showing one prints a line
// and reports it finished. No network.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId) { return true; }

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Ad shown: " + placementId);
			options.resultCallback(ShowResult.Finished);
		}
	}
}
