// Stand-in for the Unity engine's Social API: calls go to the active social platform.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static ISocialPlatform active;

		public static ISocialPlatform Active
		{
			get { return active ?? (active = new NoPlatform()); }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Active.ReportProgress(achievementID, progress, callback);
		}

		public static void ShowAchievementsUI()
		{
			Active.ShowAchievementsUI();
		}

		public static void ShowLeaderboardUI()
		{
			Active.ShowLeaderboardUI();
		}

		// Before any platform is activated: a user who never signs in.
		private class NoPlatform : ISocialPlatform, ILocalUser
		{
			public ILocalUser localUser { get { return this; } }
			public bool authenticated { get { return false; } }
			public void Authenticate(Action<bool> callback) { callback(false); }
			public void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(false); }
			public void ShowAchievementsUI() { }
			public void ShowLeaderboardUI() { }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// This stub's interfaces carry only sign-in and reporting, unlike Unity's, which also hold
	/// friends, profiles, scores and leaderboard loading.
	/// </summary>
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		// iOS only: does nothing here.
		public static void ShowDefaultAchievementCompletionBanner(bool value)
		{
		}
	}
}
