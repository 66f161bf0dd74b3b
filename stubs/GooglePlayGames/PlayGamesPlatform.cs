// Stand-in for the Google Play Games plug-in's social platform: Unity's Social calls go to the
// client that PlayGamesClientFactory picks.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static bool DebugLogEnabled;

		private readonly IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();

		// Made once a run, then kept as the active platform.
		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform))
			{
				Social.Active = new PlayGamesPlatform();
			}
			return (PlayGamesPlatform)Social.Active;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return client.IsAuthenticated(); } }

		public void Authenticate(Action<bool> callback)
		{
			client.Authenticate(callback);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			client.UnlockAchievement(achievementID, callback);
		}

		public void ShowAchievementsUI()
		{
			client.ShowAchievementsUI();
		}

		public void ShowLeaderboardUI()
		{
			client.ShowLeaderboardUI();
		}
	}
}
