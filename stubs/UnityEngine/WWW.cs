// Stand-in for the Unity engine: WWW and WWWForm, a real HTTP GET or POST run in the background.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };
		readonly Task<string> request;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			request = Fetch(url, form);
		}

		static async Task<string> Fetch(string url, WWWForm form)
		{
			HttpResponseMessage response = form == null
				? await client.GetAsync(url)
				: await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
			string body = await response.Content.ReadAsStringAsync();
			if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
			return body;
		}

		public bool isDone { get { return request.IsCompleted; } }
		public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }
		public string error { get { return !request.IsCompleted || request.IsCompletedSuccessfully ? null : request.Exception.GetBaseException().Message; } }
	}
}
