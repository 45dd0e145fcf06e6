// Stand-in for the internet time service that the daily reward asks: a small HTTP server on 127.0.0.1 answering /utc/now?<format> with the current UTC time.
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TimeApi
{
	public static class TimeServer
	{
		/// <summary>The clock the server reads (UTC). A test may replace it to fix the time.</summary>
		public static Func<DateTime> Now = () => DateTime.UtcNow;

		private static readonly object gate = new object();
		private static TcpListener listener;
		private static int port;

		/// <summary>Starts listening on a free loopback port, once; returns the port.</summary>
		public static int Start()
		{
			lock (gate)
			{
				if (listener == null)
				{
					listener = new TcpListener(IPAddress.Loopback, 0);
					listener.Start();
					port = ((IPEndPoint)listener.LocalEndpoint).Port;
					Thread thread = new Thread(Serve);
					thread.IsBackground = true;
					thread.Name = "TimeServer";
					thread.Start(listener);
				}
				return port;
			}
		}

		public static void Stop()
		{
			lock (gate)
			{
				if (listener != null)
				{
					listener.Stop();
					listener = null;
				}
			}
		}

		/// <summary>Writes the time in the format's escapes: \D = MM/dd/yy, \H = hour 00-23, \M = minutes;
		/// every other character is copied.</summary>
		private static string Format(DateTime time, string format)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < format.Length; i++)
			{
				string field = null;
				if (format[i] == '\\' && i + 1 < format.Length)
				{
					switch (format[i + 1])
					{
						case 'D': field = "MM/dd/yy"; break;
						case 'H': field = "HH"; break;
						case 'M': field = "mm"; break;
					}
				}
				if (field != null)
				{
					text.Append(time.ToString(field, CultureInfo.InvariantCulture));
					i++;
				}
				else
				{
					text.Append(format[i]);
				}
			}
			return text.ToString();
		}

		private static void Serve(object state)
		{
			TcpListener server = (TcpListener)state;
			while (true)
			{
				TcpClient client;
				try
				{
					client = server.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Answer(client); });
			}
		}

		private static void Answer(TcpClient client)
		{
			using (client)
			{
				try
				{
					NetworkStream stream = client.GetStream();
					stream.ReadTimeout = 5000;
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					string request = reader.ReadLine();
					string header;
					do
					{
						header = reader.ReadLine();
					}
					while (!string.IsNullOrEmpty(header));
					string[] parts = (request ?? string.Empty).Split(' ');
					string status = "404 Not Found";
					string body = "not found";
					if (parts.Length >= 2)
					{
						string target = parts[1];
						int question = target.IndexOf('?');
						string path = question >= 0 ? target.Substring(0, question) : target;
						string query = question >= 0 ? target.Substring(question + 1) : string.Empty;
						if (path == "/utc/now")
						{
							status = "200 OK";
							body = Format(Now(), Uri.UnescapeDataString(query));
						}
					}
					if (status != "200 OK")
					{
						// An error answer is a web page, as a web server gives it.
						body = "<html><body>" + status + ": " + body + "</body></html>";
					}
					byte[] content = Encoding.UTF8.GetBytes(body);
					byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
						+ content.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(content, 0, content.Length);
				}
				catch (IOException)
				{
				}
			}
		}
	}
}
