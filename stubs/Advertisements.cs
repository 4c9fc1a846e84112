// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network. Initialize makes ads ready;
// Show prints the ad and, with options, answers Finished when ready, else Failed.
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
		public static bool isInitialized;

		public static void Initialize(string gameId)
		{
			isInitialized = true;
		}

		public static bool IsReady()
		{
			return isInitialized;
		}

		public static void Show(string zoneId)
		{
			Engine.Print("ad: Unity " + zoneId);
		}

		public static void Show(string zoneId, ShowOptions options)
		{
			Show(zoneId);
			options.resultCallback(IsReady() ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
