// Stand-in for iTween: MoveTo, ScaleTo and ShakePosition add an iTween component to the object that moves,
// scales or shakes it over "time" seconds after "delay", then sends "oncomplete" to the "oncompletetarget"
// (the object itself by default) and removes itself. Arguments come in a Hashtable made with Hash.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeOutCubic,
	}

	enum Kind
	{
		Move,
		Scale,
		Shake,
	}

	[NonSerialized] Kind mKind;
	[NonSerialized] Hashtable mArgs;
	[NonSerialized] float mTime;
	[NonSerialized] float mDelay;
	[NonSerialized] bool mIsLocal;
	[NonSerialized] bool mEaseSet;
	[NonSerialized] EaseType mEase;
	[NonSerialized] bool mStarted;
	[NonSerialized] float mElapsed;
	[NonSerialized] Vector3 mFrom;
	[NonSerialized] Vector3 mTo;
	[NonSerialized] Vector3 mAmount;
	[NonSerialized] System.Random mRandom = new System.Random();

	// A Hashtable of name/value pairs.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Moves to "position", or to "x"/"y"/"z" on those axes, in local space with "islocal".
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Move);
	}

	// Scales to "scale", or to "x"/"y"/"z" on those axes.
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Scale);
	}

	// Shakes by up to "amount" on each axis around where the object was, fading out.
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		Launch(target, args, Kind.Shake);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null)
			return;
		iTween tween = target.AddComponent<iTween>();
		tween.mKind = kind;
		tween.mArgs = args ?? new Hashtable();
		tween.mTime = Float(tween.mArgs, "time", 1f);
		tween.mDelay = Float(tween.mArgs, "delay", 0f);
		tween.mIsLocal = tween.mArgs.Contains("islocal") && Convert.ToBoolean(tween.mArgs["islocal"]);
		if (tween.mArgs.Contains("easetype") || tween.mArgs.Contains("easeType"))
		{
			object e = tween.mArgs.Contains("easetype") ? tween.mArgs["easetype"] : tween.mArgs["easeType"];
			tween.mEaseSet = true;
			tween.mEase = e is EaseType ? (EaseType)e : (EaseType)Enum.Parse(typeof(EaseType), e.ToString());
		}
	}

	static float Float(Hashtable args, string key, float defaultValue)
	{
		return args.Contains(key) ? Convert.ToSingle(args[key]) : defaultValue;
	}

	Vector3 Current
	{
		get
		{
			if (mKind == Kind.Scale)
				return transform.localScale;
			return mIsLocal ? transform.localPosition : transform.position;
		}
		set
		{
			if (mKind == Kind.Scale)
				transform.localScale = value;
			else if (mIsLocal)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Begin()
	{
		mStarted = true;
		mFrom = Current;
		mTo = mFrom;
		if (mKind == Kind.Shake)
		{
			mAmount = mArgs.Contains("amount") ? (Vector3)mArgs["amount"] : Vector3.zero;
			return;
		}
		string whole = mKind == Kind.Scale ? "scale" : "position";
		if (mArgs.Contains(whole))
			mTo = (Vector3)mArgs[whole];
		if (mArgs.Contains("x"))
			mTo.x = Convert.ToSingle(mArgs["x"]);
		if (mArgs.Contains("y"))
			mTo.y = Convert.ToSingle(mArgs["y"]);
		if (mArgs.Contains("z"))
			mTo.z = Convert.ToSingle(mArgs["z"]);
	}

	float Ease(float t)
	{
		if (mEaseSet && mEase == EaseType.easeOutCubic)
		{
			t -= 1f;
			return t * t * t + 1f;
		}
		// iTween's default, easeOutExpo.
		return t >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * t);
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (mDelay > 0f)
		{
			mDelay -= dt;
			if (mDelay > 0f)
				return;
			dt = -mDelay;
			mDelay = 0f;
		}
		if (!mStarted)
			Begin();

		mElapsed += dt;
		float t = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		if (mKind == Kind.Shake)
		{
			if (t >= 1f)
			{
				Current = mFrom;
			}
			else
			{
				float fade = 1f - t;
				Vector3 r = new Vector3(Rand() * mAmount.x, Rand() * mAmount.y, Rand() * mAmount.z);
				Current = mFrom + r * fade;
			}
		}
		else
		{
			Current = mFrom + (mTo - mFrom) * Ease(t);
		}

		if (t >= 1f)
			Complete();
	}

	float Rand()
	{
		return (float)mRandom.NextDouble() * 2f - 1f;
	}

	void Complete()
	{
		enabled = false;
		Destroy(this);
		if (!mArgs.Contains("oncomplete"))
			return;
		string method = mArgs["oncomplete"].ToString();
		GameObject receiver = mArgs.Contains("oncompletetarget") ? mArgs["oncompletetarget"] as GameObject : gameObject;
		if (receiver == null)
			return;
		if (mArgs.Contains("oncompleteparams"))
			receiver.SendMessage(method, mArgs["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		else
			receiver.SendMessage(method, SendMessageOptions.DontRequireReceiver);
	}
}
