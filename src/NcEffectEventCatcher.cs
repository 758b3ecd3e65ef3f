/*
 * Plays an effect hierarchy and fires the EndEvent delegates once its longest animation should
 * have finished. PlayEffect sets render queues on attached prefab instances relative to a pivot
 * widget, activates the object, resets every animation beneath it on replays, and schedules
 * OnEvent after fDurationTime. CatchDuration computes that duration lazily as the largest duration
 * plus delay among the sprite and curve animations under lstEffectObject. The duration is also
 * serialized, and a stored nonzero value skips the scan.
 */
using UnityEngine;
using System.Collections.Generic;

public class NcEffectEventCatcher : CachingMonoBehaviour
{
	public List<EventDelegate> EndEvent = new List<EventDelegate>();
	[HideInInspector]
	public bool					bActive;
	public UIWidget				wd_PivotObject;
	[HideInInspector][SerializeField]
	private float				fDurationTime = 0.0f;
	public List<int>			lstRenderQ = new List<int>();
	[HideInInspector] [SerializeField]
	public List<NcAttachPrefab>	lstNcAttachPrefab = new List<NcAttachPrefab>();
	[HideInInspector][SerializeField]
	public List<GameObject>		lstEffectObject = new List<GameObject>();
	private bool				bOncePlay;

	protected override void OnDestroy()
	{
		Util.ListDeleteAll( EndEvent );
		Util.ListDeleteAll( lstNcAttachPrefab );
		Util.ListDeleteAll( lstEffectObject );
		lstRenderQ.Clear();
		
		EndEvent = null;
		wd_PivotObject = null;
		lstRenderQ = null;
		lstNcAttachPrefab = null;
		lstEffectObject = null;

		base.OnDestroy ();
	}

	/// <summary>
	/// Returns lstani's prior entries, then this type's components on trans, then each child's
	/// results depth-first; callers pass empty lists, so the result is every such component in the
	/// subtree.
	/// </summary>
	private List<NcSpriteAnimation> FindAnimationRecursively(Transform trans, List<NcSpriteAnimation> lstani)
	{
		int childCnt = trans.childCount;
		List<NcSpriteAnimation> curlist = new List<NcSpriteAnimation>(lstani);
		trans.GetComponents<NcSpriteAnimation>(lstani);
		
		curlist.AddRange(lstani);
		for(int i = 0; i < childCnt; ++i)
		{
			curlist.AddRange(FindAnimationRecursively(trans.GetChild(i), new List<NcSpriteAnimation>()));
		}
		
		return curlist;
	}

	private List<NcCurveAnimation> FindAnimationRecursively(Transform trans, List<NcCurveAnimation> lstani)
	{
		int childCnt = trans.childCount;
		List<NcCurveAnimation> curlist = new List<NcCurveAnimation>(lstani);
		trans.GetComponents<NcCurveAnimation>(lstani);
		
		curlist.AddRange(lstani);
		for(int i = 0; i < childCnt; ++i)
		{
			curlist.AddRange(FindAnimationRecursively(trans.GetChild(i), new List<NcCurveAnimation>()));
		}
		
		return curlist;
	}

	public void CatchDuration()
	{
		List<NcSpriteAnimation>	lstSpriteAni	= new List<NcSpriteAnimation>();
		List<NcCurveAnimation>	lstCurveAni		= new List<NcCurveAnimation>();

		// Each lstEffectObject entry must be non-null, or reading its transform throws.
		for( int i = 0; i < lstEffectObject.Count; ++i )
		{
			Transform trans = lstEffectObject[i].transform;
			
			List<NcSpriteAnimation>	lstSprite = new List<NcSpriteAnimation>();
			List<NcCurveAnimation>	lstCurve = new List<NcCurveAnimation>();
			
			lstSprite = FindAnimationRecursively(trans, lstSprite);
			lstCurve = FindAnimationRecursively(trans, lstCurve);
			lstSpriteAni.AddRange(lstSprite);
			lstCurveAni.AddRange(lstCurve);
		}

		// fDurationTime keeps the maximum and is never lowered: a sprite animation of 1.2 s with
		// 0.3 s delay gives 1.5, and a curve of 1.0 s with 0.8 s delay then raises it to 1.8.
		for( int i = 0; i < lstSpriteAni.Count; ++i )
		{
			float curDuration = lstSpriteAni[i].GetDurationTime();
			curDuration += lstSpriteAni[i].m_fDelayTime;
			if( curDuration > fDurationTime )
				fDurationTime = curDuration;
		}

		for( int i = 0; i < lstCurveAni.Count; ++i )
		{
			float curDurataion = lstCurveAni[i].m_fDurationTime;
			curDurataion += lstCurveAni[i].m_fDelayTime;
			if( curDurataion > fDurationTime )
				fDurationTime = curDurataion;
		}
	}

