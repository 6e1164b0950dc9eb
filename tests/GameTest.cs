// Test helpers: the scores server stand-in started once in this process on a free loopback port with the game's
// proxy pointed at it, and for each test a fresh host that starts the example as the player does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Started by the first test and kept for the whole run. Tests run one at a time because the
	/// proxy, Console.Out and the host are shared by the whole process.
	/// </summary>
	static string sharedServer;

	protected GameTest()
	{
		// Each test starts in English, because a test that sets LANG to another language may fail
		// before it puts it back.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		if (sharedServer == null)
		{
			sharedServer = StartServer("NO");
		}
		// This points the game back at the shared server, since an earlier test may have switched
		// it to a server of its own.
		UseServer(sharedServer);
		Host.Reset();
		com.soomla.unity.StoreInventory.ClearForTest();
		Commands.Start();
	}

	public void Dispose()
	{
		// A test fails here if the game logged any error while it ran.
		Assert.Empty(Host.Errors);
	}

	protected static string Server { get { return sharedServer; } }

	// Another server for a test of its own (its winning mode), started on a free port.
	protected static string StartServer(string winningMode)
	{
		// Port 0 lets the system choose a free port; app.Urls gives the bound address only after
		// the start.
		WebApplication app = ScoresServerApp.Build(new[] { "--urls", "http://127.0.0.1:0", "--winning-mode", winningMode });
		app.StartAsync().Wait();
		return app.Urls.First();
	}

	// The game's fixed address scores.example goes to this server.
	protected static void UseServer(string url)
	{
		// DefaultProxy is process-wide, so every client that uses the default proxy now goes to
		// this server.
		HttpClient.DefaultProxy = new WebProxy(url);
	}

	// The player's commands, one after another; what the last `show` printed.
	protected static string Play(params string[] commands)
	{
		// If no command is "show", the result is empty.
		string shown = "";
		foreach (string command in commands)
		{
			string output = Commands.Run(command);
			if (command == "show")
			{
				shown = output;
			}
		}
		return shown;
	}

	// What the game printed (Debug.Log, Application.OpenURL) while it did the commands.
	protected static string Printed(params string[] commands)
	{
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			Play(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		// First throws if no object has that name together with that component.
		return Host.Objects.First(go => go.name == name && go.GetComponent<T>() != null).GetComponent<T>();
	}

	// A request of the test's own to the server, as the game would send it.
	protected static string Post(string path, params string[] fields) { return PostTo(Server, path, fields); }

	protected static string PostTo(string server, string path, params string[] fields)
	{
		var form = new List<KeyValuePair<string, string>>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			// Fields alternate name and value; an odd count throws.
			form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
		}
		using (HttpClient client = Direct())
		{
			return client.PostAsync(server + path, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
		}
	}

	// Straight to a server, past the proxy that points the game at one.
	protected static HttpClient Direct()
	{
		return new HttpClient(new HttpClientHandler { UseProxy = false });
	}

	protected static void StartGame(int minutes)
	{
		Play("tap new game", "wait 1", "tap " + minutes + " min", "wait 1");
	}
}
