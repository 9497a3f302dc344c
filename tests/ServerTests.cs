/*
 * Drives Game.Start inside a Harness and checks the login, install and title behaviour the fake
 * server and scenes record. The device id and country come from environment variables, one install
 * report is kept across starts, and a server that is down still lets the title appear.
 */
using System;
using System.Linq;
using Player;
using Xunit;

namespace Tests {
	public class ServerTests {
		[Fact]
		public void StartLogsTheUserInUnderTheDeviceIdAndCountry() {
			using (var h = new Harness()) {
				Environment.SetEnvironmentVariable("PHONE_DEVICE_ID", "phone-42");
				Environment.SetEnvironmentVariable("PHONE_COUNTRY", "jp");
				Game.Start();
				var user = h.State.Users["phone-42"];
				Assert.Equal("jp", user.CountryCode);
				Assert.Single(user.Logins);
			}
		}

		[Fact]
		public void InstallIsReportedOnceAcrossStarts() {
			using (var h = new Harness()) {
				Game.Start();
				Game.Start();
				Assert.Single(h.State.Reports, r => r.Path.EndsWith("insert_install_info"));
				// This test sets no device id, so the user is keyed device-0001, and each start
				// adds one login.
				Assert.Equal(2, h.State.Users["device-0001"].Logins.Count);
			}
		}

		[Fact]
		public void WithTheServerDownOrAnotherCountryTheGameStillReachesTheTitle() {
			using (new Harness(serverUp: false)) {
				Environment.SetEnvironmentVariable("PHONE_COUNTRY", "fr");
				Game.Start();
				Assert.Equal(Scene.Title, SceneManager.CurrentScene);
				Assert.NotNull(Game.Find("DefaultStageButton"));
			}
		}
	}
}
