// Stand-in for the Unity engine (legacy Unity 4 script API): the types and members that src/ uses, doing just
// enough for the game's scripts to run without Unity. Art is a blank 1x1 sprite, the screen and speakers are
// lines of text. The Unity player's side (frames, scenes, clicks, input values) is Host.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SocialPlatforms;

[assembly: InternalsVisibleTo("example")]

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate(Object original) {
			// Only GameObjects can be cloned here; any other Object throws InvalidCastException.
			// Unity, by contrast, also accepts a component and clones its object. Components are
			// copied field by field, so reference fields still point to the original's objects.
			return ((GameObject)original).Clone();
		}

		public static void Destroy(Object obj) {
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			// Destroying a component does nothing here, whereas Unity removes the component. A
			// GameObject leaves the scene at the end of the first frame in which Time.time has
			// reached the scheduled time.
			if (obj is GameObject go)
				Host.destroyAt[go] = Time.time + t;
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public Component AddComponent(Type componentType) {
			return Attach((Component)Activator.CreateInstance(componentType));
		}

		Component Attach(Component c) {
			c.gameObject = this;
			// Unity's serializer creates every public GUIStyle of a script.
			foreach (FieldInfo field in c.GetType().GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(c) == null)
					field.SetValue(c, new GUIStyle());
			components.Add(c);
			return c;
		}

		internal GameObject Clone() {
			GameObject copy = new GameObject(name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in components)
				copy.Attach(c.Copy());
			copy.Send("Awake");
			return copy;
		}

		internal void Send(string message, params object[] args) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour script)
					script.Send(message, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName) {
			gameObject.Send(methodName);
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// Nothing reads this flag, so a disabled script still gets Update and the other
		/// broadcasts. In Unity it would not.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Calls the method of that name whatever its visibility, as Unity does; text arguments are converted to
		/// the parameter types.
		/// </summary>
		internal void Send(string message, params object[] args) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ParameterInfo[] parameters = method?.GetParameters();
			if (method == null || parameters.Length != args.Length)
				return;
			object[] values = new object[args.Length];
			for (int i = 0; i < args.Length; i++)
				values[i] = args[i] is string text ? Convert.ChangeType(text, parameters[i].ParameterType, CultureInfo.InvariantCulture) : args[i];
			try {
				method.Invoke(this, values);
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public Bounds bounds { get { return Host.BoundsOf(gameObject); } }
	}

	public class Collider2D : Component {
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute;
		public float volume = 1f;

		public void Play() {
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip) {
			if (!mute)
				Console.WriteLine("sound: " + clip.name + ", volume " + volume.ToString(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Stop has an empty body. Sounds exist only as printed lines, so there is nothing to stop.
		/// </summary>
		public void Stop() {
		}
	}

	public class Animator : Behaviour {
		internal Dictionary<string, bool> flags;

		public void SetBool(string name, bool value) {
			(flags ??= new Dictionary<string, bool>())[name] = value;
		}

		public bool GetBool(string name) {
			return flags != null && flags.TryGetValue(name, out bool value) && value;
		}
	}

	/// <summary>
	/// Orthographic, centred on the origin and 10 world units tall.
	/// </summary>
	public class Camera {
		public static Camera main = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float unit = 10f / Screen.height;
			return new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			float pixels = Screen.height / 10f;
			return new Vector3(position.x * pixels + Screen.width / 2f, position.y * pixels + Screen.height / 2f, position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ScreenToWorldPoint(position), new Vector3(0f, 0f, 1f));
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Time {
		/// <summary>
		/// Time advances exactly 1/60 s per frame, whatever the real elapsed time. For example,
		/// frame 120 gives 2 seconds.
		/// </summary>
		public static float time { get { return Host.frame / 60f; } }
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Input {
		public static Vector3 acceleration { get { return Host.acceleration; } }
		public static Vector3 mousePosition { get { return Host.mousePosition; } }
		public static int touchCount { get { return Host.touches.Count; } }

		public static Touch GetTouch(int index) {
			return Host.touches[index];
		}

		public static float GetAxis(string axisName) {
			// An axis that has not been set reads 0 here, whereas Unity throws for an axis that is
			// not defined.
			Host.axes.TryGetValue(axisName, out float value);
			return value;
		}
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Ended }

	public record struct Ray(Vector3 origin, Vector3 direction);

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		/// <summary>
		/// Hits the front-most object with a collider under the ray, as a click does.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			GameObject go = Host.ObjectAt(ray.origin);
			// Only the ray's origin point is tested, and the hit can be a 2D collider. Unity's 3D
			// Physics.Raycast never hits 2D colliders.
			hit = new RaycastHit { transform = go?.transform };
			return go != null;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values are held only in memory for the process, unlike Unity, which keeps them on disk
		/// across runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T>(string key, T defaultValue) {
			return values.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		public static int targetFrameRate;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }

		public static void LoadLevel(string name) {
			Host.level = name;
		}

		public static void OpenURL(string url) {
			Console.WriteLine("open URL: " + url);
		}

		public static void CaptureScreenshot(string filename) {
			Console.WriteLine("screenshot: " + filename);
		}
	}

	public static class Resources {
		public static Object Load(string path) {
			Host.prefabs.TryGetValue(path, out GameObject prefab);
			return prefab;
		}
	}

	public static class Random {
		/// <summary>
		/// The fixed seed makes every run draw the same sequence, unlike Unity, whose generator
		/// starts from a varying seed.
		/// </summary>
		static System.Random random = new System.Random(1);

		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class GUI {
		public static void Label(Rect position, string text, GUIStyle style) {
			// Only the text is recorded for the frame; the position and style are ignored.
			Host.labels.Add(text);
		}
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public record struct Rect(float x, float y, float width, float height);

	public record struct Color(float r, float g, float b, float a) {
		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 0.92f, 0.016f, 1f); } }
		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }
	}

	public record struct Vector2(float x, float y) {
		public static Vector2 operator /(Vector2 v, float d) { return new Vector2(v.x / d, v.y / d); }
	}

	public record struct Vector3(float x, float y, float z) {
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public record struct Bounds(Vector3 center, Vector3 size) {
		public bool Contains(Vector3 point) {
			return Math.Abs(point.x - center.x) <= size.x / 2f && Math.Abs(point.y - center.y) <= size.y / 2f && Math.Abs(point.z - center.z) <= size.z / 2f;
		}
	}

	/// <summary>
	/// Forwards to the active platform; with none, every call answers false and nothing is reported.
	/// </summary>
	public static class Social {
		public static ISocialPlatform Active { get; set; }
		public static ILocalUser localUser { get { return Active != null ? Active.localUser : new NoUser(); } }

		public static void ReportScore(long score, string board, Action<bool> callback) {
			if (Active != null)
				Active.ReportScore(score, board, callback);
			else
				callback?.Invoke(false);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if (Active != null)
				Active.ReportProgress(achievementID, progress, callback);
			else
				callback?.Invoke(false);
		}

		public static void ShowLeaderboardUI() { Active?.ShowLeaderboardUI(); }
		public static void ShowAchievementsUI() { Active?.ShowAchievementsUI(); }

		class NoUser : ILocalUser {
			public void Authenticate(Action<bool> callback) { callback(false); }
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowLeaderboardUI();
		void ShowAchievementsUI();
	}
}

namespace UnityEngine.UI {
	public class Toggle : Behaviour {
		public bool isOn;
	}

	public class Slider : Behaviour {
		public float value;
	}

	public class Text : Behaviour {
		public string text;
	}
}
