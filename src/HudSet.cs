/*
 * Groups one health bar, two damage-text components and an optional tooltip and battle-cry marker
 * on a GameObject that tracks one character's screen position. HudSetReusableMgr pools these sets:
 * Get binds a set to a character through Use, and Unuse clears the links and deactivates it. A set
 * returns itself to the pool through HudMgr when its character reference is gone or its health bar
 * reports reaching zero. The tooltip and marker are borrowed from HudMgr pools on demand, and the
 * marker is handed back when the set deactivates.
 */
using UnityEngine;

public class HudSet : CachingMonoBehaviour
{
	private Hud_HpBar _hpBar;
	private Hud_SkillTooltip _skillTooltip;
	private DamageText _damageText;
	private DamageText _immuneMissText;
	private Hud_BattleCryTargetState _battleCryState;
	
	/// <summary>
	/// The character whose UI position is recomputed every frame; null on an active set makes
	/// Update return the set to the pool.
	/// </summary>
	private ICharObj _followCharObj;
	
	/////////////////////////////////////////////////////

	public static HudSet Create(GameObject goParent, GameObject prefabHpBar)
	{
		HudSet set = null;
		GameObject go = NGUITools.AddChild(goParent);
		go.name = "HudSet";
		set = go.AddComponent<HudSet>();
		set.init(prefabHpBar);
		// New sets stay inactive until the pool hands them out through Use.
		go.SetActive(false);
		return set;
	}
	
	private void init(GameObject prefabHpBar)
	{
		_hpBar = HudInstT<Hud_HpBar>.CreateInst(cachingGO, prefabHpBar);
		
		// Two separate DamageText components: the first carries damage, heal, MP, state,
		// battle-end, gold and ability text, and the second only miss text.
		_damageText = cachingGO.AddComponent<DamageText>();
		_immuneMissText = cachingGO.AddComponent<DamageText>();
	}
	
	protected override void OnDestroy() 
	{
		_followCharObj = null;
		
		_hpBar = null;
		_damageText = null;
		_immuneMissText = null;
		_skillTooltip = null;
		_battleCryState = null;
		
		base.OnDestroy();
	}
	
	
	/// <summary>
	/// Deactivating first returns any borrowed tooltip and battle-cry marker to HudMgr's pools.
	/// </summary>
	public override void SetActive(bool bActive)
	{
		if( bActive == false )
		{
			skillTooltipUnget();
			battleCryStateUnget();
		}
		base.SetActive(bActive);
	}
	
	public void OnHudMgrHide()
	{
		if( _hpBar != null )
			_hpBar.OnHudMgrHide();
	}
	
	public void Use(ICharObj charObj)
	{
		SetActive(true);
		
		_followCharObj = charObj;
		// Places the set at the character right away instead of waiting for the next Update.
		_followCharObj.CalcPosUI(cachingTR);
		
		if( _hpBar != null )
		{
			// When the health bar finishes counting down to zero, onDecToZeroDone sends this set
			// back to the pool.
			_hpBar.LinkToChar(charObj, onDecToZeroDone);
		}
		if( _damageText != null )
		{
			_damageText.LinkToChar( charObj );
		}
		if( _immuneMissText != null )
		{
			_immuneMissText.LinkToChar( charObj );
		}
	}
	
	private void onDecToZeroDone()
	{
		HudMgr.UngetHudSet(this);
	}

	public void Unuse()
	{
		_followCharObj = null;
		_skillTooltip = null;
		
		if( _damageText != null )
		{
			_damageText.Clear();
		}
		
		if( _immuneMissText != null )
		{
			_immuneMissText.Clear();
		}

		battleCryStateUnget();

		SetActive(false);
	}
	
	/// <summary>
	/// Runs only while the set is active; once the character is gone, the set goes back through
	/// HudMgr, which calls Unuse.
	/// </summary>
	private void Update()
	{
		if( _followCharObj == null )
		{
			HudMgr.UngetHudSet( this );
			return;
		}
		
		_followCharObj.CalcPosUI(cachingTR);
	}

	public void OnCineBattleCryEfxFinish() // called by : CineBattleCryEfxMgr
	{
		//시전 영상 플레이가 되는 스킬은 연출 영상이 끝난 다음 툴팁 등장
		ShowSkillTooltip();
	}
	
	public void OnSkillPauseFinish() // called by : cinemachine - TimeScalor
	{
		//시전 연출영상이 없는 스킬은 스킬 시전공이 끝나는 즉시 시전 스킬 툴팁 등장
		ShowSkillTooltip();
	}

	private void ShowSkillTooltip()
	{
		if( _skillTooltip != null )
			_skillTooltip.ShowSkillTooltip();
	}
	
	///////////////////////////////////////////////////
	
	public void ShowHpBar(bool bShow)
	{
		if( _hpBar != null )
		{
			_hpBar.SetActive(bShow);
		}
	}
	
	public void SetHPRatio( float ratio )
	{
		if( _hpBar != null )
		{
			_hpBar.SetHPRatio(ratio);
		}
	}

	public void HideSheild()
	{
		if (_hpBar != null)
		{
			_hpBar.HideSheild();
		}
	}

	public void SetSheildValue( float ratio )
	{
		if( _hpBar != null )
		{
			_hpBar.SetSheildValue(ratio);
		}
	}
	
	public void SetDebugText(string str)
	{
		if( _hpBar != null )
			_hpBar.SetDebugLabel(str);
	}
	
	///////////////////////////////////////////////////

