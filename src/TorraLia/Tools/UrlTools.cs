using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace TorraLia.Tools
{
	public static class UrlTools
	{
		private static readonly HttpClient _client = new HttpClient();

		/// <summary>
		/// Downloads a JSON array; any failure (no host, an error status, bad JSON) gives an empty
		/// list, never null.
		/// </summary>
		public static async Task<List<T>> DownloadList<T>(String url)
		{
			try
			{
				String json = await _client.GetStringAsync(url);
				return JsonConvert.DeserializeObject<List<T>>(json) ?? new List<T>();
			}
			catch (Exception)
			{
				return new List<T>();
			}
		}
	}
}
