// Stand-in for Unity's WWW: a real HTTP request, done before the constructor returns. The setting
// UNITY_WWW_HOST=host:port sends every request to http://host:port with the same path and query.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text = "";
		public string error;
		public float progress;

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			string host = Environment.GetEnvironmentVariable("UNITY_WWW_HOST");
			if (!string.IsNullOrEmpty(host))
				url = "http://" + host + new Uri(url).PathAndQuery;
			var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				foreach (var header in headers ?? new Dictionary<string, string>())
					if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
						request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
			}
			try
			{
				HttpResponseMessage response = client.Send(request);
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			progress = 1;
		}
	}
}
