// Stand-in for the engine's WWW download: a real HTTP GET in the background; Engine.MapHost can point a host name at this machine.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
		private readonly Task task;
		private volatile bool done;
		private string body = string.Empty;

		public WWW(string url)
		{
			string target = Engine.MapUrl(url);
			this.task = Task.Run(async () => {
				try {
					using (HttpResponseMessage response = await client.GetAsync(target)) {
						this.body = await response.Content.ReadAsStringAsync();
					}
				} catch (Exception) {
					// A download that fails leaves the text empty.
				} finally {
					this.done = true;
				}
			});
		}

		public bool isDone { get { return this.done; } }
		/// <summary>The reply's body once done ("" before).</summary>
		public string text { get { return this.done ? this.body : string.Empty; } }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		/// <summary>Blocks until the download ends (a coroutine waiting on it resumes the next frame).</summary>
		internal void Wait() { this.task.Wait(TimeSpan.FromSeconds(20)); }
	}
}
