// Stand-in for the Unity Ads service (UnityEngine.Advertisements). There is no ad network: after
// Initialize an ad is always ready, and Show prints that it shows one and reports it watched to the
// end (ShowResult.Finished).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }
		public static bool isShowing { get; private set; }

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
			Engine.Print ("[ads] initialized for " + appId);
		}

		public static bool isReady () { return initialized && !isShowing; }

		public static void Show (string zoneId, ShowOptions options)
		{
			isShowing = true;
			Engine.Print ("[ads] showing an ad");
			isShowing = false;
			if (options != null && options.resultCallback != null) options.resultCallback (ShowResult.Finished);
		}

		internal static void Reset ()
		{
			initialized = false;
			isShowing = false;
		}
	}
}
