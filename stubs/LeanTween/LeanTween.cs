// LeanTween stand-in: not the LeanTween package. LeanTween.value with setEase and setOnComplete,
// as the game's scripts call them: each tween runs on the engine's frame loop, eased, and calls
// its onComplete at the end. A tween ends with its object.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInQuad, easeOutQuad }

public class LTDescr {
	internal GameObject owner;
	internal Action<float> onUpdate;
	internal Action onComplete;
	internal float from, to, time, passed;
	internal LeanTweenType ease;
	public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	// Advances by dt; true once the tween has ended.
	internal bool Advance(float dt) {
		passed = Math.Min(passed + dt, time);
		float t = time > 0f ? passed / time : 1f;
		t = ease == LeanTweenType.easeInQuad ? t * t : ease == LeanTweenType.easeOutQuad ? -t * (t - 2f) : t;
		onUpdate(from + (to - from) * t);
		return passed >= time;
	}
}

public class LeanTween : MonoBehaviour {
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time) {
		if (runner == null) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var d = new LTDescr { owner = gameObject, onUpdate = callOnUpdate, from = from, to = to, time = time };
		runner.tweens.Add(d);
		return d;
	}

	void Update() {
		foreach (var d in tweens.ToArray()) {
			if (d.owner == null) tweens.Remove(d);
			else if (d.Advance(Time.deltaTime)) {
				tweens.Remove(d);
				d.onComplete?.Invoke();
			}
		}
	}
}
