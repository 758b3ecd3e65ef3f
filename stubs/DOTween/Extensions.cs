// Stand-in for DOTween's settings extensions (ease, loops, delay, speed-based, completion callback) and its
// Transform shortcuts (local move, jump, rotate, scale, shake).
using System;
using UnityEngine;

namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			t.easeSet = true;
			return t;
		}

		// -1 loops forever.
		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			// Values below -1 are stored as given in this stub, while DOTween turns them into -1.
			t.loops = loops == 0 ? 1 : loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			t.delay = delay;
			return t;
		}

		// The duration given when the tween was made becomes a speed in units per second.
		public static T SetSpeedBased<T>(this T t, bool isSpeedBased) where T : Tween
		{
			t.speedBased = isSpeedBased;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		static VectorTweener Make(Transform target, Func<Vector3> getter, Action<Vector3> setter, Vector3 end, float duration)
		{
			VectorTweener t = new VectorTweener();
			t.target = target;
			t.getter = getter;
			t.setter = setter;
			t.end = end;
			t.duration = duration;
			TweenManager.Add(t);
			return t;
		}

		static VectorTweener LocalMove(Transform target, Vector3 end, float duration, bool snapping, int axis)
		{
			VectorTweener t = Make(target, () => target.localPosition, v => target.localPosition = v, end, duration);
			t.snapping = snapping;
			if (axis >= 0)
				t.axes = new bool[] { axis == 0, axis == 1, axis == 2 };
			return t;
		}

		static VectorTweener LocalScale(Transform target, Vector3 end, float duration, int axis)
		{
			VectorTweener t = Make(target, () => target.localScale, v => target.localScale = v, end, duration);
			if (axis >= 0)
				t.axes = new bool[] { axis == 0, axis == 1, axis == 2 };
			return t;
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return LocalMove(target, endValue, duration, snapping, -1);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return LocalMove(target, new Vector3(endValue, 0f, 0f), duration, snapping, 0);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return LocalMove(target, new Vector3(0f, endValue, 0f), duration, snapping, 1);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return LocalScale(target, endValue, duration, -1);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return LocalScale(target, new Vector3(endValue, endValue, endValue), duration, -1);
		}

		public static Tweener DOScaleX(this Transform target, float endValue, float duration)
		{
			return LocalScale(target, new Vector3(endValue, 0f, 0f), duration, 0);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return LocalScale(target, new Vector3(0f, endValue, 0f), duration, 1);
		}

		// Rotates in world space to the given Euler angles.
		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			VectorTweener t = Make(target, () => target.rotation.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration);
			if (mode == RotateMode.Fast)
			{
				t.onStartup = tw =>
				{
					for (int i = 0; i < 3; ++i)
					{
						float delta = ((tw.end[i] - tw.start[i]) % 360f + 540f) % 360f - 180f;
						tw.end[i] = tw.start[i] + delta;
					}
				};
			}
			return t;
		}

		// Moves to endValue in local space while hopping numJumps times jumpPower high (negative dips).
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			if (numJumps < 1)
				numJumps = 1;
			VectorTweener t = LocalMove(target, endValue, duration, snapping, -1);
			t.SetEase(Ease.Linear);
			t.custom = f =>
			{
				float hop = f * numJumps;
				hop -= Mathf.Floor(hop);
				if (f >= 1f)
					hop = 0f;
				Vector3 v = t.start + (t.end - t.start) * f;
				v.y += jumpPower * 4f * hop * (1f - hop);
				return v;
			};
			Sequence s = DOTween.Sequence();
			s.Append(t);
			return s;
		}

		// Shakes the local position around where it was, fading out, and ends there.
		public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false)
		{
			VectorTweener t = Make(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration);
			t.snapping = snapping;
			// The randomness argument is ignored in this stub, so every offset points in a fully
			// random direction. In DOTween it sets how random the shake directions are.
			Shake(t, strength, vibrato, duration);
			return t;
		}

		// Shakes the local rotation around where it was, fading out, and ends there.
		public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90f, int vibrato = 10, float randomness = 90f)
		{
			VectorTweener t = Make(target, () => target.localEulerAngles, v => target.localEulerAngles = v, Vector3.zero, duration);
			// The randomness argument is ignored here too, unlike in DOTween.
			Shake(t, strength, vibrato, duration);
			return t;
		}

		// Offsets of random direction and falling size, vibrato of them a second.
		static void Shake(VectorTweener t, float strength, int vibrato, float duration)
		{
			int steps = Mathf.Max(1, Mathf.RoundToInt(vibrato * duration));
			Vector3[] offsets = new Vector3[steps];
			System.Random rnd = new System.Random();
			for (int i = 0; i < steps; ++i)
			{
				Vector3 dir = new Vector3((float)rnd.NextDouble() * 2f - 1f, (float)rnd.NextDouble() * 2f - 1f, (float)rnd.NextDouble() * 2f - 1f);
				offsets[i] = dir.normalized * strength;
			}
			t.SetEase(Ease.Linear);
			t.onStartup = tw => tw.end = tw.start;
			t.custom = f =>
			{
				if (f >= 1f)
					return t.start;
				int i = Mathf.Min(steps - 1, (int)(f * steps));
				return t.start + offsets[i] * (1f - f);
			};
		}
	}
}
