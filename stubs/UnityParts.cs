// Stand-in for the Unity engine's components and services (UnityEngine): animation, sound, physics,
// the immediate-mode GUI, input, screen, level loading, saved preferences and resources, with only
// the members that the scripts and the host call. Nothing is drawn or heard: each part keeps what it
// was told so that the host can show it.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public enum WrapMode { Default, Once, Loop }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum AudioRolloffMode { Logarithmic, Linear }
	public enum RigidbodyConstraints { None, FreezeAll }
	public enum KeyCode { None, Escape }
	public enum ScreenOrientation { Unknown, LandscapeLeft }
	public enum RuntimePlatform { Android }

	public class AnimationState {
		public int layer;
		public float speed = 1;
	}

	// Remembers the clip that plays.
	public class Animation : Component {
		public WrapMode wrapMode;
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string clip] {
			get {
				if (!states.ContainsKey(clip)) states[clip] = new AnimationState();
				return states[clip];
			}
		}
		public void Play(string clip) { playing = clip; }
		public void CrossFade(string clip, float fadeLength, PlayMode mode = PlayMode.StopSameLayer) { playing = clip; }
		public void Stop() { playing = null; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		// Each clip played once, by name, since the level loaded.
		public static List<string> played = new List<string>();
		public AudioClip clip;
		public AudioRolloffMode rolloffMode;
		public bool playOnAwake = true, loop;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { played.Add("" + clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { played.Add("" + clip); }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public bool isKinematic;
	}

	// A box of size (scaled by the transform) around the object's position.
	public class Collider : Component {
		public Vector3 size = Vector3.one;
	}

	public struct ContactPoint {
		public Collider thisCollider, otherCollider;
	}

	public class Collision {
		public ContactPoint[] contacts;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	// An orthographic camera looking along +z, orthographicSize world units above and below its centre.
	public class Camera : Component {
		public float orthographicSize = 5;
		public Ray ScreenPointToRay(Vector3 point) {
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 offset = new Vector3((point.x - Screen.width / 2f) * unit, (point.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset, Vector3.forward);
		}
	}

	public static class Physics {
		// The nearest collider ahead of the ray's origin whose box the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject o in GameObject.all) {
				Collider c = o.GetComponent<Collider>();
				if (c == null || !o.activeInHierarchy) continue;
				Vector3 p = o.transform.position, half = Vector3.Scale(c.size, o.transform.lossyScale) * 0.5f;
				if (p.z > ray.origin.z && Math.Abs(ray.origin.x - p.x) <= half.x && Math.Abs(ray.origin.y - p.y) <= half.y
					&& (hit.collider == null || p.z < hit.collider.transform.position.z))
					hit.collider = c;
			}
			return hit.collider != null;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text;
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	// Keeps what was drawn in the last GUI pass; a button is pressed when this frame's tap falls in it.
	public static class GUI {
		public static List<string> drawn = new List<string>();
		public static GUISkin skin;
		public static int depth;
		public static void Label(Rect position, string text) { drawn.Add("label '" + text + "' " + position); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("texture " + image + " " + position); }
		public static bool Button(Rect position, string text) {
			drawn.Add("button '" + text + "' " + position);
			return Input.tapped && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	// Set by the host: the pointer (y counted from the bottom), a tap and a key for this frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static bool tapped;
		public static KeyCode key;
		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }
		public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && code == key; }
	}

	public static class Screen {
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static ScreenOrientation orientation { get; set; }
	}

	public static class Time {
		public static float deltaTime { get { return Engine.step; } }
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(int level) { Engine.pendingLevel = level; }
	}

	// Kept in memory for the run, across level loads.
	public static class PlayerPrefs {
		public static SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return saved.ContainsKey(key) ? (int)saved[key] : defaultValue; }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void Save() { }
	}

	// An asset loads only where a file of that name stands under Resources/ at the project's root.
	public static class Resources {
		static DirectoryInfo root = new DirectoryInfo(AppContext.BaseDirectory);

		public static Object Load(string path, Type type) {
			while (root != null && !Directory.Exists(Path.Combine(root.FullName, "Resources"))) root = root.Parent;
			string folder = Path.Combine(root.FullName, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0) return null;
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			return asset;
		}
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
	}

	public static class Handheld {
		public static void Vibrate() { }
	}

	public static class Debug {
		public static void Log(object message) { }
	}
}
