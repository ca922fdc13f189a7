// Stand-in for the Google Play Games plug-in. No account service is here: each call prints a line
// and a callback answers false.
using System;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		static readonly PlayGamesPlatform instance = new PlayGamesPlatform();

		public static PlayGamesPlatform Instance { get { return instance; } }

		public static PlayGamesPlatform Activate()
		{
			Host.Print("play games: activate");
			return instance;
		}

		public void SignOut()
		{
			Host.Print("play games: sign out");
		}

		public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
		{
			Host.Print("play games: increment " + achievementID + " by " + steps);
			callback(false);
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}
}
