/*
 * Keeps Google Play Games sign-in across launches and pushes the player's progress to it. The
 * first OnEnable subscribes to the manager's login and logout events and signs in at once when the
 * stored preference is 1; any later OnEnable destroys that component's GameObject. A sign-in that
 * leaves the player logged in posts progress from Service.UserStatus and stores 1. A successful
 * logout stores -1, so the next launch does not sign in on its own.
 */
using UnityEngine;

using GooglePlayGames;
using UnityEngine.SocialPlatforms;

using GooglePlayGames.BasicApi;

namespace Cross
{
	public class GooglePlayGamesInitialize : MonoBehaviour
	{
		public const string GooglePlayGamesLoginKey = "GooglePlayGamesInitialize.GooglePlayGameLoginKey";

		/// <summary>
		/// Static, so every instance shares it, and it stays false for the rest of the run after
		/// the first OnEnable.
		/// </summary>
		private static bool init = true;

		private void OnEnable ()
		{
			if (init) {
				init = false;

				GooglePlayGamesManager.LoginInit    += LoginInit;
				GooglePlayGamesManager.LogoutEvent  += Logout;

				if(PlayerPrefs.GetInt(GooglePlayGamesLoginKey, 0) == 1) {
					GooglePlayGamesManager.Login(null);
				}
			} else {
				GameObjectCustom.Destroy (gameObject);
			}
		}

		private void LoginInit(bool result)
		{
			// The result argument is not read; the manager's IsLoggedIn alone decides whether
			// progress is posted and the preference set.
			if (GooglePlayGamesManager.IsLoggedIn) {
				UpdateStatus();

				PlayerPrefs.SetInt(GooglePlayGamesLoginKey, 1);
				PlayerPrefs.Save ();
			}
		}

		private void Logout(bool result)
		{
			if (result) {
				PlayerPrefs.SetInt(GooglePlayGamesLoginKey, -1);
				PlayerPrefs.Save();
			}
		}

		public static void UpdateStatus()
		{
			// Returns early when no status has been loaded yet or the player is signed out.
			if (Service.UserStatus == null || !GooglePlayGamesManager.IsLoggedIn) {
				return;
			}

			Receiver.UserStatus status = Service.UserStatus;

			// The leaderboard value is the sum of both counters, e.g. extra total 30 and current
			// 25 post 55; a sum of zero posts nothing.
			if (status.stage_extra_total + status.stage_current > 0) {
				GooglePlayGamesManager.PostScore(
					GooglePlayGamesLeaderboardId.UserStageClear,
					status.stage_extra_total + status.stage_current
				);
			}

			//					achievement 50.
			if (status.stage_extra_total >= 50) {
				GooglePlayGamesManager.UnlockAchievement(
					GooglePlayGamesAchievementId.UserStageClear50
				);
			}

			//					achievement 100.
			if (status.stage_extra_total >= 100) {
				GooglePlayGamesManager.UnlockAchievement(
					GooglePlayGamesAchievementId.UserStageClear100
				);
			}

			if (status.stage_current >= 50) {
				GooglePlayGamesManager.UnlockAchievement(
					GooglePlayGamesAchievementId.LocalStageClear50
				);
			}

			if (status.stage_current >= 100) {
				GooglePlayGamesManager.UnlockAchievement(
					GooglePlayGamesAchievementId.LocalStageClear100
				);
			}
		}
	}
}
