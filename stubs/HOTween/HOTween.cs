// Replacement for the HOTween tween library: linear tweens of fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween;

public class Tweener {
	internal Func<float, bool> step;
}

public static class HOTween {
	static HOTweenRunner runner;

	public static Tweener To(object target, float duration, string property, object endValue) {
		FieldInfo field = target.GetType().GetField(property);
		object from = field.GetValue(target);
		float elapsed = 0;
		var tweener = new Tweener { step = dt => {
			float k = Math.Min((elapsed += dt) / duration, 1);
			field.SetValue(target, Lerp(from, endValue, k));
			return k >= 1;
		} };
		if (!runner) runner = new GameObject("HOTween").AddComponent<HOTweenRunner>();
		runner.tweens.Add(tweener);
		return tweener;
	}

	static object Lerp(object a, object b, float k) {
		if (a is float f) return f + ((float)b - f) * k;
		object result = Activator.CreateInstance(a.GetType());
		foreach (FieldInfo field in a.GetType().GetFields()) field.SetValue(result, Lerp(field.GetValue(a), field.GetValue(b), k));
		return result;
	}
}

public class HOTweenRunner : MonoBehaviour {
	internal List<Tweener> tweens = new();

	void Update() => tweens.RemoveAll(t => t.step(Time.deltaTime));
}
