// Stand-in for the Google Play Games plug-in, a sign-in service that can't be had here. Activate
// only logs; Social stays the refusing stand-in.
using UnityEngine;

namespace GooglePlayGames
{
	public static class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static void Activate() { Debug.Log("Play Games: activated"); }
	}
}
