// Stand-in for the Unity engine's Social API as a sign-in service that refuses: the local user is
// never authenticated, and every report or UI request is only logged.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }

			public void Authenticate(Action<bool> callback)
			{
				Debug.Log("Social: sign-in refused");
				callback(false);
			}
		}

		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) { Debug.Log("Social: ReportScore " + score + " to " + board); callback(false); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Debug.Log("Social: ReportProgress " + achievementID + " " + progress); callback(false); }
		public static void ShowAchievementsUI() { Debug.Log("Social: ShowAchievementsUI"); }
		public static void ShowLeaderboardUI() { Debug.Log("Social: ShowLeaderboardUI"); }
	}
}