	public void SetBattleCryTarget( Info_Skill.Master_Skill skillData, int nSkillType ) 
	{
		if( skillData != null )
		{
			if( _battleCryState == null ) // Engine.DestroyOf에 의해 파괴 되므로 체크하고 새로 생성
			{
				_battleCryState = HudMgr.GetBattleCryTargetState();
			}
			if( _battleCryState != null )
			{
				_battleCryState.SetBattleCryTarget( cachingTR, skillData, nSkillType );
			}
		}
		else
		{
			battleCryStateUnget();
		}
	}

	/// <summary>
	/// True while a battle-cry marker is borrowed from HudMgr.
	/// </summary>
	public bool IsBattleCryTarget()
	{
		return _battleCryState != null;
	}
	
	private void battleCryStateUnget()
	{
		if( _battleCryState != null )
		{
			HudMgr.UngetBattleCryTargetState( _battleCryState );
			_battleCryState = null;
		}
	}

	///////////////////////////////////////////////////

	public void SetRecoveryHPText( int iHP )
	{
		if( _damageText != null )
		{
			_damageText.SetRecoveryHPText( iHP );
		}
	}

	public void AddDamageText( int damage )
	{
		if( _damageText != null )
		{
			_damageText.AddDamageText( damage );
		}
	}

	public void DelDamageText( int damage )
	{
		if( _damageText != null )
		{
			_damageText.DelDamageText( damage );
		}
	}
	
	public void SetDamageText( int damage, bool bCritical )
	{
		if( _damageText != null )
		{
			_damageText.SetDamageText( damage, bCritical );
		}
	}

	public void SetHealText( int iHP )
	{
		if( _damageText != null )
		{
			_damageText.SetHealText( iHP );
		}		
	}
	
	public void SetVariationMPText( int iMP )
	{
		if( _damageText != null )
		{
			_damageText.SetVariationMPText( iMP );
		}
	}

	public void SetMissText(string text, bool bPlayer )
	{
		if( _immuneMissText != null )
		{
			_immuneMissText.SetDamageMissText( text, bPlayer );
		}
	}

	public void SetVariationStateText( string text, bool bBuff )
	{
		if( _damageText != null )
		{
			_damageText.SetVariationStateText( text, bBuff );
		}
	}

	public void SetBattleEndText( int ivalue, bool bPlayer )
	{
		if( _damageText != null )
		{
			_damageText.SetBattleEndText( ivalue, bPlayer );
		}
	}
	
	public void SetGoldText( int ivalue )
	{
		if( _damageText != null )
		{
			_damageText.SetGoldText( ivalue );
		}
	}

	public void SetAbilitySkillText( string idString )
	{
		if( _damageText != null )
		{
			_damageText.SetAbilitySkillText( idString );
		}
	}

	//////////////////////////////////////////////////////
	
	public void ShowSkillTooltip(int skillPID)
	{
		Info_Skill.Master_Skill skillData;
		if( !MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(skillPID, out skillData) )
			return;

		// Borrows a tooltip only when none is held; an unknown skillPID has already returned
		// before anything is borrowed.
		if( _skillTooltip == null )
		{
			_skillTooltip = HudMgr.GetSkillTooltip();
		}
		
		if( _skillTooltip != null )
		{
			bool ifSkill1 = !CineBattleCryEfxMgr.IsCineBattleCryPlaying(); // 시전 연출 영상 종료 여부로 툴팁 스킬명이 skill1 또는 skill3로 호출됨
			_skillTooltip.SetSkillTooltip( this, skillData, ifSkill1 );
		}
	}

	public void OnSkillTooltipPlayDone()
	{
		_skillTooltip = null;	// 참조만 끊어주는 형태로 Clear
	}

	private void skillTooltipUnget()
	{
		if( _skillTooltip != null )
		{
			HudMgr.UngetSkillTooltip(_skillTooltip);
			_skillTooltip = null;
		}
	}


	/// <summary>
	/// Does nothing for an idle set that follows no character.
	/// </summary>
	public void ShowBattleCryTooltip(Info_Skill.Master_Skill skilldata) 
	{
		if (_followCharObj != null)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.ShowBattleCryTooltip(_followCharObj, skilldata);
		}
	}
}

//////////////////////////////////////////////////////

public class HudSetReusableMgr : ResuableInstMgr<HudSet>
{
	private GameObject _goParent;
	private GameObject _prefabHpBar;
	
	private HudSetReusableMgr( GameObject goParent, GameObject prefabHpBar ) : base() 
	{
		_goParent = goParent;
		_prefabHpBar = prefabHpBar;
	}
	
	public static HudSetReusableMgr Create( GameObject goParent, GameObject prefabHpBar )
	{
		return new HudSetReusableMgr(goParent, prefabHpBar);
	}
	
	public override void CleanUp()
	{
		_goParent = null;
		_prefabHpBar = null;
		base.CleanUp();
	}

	/// <summary>
	/// Each new set builds its own health bar from _prefabHpBar under _goParent.
	/// </summary>
	protected override HudSet CreateNew()
	{
		return HudSet.Create(_goParent, _prefabHpBar);
	}

	/// <summary>
	/// Returns a set already bound to charObj, or null if the pool produced none.
	/// </summary>
	public HudSet Get( ICharObj charObj  )
	{
		HudSet set = null;

		set = GetOne();
		if( set != null )
		{
			set.Use(charObj);
		}
		
		return set;
	}
	
	public void OnHudMgrHide()
	{
		// Forwards the hide notice to every set currently handed out.
		for( int i = _activeList.Count - 1; i >= 0; i-- )
		{
			_activeList[i].OnHudMgrHide();
		}
	}
}
