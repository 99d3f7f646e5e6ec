// Stand-in for the game's PHP web server: HTTP on 127.0.0.1, the endpoint chosen by the last segment of the path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

public static class Program
{
	public static int Main(string[] args)
	{
		int port = 8800;
		if (args.Length > 0 && (!int.TryParse(args[0], out port) || port < 1 || port > 65535))
		{
			Console.Error.WriteLine("usage: GameServer [PORT]   (PORT 1-65535, default 8800)");
			return 2;
		}
		string prefix = "http://127.0.0.1:" + port + "/";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(prefix);
		try
		{
			listener.Start();
		}
		catch (HttpListenerException e)
		{
			Console.Error.WriteLine("GameServer cannot listen on " + prefix + ": " + e.Message);
			return 1;
		}
		Endpoints endpoints = new Endpoints();
		Console.WriteLine("GameServer listening on " + prefix);
		// One request at a time, so the in-memory store needs no locks.
		while (true)
		{
			HttpListenerContext context = listener.GetContext();
			try
			{
				Serve(context, endpoints);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("GameServer: " + context.Request.Url.AbsolutePath + ": " + e.Message);
				try
				{
					Reply(context.Response, 500, "Internal Server Error", "Internal Server Error");
				}
				catch (Exception)
				{
				}
			}
		}
	}

	static void Serve(HttpListenerContext context, Endpoints endpoints)
	{
		HttpListenerRequest request = context.Request;
		string path = request.Url.AbsolutePath;
		// Only the last path segment picks the page, so any folder before it reaches the same
		// endpoint, unlike a PHP server that maps the full path to a file.
		string segment = path.Substring(path.LastIndexOf('/') + 1);
		Dictionary<string, string> fields = new Dictionary<string, string>();
		ParseForm(request.Url.Query.TrimStart('?'), fields);
		if (request.HasEntityBody)
		{
			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
				body = reader.ReadToEnd();
			string type = request.ContentType ?? "";
			// Only URL-encoded bodies add fields here; a multipart/form-data post, which PHP also
			// reads into $_POST, adds none.
			if (type.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
				ParseForm(body, fields);
		}
		string answer = endpoints.Answer(segment, fields);
		if (answer == null)
			Reply(context.Response, 404, "Not Found", "Not Found");
		else
			Reply(context.Response, 200, "OK", answer);
	}

	/// <summary>
	/// name=value pairs joined by '&', as WWWForm posts them; a name given twice keeps the last
	/// value, as PHP's $_POST does.
	/// </summary>
	static void ParseForm(string text, Dictionary<string, string> fields)
	{
		if (text.Length == 0)
			return;
		foreach (string pair in text.Split('&'))
		{
			if (pair.Length == 0)
				continue;
			int equals = pair.IndexOf('=');
			string name = WebUtility.UrlDecode(equals < 0 ? pair : pair.Substring(0, equals));
			string value = equals < 0 ? "" : WebUtility.UrlDecode(pair.Substring(equals + 1));
			fields[name] = value;
		}
	}

	static void Reply(HttpListenerResponse response, int status, string description, string text)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		response.StatusCode = status;
		response.StatusDescription = description;
		response.ContentType = "text/plain; charset=utf-8";
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}
}
