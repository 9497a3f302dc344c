// Stand-in for the game's web servers (onedrawweb, onedrawcustomweb, onedrawadweb, onedrawtwitterweb,
// onedrawlineweb, onedrawfacebookweb and SampleReward): takes the game's form posts on loopback and
// answers JSON with the field names of Receiver.cs and Cross/AdTable.cs. ServerState does the work.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public static class GameServerHost
{
	static readonly JsonSerializerOptions Json = new JsonSerializerOptions { PropertyNamingPolicy = null, IncludeFields = true };

	/// <summary>
	/// Starts the server on the given URL (e.g. http://127.0.0.1:0 for a free port; app.Urls then
	/// holds the bound address) and returns the running app. The caller stops and disposes it.
	/// </summary>
	public static WebApplication Start(string url)
	{
		var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls(url);
		var state = new ServerState(Path.Combine(AppContext.BaseDirectory, "adtable.json"));
		builder.Services.AddSingleton(state);

		var app = builder.Build();
		app.MapPost("/{**path}", async (HttpContext context) =>
		{
			var form = new Dictionary<string, string>();
			if (context.Request.HasFormContentType)
			{
				foreach (var pair in await context.Request.ReadFormAsync())
					form[pair.Key] = pair.Value.ToString();
			}
			string path = context.Request.Path.Value;
			Console.WriteLine("GameServer: " + path + " " + string.Join("&", form.Select(p => p.Key + "=" + p.Value)));

			object answer = state.Handle(path, form);
			if (answer == null)
				return Results.NotFound();
			return Results.Content(JsonSerializer.Serialize(answer, answer.GetType(), Json), "application/json");
		});
		app.Start();
		return app;
	}

	/// <summary>The state of a server started with Start.</summary>
	public static ServerState StateOf(WebApplication app)
	{
		return app.Services.GetRequiredService<ServerState>();
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		string url = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("GAME_SERVER");
		if (string.IsNullOrEmpty(url))
			url = "http://127.0.0.1:8080";

		var app = GameServerHost.Start(url);
		Console.WriteLine("GameServer: listening on " + string.Join(", ", app.Urls));
		app.WaitForShutdown();
	}
}
