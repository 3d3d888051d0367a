// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is fetched or shown. Ads are ready once
// initialised while the device has a network; showing one prints it and reports it finished.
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
		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
			Console.WriteLine("[ads] Unity Ads initialised for " + gameId);
		}

		public static bool IsReady(string placementId)
		{
			return initialized && Engine.network;
		}

		public static void Show(string placementId, ShowOptions showOptions = null)
		{
			Console.WriteLine("[ads] " + placementId + " shown");
			if (showOptions != null)
				showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
