// Stand-in for the Google Play Games plug-in's PlayGamesPlatform: the members Cross.GooglePlayGamesManager calls.
// Signing in always succeeds (there is no account to choose) and, as on the phone, answers half a second later; signing
// out works; a score or achievement sent while signed in is printed, sent while signed out it fails.
using System;
using UnityEngine;

namespace GooglePlayGames {
	public class PlayGamesPlatform {
		bool authenticated;

		/// <summary>A new platform, signed out, as at the start of the app.</summary>
		public static PlayGamesPlatform Activate() {
			return new PlayGamesPlatform();
		}

		public bool IsAuthenticated() {
			return authenticated;
		}

		public void Authenticate(Action<bool> callback) {
			new GameObject("PlayGamesSignIn").AddComponent<SignIn>().done = () => {
				authenticated = true;
				Print("signed in");
				if (callback != null) callback(true);
			};
		}

		/// <summary>Completes a sign-in half a second later, as a round trip to the sign-in service takes a while.</summary>
		class SignIn : MonoBehaviour {
			public Action done;
			int frames = 30;

			void Update() {
				if (--frames > 0) return;
				Destroy(gameObject);
				done();
			}
		}

		public void SignOut() {
			authenticated = false;
			Print("signed out");
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			if (authenticated) Print("score " + score + " posted to " + board);
			if (callback != null) callback(authenticated);
		}

		/// <summary>Progress 100 unlocks the achievement.</summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (authenticated) Print("achievement " + achievementID + " " + (progress >= 100 ? "unlocked" : "at " + progress));
			if (callback != null) callback(authenticated);
		}

		static void Print(string line) {
			Engine.Print("[playgames] " + line);
		}
	}
}
