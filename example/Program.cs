// The start: plays Unity's part. It registers the game's scenes, loads scene 0 (or the scene given as
// its argument) and runs the commands that it reads on standard input, one a line, until quit.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "0");
		string line;
		while ((line = Console.ReadLine()) != null && Run(line)) { }
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(int n) { for (int i = 0; i < Math.Max(n, 1); i++) Engine.Frame(); }

	// What an object shows on the HUD: a GUIText's text and colour, a GUITexture's state and inset.
	static string Hud(GameObject g)
	{
		GUIText text = g.GetComponent<GUIText>();
		GUITexture texture = g.GetComponent<GUITexture>();
		if (text != null) return " text \"" + text.text + "\" " + text.material.color;
		if (texture != null) return " texture " + (texture.enabled ? "enabled " : "disabled ") + texture.pixelInset;
		return "";
	}

	// Runs one command and at least one frame; false once the command is quit.
	public static bool Run(string line)
	{
		string[] w = line.Trim().Split(' ', 2);
		string rest = w.Length > 1 ? w[1] : "";
		string[] a = rest.Split(' ');
		switch (w[0])
		{
			case "quit": return false;
			case "screen": Screen.width = int.Parse(a[0]); Screen.height = int.Parse(a[1]); break;
			case "platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), rest); break;
			case "load": Engine.Load(rest); break;
			case "frame": Frames(rest == "" ? 1 : int.Parse(rest)); return true;
			case "wait": Frames((int)Math.Round(Number(rest) / Engine.FrameTime)); return true;
			case "click": GUI.Click(rest); break;
			case "type": GUI.Type(int.Parse(a[0]), rest.Substring(a[0].Length).TrimStart()); break;
			case "key": Input.Key(rest); break;
			case "axis": Input.SetAxis(a[0], Number(a[1])); break;
			case "tap": Input.AddTouch(TouchPhase.Began, Number(a[0]), Number(a[1])); break;
			case "drag": Input.AddTouch(TouchPhase.Moved, Number(a[0]), Number(a[1])); break;
			case "tilt": Input.acceleration = new Vector3(Number(a[0]), Number(a[1]), Number(a[2])); break;
			case "keyboard": Frames(1); iPhoneKeyboard.TypeLine(rest); break;
			case "gui":
				Frames(1);
				foreach (string call in GUI.LastFrame) Console.WriteLine(call);
				return true;
			case "objects":
				Frames(1);
				foreach (GameObject g in Engine.Objects)
					if (g.activeInHierarchy) Console.WriteLine(g.name + " " + g.transform.position + " " + g.transform.eulerAngles + Hud(g));
				return true;
			case "prefs":
				Frames(1);
				foreach (var kv in PlayerPrefs.All) Console.WriteLine(kv.Key + " " + kv.Value);
				return true;
			case "gizmos":
				Frames(1);
				Gizmos.Drawn.Clear();
				GameObject.Find(rest).SendMessage("OnDrawGizmosSelected", null, SendMessageOptions.DontRequireReceiver);
				foreach (string d in Gizmos.Drawn) Console.WriteLine(d);
				return true;
			default: Console.WriteLine("unknown command: " + line); return true;
		}
		Frames(1);
		return true;
	}
}
