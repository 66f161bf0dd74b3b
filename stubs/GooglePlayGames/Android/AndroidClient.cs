// Stand-in for the Google Play Games service on the device: sign-in succeeds for a stand-in
// account, which keeps the achievements it unlocked.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		private bool signedIn;
		private readonly List<string> unlocked = new List<string>();

		public void Authenticate(Action<bool> callback)
		{
			if (!signedIn)
			{
				signedIn = true;
				Console.WriteLine("PlayGames: signed in as Player");
			}
			callback(true);
		}

		public bool IsAuthenticated()
		{
			return signedIn;
		}

		// Each achievement is reported once.
		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			if (signedIn && !unlocked.Contains(achievementId))
			{
				unlocked.Add(achievementId);
				Console.WriteLine("PlayGames: achievement unlocked " + achievementId);
			}
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			Console.WriteLine("PlayGames: achievements screen: " + string.Join(", ", unlocked));
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("PlayGames: leaderboard screen");
		}
	}
}
