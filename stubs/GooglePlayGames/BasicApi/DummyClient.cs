// Stand-in for the Google Play Games plug-in's editor client: there is no Play Games service in
// the editor, so sign-in always fails.
using System;

namespace GooglePlayGames.BasicApi
{
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("PlayGames DummyClient: sign-in failed");
			callback(false);
		}

		public bool IsAuthenticated()
		{
			return false;
		}

		public void UnlockAchievement(string achievementId, Action<bool> callback)
		{
			callback(false);
		}

		public void ShowAchievementsUI()
		{
		}

		public void ShowLeaderboardUI()
		{
		}
	}
}
