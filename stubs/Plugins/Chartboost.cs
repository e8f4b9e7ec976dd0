// Stand-in for the Chartboost plug-in, an ad network that can't be had here. Each cache call makes
// one ad ready at its location; showing logs the ad and uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> interstitials = new HashSet<CBLocation>();
		static readonly HashSet<CBLocation> rewarded = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) { interstitials.Add(location); }
		public static bool hasInterstitial(CBLocation location) { return interstitials.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			if (interstitials.Remove(location)) Debug.Log("Chartboost: showing interstitial at " + location);
		}

		public static void cacheRewardedVideo(CBLocation location) { rewarded.Add(location); }
		public static bool hasRewardedVideo(CBLocation location) { return rewarded.Contains(location); }

		public static void showRewardedVideo(CBLocation location)
		{
			if (rewarded.Remove(location)) Debug.Log("Chartboost: showing rewarded video at " + location);
		}
	}
}
