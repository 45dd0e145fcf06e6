global using static Scenes;
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty data folder with the engine emptied and the example's scenes
/// registered, as the example does.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected SceneTest()
	{
		Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
		Engine.Reset();
		Engine.Seed(7);
		Program.Start();
	}

	/// <summary>Loads a scene and runs a few frames so every Start has run.</summary>
	protected static void Load(string scene, int frames = 3)
	{
		Engine.Load(scene);
		Frames(frames);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>Runs example commands, one a line, and returns what they printed.</summary>
	protected static string Run(params string[] lines)
	{
		return string.Concat(lines.Select(Program.Run));
	}

	protected static bool Logged(string text)
	{
		return Engine.Logs.Any(l => l.Contains(text));
	}

	/// <summary>The text shown by the text mesh of the object so called.</summary>
	protected static string Label(string name)
	{
		return Find(name).GetComponent<tk2dTextMesh>().text;
	}

	public void Dispose()
	{
		Engine.Reset();
	}
}
