// Stand-in for the HOTween plug-in: HOTween.To moves each named field or property of the target
// (float, Vector2, Vector3 or Color) to its end value over the duration on game time, then calls
// OnComplete. A hidden object kept across loads updates the tweens each frame.
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween {

	public class TweenParms {
		internal readonly List<KeyValuePair<string, object>> properties = new List<KeyValuePair<string, object>>();
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string propertyName, object endValue) {
			properties.Add(new KeyValuePair<string, object>(propertyName, endValue));
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback function) {
			onComplete = function;
			return this;
		}
	}

	public class HOTween : MonoBehaviour {

		class Tween {
			internal object target;
			internal float duration, elapsed;
			internal MemberInfo[] members;
			internal object[] from, to;
			internal TweenDelegate.TweenCallback onComplete;
		}

		static HOTween updater;
		readonly List<Tween> tweens = new List<Tween>();

		/// <summary>
		/// This returns nothing, while HOTween.To returns the Tweener it creates.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms) {
			if (updater == null) {
				GameObject go = new GameObject("HOTween");
				DontDestroyOnLoad(go);
				updater = go.AddComponent<HOTween>();
			}
			Tween tween = new Tween { target = target, duration = duration, onComplete = parms.onComplete };
			int count = parms.properties.Count;
			tween.members = new MemberInfo[count];
			tween.from = new object[count];
			tween.to = new object[count];
			for (int i = 0; i < count; i++) {
				MemberInfo member = (MemberInfo)target.GetType().GetProperty(parms.properties[i].Key) ?? target.GetType().GetField(parms.properties[i].Key);
				tween.members[i] = member;
				tween.from[i] = Get(target, member);
				tween.to[i] = parms.properties[i].Value;
			}
			updater.tweens.Add(tween);
		}

		static object Get(object target, MemberInfo member) {
			PropertyInfo property = member as PropertyInfo;
			return property != null ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
		}

		static void Set(object target, MemberInfo member, object value) {
			PropertyInfo property = member as PropertyInfo;
			if (property != null) {
				property.SetValue(target, value);
			} else {
				((FieldInfo)member).SetValue(target, value);
			}
		}

		void Update() {
			foreach (Tween tween in tweens.ToArray()) {
				Component component = tween.target as Component;
				if (component != null && component.gameObject == null) {
					tweens.Remove(tween);
					continue;
				}
				tween.elapsed += Time.deltaTime;
				// Progress here is linear in elapsed time, whereas HOTween applies its default
				// ease (out-quad) unless told otherwise.
				float t = tween.duration <= 0 ? 1f : Mathf.Min(1f, tween.elapsed / tween.duration);
				for (int i = 0; i < tween.members.Length; i++) {
					Set(tween.target, tween.members[i], Interpolation.Lerp(tween.from[i], tween.to[i], t));
				}
				if (t >= 1f) {
					tweens.Remove(tween);
					if (tween.onComplete != null) {
						tween.onComplete();
					}
				}
			}
		}
	}
}

namespace Holoville.HOTween.Core {

	public class TweenDelegate {
		public delegate void TweenCallback();
	}
}

namespace Holoville.HOTween.Plugins {

	// The value between a start and an end value at t in [0, 1].
	public static class Interpolation {
		public static object Lerp(object from, object to, float t) {
			if (from is float) {
				return (float)from + ((float)to - (float)from) * t;
			}
			if (from is Vector2) {
				Vector2 a = (Vector2)from, b = (Vector2)to;
				return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
			}
			if (from is Vector3) {
				Vector3 a = (Vector3)from, b = (Vector3)to;
				return a + (b - a) * t;
			}
			// Any value that is not a float or vector is cast to Color, so types the plug-in can
			// tween, such as int, Rect or Quaternion, throw here.
			Color c = (Color)from, d = (Color)to;
			return new Color(c.r + (d.r - c.r) * t, c.g + (d.g - c.g) * t, c.b + (d.b - c.b) * t, c.a + (d.a - c.a) * t);
		}
	}
}
