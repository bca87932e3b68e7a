// Stand-in for the Unity engine (UnityEngine), which can't run here, and for the game's Android
// plugin (through AndroidJavaClass/AndroidJavaObject). Written from the calls that src/ makes, not
// from Unity's code: objects and components, the life cycle, coroutines, levels, a frame loop,
// input typed by the start, PlayerPrefs in a file, and blank textures and screenshots.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The player loop: what Unity's player does between the game's calls.</summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		/// <summary>The levels in build order: a name and the builder that lays out its objects.</summary>
		public static List<KeyValuePair<string, Action>> Levels = new List<KeyValuePair<string, Action>>();
		public static int Exceptions;
		public static bool Quitting;
		public static int FrameCount;
		public static string SaveFolder = "save";
		/// <summary>Raised by Reset, for the stand-ins that keep state.</summary>
		public static event Action Resetting;
		internal static readonly HashSet<KeyCode> KeysHeld = new HashSet<KeyCode>();
		/// <summary>The keys pressed in this frame; GetKeyDown is true for them alone.</summary>
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static int LoadedLevel = -1;
		static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> destroys = new List<Object>();
		static List<Action> later = new List<Action>();
		static int pendingLevel = -1;
		static GameObject mouseTarget;
		static string mouseEvent;

		public static void Log(string line)
		{
			Console.WriteLine(line);
		}

		/// <summary>Runs a call into the game's code; what it throws is printed and counted, as Unity does.</summary>
		public static void Call(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Exceptions++;
				Log("exception: " + e.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>Queues a callback for the next frame, as an SDK answers after the call.</summary>
		public static void Later(Action action)
		{
			later.Add(action);
		}

		/// <summary>Begins afresh: no objects, time 0, the given save folder.</summary>
		public static void Reset(string saveFolder)
		{
			foreach (GameObject go in Objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
			Objects.Clear(); pendingStarts.Clear(); coroutines.Clear(); destroys.Clear(); later.Clear(); KeysHeld.Clear(); KeysDown.Clear();
			pendingLevel = -1; LoadedLevel = -1; FrameCount = 0; Exceptions = 0; Quitting = false; mouseTarget = null;
			SaveFolder = saveFolder;
			Directory.CreateDirectory(saveFolder);
			PlayerPrefs.Load();
			if (Resetting != null) Resetting();
		}

		/// <summary>The first active object of that name, without making one.</summary>
		public static GameObject FindActive(string name)
		{
			return Objects.FirstOrDefault(o => o.name == name && !o.dead && o.activeInHierarchy);
		}

		/// <summary>One frame: starts, SDK answers, mouse, updates, the UI click, coroutines, end of frame, destroys, level load.</summary>
		public static void Frame(Action uiClick = null)
		{
			FrameCount++;
			RunStarts();
			List<Action> due = later;
			later = new List<Action>();
			foreach (Action a in due) Call(a);
			if (mouseTarget != null && !mouseTarget.dead && mouseTarget.activeInHierarchy)
				foreach (MonoBehaviour mb in mouseTarget.Behaviours()) Invoke(mb, mouseEvent, null);
			foreach (GameObject go in Objects.ToList())
				foreach (MonoBehaviour mb in go.Behaviours())
					if (mb.started && !mb.dead && go.activeInHierarchy) Invoke(mb, "Update", null);
			if (uiClick != null) Call(uiClick);
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && (c.wait == null && c.frame < FrameCount || c.wait is WaitForSeconds w && Time.time >= w.until - 1e-6)) c.Step();
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && c.wait is WaitForEndOfFrame) c.Step();
			coroutines.RemoveAll(c => c.done);
			RunDestroys();
			if (pendingLevel >= 0) { int n = pendingLevel; pendingLevel = -1; LoadLevel(n); }
			KeysHeld.Clear(); KeysDown.Clear();
			mouseTarget = null;
		}

		/// <summary>Sets the mouse event that the next frame sends to an object.</summary>
		public static void Mouse(GameObject target, string evt, Vector3 screenPosition)
		{
			mouseTarget = target; mouseEvent = evt; Input.mousePosition = screenPosition;
		}

		/// <summary>Starts what was added before this frame, in the order it was added.</summary>
		static void RunStarts()
		{
			foreach (MonoBehaviour mb in pendingStarts.Where(b => !b.dead && b.gameObject.activeInHierarchy).ToList())
			{
				pendingStarts.Remove(mb);
				mb.started = true;
				Invoke(mb, "Start", null);
			}
		}

		internal static void Added(MonoBehaviour mb)
		{
			pendingStarts.Add(mb);
			// Awake runs even on an inactive object, where Unity waits until the object is first
			// activated.
			Invoke(mb, "Awake", null);
			if (mb.gameObject.activeInHierarchy) Invoke(mb, "OnEnable", null);
		}

		internal static void RequestLoad(int level)
		{
			pendingLevel = level;
		}

		/// <summary>Destroys what isn't kept, builds the level and prints it.</summary>
		public static void LoadLevel(int level)
		{
			foreach (GameObject go in Objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(go);
			LoadedLevel = level;
			Log("level " + level + " " + Levels[level].Key);
			Call(Levels[level].Value);
			RunDestroys();
		}

		internal static void QueueDestroy(Object o)
		{
			destroys.Add(o);
		}

		static void RunDestroys()
		{
			List<Object> due = destroys.ToList();
			destroys.Clear();
			foreach (Object o in due) if (!o.dead) DestroyNow(o);
		}

		internal static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				// OnDisable runs but OnDestroy is never called, unlike Unity.
				foreach (MonoBehaviour mb in go.Behaviours().Reverse()) if (go.activeInHierarchy) Invoke(mb, "OnDisable", null);
				foreach (Component c in go.components) c.dead = true;
				go.dead = true;
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				Objects.Remove(go);
				StopCoroutines(go);
				return;
			}
			if (!(o is Component comp)) { o.dead = true; return; }
			if (comp is MonoBehaviour b && comp.gameObject.activeInHierarchy) Invoke(b, "OnDisable", null);
			comp.dead = true;
			comp.gameObject.components.Remove(comp);
			coroutines.RemoveAll(c => ReferenceEquals(c.owner, comp));
		}

		internal static void StopCoroutines(GameObject go)
		{
			coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Step();
			return c;
		}

		/// <summary>Calls a method by name on a behaviour, with the argument where it takes one; an IEnumerator runs as a coroutine.</summary>
		internal static bool Invoke(MonoBehaviour mb, string method, object arg)
		{
			MethodInfo m = Method(mb.GetType(), method, arg != null);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args;
			try { args = ps.Length == 0 ? new object[0] : new[] { Convert(arg, ps[0].ParameterType) }; }
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
			{
				Debug.LogError("SendMessage " + method + " cannot take " + arg + " on " + mb.gameObject.name);
				return true;
			}
			Call(() =>
			{
				object result = m.Invoke(mb, args);
				if (result is IEnumerator e) StartCoroutine(mb, e);
			});
			return true;
		}

		static MethodInfo Method(Type type, string name, bool hasArg)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length == (hasArg ? 1 : 0) ? 0 : 1).ToArray();
				if (ms.Length > 0) return ms[0];
			}
			return null;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(arg)) return arg;
			// A value of another type, such as the string "3" for an int parameter, is converted
			// here with invariant culture; Unity's SendMessage passes the value as it is.
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal int frame;
		internal bool done;

		internal void Step()
		{
			if (owner.dead || !owner.gameObject.activeInHierarchy) { done = true; return; }
			Engine.Call(() =>
			{
				if (!routine.MoveNext()) { done = true; return; }
				wait = routine.Current;
				frame = Engine.FrameCount;
				if (wait is WaitForSeconds w) w.until = Time.time + w.seconds;
			});
			// Any other yielded value, a yielded Coroutine included, waits one frame; Unity waits
			// for a yielded Coroutine to finish.
			if (!done && wait != null && !(wait is WaitForSeconds) && !(wait is WaitForEndOfFrame)) wait = null;
		}
	}

	public class Object
	{
		string objectName;
		internal bool dead;
		internal bool kept;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj)
		{
			if (!(obj is null)) Engine.QueueDestroy(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child keeps its whole hierarchy through the root, where Unity keeps only root
			// objects and warns for others.
			if (go != null) go.transform.Root().gameObject.kept = true;
		}

		static bool IsNull(Object o)
		{
			return o is null || o.dead;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.gameObject = this;
			components.Add(t);
			Engine.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		internal IEnumerable<MonoBehaviour> Behaviours()
		{
			return components.OfType<MonoBehaviour>().ToList();
		}

		/// <summary>The first active object of that name; null where it exists but is inactive; else a blank one, as the scenes aren't here.</summary>
		public static GameObject Find(string name)
		{
			GameObject found = Engine.FindActive(name);
			if (found != null) return found;
			if (Engine.Objects.Any(o => o.name == name)) return null;
			// Unity returns null when no active object has the name.
			return new GameObject(name);
		}

		public void SetActive(bool value)
		{
			if (value == activeSelf) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was == activeInHierarchy) return;
			foreach (MonoBehaviour mb in Behaviours()) Engine.Invoke(mb, value ? "OnEnable" : "OnDisable", null);
			if (!value) Engine.StopCoroutines(this);
		}

		/// <summary>An existing component, without adding one.</summary>
		public T GetExisting<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault(c => !c.dead);
		}

		/// <summary>A built-in component that the object lacks is added blank; a MonoBehaviour comes back only if present.</summary>
		public T GetComponent<T>() where T : Component
		{
			T c = GetExisting<T>();
			// Unity returns null for any missing component; here a missing Renderer, AudioSource
			// or other built-in one is added blank.
			if (c == null && !typeof(MonoBehaviour).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract) return AddComponent<T>();
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(c => r.type.IsInstanceOfType(c))) AddComponent(r.type);
			Component comp = (Component)Activator.CreateInstance(type, true);
			comp.gameObject = this;
			components.Add(comp);
			if (comp is MonoBehaviour mb) Engine.Added(mb);
			return comp;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>Calls the method on every MonoBehaviour that has it; none prints an error line.</summary>
		public void SendMessage(string methodName, object value)
		{
			if (!SendMessageIfAny(methodName, value)) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal bool SendMessageIfAny(string methodName, object value)
		{
			bool any = false;
			foreach (MonoBehaviour mb in Behaviours()) any |= Engine.Invoke(mb, methodName, value);
			return any;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>The z rotation in degrees, the only one the game turns.</summary>
		public float rotationZ;

		public Vector3 position
		{
			// Only positions add up: a parent's rotation and scale don't move a child, unlike
			// Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Only the z angle turns and the x and y of the argument are dropped, where Unity rotates
		/// about all three axes.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { rotationZ += eulerAngles.z; }
		public void Translate(Vector3 translation) { position = position + translation; }
		internal Transform Root() { return parentTransform == null ? this : parentTransform.Root(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		public Material[] materials = { new Material() };
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class BoxCollider : Component
	{
	}

	/// <summary>The orthographic main camera: 100 pixels to a world unit, the screen's centre at world (0, 0).</summary>
	public class Camera
	{
		public static readonly Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3((p.x - Screen.width / 2f) / 100f, (p.y - Screen.height / 2f) / 100f, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3(p.x * 100f + Screen.width / 2f, p.y * 100f + Screen.height / 2f, p.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y) : this(x, y, 0) { }
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 1/60 second, where Unity measures each frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return Engine.FrameCount / 60f; } }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool GetKey(KeyCode key) { return Engine.KeysHeld.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// Always 480 by 800, where Unity reports the device's screen.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
		public static bool showCursor = true;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static int loadedLevel { get { return Engine.LoadedLevel; } }
		public static string loadedLevelName { get { return Engine.LoadedLevel < 0 ? "" : Engine.Levels[Engine.LoadedLevel].Key; } }
		public static string persistentDataPath { get { return Path.GetFullPath(Engine.SaveFolder); } }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static void OpenURL(string url) { Engine.Log("url: " + url); }
		public static void Quit() { Engine.Quitting = true; }

		/// <summary>Writes a blank PNG of the screen's size: no renderer is rebuilt.</summary>
		public static void CaptureScreenshot(string fileName)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, fileName), new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false).EncodeToPNG());
		}
	}

	/// <summary>Kept in SAVE/PlayerPrefs.txt, one key=value line each, written on every set.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string File { get { return Path.Combine(Engine.SaveFolder, "PlayerPrefs.txt"); } }

		internal static void Load()
		{
			values.Clear();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
			}
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			System.IO.File.WriteAllLines(File, values.Select(kv => kv.Key + "=" + kv.Value));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			// A value stored with SetString reads back as an int when it parses, where Unity keeps
			// ints and strings apart and gives the default.
			return values.TryGetValue(key, out string s) && int.TryParse(s, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		/// <summary>
		/// Line breaks become spaces so each pair stays on one line of the file; Unity keeps the
		/// string as given.
		/// </summary>
		public static void SetString(string key, string value) { Set(key, value.Replace("\n", " ")); }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Log("error: " + message); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		internal float until;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame
	{
	}

	public enum TextureFormat { RGB24 }

	/// <summary>A blank texture: nothing is rendered here, so reading the screen gives black pixels.</summary>
	public class Texture2D : Object
	{
		readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }

		/// <summary>A valid PNG of the texture's size: 8-bit RGB rows, each with filter 0, deflated.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			MemoryStream data = new MemoryStream();
			using (ZLibStream z = new ZLibStream(data, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			Chunk(png, "IDAT", data.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] BigEndian(int v)
		{
			return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
		}

		static void Chunk(Stream s, string type, byte[] body)
		{
			byte[] typed = System.Text.Encoding.ASCII.GetBytes(type).Concat(body).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in typed)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			s.Write(BigEndian(body.Length), 0, 4);
			s.Write(typed, 0, typed.Length);
			s.Write(BigEndian((int)~crc), 0, 4);
		}
	}

	public static class WWW
	{
		/// <summary>Form encoding: spaces as +.</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}

	/// <summary>Keeps its fields, so the Facebook stand-in can say what was posted.</summary>
	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public readonly Dictionary<string, KeyValuePair<string, byte[]>> files = new Dictionary<string, KeyValuePair<string, byte[]>>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files[fieldName] = new KeyValuePair<string, byte[]>(fileName, contents); }
	}

	/// <summary>The game's Android plugin: each call is printed; its answers are typed with the start's send.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args)
		{
			Engine.Log("android: " + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
		/// <summary>
		/// Whatever T is asked for, the answer is a new AndroidJavaObject of the same class name,
		/// so a cast to any other type throws; Unity returns the Java call's result.
		/// </summary>
		public T CallStatic<T>(string methodName, params object[] args) { return (T)(object)new AndroidJavaObject(className); }
		public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(className); }
	}
}
