// Stands in for the tweening library (DG.Tweening): linear tweens and delayed calls, advanced once a frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear }

	public class Tween
	{
		internal Transform target; // null for a delayed call
		internal float duration, elapsed;
		internal bool unscaled, relative, started, killed;
		internal Action begin; // reads the start values on the tween's first frame
		internal Action<float> apply; // puts the value at a fraction 0..1
		internal TweenCallback onComplete;

		// Only linear easing is done.
		public Tween SetEase(Ease ease) { return this; }
		public Tween SetRelative() { relative = true; return this; }
		public Tween OnComplete(TweenCallback callback) { onComplete = callback; return this; }
	}

	public static class DOTween
	{
		static List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.Ticked += Tick;
		}

		internal static Tween Add(Tween t)
		{
			tweens.Add(t);
			return t;
		}

		// The copy makes tweens started during this tick begin on the next one.
		static void Tick()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed) continue;
				if (t.target is not null && t.target == null) { Remove(t); continue; }
				if (!t.started) { t.started = true; t.begin?.Invoke(); }
				t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
				if (t.elapsed < t.duration) t.apply?.Invoke(t.elapsed / t.duration);
				else Finish(t);
			}
		}

		static void Remove(Tween t)
		{
			t.killed = true;
			tweens.Remove(t);
		}

		static void Finish(Tween t)
		{
			Remove(t);
			if (!t.started) { t.started = true; t.begin?.Invoke(); }
			t.apply?.Invoke(1);
			t.onComplete?.Invoke();
		}

		public static void Kill(object target, bool complete)
		{
			foreach (Tween t in tweens.ToArray())
				if (!t.killed && ReferenceEquals(t.target, target))
				{
					if (complete) Finish(t);
					else Remove(t);
				}
		}
	}

	public static class DOVirtual
	{
		// Unscaled by default: the win panel's calls run while the time scale is 0.
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return DOTween.Add(new Tween { duration = delay, unscaled = ignoreTimeScale, onComplete = callback });
		}
	}

	// Snapping is not done (the callers pass false).
	public static class ShortcutExtensions
	{
		public static Tween DOMove(this Transform transform, Vector3 to, float duration, bool snapping)
		{
			Tween tw = DOTween.Add(new Tween { target = transform, duration = duration });
			Vector3 from = Vector3.zero, end = to;
			tw.begin = () => { from = transform.position; end = tw.relative ? from + to : to; };
			tw.apply = p => transform.position = Vector3.Lerp(from, end, p);
			return tw;
		}

		public static Tween DOMoveY(this Transform transform, float to, float duration, bool snapping)
		{
			Tween tw = DOTween.Add(new Tween { target = transform, duration = duration });
			float from = 0, end = to;
			tw.begin = () => { from = transform.position.y; end = tw.relative ? from + to : to; };
			tw.apply = p =>
			{
				Vector3 v = transform.position;
				v.y = from + (end - from) * p;
				transform.position = v;
			};
			return tw;
		}

		// A fading wobble around the scale it had; at the end (p = 1) it is that scale again.
		public static Tween DOShakeScale(this Transform transform, float duration, float strength)
		{
			Tween tw = DOTween.Add(new Tween { target = transform, duration = duration });
			Vector3 from = Vector3.one;
			tw.begin = () => from = transform.localScale;
			tw.apply = p => transform.localScale = from + Vector3.one * (strength * (1 - p) * MathF.Sin(p * 60));
			return tw;
		}
	}
}
