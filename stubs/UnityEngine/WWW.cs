// Stand-in for the Unity engine's WWW: a real HTTP GET through System.Net.Http, which honours the
// http_proxy setting. A coroutine that yields it waits until it is done; a failed download has no
// bytes.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly string url;
		readonly Task<byte[]> download;
		bool reported;

		public WWW(string url)
		{
			this.url = url;
			download = Fetch(url);
		}

		static async Task<byte[]> Fetch(string url)
		{
			try
			{
				return await client.GetByteArrayAsync(url);
			}
			catch (Exception)
			{
				return new byte[0];
			}
		}

		public bool isDone
		{
			get
			{
				if (!download.IsCompleted) return false;
				if (!reported) Host.Print("download: " + url + ": " + download.Result.Length + " bytes");
				reported = true;
				return true;
			}
		}

		public int bytesDownloaded { get { return isDone ? download.Result.Length : 0; } }

		public Texture2D texture { get { return new Texture2D { name = url, bytes = download.Result }; } }

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
