// Stand-in for Unity's player loop (Unity cannot be had here): scenes, frames, messages, coroutines,
// Time, Application, Screen, Debug and PlayerPrefs. Engine is the host's side, which the start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool building;
		internal static double time, levelLoadTime, realtime;
		internal static int frame;
		static int pendingLevel = -1;
		/// <summary>
		/// Every frame advances time by a fixed 0.02 s times timeScale, and realtime by 0.02 s,
		/// unlike Unity, where both follow the wall clock.
		/// </summary>
		public const float FrameTime = 0.02f;

		public static void RegisterScene(int index, string name, Action build) { scenes[index] = new KeyValuePair<string, Action>(name, build); }

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		// A prefab: kept out of the scene's loop and look-ups, cloned by Instantiate.
		public static GameObject Asset(GameObject go) { go.asset = true; return go; }

		internal static void LoadLevel(int index) { pendingLevel = index; }
		internal static void LoadLevel(string name)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> s in scenes) if (s.Value.Key == name) pendingLevel = s.Key;
		}

		public static void Load(string scene)
		{
			int index;
			pendingLevel = -1;
			if (int.TryParse(scene, out index)) Load(index);
			else { LoadLevel(scene); if (pendingLevel >= 0) Load(pendingLevel); }
		}

		public static void Load(int index)
		{
			if (!scenes.ContainsKey(index)) { Debug.LogError("Level " + index + " couldn't be loaded"); pendingLevel = -1; return; }
			foreach (GameObject g in objects.ToArray()) Gone(g);
			coroutines.Clear();
			destroys.Clear();
			pendingLevel = -1;
			Application.loadedLevel = index;
			Debug.Log("[scene] " + index + " " + scenes[index].Key);
			levelLoadTime = time;
			building = true;
			try { scenes[index].Value(); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray()) if (!g.awoken && g.activeInHierarchy) ActiveChanged(g);
		}

		public static void Frame()
		{
			frame++;
			time += FrameTime * Time.timeScale;
			realtime += FrameTime;
			Input.BeginFrame();
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Live(false)) if (!b.started) { b.started = true; Message(b, "Start", null); }
			// FixedUpdate runs exactly once per frame and physics steps by the same scaled 0.02 s,
			// unlike Unity, which runs as many fixed steps as fit the elapsed time.
			if (Time.timeScale > 0)
			{
				Broadcast("FixedUpdate");
				Physics.Step(FrameTime * Time.timeScale);
			}
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray()) c.Step();
			Broadcast("LateUpdate");
			foreach (MonoBehaviour b in Live(true)) { GUI.changed = false; GUI.matrix = Matrix4x4.identity; Message(b, "OnGUI", null); }
			GUI.EndFrame();
			Input.EndFrame();
			foreach (KeyValuePair<Object, double> d in destroys.ToArray())
				if (d.Value <= time + 1e-6) { destroys.Remove(d); DestroyNow(d.Key); }
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static List<MonoBehaviour> Live(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
					{
						MonoBehaviour b = c as MonoBehaviour;
						if (b && b.enabled && (b.started || !started)) list.Add(b);
					}
			return list;
		}

		static void Broadcast(string method)
		{
			foreach (MonoBehaviour b in Live(true)) if (b && b.enabled && b.gameObject.activeInHierarchy) Message(b, method, null);
		}

		internal static List<GameObject> Tree(GameObject root)
		{
			List<GameObject> list = new List<GameObject> { root };
			for (int i = 0; i < list.Count; i++)
				foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
			return list;
		}

		internal static void ActiveChanged(GameObject root)
		{
			foreach (GameObject g in Tree(root))
			{
				if (!g.activeInHierarchy) coroutines.RemoveAll(c => c.owner.gameObject == g);
				else if (!g.awoken && !building)
				{
					g.awoken = true;
					foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour) Message(c, "Awake", null);
				}
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		// Calls a script's method of that name, if it has one; a number is converted to the parameter's type.
		internal static bool Message(Component c, string name, object value)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
				args[0] = value is IConvertible && ps[0].ParameterType.IsPrimitive ? Convert.ChangeType(value, ps[0].ParameterType) : value;
			try
			{
				IEnumerator routine = m.Invoke(c, args) as IEnumerator;
				if (routine != null) StartCoroutine((MonoBehaviour)c, routine);
			}
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return true;
		}

		internal static void LogException(Exception e) { Debug.Log(e.GetType().FullName + ": " + e.Message); }

		internal static void Send(List<GameObject> targets, string kind, string method, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject g in targets)
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour && Message(c, method, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError(kind + " " + method + " has no receiver!");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			coroutines.Add(c);
			c.Advance();
			return c;
		}

		internal static void StopCoroutine(Coroutine c) { coroutines.Remove(c); }

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> tree = Tree(original);
			foreach (GameObject g in tree)
			{
				GameObject copy = new GameObject(g == original ? g.name + "(Clone)" : g.name);
				copy.awoken = false;
				copy.tag = g.tag;
				copy.activeSelf = g.activeSelf;
				map[g] = copy;
				map[g.transform] = copy.transform;
				foreach (Component c in g.components)
					if (!(c is Transform))
					{
						Component cc = (Component)Activator.CreateInstance(c.GetType());
						cc.go = copy;
						copy.components.Add(cc);
						map[c] = cc;
					}
			}
			foreach (GameObject g in tree)
			{
				Transform t = ((GameObject)map[g]).transform;
				if (g != original) t.parent = (Transform)map[g.transform.parent];
				t.localPosition = g.transform.localPosition;
				t.localRotation = g.transform.localRotation;
				t.localScale = g.transform.localScale;
				foreach (Component c in g.components)
					if (!(c is Transform))
						for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
							foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							{
								if (f.Name == "started") continue;
								object v = f.GetValue(c);
								Object o = v as Object;
								f.SetValue(map[c], o is not null && map.ContainsKey(o) ? map[o] : v);
							}
			}
			GameObject root = (GameObject)map[original];
			root.transform.position = position;
			root.transform.rotation = rotation;
			ActiveChanged(root);
			return root;
		}

		static void Gone(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			coroutines.RemoveAll(c => c.owner.gameObject == g);
		}

		static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (GameObject g in Tree(go)) Gone(g);
			}
			else if (obj)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
			}
		}
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		object wait;
		double until;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }

		internal void Advance()
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Engine.LogException(e); more = false; }
			if (!more) { Engine.StopCoroutine(this); return; }
			wait = routine.Current;
			frame = Engine.frame;
			WaitForSeconds w = wait as WaitForSeconds;
			if (w != null) until = Engine.time + w.seconds;
		}

		internal void Step()
		{
			if (!owner || !owner.gameObject.activeInHierarchy) { Engine.StopCoroutine(this); return; }
			WWW www = wait as WWW;
			if (wait is WaitForSeconds ? Engine.time + 1e-6 >= until : www != null ? www.isDone : Engine.frame > frame) Advance();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
		public static float timeSinceLevelLoad { get { return (float)(Engine.time - Engine.levelLoadTime); } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, BlackBerryPlayer }

	public static class Application
	{
		/// <summary>
		/// Fixed at LinuxPlayer until the start's platform command sets it; Unity reports the
		/// platform actually running.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 480 until the screen command changes them; Unity reports the real
		/// display size.
		/// </summary>
		public static int width = 800, height = 480;
		public static bool showCursor = true;
	}

	public static class Debug
	{
		/// <summary>
		/// Both print to standard output, the error with an Error: prefix, unlike Unity, which
		/// writes to its console and log.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	// Kept in a file, as an install keeps them; the start or a test may point it at another file.
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, object> prefs;

		public static string file
		{
			get { return path; }
			set { path = value; prefs = null; }
		}

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (path == null) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "PlayerPrefs.txt");
				if (File.Exists(path))
					foreach (string line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t');
						string v = Uri.UnescapeDataString(p[2]);
						prefs[Uri.UnescapeDataString(p[1])] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
					}
				return prefs;
			}
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
				lines.Add(kind + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(v));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, lines);
		}

		static T Get<T>(string key, T otherwise)
		{
			object v;
			return Prefs.TryGetValue(key, out v) && v is T ? (T)v : otherwise;
		}
		/// <summary>
		/// Every set writes the whole table to a tab-separated text file at once, unlike Unity,
		/// which saves on quit or on PlayerPrefs.Save.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }

		/// <summary>
		/// Only the one-argument getters exist; Unity also has overloads taking a default value.
		/// </summary>
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		public static IDictionary<string, object> All { get { return new SortedDictionary<string, object>(Prefs); } }
	}
}
