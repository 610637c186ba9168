using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with empty PlayerPrefs in a file of its own, a desktop platform, an 800x480 screen,
// and the lines that the game logs collected.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 800;
		Screen.height = 480;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Console.SetOut(output);
	}

	protected string Log { get { return output.ToString(); } }

	public void Dispose() { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
}
