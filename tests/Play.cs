using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a new run: empty PlayerPrefs in a file of its own, weapons that can't shoot yet,
// a desktop platform, an 800x480 screen, and the lines that the game logs collected.
public abstract class Play : IDisposable
{
	readonly StringWriter output = new StringWriter();

	static Play() { Scenes.Register(); }

	protected Play()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 800;
		Screen.height = 480;
		Application.platform = RuntimePlatform.LinuxPlayer;
		Input.acceleration = Vector3.zero;
		Input.SetAxis("Horizontal", 0);
		Input.SetAxis("Vertical", 0);
		BulletLauncher.canShoot = PlayerWeapons.canShoot = false;
		Console.SetOut(output);
	}

	protected string Log { get { return output.ToString(); } }

	// Runs the start's commands, one a line.
	protected static void Run(string commands)
	{
		foreach (string line in commands.Split('\n')) Program.Run(line);
	}

	protected static bool Shown(string name) { return GameObject.Find(name) != null; }

	protected static T Get<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public void Dispose() { Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }); }
}
