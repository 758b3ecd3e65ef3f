// Stand-in for the Nc* effect toolkit (FXMaker): effect components that run on a timer from when they are enabled
// or reset (delay, then duration, optionally repeating) and report whether they are still playing; NcAttachPrefab
// spawns its prefab under itself when its delay is over and hands each spawned copy to its delegates.
using System;
using System.Collections.Generic;
using UnityEngine;

public delegate void DelegateEffectScalerAttachPrefab(Transform trans);

public class NcEffectBehaviour : MonoBehaviour
{
	// -1 for a component that does not animate, 1 while it plays, 0 once it is done.
	public virtual int GetAnimationState()
	{
		return -1;
	}
}

public abstract class NcEffectAniBehaviour : NcEffectBehaviour
{
	public float m_fDelayTime = 0f;

	[NonSerialized] protected float m_fElapsed = 0f;

	// Seconds one play lasts after the delay.
	protected abstract float PlayDuration { get; }

	// True when the play loops and never ends.
	protected virtual bool IsLooping { get { return false; } }

	protected virtual void OnEnable()
	{
		m_fElapsed = 0f;
	}

	protected virtual void Update()
	{
		m_fElapsed += Time.deltaTime;
	}

	public virtual void ResetAnimation()
	{
		m_fElapsed = 0f;
	}

	public bool IsEndAnimation()
	{
		return !IsLooping && m_fElapsed >= m_fDelayTime + PlayDuration;
	}

	public override int GetAnimationState()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return -1;
		return IsEndAnimation() ? 0 : 1;
	}
}

public class NcCurveAnimation : NcEffectAniBehaviour
{
	public float m_fDurationTime = 0.6f;

	protected override float PlayDuration { get { return m_fDurationTime; } }
}

public class NcSpriteAnimation : NcEffectAniBehaviour
{
	public int m_nFrameCount = 1;
	public float m_fFps = 20f;
	public bool m_bLoop = false;

	protected override float PlayDuration { get { return GetDurationTime(); } }
	protected override bool IsLooping { get { return m_bLoop; } }

	// Seconds the frames take at the frame rate.
	public float GetDurationTime()
	{
		return m_fFps > 0f ? m_nFrameCount / m_fFps : 0f;
	}
}

public class NcUvAnimation : NcEffectAniBehaviour
{
	// UV units scrolled per second; one pass is one unit.
	public float m_fScrollSpeed = 1f;
	public bool m_bRepeat = true;

	protected override float PlayDuration { get { return m_fScrollSpeed != 0f ? 1f / Mathf.Abs(m_fScrollSpeed) : 0f; } }
	protected override bool IsLooping { get { return m_bRepeat; } }
}

public class NcParticleSystem : NcEffectBehaviour
{
	public bool m_bApplyScaleToPosition = true;

	// True for a Shuriken (ParticleSystem) emitter rather than a legacy one.
	public bool IsShuriken()
	{
		return GetComponent<ParticleSystem>() != null;
	}
}

public class NcAttachPrefab : NcEffectBehaviour
{
	public GameObject m_AttachPrefab;
	public float m_fDelayTime = 0f;
	// Seconds between spawns; 0 spawns once.
	public float m_fRepeatTime = 0f;
	// Spawns in all when repeating; 0 repeats without end.
	public int m_nRepeatCount = 0;
	// Sorting order given to the renderers of each spawned copy.
	public int m_iRendererSortOrder = 0;

	// Both are called with each spawned copy.
	public DelegateEffectScalerAttachPrefab deleEffectScalerNCAttachPrefab_EffectScalerOnly;
	public DelegateEffectScalerAttachPrefab deleEffectScalerNCAttachPrefab_Other;

	[NonSerialized] List<GameObject> m_CreateGameObjects = new List<GameObject>();
	[NonSerialized] float m_fElapsed = 0f;
	[NonSerialized] float m_fNextSpawn = 0f;
	[NonSerialized] int m_nSpawned = 0;

	void OnEnable()
	{
		Restart();
	}

	void Restart()
	{
		m_fElapsed = 0f;
		m_fNextSpawn = m_fDelayTime;
		m_nSpawned = 0;
	}

	bool IsDone
	{
		get
		{
			if (m_AttachPrefab == null)
				return true;
			if (m_fRepeatTime <= 0f)
				return m_nSpawned >= 1;
			return m_nRepeatCount > 0 && m_nSpawned >= m_nRepeatCount;
		}
	}

	void Update()
	{
		m_fElapsed += Time.deltaTime;
		while (!IsDone && m_fElapsed >= m_fNextSpawn)
		{
			Spawn();
			m_fNextSpawn += m_fRepeatTime;
		}
	}

	void Spawn()
	{
		++m_nSpawned;
		GameObject go = (GameObject)Instantiate(m_AttachPrefab);
		Transform t = go.transform;
		t.SetParent(transform, false);
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		go.SetActive(true);
		foreach (Renderer r in go.GetComponentsInChildren<Renderer>(true))
			r.sortingOrder = m_iRendererSortOrder;
		m_CreateGameObjects.Add(go);
		if (deleEffectScalerNCAttachPrefab_EffectScalerOnly != null)
			deleEffectScalerNCAttachPrefab_EffectScalerOnly(t);
		if (deleEffectScalerNCAttachPrefab_Other != null)
			deleEffectScalerNCAttachPrefab_Other(t);
	}

	// The spawned copies that still exist.
	public GameObject[] GetInstanceObjects()
	{
		m_CreateGameObjects.RemoveAll(go => go == null);
		return m_CreateGameObjects.ToArray();
	}

	// Removes the spawned copies and starts over.
	public void ResetPrefab()
	{
		foreach (GameObject go in m_CreateGameObjects)
		{
			if (go != null)
				Destroy(go);
		}
		m_CreateGameObjects.Clear();
		Restart();
	}

	public override int GetAnimationState()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return -1;
		return IsDone ? 0 : 1;
	}
}

// Materials the effects share; cleared between scenes. The stand-in effects make no material copies, so it stays
// empty.
public static class NcMaterialCache
{
	static readonly Dictionary<string, Material> sMaterials = new Dictionary<string, Material>();

	public static void clear()
	{
		sMaterials.Clear();
	}
}
