/*
 * Controls the life of a 3D skill effect. Each frame it counts down fDestroyTime unless paused,
 * and it ends the effect when time runs out, when the named legacy clip stops, or when the caster
 * is dead or inactive. It can also move the effect to follow the target using the skill's offsets,
 * mirrored by facing. Ending runs the callback once, then either destroys and unregisters the
 * object or hands it back to SkillManager. Pause and Resume set playback speed on every animation
 * and particle system below it.
 */
using UnityEngine;
using System;
using System.Collections;

public class Effect3D_Destroy : MonoBehaviour {

	public string strAniClipName;
	private Animation m_Ani;
	
	public float fDestroyTime;
	
	public bool bDestroy = false;
	public deleCallBackFunction deleCallBack;

	public bool bCastEffectUpdateEffect = false;					// 캐스팅 이펙트 업데이트
	public bool bHitEffectUpdateEffect = false;						// 히트 이펙트 업데이트
	public Char_Skill_Object Target = null;							// 타겟
	public Char_Skill_Object Caster = null;							// 시전자
	public Info_Skill.Master_Skill skillInfo = null;

	private bool bPause = false;

	private float charFlip = 1.0f;

	void Awake()
	{
		m_Ani = GetComponent<Animation>();
	}

	// Use this for initialization
	void Start () 
	{
		if( m_Ani != null )
		{
			// The clip plays only if the Animation actually holds it.
			if( m_Ani.GetClip( strAniClipName ) != null )
				m_Ani.Play( strAniClipName );
		}
	}

	public void Init()
	{
	}

	public void SetFlipStart()
	{
		// Facing is captured once. With flip -1, an x offset of 0.5 places the effect at x minus
		// 0.5.
		if( Target != null )
			charFlip = Target.GetChar().GetFlipDirection();
		else
			charFlip = 1.0f;
	}
	
	public void Pause()
	{
		SetSkillObject_Animation( transform, 0 );
		
		bPause = true;
	}
	
	public void Resume()
	{
		SetSkillObject_Animation( transform, 1 );
		
		bPause = false;
	}

	public void SetSkillObject_Animation( Transform trans, float time )
	{
		// Children are handled first, then this transform. Speed 0 freezes and 1 restores normal
		// speed; particles pause for any time of 0 or less.
		for( int i=0;i<trans.childCount;i++)
		{
			SetSkillObject_Animation( trans.GetChild( i ), time );
		}
		
		Animation ani = trans.GetComponent<Animation>();
		if( ani != null )
		{
			System.Collections.IEnumerator animator = ani.GetEnumerator();
			while( animator.MoveNext() )
			{
				AnimationState _state = animator.Current as AnimationState;
				_state.speed = time;
			}
		}

		Animator ani2 = trans.GetComponent<Animator>();
		if( ani2 != null )
		{
			ani2.speed = time;
		}

		ParticleSystem ps = trans.GetComponent<ParticleSystem>();
		if( ps != null )
		{
			if( time > 0.0f )
				ps.Play();
			else
				ps.Pause();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if( !bPause )
			fDestroyTime -= Time.deltaTime;
		
		// An fDestroyTime left at 0 ends the effect on its first Update.
		if( fDestroyTime <= 0 )
		{
			Destroy_Effect();
			return;
		}
		
		if( m_Ani != null && strAniClipName != null && strAniClipName != string.Empty )
		{
			if( m_Ani.IsPlaying( strAniClipName ) == false )
			{
				Destroy_Effect();
			}
		}

		if( Target != null && skillInfo != null )
		{
			// Cast-effect following wins when both flags are set.
			if( bCastEffectUpdateEffect )
			{
				Vector3 p = EffectManager.CalculatePos( Target, skillInfo.eCastEffectPos );
				p = new Vector3( p.x + skillInfo.vCastEffectPos.x * charFlip, p.y + skillInfo.vCastEffectPos.y, p.z + skillInfo.vCastEffectPos.z );
				transform.position = p;
			}
			else if( bHitEffectUpdateEffect )
			{
				Vector3 p = EffectManager.CalculatePos( Target, skillInfo.eHitEffectPos );
				p = new Vector3( p.x + skillInfo.vHitEffectPos.x * charFlip, p.y + skillInfo.vHitEffectPos.y, p.z + skillInfo.vHitEffectPos.z );
				transform.position = p;
			}
		}

		if( Caster != null )
		{
			Char caster = Caster.GetChar();
			if( caster.IsDead() || caster.activeSelf == false )
			{
				Destroy_Effect();
			}
		}
	}

	private void Destroy_Effect()
	{
		this.DelegateCallBackProcess();
		DestroyEnd();
	}
	
	private void DelegateCallBackProcess()
	{
		if( deleCallBack != null )
		{
			// The callback is cleared after it runs, so it fires at most once.
			deleCallBack();
			deleCallBack = null;
		}
	}
	
	private void DestroyEnd()
	{
		GameObject go = gameObject;
		// With bDestroy the object is removed from EffectManager's tracking and destroyed.
		// Otherwise SkillManager is asked to deactivate it.
		if( bDestroy )
		{
			MonoSingleton<EffectManager>.instance.RemoveEffectCheck( go, skillInfo );
			Destroy( go );
		}
		else
		{
			MonoSingleton<SkillManager>.instance.Set_EffectActive( go, null, false, false, true );
		}
	}
}
