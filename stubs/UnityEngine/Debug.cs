// Stand-in for the engine's Debug log and immediate-mode GUILayout: log lines go to standard output and Engine.Logs, boxes to Engine.Gui.
using System;

namespace UnityEngine
{
	public sealed class Debug
	{
		public static void Log(object message) { Write("[log] ", message); }
		public static void LogWarning(object message) { Write("[warning] ", message); }
		public static void LogError(object message) { Write("[error] ", message); }

		/// <summary>One line: the exception's type and message and where it was thrown.</summary>
		public static void LogException(Exception exception)
		{
			string line = exception.GetType().Name + ": " + exception.Message;
			string trace = exception.StackTrace;
			if (!string.IsNullOrEmpty(trace)) line += " (" + trace.Split('\n')[0].Trim() + ")";
			Write("[error] ", line.Replace("\r", " ").Replace("\n", " "));
		}

		/// <summary>No picture is drawn here.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

		private static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			Console.WriteLine(line);
			lock (Engine.Logs) Engine.Logs.Add(line);
		}
	}

	public sealed class GUILayout
	{
		/// <summary>Empty room between controls: nothing to record.</summary>
		public static void Space(float pixels) { }

		/// <summary>Records the box's text for this frame in Engine.Gui.</summary>
		public static void Box(string text) { Engine.Gui.Add(text); }
	}
}
