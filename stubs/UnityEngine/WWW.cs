// Stand-in for the Unity engine: WWW, a blocking HTTP GET done when the coroutine first waits on it (or text/error is read).
using System;
using System.Collections;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url;
		bool fetched;
		string _text = "", _error;

		public WWW(string url) { this.url = url; }

		void fetch()
		{
			if (fetched) return;
			fetched = true;
			try { _text = client.GetStringAsync(url).GetAwaiter().GetResult(); }
			catch (Exception e) { _error = e.Message; }
		}

		public string text { get { fetch(); return _text; } }
		public string error { get { fetch(); return _error; } }

		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }

		// Waiting on it in a coroutine runs the request; the coroutine resumes in the same frame.
		public object Current { get { return null; } }
		public bool MoveNext() { fetch(); return false; }
		public void Reset() { }
	}
}
