// Test helpers: the game server stand-in on a free local port, and a host session on a scene, as README's start runs them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestHost
{
	static string server;
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	static TestHost()
	{
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(prefs);
	}

	/// <summary>The address of the game server stand-in, started once on a free port of 127.0.0.1; GAME_SERVER points at it.</summary>
	public static string Server
	{
		get
		{
			if (server != null) return server;
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Thread thread = new Thread(() => Program.Main(new string[] { port.ToString() }));
			thread.IsBackground = true;
			thread.Start();
			server = "http://127.0.0.1:" + port;
			Environment.SetEnvironmentVariable("GAME_SERVER", server);
			for (int i = 0; i < 100 && Post("checkconnection.php") != "Connected"; i++) Thread.Sleep(50);
			return server;
		}
	}

	/// <summary>Posts form fields to an endpoint of the stand-in, as the scripts do; returns the reply.</summary>
	public static string Post(string page, params string[] fieldsAndValues)
	{
		List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		for (int i = 0; i + 1 < fieldsAndValues.Length; i += 2) fields.Add(new KeyValuePair<string, string>(fieldsAndValues[i], fieldsAndValues[i + 1]));
		using (HttpClient client = new HttpClient())
		{
			try
			{
				return client.PostAsync(server + "/gameconnection/" + page, new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}

	/// <summary>A host session on SCENE, with the player prefs in a fresh file (one a test run, deleted when it ends); runs the command lines and returns what they printed.</summary>
	public static Host.Session Start(string scene, StringWriter output = null)
	{
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
		UnityEngine.PlayerPrefs.Reload();
		return new Host.Session(scene, output ?? new StringWriter());
	}

	public static void Run(this Host.Session session, params string[] lines)
	{
		foreach (string line in lines) session.Execute(line);
	}

	/// <summary>What the game printed (Debug.Log, print) while RUN ran.</summary>
	public static string Printed(System.Action run)
	{
		TextWriter old = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { run(); } finally { Console.SetOut(old); }
		return printed.ToString();
	}
}