	void Awake()
	{
		SetActive( bActive );
	}

	public void PlayEffect()
	{
		SetAttachPrefabRenderQ();
		
		SetActive( true );
		
		// Only replays reset the animations; the first play starts from their initial state.
		if( bOncePlay == true )
			ResetEffect();

		// Cancels a pending OnEvent, so a replay restarts the end timer instead of firing early.
		if( IsInvoking() == true )
			CancelInvoke();

		CheckEvent();

		bOncePlay = true;
	}

	public void OffEffect()
	{
		SetActive( false );
	}

	public bool CheckEffectState()
	{
		return activeSelf;
	}

	public void ResetEffect()
	{
		Transform trans = transform;
		
		List<NcSpriteAnimation>		lstSpriteAni	= new List<NcSpriteAnimation>();
		List<NcCurveAnimation>		lstCurveAni		= new List<NcCurveAnimation>();
		lstSpriteAni	= FindAnimationRecursively(trans, lstSpriteAni);
		lstCurveAni		= FindAnimationRecursively(trans, lstCurveAni);
		
		for( int i = 0; i < lstSpriteAni.Count; ++i )
		{
			lstSpriteAni[i].ResetAnimation();
		}

		for( int i = 0; i < lstCurveAni.Count; ++i )
		{
			lstCurveAni[i].ResetAnimation();
		}
	}

	private void SetAttachPrefabRenderQ()
	{
		// Attach prefabs and offsets are paired by index; extra entries in the longer list are
		// ignored.
		int attachCount = Mathf.Min( lstNcAttachPrefab.Count, lstRenderQ.Count );
		if( attachCount == 0 )
			return;

		int iBasicQ = GetPivotRenderQ();
		for( int i = 0; i < attachCount; ++i )
		{
			// Offsets are relative to the pivot queue: with a pivot queue of 3000 and an offset of
			// 2, the instances get 3002.
			SetAttachPrefabRenderQ( lstNcAttachPrefab[i], iBasicQ + lstRenderQ[i] );
		}
	}

	public void SetAttachPrefabRenderQ( NcAttachPrefab ncAttach, int renderQ )
	{
		if( ncAttach.m_AttachPrefab != null )
		{
			GameObject[]	goInsts = ncAttach.GetInstanceObjects();
			if( goInsts != null )
			{
				foreach( GameObject go in goInsts )
				{
					Util.SetGameObjectMarterialRenderQ( go, renderQ );
				}
			}
		}
	}

	public int GetPivotRenderQ()
	{
		// 3000 is used when there is no pivot, or when neither the pivot nor a UITexture on its
		// object has a draw call yet.
		int nRenderQ = 3000;
		if( wd_PivotObject != null )
		{
			if( wd_PivotObject.drawCall != null )
				nRenderQ = wd_PivotObject.drawCall.renderQueue;
			else
			{
				UITexture texObj = wd_PivotObject.cachedGameObject.GetComponent<UITexture>();
				if( texObj != null && texObj.drawCall != null )
					nRenderQ = texObj.drawCall.renderQueue;
			}
		}
		
		return nRenderQ;
	}

	private void CheckEvent()
	{
		// A zero duration, including one computed for an effect with no animations, triggers a
		// rescan on every play.
		if( fDurationTime == 0.0f )
			CatchDuration();
		Invoke( "OnEvent", fDurationTime );
	}

	private void OnEvent()
	{
		if( EventDelegate.IsValid( EndEvent ) == true )
		{
			EventDelegate.Execute( EndEvent );
		}
	}
	public float GetDuration()
	{
		return fDurationTime;
	}
}
