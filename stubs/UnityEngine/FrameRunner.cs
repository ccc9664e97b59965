// The host's part of the engine stand-in: the scene's objects and their life cycle as Unity runs
// it (Awake, OnEnable, Start, Update, coroutines, invokes, trigger contacts), Instantiate,
// level loading, and the frame runner that the start and the tests drive: frames of game time,
// a touch or a key for one frame, and the app going to the background.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class FrameRunner {

		public const float frameTime = 1f / 30f;
		// Exceptions that the game's code threw; like Unity, the frame logs them and goes on.
		public static readonly List<Exception> exceptions = new List<Exception>();
		internal static event Action onReset;

		class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal string name;
			internal int resumeFrame;
			internal double resumeAt;
		}

		class Invocation {
			internal MonoBehaviour owner;
			internal string name;
			internal double at;
			internal float repeat;
		}

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool loading, inFrame;
		static int pendingLevel = -1;

		// Destroys every object and starts the clock, the input, the saved values and the
		// stand-ins afresh, as a new launch of the app.
		public static void Reset() {
			foreach (GameObject root in roots.ToArray()) {
				Destroy(root);
			}
			routines.Clear();
			invocations.Clear();
			contacts.Clear();
			exceptions.Clear();
			pendingLevel = -1;
			inFrame = loading = false;
			Input.touches.Clear();
			Input.keysDown.Clear();
			Time.Reset();
			Random.Reset();
			PlayerPrefs.Reset();
			Application.isQuitting = false;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			AndroidJavaObject.installedPackages.Clear();
			if (onReset != null) {
				onReset();
			}
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !Application.isQuitting; i--) {
				Frame();
			}
		}

		public static void Touch(Vector2 screenPosition) {
			Input.touches.Add(new Touch { position = screenPosition, phase = TouchPhase.Began });
			Frame();
		}

		public static void Key(KeyCode key) {
			Input.keysDown.Add(key);
			Frame();
		}

		public static void Pause(bool paused) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				Call(behaviour, "OnApplicationPause", paused);
			}
		}

		public static void Frame() {
			inFrame = true;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.frameCount++;
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (!behaviour.started && Alive(behaviour)) {
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Contacts();
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.started && Alive(behaviour)) {
					Call(behaviour, "Update");
				}
			}
			Invokes();
			Routines();
			inFrame = false;
			Input.touches.Clear();
			Input.keysDown.Clear();
			if (pendingLevel >= 0) {
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		// A prefab is an asset: it stays out of the scene and only its copies come alive.
		public static GameObject Prefab(GameObject go) {
			RemoveRoot(go);
			return go;
		}

		// PATH names objects from the scene's root joined by "/"; "name[n]" is the n-th of
		// siblings that share a name.
		public static GameObject Find(string path) {
			List<Transform> level = roots.Select(root => root.transform).ToList();
			Transform found = null;
			foreach (string part in path.Split('/')) {
				string name = part;
				int index = 1;
				int bracket = part.LastIndexOf('[');
				if (bracket > 0 && part.EndsWith("]")) {
					name = part.Substring(0, bracket);
					index = int.Parse(part.Substring(bracket + 1, part.Length - bracket - 2));
				}
				found = level.Where(t => t.name == name).ElementAtOrDefault(index - 1);
				if (found == null) {
					return null;
				}
				level = found.children;
			}
			return found.gameObject;
		}

		public static string PathOf(GameObject go) {
			Transform t = go.transform;
			List<Transform> siblings = t.parentTransform == null ? roots.Select(root => root.transform).ToList() : t.parentTransform.children;
			List<Transform> same = siblings.FindAll(sibling => sibling.name == t.name);
			string part = same.Count > 1 ? t.name + "[" + (same.IndexOf(t) + 1) + "]" : t.name;
			return t.parentTransform == null ? part : PathOf(t.parentTransform.gameObject) + "/" + part;
		}

		// Every object of the scene, depth first in creation order; with activeOnly, those
		// active in the hierarchy.
		public static List<GameObject> SceneObjects(bool activeOnly = false) {
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject root in roots.ToArray()) {
				Collect(root.transform, list, activeOnly);
			}
			return list;
		}

		static void Collect(Transform t, List<GameObject> list, bool activeOnly) {
			if (activeOnly && !t.gameObject.active) {
				return;
			}
			list.Add(t.gameObject);
			foreach (Transform child in t.children.ToArray()) {
				Collect(child, list, activeOnly);
			}
		}

		internal static IEnumerable<Collider> Colliders() {
			foreach (GameObject go in SceneObjects(true)) {
				Collider c = go.GetComponent<Collider>();
				if (c != null && c.enabled) {
					yield return c;
				}
			}
		}

		static List<MonoBehaviour> Behaviours() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects(true)) {
				foreach (Component c in go.components) {
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (!ReferenceEquals(behaviour, null) && behaviour.awoken) {
						list.Add(behaviour);
					}
				}
			}
			return list;
		}

		static bool Alive(MonoBehaviour behaviour) {
			return !behaviour.IsDestroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void AddRoot(GameObject go) {
			if (!go.isRoot) {
				go.isRoot = true;
				roots.Add(go);
			}
		}

		internal static void RemoveRoot(GameObject go) {
			if (go.isRoot) {
				go.isRoot = false;
				roots.RemoveAt(roots.FindIndex(root => ReferenceEquals(root, go)));
			}
		}

		static bool InScene(GameObject go) {
			Transform t = go.transform;
			while (t.parentTransform != null) {
				t = t.parentTransform;
			}
			return t.gameObject.isRoot;
		}

		// Each script that came alive gets OnDestroy, as in Unity.
		static void Destroy(GameObject root) {
			RemoveRoot(root);
			foreach (GameObject go in ObjectsUnder(root)) {
				foreach (Component c in go.components) {
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) {
						Call(c, "OnDestroy");
					}
				}
				go.destroyed = true;
			}
		}

		static List<GameObject> ObjectsUnder(GameObject go) {
			List<GameObject> list = new List<GameObject>();
			Collect(go.transform, list, false);
			return list;
		}

		internal static void LoadLevel(int level) {
			if (inFrame) {
				pendingLevel = level;
			} else {
				Load(level);
			}
		}

		// Destroys what DontDestroyOnLoad doesn't keep, builds the level, then wakes it.
		static void Load(int level) {
			foreach (GameObject root in roots.ToArray()) {
				if (!root.keepOnLoad) {
					Destroy(root);
				}
			}
			loading = true;
			try {
				Application.levels[level]();
			} finally {
				loading = false;
			}
			foreach (GameObject go in SceneObjects(true)) {
				foreach (Component c in go.components.ToArray()) {
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (!ReferenceEquals(behaviour, null) && !behaviour.awoken) {
						Wake(behaviour);
					}
				}
			}
		}

		// An object that comes alive: Awake once, then OnEnable, for each of its scripts.
		internal static void Wake(GameObject go) {
			if (loading || !InScene(go)) {
				return;
			}
			foreach (GameObject child in ObjectsUnder(go)) {
				foreach (Component c in child.components.ToArray()) {
					Wake(c as MonoBehaviour);
				}
			}
		}

		internal static void Wake(MonoBehaviour behaviour) {
			if (ReferenceEquals(behaviour, null) || loading || !InScene(behaviour.gameObject) || !behaviour.gameObject.activeInHierarchy) {
				return;
			}
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			if (behaviour.enabled && behaviour.gameObject.activeInHierarchy) {
				Call(behaviour, "OnEnable");
			}
		}

		// A component starts with the values of an authored one: a public string, list or
		// array left null reads as empty.
		internal static void Author(Component component) {
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				Type type = field.FieldType;
				if (field.GetValue(component) != null || field.IsInitOnly) {
					continue;
				}
				if (type == typeof(string)) {
					field.SetValue(component, string.Empty);
				} else if (type.IsArray) {
					field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
				} else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
					field.SetValue(component, Activator.CreateInstance(type));
				}
			}
		}

		// Copies the whole hierarchy and every component as Unity's serializer does: arrays and
		// lists are new copies, references into the copied hierarchy point to the copies.
		internal static GameObject Instantiate(GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone = Copy(original.transform, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType) {
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (!field.IsDefined(typeof(NonSerializedAttribute), false)) {
								field.SetValue(pair.Value, MapValue(field.GetValue(pair.Key), map));
							}
						}
					}
				}
			}
			clone.name = original.name + "(Clone)";
			Wake(clone);
			return clone;
		}

		static GameObject Copy(Transform from, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(from.name);
			go.tag = from.gameObject.tag;
			go.active = from.gameObject.active;
			map[from.gameObject] = go;
			map[from] = go.transform;
			if (parent != null) {
				RemoveRoot(go);
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			go.transform.localPosition = from.localPosition;
			go.transform.localScale = from.localScale;
			go.transform.localEulerAngles = from.localEulerAngles;
			foreach (Component c in from.gameObject.components) {
				if (!(c is Transform)) {
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(copy);
					map[c] = copy;
				}
			}
			foreach (Transform child in from.children) {
				Copy(child, go.transform, map);
			}
			return go;
		}

		static object MapValue(object value, Dictionary<Object, Object> map) {
			Object o = value as Object;
			Object copy;
			if (!ReferenceEquals(o, null)) {
				return map.TryGetValue(o, out copy) ? copy : o;
			}
			Array array = value as Array;
			if (array != null) {
				Array newArray = (Array)array.Clone();
				for (int i = 0; i < array.Length; i++) {
					newArray.SetValue(MapValue(array.GetValue(i), map), i);
				}
				return newArray;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType) {
				IList newList = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) {
					newList.Add(MapValue(item, map));
				}
				return newList;
			}
			return value;
		}

		// Finds a method by name on the script's class or its bases, private ones too.
		public static MethodInfo FindMethod(Type type, string name, int parameters) {
			MethodInfo found;
			if (!methods.TryGetValue((type, name, parameters), out found)) {
				for (Type t = type; t != null && found == null; t = t.BaseType) {
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
				}
				methods[(type, name, parameters)] = found;
			}
			return found;
		}

		// Sends a message to a script, as a button of the interface does: a public method only.
		public static bool Send(Component target, string name) {
			MethodInfo method = FindMethod(target.GetType(), name, 0);
			return method != null && method.IsPublic && Call(target, name);
		}

		// Calls a message on a script, as Unity does: a method without parameters also takes a
		// message that carries one, and one that returns IEnumerator runs as a coroutine.
		internal static bool Call(Component target, string name, params object[] args) {
			MethodInfo method = FindMethod(target.GetType(), name, args.Length) ?? FindMethod(target.GetType(), name, 0);
			if (method == null) {
				return false;
			}
			try {
				IEnumerator routine = method.Invoke(target, method.GetParameters().Length == 0 ? null : args) as IEnumerator;
				if (routine != null) {
					StartCoroutine((MonoBehaviour)target, routine, null);
				}
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
			return true;
		}

		static void Report(Exception e) {
			Console.Error.WriteLine(e);
			exceptions.Add(e);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name) {
			Routine routine = new Routine { owner = owner, body = body, name = name };
			routines.Add(routine);
			Step(routine);
		}

		static void Step(Routine routine) {
			bool more;
			try {
				more = routine.body.MoveNext();
			} catch (Exception e) {
				Report(e);
				more = false;
			}
			if (!more) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeFrame = Time.frameCount + 1;
			routine.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name) {
			routines.RemoveAll(routine => ReferenceEquals(routine.owner, owner) && (name == null || routine.name == name));
		}

		// Coroutines stop with their object, as in Unity.
		static void Routines() {
			foreach (Routine routine in routines.ToArray()) {
				if (!routines.Contains(routine)) {
					continue;
				}
				if (routine.owner.IsDestroyed || !routine.owner.gameObject.activeInHierarchy) {
					routines.Remove(routine);
				} else if (Time.frameCount >= routine.resumeFrame && Time.now + 1e-5 >= routine.resumeAt) {
					Step(routine);
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string name, float time, float repeat) {
			invocations.Add(new Invocation { owner = owner, name = name, at = Time.now + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string name) {
			invocations.RemoveAll(invocation => ReferenceEquals(invocation.owner, owner) && invocation.name == name);
		}

		static void Invokes() {
			foreach (Invocation invocation in invocations.ToArray()) {
				if (!invocations.Contains(invocation) || Time.now + 1e-5 < invocation.at) {
					continue;
				}
				if (invocation.repeat > 0 && !invocation.owner.IsDestroyed) {
					invocation.at += invocation.repeat;
				} else {
					invocations.Remove(invocation);
				}
				if (!invocation.owner.IsDestroyed) {
					Call(invocation.owner, invocation.name);
				}
			}
		}

		// When two enabled colliders start to overlap and one is a trigger, both objects get
		// OnTriggerEnter with the other's collider.
		static void Contacts() {
			List<Collider> colliders = Colliders().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b)) {
						now.Add((a, b));
						if (!contacts.Contains((a, b)) && !contacts.Contains((b, a))) {
							Touched(a.gameObject, b);
							Touched(b.gameObject, a);
						}
					}
				}
			}
			contacts = now;
		}

		static void Touched(GameObject go, Collider other) {
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour) {
					Call(c, "OnTriggerEnter", other);
				}
			}
		}
	}
}
