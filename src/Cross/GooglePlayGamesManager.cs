using System;
using GooglePlayGames;

namespace Cross
{
	/// <summary>
	/// The Google Play Games sign-in, leaderboard and achievements.
	/// </summary>
	public static class GooglePlayGamesManager
	{
		/// <summary>
		/// Every completed sign-in, with its result.
		/// </summary>
		public static event Action<bool> LoginInit;

		/// <summary>
		/// A completed sign-out.
		/// </summary>
		public static event Action<bool> LogoutEvent;

		private static PlayGamesPlatform platform;

		private static PlayGamesPlatform Platform
		{
			get
			{
				if (platform == null) {
					platform = PlayGamesPlatform.Activate();
				}
				return platform;
			}
		}

		public static bool IsLoggedIn
		{
			get { return Platform.IsAuthenticated(); }
		}

		public static void Login(Action<bool> result)
		{
			Platform.Authenticate((success) => {
				if (result != null) {
					result(success);
				}
				if (LoginInit != null) {
					LoginInit(success);
				}
			});
		}

		public static void Logout(Action<bool> result)
		{
			Platform.SignOut();
			if (result != null) {
				result(true);
			}
			if (LogoutEvent != null) {
				LogoutEvent(true);
			}
		}

		/// <summary>
		/// The leaderboard is named by the EnumLabel of id.
		/// </summary>
		public static void PostScore(GooglePlayGamesLeaderboardId id, long score)
		{
			Platform.ReportScore(score, EnumLabelAttribute.GetLabel(id), null);
		}

		/// <summary>
		/// The achievement is named by the EnumLabel of id.
		/// </summary>
		public static void UnlockAchievement(GooglePlayGamesAchievementId id)
		{
			Platform.ReportProgress(EnumLabelAttribute.GetLabel(id), 100.0, null);
		}
	}
}
