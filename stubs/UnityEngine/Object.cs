// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. FrameRunner runs their life cycle as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		[NonSerialized] internal bool destroyed;
		string objectName = string.Empty;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool IsDestroyed { get { return destroyed; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
			bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object ? this == (Object)other : other == null && IsDestroyed;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return name + " (" + GetType().Name + ")";
		}

		public static Object Instantiate(Object original) {
			// The argument is cast to GameObject, so passing a component throws, while Unity
			// clones the component's object and returns the cloned component.
			return FrameRunner.Instantiate((GameObject)original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject clone = FrameRunner.Instantiate((GameObject)original);
			// The rotation argument is ignored here, while Unity applies it to the clone.
			clone.transform.position = position;
			return clone;
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject go in FrameRunner.SceneObjects()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is T) {
							return (T)(Object)c;
						}
					}
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object {

		internal bool active = true;
		internal bool keepOnLoad;
		internal bool isRoot;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			FrameRunner.AddRoot(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				FrameRunner.Wake(this);
			}
		}

		internal void Attach(Component component) {
			component.owner = this;
			components.Add(component);
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			FrameRunner.Author(component);
			FrameRunner.Wake(component as MonoBehaviour);
			return component;
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) {
					received |= FrameRunner.Call(c, methodName, value == null ? new object[0] : new object[] { value });
				}
			}
			if (!received) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {

		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag {
			get { return owner.tag; }
			set { owner.tag = value; }
		}

		public Collider collider { get { return owner.GetComponent<Collider>(); } }

		internal override bool IsDestroyed { get { return owner == null || owner.destroyed; } }

		public T GetComponent<T>() where T : Component {
			return owner.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			owner.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		/// <summary>
		/// This is a plain field, so changing it calls no OnEnable or OnDisable, unlike Unity's
		/// enabled property.
		/// </summary>
		public bool enabled = true;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour {

		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		/// <summary>
		/// This returns void, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			FrameRunner.StartCoroutine(this, routine, null);
		}

		public void StartCoroutine(string methodName) {
			MethodInfo method = FrameRunner.FindMethod(GetType(), methodName, 0);
			FrameRunner.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName) {
			FrameRunner.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines() {
			FrameRunner.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time) {
			FrameRunner.AddInvoke(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			FrameRunner.AddInvoke(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName) {
			FrameRunner.CancelInvoke(this, methodName);
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {

		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Vector3 euler;

		// Setting the parent keeps the world position, as Unity does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) {
					parentTransform.children.Remove(this);
				} else {
					FrameRunner.RemoveRoot(gameObject);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
				} else {
					FrameRunner.AddRoot(gameObject);
				}
				position = world;
			}
		}

		public Vector3 position {
			// World position is the parent's position plus the local position, ignoring the
			// parent's rotation and scale, which Unity applies.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		// Angles read back in [0, 360), as Unity gives them.
		public Vector3 localEulerAngles {
			get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
			set { euler = value; }
		}

		/// <summary>
		/// This is the same as the local angles here, while Unity's eulerAngles includes the
		/// parents' rotation.
		/// </summary>
		public Vector3 eulerAngles {
			get { return localEulerAngles; }
			set { euler = value; }
		}

		static float Wrap(float angle) {
			angle %= 360f;
			return angle < 0 ? angle + 360f : angle;
		}

		public void Translate(Vector3 translation) {
			// This adds straight to localPosition, ignoring the object's rotation and its parent's
			// scale, which Unity's Translate takes into account.
			localPosition += translation;
		}

		public Transform FindChild(string path) {
			Transform current = this;
			foreach (string part in path.Split('/')) {
				current = current.children.Find(child => child.name == part);
				if (current == null) {
					return null;
				}
			}
			return current;
		}
	}
}
