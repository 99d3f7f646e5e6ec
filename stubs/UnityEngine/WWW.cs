// Stand-in for the Unity engine's web requests (UnityEngine WWW/WWWForm): real HTTP; the host www.game-server.example goes to the address in the setting GAME_SERVER.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;

namespace UnityEngine
{
	/// <summary>
	/// The WWW constructor sends a POST of the form's URL-encoded fields, or a GET without a form;
	/// error and text stay null and empty until done is set.
	/// </summary>
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}

	public class WWW : IDisposable
	{
		public const string GameServerHost = "www.game-server.example";
		static readonly HttpClient client = new HttpClient() { Timeout = TimeSpan.FromSeconds(10) };
		static int pending;
		volatile bool done;
		string body;
		string failure;

		/// <summary>Requests not yet answered.</summary>
		internal static int Pending { get { return pending; } }

		public WWW(string url) : this(url, null) {}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			string target = Rewrite(url);
			if (target == null)
			{
				failure = "Couldn't resolve host " + GameServerHost + " (GAME_SERVER is not set)";
				done = true;
				return;
			}
			Interlocked.Increment(ref pending);
			HttpRequestMessage request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, target);
			if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
			client.SendAsync(request).ContinueWith(t =>
			{
				try
				{
					HttpResponseMessage response = t.Result;
					body = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
				catch (Exception e)
				{
					failure = (e.InnerException ?? e).Message;
				}
				done = true;
				Interlocked.Decrement(ref pending);
			});
		}

		static string Rewrite(string url)
		{
			Uri uri = new Uri(url);
			if (uri.Host != GameServerHost) return url;
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return null;
			return server.TrimEnd('/') + uri.PathAndQuery;
		}

		public string url { get; private set; }
		public bool isDone { get { return done; } }
		public string error { get { return done ? failure : null; } }
		public string text { get { return done && body != null ? body : ""; } }

		/// <summary>
		/// Empty here, so a pending request runs on, whereas Unity's Dispose aborts the download.
		/// </summary>
		public void Dispose() {}
	}
}
