// Stand-in for the Unity player's side of the engine: the scenes and prefabs its host registers, the frame step,
// clicks, the input values the host sets and the texts the game drew in the last frame.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Host {
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> labels = new List<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;
		public static Vector3 mousePosition;
		public static string scene;
		internal static string level;
		internal static int frame;
		internal static Dictionary<GameObject, float> destroyAt = new Dictionary<GameObject, float>();
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		/// <summary>
		/// Takes a GameObject out of the scene and keeps it for Resources.Load and Instantiate; it never runs.
		/// </summary>
		public static void Prefab(GameObject go) {
			objects.Remove(go);
			prefabs[go.name] = go;
		}

		public static void Frame() {
			if (level != null) {
				objects.Clear();
				destroyAt.Clear();
				touching.Clear();
				scene = level;
				level = null;
				scenes[scene]();
				foreach (GameObject go in objects.ToArray())
					go.Send("Awake");
			}
			for (int i = 0; i < objects.Count; i++)
				foreach (Component c in objects[i].components.ToArray())
					if (c is MonoBehaviour script && !script.started) {
						script.started = true;
						script.Send("Start");
					}
			Move();
			Broadcast("Update");
			Broadcast("LateUpdate");
			labels.Clear();
			Broadcast("OnGUI");
			foreach (KeyValuePair<GameObject, float> doomed in new List<KeyValuePair<GameObject, float>>(destroyAt))
				if (doomed.Value <= Time.time) {
					objects.Remove(doomed.Key);
					destroyAt.Remove(doomed.Key);
				}
			frame++;
		}

		/// <summary>
		/// Sends a message to every started script of the scene.
		/// </summary>
		public static void Broadcast(string message, params object[] args) {
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour script && script.started)
						script.Send(message, args);
		}

		/// <summary>
		/// A mouse click at a screen point: OnMouseDown goes to the front-most object with a collider there.
		/// </summary>
		public static void Click(Vector3 screenPoint) {
			mousePosition = screenPoint;
			ObjectAt(Camera.main.ScreenToWorldPoint(screenPoint))?.Send("OnMouseDown");
		}

		internal static GameObject ObjectAt(Vector3 point) {
			return objects.FindLast(go => go.GetComponent<Collider2D>() != null && BoundsOf(go).Contains(point));
		}

		internal static Bounds BoundsOf(GameObject go) {
			Vector3 scale = go.transform.localScale;
			return new Bounds(go.transform.position, new Vector3(Math.Abs(scale.x), Math.Abs(scale.y), Math.Abs(scale.z)));
		}

		/// <summary>
		/// Bodies move by their velocity; objects with colliders whose bounds begin to overlap both get
		/// OnTriggerEnter2D with the other's collider.
		/// </summary>
		static void Move() {
			foreach (GameObject go in objects.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body == null)
					continue;
				Vector3 p = go.transform.position;
				go.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
			}
			List<GameObject> solid = objects.FindAll(go => go.GetComponent<Collider2D>() != null);
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < solid.Count; i++)
				for (int j = i + 1; j < solid.Count; j++) {
					Bounds a = BoundsOf(solid[i]), b = BoundsOf(solid[j]);
					if (Math.Abs(a.center.x - b.center.x) >= (a.size.x + b.size.x) / 2f || Math.Abs(a.center.y - b.center.y) >= (a.size.y + b.size.y) / 2f)
						continue;
					now.Add((solid[i], solid[j]));
					if (touching.Contains((solid[i], solid[j])))
						continue;
					solid[i].Send("OnTriggerEnter2D", solid[j].GetComponent<Collider2D>());
					solid[j].Send("OnTriggerEnter2D", solid[i].GetComponent<Collider2D>());
				}
			touching = now;
		}
	}
}
