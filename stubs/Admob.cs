// Stand-in for the AdMob plugin (namespace admob): no ad network. It keeps the ad unit ids, makes an
// interstitial ready when one was given, and prints the ads it shows.
using UnityEngine;

namespace admob
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public static class AdPosition
	{
		public const int TOP_CENTER = 1;
	}

	public class Admob
	{
		static Admob instance;
		string bannerId;
		string interstitialId;
		bool interstitialReady;

		public static Admob Instance()
		{
			return instance ?? (instance = new Admob());
		}

		public void initAdmob(string bannerId, string interstitialId)
		{
			this.bannerId = bannerId;
			this.interstitialId = interstitialId;
		}

		public void showBannerRelative(AdSize size, int position, int marginY, string instanceName)
		{
			Engine.Print("ad: AdMob banner " + bannerId);
		}

		public void loadInterstitial()
		{
			interstitialReady = interstitialId != null;
		}

		public bool isInterstitialReady()
		{
			return interstitialReady;
		}

		public void showInterstitial()
		{
			Engine.Print("ad: AdMob interstitial " + interstitialId);
			interstitialReady = false;
		}
	}
}
