// A plain stand-in of Unity's engine (UnityEngine), not Unity itself: the built-in components and
// assets that the game's scripts call. Nothing is drawn and no sound is made; their state is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// A box: centre at the transform's position, 1x1 times localScale.
	public class Collider2D : Behaviour {
		public Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), 0));
			}
		}
	}

	public class Renderer : Component {
		[NonSerialized] internal bool visible;
		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Sprite : Object {
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		/// <summary>
		/// The pivot argument is dropped; Unity keeps it as the sprite's pivot.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
	}

	public class Texture2D : Object {
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed { get; set; } = 1;
		public void SetInteger(string name, int value) { ints[name] = value; }
		public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
	}

	public class AudioClip : Object {
		public float length { get; set; } = 1;
	}

	public class AudioSource : Behaviour {
		[NonSerialized] bool playing;
		[NonSerialized] float startAt;
		public AudioClip clip { get; set; }
		public bool isPlaying { get { return playing && Time.time >= startAt; } }
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) { playing = true; startAt = Time.time + delay; }
		public void Stop() { playing = false; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			if (clip == null) return;
			var g = new GameObject("One shot audio");
			g.transform.position = position;
			AudioSource a = g.AddComponent<AudioSource>();
			a.clip = clip;
			a.Play();
			Destroy(g, clip.length);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class ParticleSystem : Component {
		public Color startColor { get; set; } = Color.white;
	}

	// Orthographic, size 5, looking at its transform's x and y.
	public class Camera : Behaviour {
		float? fixedAspect;
		public float orthographicSize = 5;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		/// <summary>
		/// Ignores rect: Unity derives the default aspect from the camera's pixel rect, so a banner
		/// rect would change it there but not here.
		/// </summary>
		public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

		/// <summary>
		/// Returns the first enabled camera of any tag; Unity's Camera.main takes only a camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (Camera c in FindObjectsOfType(typeof(Camera))) if (c.enabled) return c;
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 c = transform.position;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}
	}
}
