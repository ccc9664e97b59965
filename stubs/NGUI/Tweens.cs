// Stand-in for the NGUI plug-in's tweens: each moves its value from "from" to "to" over its
// duration on game time, then stops.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1f;
	float factor;

	public static T Begin<T>(GameObject go, float duration) where T : UITweener, new() {
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		tween.Reset();
		tween.enabled = true;
		return tween;
	}

	public void Reset() {
		factor = 0;
		Sample(0);
	}

	public void Play() {
		enabled = true;
	}

	void Update() {
		// This always advances once and linearly on game time, while NGUI's tweens ignore the time
		// scale by default and can loop or ping-pong.
		factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
		Sample(factor);
		if (factor >= 1f) {
			enabled = false;
		}
	}

	protected abstract void Sample(float t);

	protected static Vector3 Lerp(Vector3 from, Vector3 to, float t) {
		return from + (to - from) * t;
	}
}

public class TweenAlpha : UITweener {
	public float from, to = 1f;

	protected override void Sample(float t) {
		GetComponent<UIWidget>().alpha = from + (to - from) * t;
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to = Vector3.one;

	protected override void Sample(float t) {
		transform.localScale = Lerp(from, to, t);
	}
}

public class TweenRotation : UITweener {
	public Vector3 from, to;

	protected override void Sample(float t) {
		transform.localEulerAngles = Lerp(from, to, t);
	}
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void Sample(float t) {
		transform.localPosition = Lerp(from, to, t);
	}
}
