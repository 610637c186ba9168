// Stand-in for Unity's GUI, input, sound, camera and web members (Unity cannot be had here). Nothing is
// drawn or played: each frame's GUI calls and each sound are kept as lines; clicks, typed text, keys,
// touches and tilt come from the start.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;

namespace UnityEngine
{
	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle textArea = new GUIStyle();
	}

	public static class GUI
	{
		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current = defaultSkin;
		static List<string> calls = new List<string>(), lastCalls = new List<string>();
		static readonly List<string> clicks = new List<string>(), nextClicks = new List<string>();
		static readonly Dictionary<int, string> texts = new Dictionary<int, string>(), nextTexts = new Dictionary<int, string>();
		static int field;
		public static bool changed;
		/// <summary>
		/// The matrix is only stored in this stub, which draws nothing, while Unity applies it to
		/// every control drawn after it.
		/// </summary>
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static GUISkin skin { get { return current; } set { current = value ?? defaultSkin; } }

		// The start's side: a click on the control with that text, text for the n-th field, in the next frame.
		public static void Click(string text) { nextClicks.Add(text); }
		public static void Type(int n, string text) { nextTexts[n] = text; }
		public static IList<string> LastFrame { get { return lastCalls; } }

		internal static void BeginFrame()
		{
			clicks.Clear(); clicks.AddRange(nextClicks); nextClicks.Clear();
			texts.Clear(); foreach (KeyValuePair<int, string> t in nextTexts) texts[t.Key] = t.Value;
			nextTexts.Clear();
			calls = new List<string>();
			field = 0;
		}
		internal static void EndFrame() { lastCalls = calls; }

		internal static void Record(string kind, string text) { calls.Add(kind + " " + text); }

		internal static bool Clicked(string text)
		{
			if (!clicks.Remove(text)) return false;
			changed = true;
			return true;
		}

		internal static string Field(string kind, string text, int maxLength)
		{
			field++;
			string typed;
			if (texts.TryGetValue(field, out typed)) { text = typed; changed = true; }
			if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
			Record(kind + "#" + field, text);
			return text;
		}

		/// <summary>
		/// A click is matched by the button's text (or the texture's name), and the rectangle is
		/// ignored. Unity instead tests the pointer against the rectangle.
		/// </summary>
		public static bool Button(Rect position, string text) { Record("Button", text); return Clicked(text); }
		public static bool Button(Rect position, Texture image) { Record("Button", image ? image.name : ""); return image && Clicked(image.name); }
		public static void Box(Rect position, string text) { Record("Box", text); }
		public static string TextField(Rect position, string text, int maxLength) { return Field("TextField", text, maxLength); }
		/// <summary>
		/// Groups ignore their rectangle in this stub, while Unity offsets and clips the controls
		/// inside them.
		/// </summary>
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }

		public delegate void WindowFunction(int id);
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", text);
			func(id);
			return clientRect;
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			Record("Toolbar", string.Join("|", texts));
			for (int i = 0; i < texts.Length; i++) if (Clicked(texts[i])) return i;
			return selected;
		}
	}

	public static class GUILayout
	{
		public static bool Button(string text) { GUI.Record("Button", text); return GUI.Clicked(text); }
		public static void Label(string text) { GUI.Record("Label", text); }
		public static string TextField(string text, int maxLength) { return GUI.Field("TextField", text, maxLength); }
		public static string TextArea(string text) { return GUI.Field("TextArea", text, -1); }
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static readonly List<string> Drawn = new List<string>();
		public static void DrawLine(Vector3 from, Vector3 to) { Drawn.Add("Line " + from + " " + to + " " + color); }
		public static void DrawWireSphere(Vector3 center, float radius) { Drawn.Add("WireSphere " + center + " " + radius + " " + color); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		static readonly List<string> keys = new List<string>(), nextKeys = new List<string>();
		static readonly List<Touch> nextTouches = new List<Touch>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		// The start's side: a key, a touch or an axis for the next frame (an axis stays as set).
		public static void Key(string name) { nextKeys.Add(name); }
		public static void AddTouch(TouchPhase phase, float x, float y) { nextTouches.Add(new Touch { phase = phase, position = new Vector2(x, y) }); }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		internal static void BeginFrame()
		{
			keys.Clear(); keys.AddRange(nextKeys); nextKeys.Clear();
			touches = nextTouches.ToArray(); nextTouches.Clear();
		}
		internal static void EndFrame() { keys.Clear(); touches = new Touch[0]; }

		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		/// <summary>
		/// Only button 0, and only a touch that began this frame, count in this stub, while Unity
		/// reads the mouse buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Array.Exists(touches, t => t.phase == TouchPhase.Began); }
		/// <summary>
		/// An axis never set gives 0 in this stub, unlike Unity, which throws for an axis that is
		/// not set up.
		/// </summary>
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
	}

	public enum iPhoneKeyboardType { Default }
	public enum iPhoneGeneration { Unknown }

	public class iPhoneKeyboard
	{
		static iPhoneKeyboard open;
		public string text;
		public bool done;

		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType type)
		{
			open = new iPhoneKeyboard();
			open.text = text;
			return open;
		}

		// The start's side: the player types a line on the keyboard that is open.
		public static void TypeLine(string line)
		{
			if (open == null) return;
			open.text = line;
			open.done = true;
			open = null;
		}
	}

	public static class iPhoneSettings
	{
		/// <summary>
		/// Always Unknown in this stub, unlike Unity, which reports the device it runs on.
		/// </summary>
		public static iPhoneGeneration generation { get { return iPhoneGeneration.Unknown; } }
	}

	public static class iPhoneUtils
	{
		public static void Vibrate() { Debug.Log("[vibrate]"); }
	}

	public class Texture : Object { }

	public class Material
	{
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		static void Log(AudioClip clip) { Debug.Log("[sound] " + (clip ? clip.name : "null")); }
		public void Play() { Log(clip); }
		public void PlayOneShot(AudioClip clip) { Log(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { Log(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Log(clip); }
	}

	// A real HTTP GET; HttpClient honours the http_proxy variable. It runs on a thread of its own that
	// the process waits for, as a game that stays open would.
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		HttpResponseMessage response;
		Exception failure;
		volatile bool done;

		public WWW(string url)
		{
			new Thread(() =>
			{
				try { response = client.GetAsync(url).Result; }
				catch (Exception e) { failure = e.GetBaseException(); }
				done = true;
			}).Start();
		}

		public bool isDone { get { return done; } }

		public string error
		{
			get
			{
				if (!done) return null;
				if (failure != null) return failure.Message;
				return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
			}
		}

		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}
}
