// Stand-ins for the Chartboost and AdMob ad SDKs (not the SDKs): no ad is fetched or drawn, only
// cached and counted.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation GameLoopEnd = new CBLocation();
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> cached = new HashSet<CBLocation>();
		// Host-side: how many interstitials were shown.
		public static int interstitialsShown;

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void cacheInterstitial(CBLocation location) { cached.Add(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) interstitialsShown++;
		}

		internal static void Reset()
		{
			cached.Clear();
			interstitialsShown = 0;
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	// Host-side: how many interstitials were shown.
	public int interstitialsShown;

	public void ShowInterstitial() { interstitialsShown++; }
}
