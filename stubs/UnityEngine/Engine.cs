// A plain stand-in of Unity's engine (UnityEngine), not Unity itself: the host part. It runs a scene
// built in code frame by frame, calls the scripts' messages by name, and takes mouse and key input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static float frameTime = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Object> toDestroy = new List<Object>();
		static List<Call> calls = new List<Call>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool pressQueued, releaseQueued, held;
		static List<KeyCode> keysQueued = new List<KeyCode>();
		static GameObject mouseTarget;
		static int frame;

		class Call { public MonoBehaviour owner; public Object victim; public string method; public float at, rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator it; public Coroutine handle = new Coroutine(); public object wait; public float until; public int frame; }

		// Input, as the host gives it: the pointer in screen pixels, the button, a key.
		public static void MouseAt(Vector3 screenPosition) { Input.mousePosition = screenPosition; }
		public static void MousePress() { pressQueued = true; }
		public static void MouseRelease() { releaseQueued = true; }
		public static void KeyPress(KeyCode key) { keysQueued.Add(key); }

		// Clears the scene and the engine's static state.
		public static void Clear() {
			foreach (GameObject g in objects) {
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear(); toDestroy.Clear(); calls.Clear(); routines.Clear(); touching.Clear(); keysQueued.Clear();
			pressQueued = releaseQueued = held = Input.pressed = false;
			mouseTarget = null;
			Input.mousePosition = Vector3.zero;
			Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
			AudioListener.pause = false;
			Application.loadedLevelName = Application.openedURL = null;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Frame();
		}

		public static void Frame() {
			frame++;
			// Every frame lasts exactly frameTime scaled by timeScale, 0.02 s by default, unlike
			// Unity's measured frame times.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;

			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in live)
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) { b.started = true; Send(b, "Start"); }

			Mouse();
			Triggers();

			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Send(b, "Update");

			foreach (Call c in calls.ToArray()) {
				if (c.owner != null && c.owner.destroyed) { calls.Remove(c); continue; }
				if (Time.time < c.at - 1e-5f) continue;
				if (c.rate > 0) c.at += c.rate; else calls.Remove(c);
				if (c.owner != null) Send(c.owner, c.method); else Destroy(c.victim, 0);
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (r.frame == frame || Time.time < r.until - 1e-5f || r.wait is Coroutine c && !c.done) continue;
				Step(r);
			}

			Visibility();

			while (toDestroy.Count > 0) {
				Object[] now = toDestroy.ToArray();
				toDestroy.Clear();
				foreach (Object o in now) DestroyNow(o);
			}
			Input.pressed = false;
			Input.keys.Clear();
		}

		static List<MonoBehaviour> Behaviours() {
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour b && !b.destroyed) list.Add(b);
			return list;
		}

		static IEnumerable<T> Live<T>() where T : Component {
			return objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().ToArray());
		}

		static void Mouse() {
			Input.pressed = pressQueued;
			Input.keys.AddRange(keysQueued);
			keysQueued.Clear();
			if (pressQueued) {
				pressQueued = false;
				held = true;
				mouseTarget = Hit();
				if (mouseTarget != null) SendAll(mouseTarget, "OnMouseDown");
			} else if (held && mouseTarget != null) SendAll(mouseTarget, "OnMouseDrag");
			if (releaseQueued) {
				releaseQueued = held = false;
				if (mouseTarget != null) SendAll(mouseTarget, "OnMouseUp");
				mouseTarget = null;
			}
		}

		// The enabled collider under the pointer nearest the camera (smallest z).
		static GameObject Hit() {
			Camera cam = Camera.main;
			if (cam == null) return null;
			Vector3 w = cam.ScreenToWorldPoint(Input.mousePosition);
			GameObject best = null;
			foreach (Collider2D c in Live<Collider2D>()) {
				Bounds b = c.bounds;
				if (!c.enabled || w.x < b.min.x || w.x > b.max.x || w.y < b.min.y || w.y > b.max.y) continue;
				if (best == null || c.transform.position.z < best.transform.position.z) best = c.gameObject;
			}
			return best;
		}

		static void Triggers() {
			Collider2D[] cols = Live<Collider2D>().Where(c => c.enabled).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < cols.Length; i++)
				for (int j = i + 1; j < cols.Length; j++) {
					Collider2D a = cols[i], b = cols[j];
					if (a.gameObject == b.gameObject || !Overlap(a.bounds, b.bounds)) continue;
					now.Add((a, b));
					// Any two overlapping enabled colliders on different objects count here, with
					// no Rigidbody2D or isTrigger needed as in Unity, and pairs that part get no
					// OnTriggerExit2D, which Unity would send.
					string m = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					SendAll(a.gameObject, m, b);
					SendAll(b.gameObject, m, a);
				}
			touching = now;
		}

		static bool Overlap(Bounds a, Bounds b) {
			return a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y;
		}

		// A renderer whose 1x1 box (times scale) enters or leaves the main camera's view.
		static void Visibility() {
			Camera cam = Camera.main;
			if (cam == null) return;
			Vector3 c = cam.transform.position;
			// Only the main camera's box counts; Unity's OnBecameVisible reacts to any camera, the
			// scene view included, and to the renderer's real bounds.
			var view = new Bounds(new Vector3(c.x, c.y, 0), new Vector3(2 * cam.orthographicSize * cam.aspect, 2 * cam.orthographicSize, 0));
			foreach (Renderer r in Live<Renderer>()) {
				Vector3 s = r.transform.localScale;
				bool vis = r.enabled && Overlap(view, new Bounds(r.transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0)));
				if (vis == r.visible) continue;
				r.visible = vis;
				SendAll(r.gameObject, vis ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}

		internal static void AddCall(MonoBehaviour owner, string method, float time, float rate) {
			calls.Add(new Call { owner = owner, method = method, at = Time.time + time, rate = rate });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it) {
			var r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r) {
			r.frame = frame;
			bool more;
			try { more = r.it.MoveNext(); } catch (Exception e) { Console.WriteLine(e); more = false; }
			if (!more) { routines.Remove(r); r.handle.done = true; return; }
			r.wait = r.it.Current;
			r.until = r.wait is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void Destroy(Object o, float t) {
			if ((object)o == null) return;
			if (t > 0) calls.Add(new Call { victim = o, at = Time.time + t });
			else if (!toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void DestroyNow(Object o) {
			if (o.destroyed) return;
			if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in g.components.ToArray()) DestroyNow(c);
				g.destroyed = true;
				if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
				objects.Remove(g);
			} else if (o is Component c) {
				if (c is MonoBehaviour b && b.awoken) Send(b, "OnDestroy");
				c.destroyed = true;
				if (!(c is Transform)) c.gameObject.components.Remove(c);
			}
		}

		// Messages go to every script on the object, enabled or not, private methods included.
		internal static void SendAll(GameObject g, string method, object arg = null) {
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) Send(b, method, arg);
		}

		static void Send(MonoBehaviour b, string method, object arg = null) {
			int n = arg == null ? 0 : 1;
			var key = (b.GetType(), method, n);
			if (!methods.TryGetValue(key, out MethodInfo m)) {
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == n);
				methods[key] = m;
			}
			if (m == null) return;
			try {
				m.Invoke(b, n == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				// As in Unity, a script's exception is logged and the frame goes on.
				Console.WriteLine(e.InnerException);
			}
		}
	}
}
