// Stand-in for Unity's input, camera and physics: touches and keys that FrameRunner feeds for a
// frame, an orthographic camera that maps the screen to the world and back, box colliders, the
// raycast that finds the nearest one under a point, and trigger contacts.
using System.Collections.Generic;

namespace UnityEngine {

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static readonly List<KeyCode> keysDown = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key) {
			return keysDown.Contains(key);
		}

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index) {
			return touches[index];
		}
	}

	public struct Ray {
		public Vector3 origin;

		public Ray(Vector3 origin) {
			this.origin = origin;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	// An orthographic camera looking along +z at a screen of 960 by 640 pixels.
	public class Camera : Behaviour {
		public const float pixelWidth = 960, pixelHeight = 640;
		public float orthographicSize = 1.6f;

		float Unit { get { return 2 * orthographicSize / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 center = transform.position;
			return new Ray(new Vector3(center.x + (position.x - pixelWidth / 2) * Unit, center.y + (position.y - pixelHeight / 2) * Unit, center.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 center = transform.position;
			return new Vector3((position.x - center.x) / Unit + pixelWidth / 2, (position.y - center.y) / Unit + pixelHeight / 2, position.z - center.z);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Contains(float x, float y) {
			Vector3 c = transform.position + center;
			return System.Math.Abs(x - c.x) <= size.x / 2 && System.Math.Abs(y - c.y) <= size.y / 2;
		}

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position + center, b = other.transform.position + other.center;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class Collider2D : Component {
	}

	public static class Physics {
		// The nearest enabled collider of an active object under the ray's point.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (Collider c in FrameRunner.Colliders()) {
				if (c.Contains(ray.origin.x, ray.origin.y) && (hit.collider == null || c.transform.position.z < hit.transform.position.z)) {
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}
}
