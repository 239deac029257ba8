// Stand-in for the Unity engine (UnityEngine), the host that is not rebuilt: objects, components,
// transforms, messages and coroutines, with only the members that the scripts and the host call.
// Engine is the engine's own frame loop, which the host (example/) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		public override string ToString() { return name; }

		// Copies a game object with its components; the copy starts as a new object would.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, and without its children; Unity's Instantiate
			// also takes a component and copies the whole child hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components)
				if (!(c is Transform))
					c.CopyTo(copy);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removal here happens at once, and a destroyed object's children stay in the scene; Unity
		/// destroys after the current frame's update and takes the children with it.
		/// </summary>
		public static void Destroy(Object o) {
			if (o is Component) ((Component)o).gameObject.components.Remove((Component)o);
			else GameObject.all.Remove((GameObject)o);
		}
	}

	public class HideInInspector : Attribute { }

	public class GameObject : Object {
		// The loaded scene, in the order the objects were made.
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform;
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component AddComponent(string type) { return AddComponent(typeof(GameObject).Assembly.GetType(type)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Animation animation { get { return GetComponent<Animation>(); } }

		// Calls every method of that name on the object's components, private ones too.
		public void SendMessage(string method, object value = null) {
			// A message that no component takes is dropped silently here, where Unity by default
			// logs an error.
			foreach (Component c in components.ToArray())
				Engine.Call(c, method, value);
		}

		/// <summary>
		/// Only a plain name is matched here; Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return all.Find(o => o.activeInHierarchy && o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return all.Find(o => o.activeInHierarchy && o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return all.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray(); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal void CopyTo(GameObject owner) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			if (c is MonoBehaviour) ((MonoBehaviour)c).started = false;
			owner.components.Add(c);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}
		public Transform GetChild(int index) { return children[index]; }

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 local = Quaternion.Inverse(parent.rotation) * (value - parent.position), scale = parent.lossyScale;
				localPosition = new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
			}
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(string method) { Engine.StartCoroutine(this, method); }
		public void StopCoroutine(string method) { Engine.coroutines.RemoveAll(r => r.owner == this && r.method == method); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The engine's frame loop: Start once before a behaviour's first Update, then Update, then the
	// coroutines that are due, then OnGUI, for the objects active in the hierarchy; a level load asked
	// for during the frame happens at its end.
	public static class Engine {
		public const float step = 1 / 30f;
		public static Action<int> buildLevel;
		internal static int pendingLevel = -1;
		static int frame;

		internal class Routine { public MonoBehaviour owner; public string method; public IEnumerator body; public float due; }
		internal static List<Routine> coroutines = new List<Routine>();

		public static void Load(int level) {
			GameObject.all.Clear();
			coroutines.Clear();
			AudioSource.played.Clear();
			frame = 0;
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = level;
			pendingLevel = -1;
			buildLevel(level);
		}

		/// <summary>
		/// No Awake, OnEnable, FixedUpdate or LateUpdate is ever called here, unlike Unity.
		/// </summary>
		public static void Frame() {
			Time.timeSinceLevelLoad = ++frame * step;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in GameObject.all.ToArray())
				if (o.activeInHierarchy)
					foreach (Component c in o.components)
						if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "Update", null);
			// Coroutines go on here after their owner is deactivated or destroyed; Unity stops
			// them at that point.
			foreach (Routine r in coroutines.ToArray())
				if (coroutines.Contains(r) && Time.timeSinceLevelLoad >= r.due - 0.0001f) Advance(r);
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in live)
				if (b.started && Runs(b)) Call(b, "OnGUI", null);
			Input.tapped = false;
			Input.key = KeyCode.None;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static bool Runs(MonoBehaviour b) { return b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b); }

		internal static void StartCoroutine(MonoBehaviour owner, string method) {
			Routine r = new Routine { owner = owner, method = method, body = (IEnumerator)Call(owner, method, null) };
			coroutines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r) {
			if (!r.body.MoveNext()) { coroutines.Remove(r); return; }
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.due = Time.timeSinceLevelLoad + (wait == null ? step / 2 : wait.seconds);
		}

		// Calls each method of that name on the target and its base classes, with the value where the
		// method takes one; returns what the last one returned.
		internal static object Call(object target, string method, object value) {
			object result = null;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == method)
						result = m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { value } : null, null);
			return result;
		}
	}
}
