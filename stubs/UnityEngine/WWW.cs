// Stand-in for Unity's WWW and WWWForm: a form posted, url-encoded, over real HTTP, which honours the http_proxy setting
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		
		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}
		
		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}
	
	public class WWW
	{
		public string text { get; private set; }
		public string error { get; private set; }
		
		// Posts the form at once: the coroutine that yields it goes on with the answer
		public WWW(string url, WWWForm form)
		{
			try
			{
				using (HttpClient client = new HttpClient())
				{
					HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}
}
