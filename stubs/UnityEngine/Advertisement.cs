// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that can't be had here. It is
// never initialised, so no ad is ever ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isReady() { return false; }
		public static void Show() { Debug.Log("Unity Ads: nothing to show"); }
	}
}
