// Stand-in for DOTween (DG.Tweening): tweens and sequences that change a transform over time, with ease, delay,
// loops, speed-based durations and completion callbacks. They play by themselves from the frame after they are
// made, driven by a hidden "[DOTween]" object's Update, and are killed when complete or when their target is
// destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		OutCubic,
	}

	public enum LoopType
	{
		Restart,
		Yoyo,
	}

	public enum RotateMode
	{
		// The shortest way to the end angles.
		Fast,
		// The end angles as given, whole turns included.
		FastBeyond360,
	}

	public abstract class Tween
	{
		internal UnityEngine.Object target;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType = LoopType.Restart;
		internal Ease ease;
		internal bool easeSet;
		internal bool speedBased;
		internal TweenCallback onComplete;

		internal bool isPlaying = true;
		internal bool isComplete;
		internal bool killed;
		internal bool started;
		internal Sequence parent;

		float mDelayLeft = -1f;
		float mElapsed;

		internal abstract float Duration();
		internal abstract void Startup();
		// Applies the value at t (0..1 of one loop, already eased).
		internal abstract void Apply(float t);
		internal abstract float DefaultEase(float t);

		public void Play()
		{
			if (!killed)
				isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public bool IsPlaying()
		{
			return isPlaying && !isComplete && !killed;
		}

		public void Kill()
		{
			killed = true;
			isPlaying = false;
			TweenManager.Remove(this);
		}

		internal float Eased(float t)
		{
			if (!easeSet)
				return DefaultEase(t);
			switch (ease)
			{
			case Ease.OutCubic:
				t -= 1f;
				return t * t * t + 1f;
			}
			return t;
		}

		// Length of all loops; infinite loops give infinity.
		internal float FullDuration()
		{
			if (loops < 0)
				return float.PositiveInfinity;
			return Duration() * loops;
		}

		// Advances a top-level tween by dt seconds.
		internal void Update(float dt)
		{
			if (killed || !isPlaying || isComplete)
				return;
			if (!ReferenceEquals(target, null) && target == null)
			{
				Kill();
				return;
			}
			if (mDelayLeft < 0f)
				mDelayLeft = delay;
			if (mDelayLeft > 0f)
			{
				mDelayLeft -= dt;
				if (mDelayLeft > 0f)
					return;
				dt = -mDelayLeft;
				mDelayLeft = 0f;
			}
			mElapsed += dt;
			if (Goto(mElapsed))
			{
				isComplete = true;
				isPlaying = false;
				if (onComplete != null)
					onComplete();
				Kill();
			}
		}

		// Shows the tween at elapsed seconds after its delay; true once all loops are over.
		internal bool Goto(float elapsed)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			float d = Duration();
			int loop;
			float t;
			bool done = false;
			if (d <= 0f)
			{
				loop = loops > 0 ? loops - 1 : 0;
				t = 1f;
				done = loops >= 0;
			}
			else
			{
				loop = (int)(elapsed / d);
				t = (elapsed - loop * d) / d;
				if (loops >= 0 && loop >= loops)
				{
					loop = loops - 1;
					t = 1f;
					done = true;
				}
			}
			if (loopType == LoopType.Yoyo && (loop & 1) == 1)
				t = 1f - t;
			Apply(Eased(Mathf.Clamp01(t)));
			return done;
		}
	}

	public abstract class Tweener : Tween
	{
		// Starts from the given value instead of the value the target has when the tween starts.
		public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1f);

		internal override float DefaultEase(float t)
		{
			return -t * (t - 2f);
		}
	}

	// A tween of a Vector3 read and written through delegates; only the axes in the mask change.
	internal class VectorTweener : Tweener
	{
		internal Func<Vector3> getter;
		internal Action<Vector3> setter;
		internal Vector3 start;
		internal Vector3 end;
		internal bool[] axes = { true, true, true };
		internal bool startSet;
		internal bool snapping;
		internal float duration;
		// Turns a 0..1 factor into the value; null lerps from start to end.
		internal Func<float, Vector3> custom;
		// Corrects start and end once the start is known.
		internal Action<VectorTweener> onStartup;

		internal override float Duration()
		{
			return duration;
		}

		internal override void Startup()
		{
			if (!startSet)
				start = getter();
			if (onStartup != null)
				onStartup(this);
			if (speedBased)
			{
				float distance = (end - start).magnitude;
				duration = duration > 0f ? distance / duration : 0f;
			}
		}

		internal override void Apply(float t)
		{
			Vector3 v = custom != null ? custom(t) : start + (end - start) * t;
			Vector3 cur = getter();
			for (int i = 0; i < 3; ++i)
			{
				if (axes[i])
					cur[i] = snapping ? Mathf.Round(v[i]) : v[i];
			}
			setter(cur);
		}

		public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1f)
		{
			if (newStartValue is Vector3)
			{
				start = (Vector3)newStartValue;
			}
			else
			{
				float f = Convert.ToSingle(newStartValue);
				start = getter();
				for (int i = 0; i < 3; ++i)
				{
					if (axes[i])
						start[i] = f;
				}
			}
			startSet = true;
			if (newDuration > 0f)
				duration = newDuration;
			return this;
		}
	}

	public sealed class Sequence : Tween
	{
		class Entry
		{
			public float time;
			public Tween tween;
			public bool completed;
		}

		List<Entry> mEntries = new List<Entry>();
		float mLastStart;

		public Sequence Append(Tween t)
		{
			return Insert(Duration(), t);
		}

		// Starts with the tween added last.
		public Sequence Join(Tween t)
		{
			return Insert(mLastStart, t);
		}

		public Sequence Insert(float atPosition, Tween t)
		{
			if (t == null)
				return this;
			TweenManager.Remove(t);
			t.parent = this;
			Entry e = new Entry();
			e.time = atPosition;
			e.tween = t;
			mEntries.Add(e);
			mLastStart = atPosition;
			if (target == null)
				target = t.target;
			return this;
		}

		internal override float Duration()
		{
			float d = 0f;
			for (int i = 0; i < mEntries.Count; ++i)
			{
				Entry e = mEntries[i];
				float end = e.time + e.tween.delay + e.tween.FullDuration();
				if (end > d)
					d = end;
			}
			return d;
		}

		internal override void Startup()
		{
		}

		internal override float DefaultEase(float t)
		{
			return t;
		}

		// Shows every nested tween that has been reached at this point of the timeline, and runs the completion
		// callback of each one the first time its end is passed in a loop.
		internal override void Apply(float t)
		{
			float position = t * Duration();
			for (int i = 0; i < mEntries.Count; ++i)
			{
				Entry e = mEntries[i];
				float local = position - e.time - e.tween.delay;
				if (local < 0f)
				{
					if (e.tween.started)
						e.tween.Goto(0f);
					e.completed = false;
					continue;
				}
				bool done = e.tween.Goto(local);
				if (done && !e.completed)
				{
					e.completed = true;
					if (e.tween.onComplete != null)
						e.tween.onComplete();
				}
				else if (!done)
				{
					e.completed = false;
				}
			}
		}
	}

	public static class DOTween
	{
		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			TweenManager.Add(s);
			return s;
		}
	}

	// Keeps the top-level tweens and advances them each frame.
	internal static class TweenManager
	{
		static readonly List<Tween> sTweens = new List<Tween>();
		static GameObject sRunner;

		internal static void Add(Tween t)
		{
			if (sRunner == null)
			{
				sRunner = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(sRunner);
				sRunner.AddComponent<DOTweenComponent>();
			}
			sTweens.Add(t);
		}

		internal static void Remove(Tween t)
		{
			sTweens.Remove(t);
		}

		internal static void Update(float dt)
		{
			Tween[] copy = sTweens.ToArray();
			for (int i = 0; i < copy.Length; ++i)
			{
				if (copy[i].parent == null)
					copy[i].Update(dt);
			}
		}
	}

	// The hidden behaviour whose Update drives the tweens.
	internal class DOTweenComponent : MonoBehaviour
	{
		void Update()
		{
			TweenManager.Update(Time.deltaTime);
		}
	}
}
