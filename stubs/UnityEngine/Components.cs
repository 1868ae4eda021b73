// Stands in for the Unity engine: components with plain state (rendering, text, animation, audio, camera, 2D physics) and assets.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		internal Material[] mats;
		public Material[] materials { get { if (mats == null) mats = new[] { new Material("Default") }; return mats; } set { mats = value; } }
		// Each renderer has its own copy, as Unity's renderer.material.
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		internal void OwnMaterials() { if (mats != null) mats = Array.ConvertAll(mats, m => m == null ? null : new Material(m)); }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Material : Object {
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; }
		/// <summary>
		/// Draws nothing and always returns true; Unity's SetPass activates the pass for rendering.
		/// </summary>
		public bool SetPass(int pass) { return true; }
		/// <summary>
		/// The property name is ignored and mainTextureOffset is always set, where Unity sets the
		/// offset of the named texture.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class Sprite : Object { }

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>
		/// Does nothing; Unity's Apply uploads the set pixels to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class TextAsset : Object {
		internal byte[] data = new byte[0];
		public byte[] bytes { get { return data; } }
		// UTF-8 without a byte order mark.
		public string text {
			get {
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
	}

	// Keeps the parameters it is given; no states, no clips.
	public class Animator : Behaviour {
		static Dictionary<int, string> names = new Dictionary<int, string>();
		internal Dictionary<string, int> ints = new Dictionary<string, int>();
		public float speed = 1;
		public static int StringToHash(string name) {
			int h = -2128831035;
			foreach (char c in name) h = (h ^ c) * 16777619;
			names[h] = name;
			return h;
		}
		static string Name(int id) { string n; return names.TryGetValue(id, out n) ? n : "#" + id; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		public void SetInteger(int id, int value) { ints[Name(id)] = value; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		bool playing;
		/// <summary>
		/// True from Play until Stop, even past the clip's end; Unity's turns false when a clip
		/// that does not loop finishes.
		/// </summary>
		public bool isPlaying { get { return playing && clip != null; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		/// <summary>
		/// Plays nothing; Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	// Orthographic: world = camera position + (screen - screen centre) * orthographicSize * 2 / Screen.height; z = camera z + screen z.
	public class Camera : Behaviour {
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0.02f);
		public float orthographicSize = 5, depth;
		public static Camera main {
			get {
				foreach (GameObject g in Engine.Live()) {
					Camera c = g.tag == "MainCamera" ? g.GetComponent<Camera>() : null;
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}
		// Set only while a camera renders, which never happens here.
		public static Camera current { get { return null; } }
		float Scale { get { return orthographicSize * 2 / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 s) {
			Vector3 p = transform.position;
			return new Vector3(p.x + (s.x - Screen.width / 2f) * Scale, p.y + (s.y - Screen.height / 2f) * Scale, p.z + s.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) { return Project(transform.position, w); }
		internal Vector3 Project(Vector3 p, Vector3 w) {
			return new Vector3((w.x - p.x) / Scale + Screen.width / 2f, (w.y - p.y) / Scale + Screen.height / 2f, w.z - p.z);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
		internal virtual void Bounds(out Vector2 min, out Vector2 max) { min = max = transform.position; }
	}

	// Unity 4: size and center, 1x1 at the transform by default; scaled by the transforms' scales.
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1), center;
		internal override void Bounds(out Vector2 min, out Vector2 max) {
			Vector3 s = transform.lossyScale;
			Vector2 c = (Vector2)transform.position + new Vector2(center.x * s.x, center.y * s.y), h = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
			min = c - h;
			max = c + h;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		public Vector2 center;
		internal override void Bounds(out Vector2 min, out Vector2 max) {
			Vector3 s = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			Vector2 c = (Vector2)transform.position + new Vector2(center.x * s.x, center.y * s.y);
			min = c - new Vector2(r, r);
			max = c + new Vector2(r, r);
		}
	}

	public enum RigidbodyInterpolation2D { None, Interpolate, Extrapolate }
	public enum RigidbodySleepMode2D { NeverSleep, StartAwake, StartAsleep }
	public enum CollisionDetectionMode2D { None, Continuous }

	// No solver: each frame the velocity moves the transform (no gravity, no drag).
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1, drag, gravityScale = 1;
		public bool fixedAngle, isKinematic;
		public RigidbodyInterpolation2D interpolation;
		public RigidbodySleepMode2D sleepMode = RigidbodySleepMode2D.StartAwake;
		public CollisionDetectionMode2D collisionDetectionMode;
	}

	public class Collision2D {
		public GameObject gameObject;
		public Collider2D collider;
		public Transform transform;
		public Rigidbody2D rigidbody;
		internal Collision2D(GameObject other, Collider2D col) { gameObject = other; collider = col; transform = other.transform; rigidbody = other.rigidbody2D; }
	}

	/// <summary>
	/// Unlike Unity's, it has no point or normal and cannot be tested as a bool; a miss leaves
	/// collider null.
	/// </summary>
	public struct RaycastHit2D {
		public Collider2D collider;
		internal float distance;
	}

	public static class Physics2D {
		// The nearest enabled collider on an active object whose box the ray crosses (a ray starting inside hits at 0);
		// on a tie the one nearer the camera (smaller z) wins.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity) {
			RaycastHit2D best = new RaycastHit2D();
			float bestZ = 0;
			Vector2 d = direction.normalized;
			foreach (GameObject g in Engine.Live())
				foreach (Component k in g.comps) {
					Collider2D c = k as Collider2D;
					if (c == null || !c.enabled) continue;
					Vector2 min, max;
					// Only the collider's axis-aligned box is tested, so a circle is hit at its
					// square's corners, where Unity tests the circle itself; layers play no part.
					c.Bounds(out min, out max);
					float t0 = 0, t1 = distance;
					if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)) continue;
					float z = g.transform.position.z;
					if (best.collider == null || t0 < best.distance || (t0 == best.distance && z < bestZ)) {
						best = new RaycastHit2D { collider = c, distance = t0 };
						bestZ = z;
					}
				}
			return best;
		}
		static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1) {
			if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			t0 = Math.Max(t0, Math.Min(a, b));
			t1 = Math.Min(t1, Math.Max(a, b));
			return t0 <= t1;
		}
	}
}
