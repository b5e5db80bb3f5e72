// Stand-in for the Unity engine's objects: UnityEngine.Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int lastId;
		readonly int id = ++lastId;
		internal bool destroyed;
		public virtual string name { get; set; }
		public int GetInstanceID() { return id; }

		// Unity's null rule: a destroyed object equals null and is false as a bool.
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object o) {
			if (o is GameObject g) {
				g.Kill();
			} else {
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		public static void DontDestroyOnLoad(Object o) { ((GameObject)o).kept = true; }

		// Copies the object with its children and its components' field values; a reference into the copied
		// hierarchy points at the copy's own part, as in Unity.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component from && !(from is Transform)) {
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
						if (t == typeof(MonoBehaviour)) continue;
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue(from);
							f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object part) ? part : value);
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Clone(GameObject original, Dictionary<Object, Object> map) {
			var types = new List<Type>();
			foreach (Component c in original.components) types.Add(c.GetType());
			var copy = new GameObject(original.name, types.ToArray()) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			map[original] = copy;
			for (int i = 0; i < original.components.Count; i++) map[original.components[i]] = copy.components[i];
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Transform child in original.transform.children) Clone(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }

		// The host's way to build an object: the components named are added in order; a RectTransform takes the
		// Transform's place, as on a UI object.
		public GameObject(string name, params Type[] componentTypes) {
			this.name = name;
			transform = (Transform)Add(Array.IndexOf(componentTypes, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform());
			foreach (Type t in componentTypes) {
				if (!typeof(Transform).IsAssignableFrom(t)) Add((Component)Activator.CreateInstance(t));
			}
			scene.Add(this);
		}

		Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return default;
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public static GameObject FindWithTag(string tag) {
			foreach (GameObject g in scene) {
				if (g.tag == tag && g.activeInHierarchy) return g;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return scene.FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}

		// Calls the named method on every script of the object, with the value when the method takes one.
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour b) b.Call(methodName, value);
			}
		}

		internal void Kill() {
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			scene.Remove(this);
			transform.SetParent(null);
		}

		// Takes the object and its children out of the scene, as an asset that is loaded but not placed.
		internal void Leave() {
			scene.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.Leave();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }

		// Keeps the local position and rotation, so the host places a child relative to its parent.
		public void SetParent(Transform p) {
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
		public Transform GetChild(int index) { return children[index]; }
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool awoken, started, onEnabled;
		readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		internal bool running { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		// Messages are found by name, private ones included, as Unity finds them.
		internal MethodInfo Method(string name) {
			if (!methods.TryGetValue((GetType(), name), out MethodInfo m)) {
				methods[(GetType(), name)] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return m;
		}

		internal object Call(string name, params object[] args) {
			MethodInfo m = Method(name);
			if (m == null) return null;
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		// Runs the coroutine up to its first yield; the player loop resumes it once a frame.
		public void StartCoroutine(string methodName) {
			var routine = (IEnumerator)Call(methodName);
			if (routine.MoveNext()) coroutines.Add(routine);
		}

		internal void StepCoroutines() {
			foreach (IEnumerator routine in coroutines.ToArray()) {
				if (!routine.MoveNext()) coroutines.Remove(routine);
			}
		}

		// Unity's log, which is not the screen: standard error.
		public static void print(object message) { Console.Error.WriteLine(message); }
	}
}
