// Stand-in for the Heyzap ad SDK (not the SDK itself): each call writes one line saying which ad was
// asked for. No ad is shown and nothing goes over a network.
using System;

namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public static void Show ()
		{
			Console.WriteLine("Ad asked for: interstitial");
		}
	}

	public static class HZIncentivizedAd
	{
		public static void Show ()
		{
			Console.WriteLine("Ad asked for: incentivized");
		}
	}

	public static class HZBannerAd
	{
		public static void Hide ()
		{
			Console.WriteLine("Ad asked for: banner hidden");
		}
	}
}
