// Stand-in for the Heyzap plug-in, an ad network that can't be had here. Each fetch makes one ad
// of its kind ready for its placement tag; showing logs the ad and uses it up.
using System.Collections.Generic;
using UnityEngine;

public static class HZInterstitialAd
{
	static readonly HashSet<string> ready = new HashSet<string>();
	public static void fetch(string tag) { ready.Add(tag); }
	public static bool isAvailable(string tag) { return ready.Contains(tag); }
	public static void show(string tag) { if (ready.Remove(tag)) Debug.Log("Heyzap: showing interstitial " + tag); }
}

public static class HZVideoAd
{
	static readonly HashSet<string> ready = new HashSet<string>();
	public static void fetch(string tag) { ready.Add(tag); }
	public static bool isAvailable(string tag) { return ready.Contains(tag); }
	public static void show(string tag) { if (ready.Remove(tag)) Debug.Log("Heyzap: showing video " + tag); }
}

public static class HZIncentivizedAd
{
	static readonly HashSet<string> ready = new HashSet<string>();
	public static void fetch(string tag) { ready.Add(tag); }
	public static bool isAvailable(string tag) { return ready.Contains(tag); }
	public static void show(string tag) { if (ready.Remove(tag)) Debug.Log("Heyzap: showing rewarded video " + tag); }
}
