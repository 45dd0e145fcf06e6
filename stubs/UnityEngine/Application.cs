// Stand-in for the engine's Application, Time, Resources and SystemInfo: levels, quitting, URLs, the data folder, the frame clock and the device id.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public sealed class Application
	{
		/// <summary>This is a player, not the editor.</summary>
		public static bool isEditor { get { return false; } }
		public static bool runInBackground { get; set; }
		public static string loadedLevelName { get { return Engine.loadedLevelName; } }

		/// <summary>The folder named by GAME_DATA, else "data" in the working folder; created if missing.</summary>
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable("GAME_DATA");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>Sets Engine.Quit; the host ends.</summary>
		public static void Quit() { Engine.Quit = true; }

		/// <summary>No browser here: the address is logged.</summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.LoadLater(name); }

		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.LoadAsync(levelName); }
	}

	public sealed class Time
	{
		/// <summary>Seconds since the last frame (the host's Engine.Frame step).</summary>
		public static float deltaTime { get { return Engine.deltaTime; } }
		/// <summary>Seconds since the start (or Engine.Reset), at this frame.</summary>
		public static float time { get { return (float)Engine.time; } }
	}

	public sealed class Resources
	{
		/// <summary>Nothing to unload here: an operation already done.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation op = new AsyncOperation();
			op.progressValue = 1f;
			op.done = true;
			return op;
		}
	}

	public sealed class SystemInfo
	{
		/// <summary>A stable id for this machine: a hash of its name.</summary>
		public static string deviceUniqueIdentifier {
			get {
				byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
				return Convert.ToHexString(hash).ToLowerInvariant();
			}
		}
	}
}
