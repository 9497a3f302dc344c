using System;

namespace Cross
{
	/// <summary>
	/// The Google Play Games sign-in, leaderboard and achievements.
	/// </summary>
	public static class GooglePlayGamesManager
	{
		public static event Action<bool> LoginInit;

		public static event Action<bool> LogoutEvent;

		public static bool IsLoggedIn
		{
			get { return false; }
		}

		public static void Login(Action<bool> result)
		{
		}

		public static void PostScore(GooglePlayGamesLeaderboardId id, long score)
		{
		}

		public static void UnlockAchievement(GooglePlayGamesAchievementId id)
		{
		}
	}
}
