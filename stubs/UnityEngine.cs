// Stand-in for the Unity engine (the 4.6-era UnityEngine API that src/ calls), not Unity's code: a plain
// frame loop, messages by name, box physics and an orthographic camera, so that the example host can run
// the game's scenes. Engine is the host's side of it: scenes, frames and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Rect> GuiButtons = new Dictionary<string, Rect>();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
		public static bool Quit, MouseDown, MouseUp;
		internal static string pending;
		static float time;
		static List<Component> waking;
		static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			Objects.ToList().ForEach(o => o.Destroy()); Scenes.Clear(); GuiButtons.Clear(); Keys.Clear(); invokes.Clear(); routines.Clear();
			Physics.contacts.Clear(); PlayerPrefs.prefs.Clear();
			Quit = MouseDown = MouseUp = AudioListener.pause = false;
			pending = null; time = 0; Time.timeScale = AudioListener.volume = 1;
			Social.Active = null;
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, builds the scene, then awakens it.</summary>
		public static void Load(string scene)
		{
			foreach (var o in Objects.Where(o => !o.kept).ToList()) o.Destroy();
			Physics.contacts.Clear(); GuiButtons.Clear();
			waking = new List<Component>();
			Scenes[scene]();
			var woken = waking;
			waking = null;
			woken.ForEach(Wake);
		}

		public static void Frame()
		{
			var resuming = routines.ToList();
			foreach (var b in Live().Where(b => !b.started)) { b.started = true; Send(b, "Start"); }
			Each("FixedUpdate");
			Physics.Step();
			Each("Update");
			foreach (var i in invokes.Where(i => i.due <= time + 0.001f).ToList())
			{
				invokes.Remove(i);
				if (!i.owner.gone) Send(i.owner, i.method);
			}
			foreach (var r in resuming) if (r.owner.gone || !r.routine.MoveNext()) routines.Remove(r);
			Each("LateUpdate");
			Each("OnGUI");
			MouseDown = MouseUp = false;
			Keys.Clear();
			time += Time.deltaTime;
			if (pending != null) { var scene = pending; pending = null; Load(scene); }
		}

		internal static void Added(Component c)
		{
			if (waking != null) waking.Add(c); else Wake(c);
		}

		static void Wake(Component c)
		{
			// Awake goes out even on an inactive object, where Unity waits until the object is
			// first activated; OnEnable still needs it to be live.
			if (!(c is Behaviour b)) return;
			b.awake = true;
			Send(b, "Awake");
			b.Notify("OnEnable");
		}

		internal static void Later(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((owner, routine));
		}

		static List<Behaviour> Live() => Objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();

		static void Each(string message)
		{
			foreach (var b in Live()) if (b.live) Send(b, message);
		}

		internal static void Send(Component c, string message, object arg = null)
		{
			if (!methods.TryGetValue((c.GetType(), message), out var m)) methods[(c.GetType(), message)] = m = Find(c.GetType(), message);
			try { m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}

		static MethodInfo Find(Type type, string name)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (; type != null; type = type.BaseType) if (type.GetMethod(name, flags) is MethodInfo m) return m;
			return null;
		}
	}

	public class Object
	{
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }

		public static void DontDestroyOnLoad(Object target)
		{
			var o = target as GameObject ?? (target as Component)?.gameObject;
			if (o != null) o.kept = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept, destroyed;
		bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Animation animation => GetComponent<Animation>();
		public bool activeSelf => active;

		public void SetActive(bool value)
		{
			if (active == value) return;
			if (!value) Notify("OnDisable");
			active = value;
			if (value) Notify("OnEnable");
		}

		public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

		Component Add(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType)) Add(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		void Notify(string message) => components.OfType<Behaviour>().ToList().ForEach(b => b.Notify(message));

		internal void Destroy()
		{
			Notify("OnDisable");
			destroyed = true;
			Engine.Objects.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		internal bool gone => gameObject == null || gameObject.destroyed;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		internal bool awake, started;
		bool on = true;
		internal bool live => on && !gone && gameObject.activeSelf;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				if (!value) Notify("OnDisable");
				on = value;
				if (value) Notify("OnEnable");
			}
		}

		internal void Notify(string message)
		{
			if (awake && live) Engine.Send(this, message);
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) => Engine.Later(this, methodName, time);
		/// <summary>
		/// Any yielded value resumes the routine on the next frame, whereas Unity follows yield
		/// instructions such as WaitForSeconds.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public void Translate(Vector3 translation) => position += translation;
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static List<Collider> Active() => Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();

		/// <summary>The nearest active collider that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity)
		{
			hit = default;
			foreach (var c in Active())
			{
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i], d = ray.direction[i], low = c.transform.position[i] - c.size[i] / 2, high = low + c.size[i];
					if (Math.Abs(d) < 1e-6f) { if (o < low || o > high) far = -1; continue; }
					near = Math.Max(near, Math.Min((low - o) / d, (high - o) / d));
					far = Math.Min(far, Math.Max((low - o) / d, (high - o) / d));
				}
				if (near <= far) { hit.collider = c; maxDistance = near; }
			}
			return hit.collider != null;
		}

		/// <summary>Gravity, resting on top of what a body falls onto, and OnCollisionEnter when two colliders start to touch.</summary>
		internal static void Step()
		{
			// Bodies only fall and land on the tops of boxes; sideways overlaps are not pushed
			// apart, unlike Unity's physics.
			float dt = Time.deltaTime;
			var all = Active();
			foreach (var c in all.Where(c => c.rigidbody != null && !c.rigidbody.isKinematic))
			{
				var body = c.rigidbody;
				float half = c.size.y / 2, bottom = c.transform.position.y - half;
				body.velocity.y -= 9.81f * dt;
				c.transform.position += body.velocity * dt;
				if (body.velocity.y > 0) continue;
				foreach (var other in all.Where(o => o != c && !o.isTrigger && Overlap(c, o, 0) && Overlap(c, o, 2)))
				{
					float top = other.transform.position.y + other.size.y / 2;
					if (bottom >= top - 0.001f && c.transform.position.y - half < top)
					{
						c.transform.position.y = top + half;
						body.velocity.y = 0;
					}
				}
			}
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in all.Where(c => c.rigidbody != null && !c.isTrigger))
				foreach (var b in all.Where(o => o != a && !o.isTrigger && !now.Contains((o, a))))
				{
					if (!(Overlap(a, b, 0) && Overlap(a, b, 1) && Overlap(a, b, 2))) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b)) || contacts.Contains((b, a))) continue;
					Collide(a, b);
					Collide(b, a);
				}
			contacts = now;
		}

		static bool Overlap(Collider a, Collider b, int axis) =>
			Math.Abs(a.transform.position[axis] - b.transform.position[axis]) <= (a.size[axis] + b.size[axis]) / 2 + 0.001f;

		static void Collide(Collider c, Collider other)
		{
			var collision = new Collision { gameObject = other.gameObject };
			foreach (var b in c.gameObject.components.OfType<Behaviour>().ToList()) if (b.live) Engine.Send(b, "OnCollisionEnter", collision);
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main => Engine.Objects.Where(o => o.activeSelf && o.tag == "MainCamera")
			.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		float unit => orthographicSize * 2 / Screen.height;

		/// <summary>
		/// Casts straight along +z from the camera's x and y, scaled by orthographicSize, ignoring
		/// rotation; Unity builds the ray from the camera's own projection and rotation.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			var c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public void Set(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b + -a) * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator ==(Rect a, Rect b) => a.Equals(b);
		public static bool operator !=(Rect a, Rect b) => !a.Equals(b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => $"({x:0.###}, {y:0.###}, {width:0.###}, {height:0.###})";
	}

	public enum KeyCode { Escape = 27, Mouse0 = 323 }

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// The button argument is ignored, so every button reads as one; Unity reports each mouse
		/// button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => Engine.MouseDown;
		public static bool GetMouseButtonUp(int button) => Engine.MouseUp;
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Mouse0 ? Engine.MouseDown : Engine.Keys.Contains(key);
	}

	public static class GUI
	{
		/// <summary>True in the frame of a tap inside position, whose y counts from the top of the screen.</summary>
		public static bool Button(Rect position, string text)
		{
			// Returns true in the frame the mouse goes down inside the rect, whereas Unity's
			// GUI.Button returns true when a press inside it is released; the rect is also kept by
			// label for the host.
			Engine.GuiButtons[text] = position;
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Engine.MouseDown && x >= position.x && x <= position.x + position.width && y >= position.y && y <= position.y + position.height;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Console.WriteLine("scene " + name); Engine.pending = name; }
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() { Console.WriteLine("quit"); Engine.Quit = true; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Always 0.02 seconds of game time per frame, times timeScale; Unity measures the real
		/// time since the last frame.
		/// </summary>
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static float Abs(float f) => Math.Abs(f);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 600 screen, where Unity reports the display's real size.
		/// </summary>
		public static int width = 800, height = 600, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory and cleared by Engine.Reset, unlike Unity, which stores PlayerPrefs
		/// on the device between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static int GetInt(string key) => prefs.TryGetValue(key, out var value) ? value : 0;
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound " + clip?.name);
		/// <summary>
		/// An empty body, whereas Unity's AudioSource.Pause pauses the clip that is playing.
		/// </summary>
		public void Pause() { }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { public byte[] bytes; }
	public class GUIText : Behaviour { public string text; }
	public class TextMesh : Component { public string text; }
	public class ParticleRenderer : Component { }

	public class ParticleEmitter : Component
	{
		public void Emit(int count) => Console.WriteLine("particles " + name + " " + count);
	}

	public class Animation : Behaviour
	{
		public void Play(string animation) => Console.WriteLine("animation " + animation);
	}

	/// <summary>Downloads its URL (file, http or https) when made: texture holds the bytes, error says why it failed.</summary>
	public class WWW
	{
		public readonly bool isDone = true;
		public readonly string error;
		public readonly Texture2D texture;

		/// <summary>
		/// Blocks until the download ends, so isDone is always true; Unity's WWW downloads in the
		/// background and sets isDone later.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				var bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).Result;
				texture = new Texture2D { name = url, bytes = bytes };
			}
			catch (Exception e) { error = e.Message; }
		}

		public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
	}

	public static class Social
	{
		public static SocialPlatforms.ISocialPlatform Active { get; set; }
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}

	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text; }
	public class Image : Behaviour { public Sprite sprite; }

	public class Button : Behaviour
	{
		public Image image => GetComponent<Image>();
	}
}
