// Starts the game server stand-in in-process on loopback and points the game at it, with a fresh PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	public sealed class Harness : IDisposable {
		public readonly WebApplication Server;
		public readonly ServerState State;
		readonly string prefs;

		/// <param name="prefs">Another harness's PlayerPrefs file, to start again on the same phone; none: a fresh one.</param>
		public Harness(bool serverUp = true, string prefs = null) {
			this.prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
			Environment.SetEnvironmentVariable("PLAYER_PREFS", this.prefs);
			Environment.SetEnvironmentVariable("PHONE_COUNTRY", null);
			Environment.SetEnvironmentVariable("PHONE_APPS", null);
			Environment.SetEnvironmentVariable("PHONE_DEVICE_ID", null);
			if (serverUp) {
				Server = GameServerHost.Start("http://127.0.0.1:0");
				State = GameServerHost.StateOf(Server);
				Environment.SetEnvironmentVariable("GAME_SERVER", Server.Urls.First());
			} else {
				Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9");
			}
		}

		public string Prefs { get { return prefs; } }

		public void Dispose() {
			Environment.SetEnvironmentVariable("PLAYER_PREFS", null);
			UnityEngine.Engine.Reset();
			if (Server != null) Server.DisposeAsync().AsTask().Wait();
			File.Delete(prefs);
		}
	}
}
