// Stand-in for the Unity engine's Social API. No account service is here: each report or UI prints
// a line and its callback answers false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();

		public static void ShowLeaderboardUI()
		{
			Host.Print("social: leaderboard UI");
		}

		public static void ShowAchievementsUI()
		{
			Host.Print("social: achievements UI");
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Host.Print("social: progress " + achievementID + " " + progress);
			callback(false);
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Host.Print("social: score " + score + " to " + board);
			callback(false);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Host.Print("social: authenticate");
			callback(false);
		}
	}
}
