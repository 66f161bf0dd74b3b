// Stand-in for the Google Play Games plug-in's client interface: only what PlayGamesPlatform calls.
using System;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		bool IsAuthenticated();
		void UnlockAchievement(string achievementId, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
