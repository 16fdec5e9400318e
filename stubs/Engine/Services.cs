// Stand-ins of Unity Ads (an ad service: plain stand-in), UnityScript's Array, and Unity's WWW,
// which really fetches its URL through the HTTP proxy that WWW_PROXY names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;
		public static bool isSupported { get { return true; } }
		public static bool allowPrecache { get; set; }
		public static void Initialize(string appId, bool testMode) { initialized = true; }
		public static bool isReady() { return initialized; }

		/// <summary>
		/// The result callback runs at once inside Show, not after an ad has played as in Unity
		/// Ads.
		/// </summary>
		public static void Show(string zoneId, ShowOptions options)
		{
			Host.AdsShown++;
			ShowResult result = Host.NextAdResult ?? ShowResult.Finished;
			Host.NextAdResult = null;
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly List<object> items;
		// An Array given alone is copied.
		public Array(params object[] values)
		{
			items = values.Length == 1 && values[0] is Array other ? new List<object>(other.items) : new List<object>(values);
		}
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int length { get { return items.Count; } }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}

namespace UnityEngine
{
	public sealed class WWW
	{
		/// <summary>
		/// The download finishes inside the constructor, so isDone is already true on return,
		/// unlike Unity, where WWW loads in the background.
		/// </summary>
		public WWW(string url)
		{
			string proxy = Environment.GetEnvironmentVariable("WWW_PROXY");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
			using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
			{
				try
				{
					uploadProgress = 1;
					bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				}
				catch (Exception e) { error = e.Message; bytes = new byte[0]; }
			}
			isDone = true;
		}

		readonly byte[] bytes;
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public float uploadProgress { get; private set; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public string data { get { return text; } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
