using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 공통 character 부모
/// </summary>
public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	/// <summary>캐릭터가 죽을 때 처리할 일들</summary>
	private void Dead_CharacterObject()
	{
		SetHP( 0.0f );
		SetMP( 0.0f );

		if ( _spriteChar != null ) _spriteChar.OnDead();

		// 재사용 이펙트들 모두 제거
		ReturnReusableEffectAll();

		// A summoned character hands its whole death to CharManager and returns early. It skips
		// the grave, the buff clear, the triggers, SetActive(false) and the revive roll below.
		if ( this.IsSummonedChar )
		{
			// 소환된 보스 캐릭터가 죽으면 별도의 처리
			MonoSingleton<CharManager>.instance.OnSummonedCharDead( this );
			return;
		}

		bool bPlayerChar = this.IsPlayerTag();
		bool bMonsterChar = this.IsMonsterTag();

		// 서모너 본체 캐릭터가 사망시 소환 코스트 초기화
		if ( bPlayerChar && this.IsCharObjTypeSummoner() ) Clear_SummonCost();

		bool revive = false;
		float reviveChance = 1f;

		// With GraveCantMonster set, the character is queued for resurrection after the regen
		// skill's delay. The side-change branch below is skipped.
		if ( bBuffType[(int)Buff.BuffStateType.GraveCantMonster] )
		{
			ClearBuff();

			Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( this.regenSkillPID );
			MonoSingleton<CharManager>.instance.AddReserveResurrection( masterSkill.fRegen_DelayTime, this );
		}
		else if ( this.zombieState == ZOMBIE_STATE.INFECTED || this.zombieState == ZOMBIE_STATE.RESERV_ZOMBIE )
		{
			// 감염 캐릭은 한번 바뀐 진영으로 리셋 된 상태로 살아난다.
			if ( this.zombieState == ZOMBIE_STATE.INFECTED )
			{
				// An infected character flips sides each time it dies. Init and MONSTER load types
				// both become monster or player in turn, and the tag follows, so IsPlayerTag and
				// IsMonsterTag report the new side on the next death. bPlayerChar and bMonsterChar
				// were read above, so this death is still reported under the old side.
				if ( this.charLoadType == Info_Char.E_LOAD_TYPE.Init )
				{
					this.charLoadType = Info_Char.E_LOAD_TYPE.MONSTER;
					this.tag = c_tagMonster;
				}
				else if ( this.charLoadType == Info_Char.E_LOAD_TYPE.MONSTER )
				{
					this.charLoadType = Info_Char.E_LOAD_TYPE.PLAYER;
					this.tag = c_tagPlayer;
				}
			}

			ClearBuff();

			// Setting ZOMBIED here means a later death does not enter this branch again, so the
			// character revives only once this way.
			this.zombieState = ZOMBIE_STATE.ZOMBIED;

			Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( this.regenSkillPID );
			MonoSingleton<CharManager>.instance.AddReserveResurrection( masterSkill.fRegen_DelayTime, this );
		}

		// bPlayerChar was captured before any tag change above, so the UI and CharManager see the
		// side the character died on.
		MonoSingleton<UI_InGameUI_Manager>.instance.OnCharDeadAndCheckCharDeadState( this, this.Info.UID, bPlayerChar );

		// ※ 한 캐릭터를 계속 사용하는 퍼즐에서는 소환된 캐릭터가 캐릭터 매니저에서 리스트를 삭제되면 리소스 처리 문제가 생기므로, 이펙트 처리 후 다시 풀에 놓일 수 있도록 한다.
		MonoSingleton<CharManager>.instance.OnCharFadeOutAndDead( this, this.Info.PID, bPlayerChar, false );

		// 몬스터 경우 카드 슬롯 해제
		if ( bMonsterChar && this.iCard_SpawnSlotIndex >= 0 && _summonInfo != null )
			_summonInfo.Summon_Card_Dead( this.Info.PID, this.iCard_SpawnSlotIndex );

		// The grave is created before ClearBuff and SetActive(false), while the character still
		// holds its dead-state data.
		if ( isCreateGrave )
			MonoSingleton<GraveManager>.instance.CreateGrave( this );

		// ClearBuff can run twice on the grave or zombie paths. Clearing an already empty buff
		// list again has no further effect.
		ClearBuff();

		// The GameObject is cached before SetActive(false) so it can still be passed to
		// SkillObjectPauseManager at the end.
		GameObject myGO = this.cachingGO;

		Target = null;

		// StopAllCoroutines runs before any revive. Char_Resurrection below must restart whatever
		// loops it needs, for example through onCharActive.
		StopAllCoroutines();

		ReleaseSkillState();

		SetActive( false );

		if ( this.Info.sHaveSkill_Resurrection.bFlag )
		{
			Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( this.Info.sHaveSkill_Resurrection.iValue );

			// An iRegen_MaxCount of -1 means no limit on passive revives. Any other value caps
			// iPassive_Resurrection_Count, which only grows here.
			if ( iPassive_Resurrection_Count < masterSkill.iRegen_MaxCount || masterSkill.iRegen_MaxCount == -1 )
			{
				revive = true;
				// 부활 시킬 확률
				reviveChance = masterSkill.fRegen_Percent;

				if ( masterSkill.iRegen_Attack > 0 ) charRegen_Attack = masterSkill.iRegen_Attack;
				if ( masterSkill.iRegen_HP > 0 ) iRegen_HP = masterSkill.iRegen_HP;
			}
		}

		// This roll happens only when a resurrection skill is present and under its cap. The
		// attack and HP regen values above are stored even when the roll then fails.
		if ( revive )
		{
			// Random.Range(int,int) excludes the upper bound, so checkPercent is 0.00 to 0.99 in
			// steps of 0.01. A fRegen_Percent of 1 always revives, 0.5 revives on 50 of 100 rolls,
			// and 0 never revives.
			float checkPercent = UnityEngine.Random.Range( 0, 100 ) / 100.0f;

			if ( reviveChance > checkPercent )
			{
				iPassive_Resurrection_Count++;
				bDeadPos_Resurrection = true;

				Char_Resurrection();
			}
		}

		// Idle is played even when no revive happened, so a pooled character never resumes on its
		// death animation.
		this.Ani_PlayIdle();

		// motion callback wait state set false when character respawn
		if ( this.bSkill_PlayMotion_Flag ) this.bSkill_PlayMotion_Flag = false;

		bool bSummonChar = IsCharObjTypeSummoner();

		// Summoner bodies fire no DEAD trigger events. Other characters fire the generic event
		// (-1) and then two specific trigger ids.
		if ( !bSummonChar )
		{
			MonoSingleton<TriggerManager>.instance.SetEvent( this, Attacker, (int)TriggerEnum.TYPE.BTYPE_EVENT, (int)TriggerEnum.EVENTTYPE.DEAD, -1 );
			MonoSingleton<TriggerManager>.instance.SetEvent( this, Attacker, (int)TriggerEnum.TYPE.BTYPE_EVENT, (int)TriggerEnum.EVENTTYPE.DEAD, 68 );
			MonoSingleton<TriggerManager>.instance.SetEvent( this, Attacker, (int)TriggerEnum.TYPE.BTYPE_EVENT, (int)TriggerEnum.EVENTTYPE.DEAD, 4083 );
		}

		// The dead-time delegate is nulled after one call, so each subscriber gets at most one
		// callback per registration.
		if ( deleChar_DeadTime != null )
		{
			deleChar_DeadTime();
			deleChar_DeadTime = null;
		}

		foreach ( Weapon weapon in listUseSkillWeapon )
		{
			if ( weapon == null ) continue;
			weapon.CheckCharMaintainSkill();
		}

		MonoSingleton<SkillObjectPauseManager>.instance.DelSkillUsePlayer( myGO );

		MonoSingleton<CharManager>.instance.DelSkillMotionPlayer( this );

		MonoSingleton<SkillManager>.instance.OnCharDead( this );

		// The sprite scale loop is stopped and both scale and time scale are reset to 1, so a
		// reused or revived character starts unscaled.
		StopCoroutine("Loop_SpriteScale");
		fEndSpriteScale = 1.0f;
		SetRealTimeScale( 1f );
	}

	/// <summary>Clear Buff</summary>
	public void ClearBuff()
	{
		// Aura indices are cleared first, so Check_ApplyAuraBuff returns false until the auras are
		// applied again.
		lstAuraBuffIndex.Clear();

		Delete_All_Buff();

		// HUD debuff 처리
		Init_Debuff_Effect_Object();

		// initialize passive skill value
		Clear_PassiveValue();

		// Removes passive effects this character applied to others, not only its own.
		MonoSingleton<CharManager>.instance.Release_SelfToOtherPassiveSkill( this );
	}

	/// <summary>
	/// 캐릭터 진영을 감염 진영으로 바꿀때 호출
	/// </summary>
	public void Char_Infection( Info_Char.E_TRIBE eTargetTribeType )
	{
		Info.TribeType = eTargetTribeType;	// 감염 진영으로 바꿈
	}

	/// <summary> 방향 바꿔 주면 좌우만 바꾸고 이펙트는 바꾸지 않음 </summary>
	public void Set_Sprite_Direction( Vector3 vec )
	{
		// Normalizing a zero vector gives zero, which IsDirectionLeft then reads as it stands.
		vDirection = Vector3.Normalize( vec );
		Set_Sprite_Direction();
	}	

	/// <summary>현재 설정된 방향대로 방향을 바꿈</summary>
	public void Set_Sprite_Direction()
	{
		// A left-facing character uses a scale.x of 1. Any other direction mirrors with -1, and
		// the root and Skill_Object are flipped together.
		float fScaleX = IsDirectionLeft() ? 1.0f : -1.0f;

		// root
		Transform tr = cachingTR;
		Vector3 vec = tr.localScale;
		vec.x = fScaleX;
		tr.localScale = vec;

		tr = Skill_Object.transform;
		vec = tr.localScale;
		vec.x = fScaleX;
		tr.localScale = vec; // skill_Object

		_spriteChar.OnSpriteDirectionChanged( fScaleX );
	}

	/// <summary>
	/// 로딩 중 생성된 캐릭터는 비활성화 상태로 두고 전투 시작 때 활성화
	/// </summary>
	public void SetCreatedOnLoadingScene()
	{
		enabled = false;
	}

	/// <summary>
	/// 캐릭터 스테이지 시작시 처리
	/// </summary>
	public void OnStageStart( bool bCheckMP )
	{
        if (_spriteChar != null) {

            _spriteChar.HUD_Create(this);
            this.HUD_ShowBossMarkIfBossMonster();
 
            // 캐릭터 현재 MP 직접 결정 안일때만 보정 해줌
            if (bCheckMP) this.SetCharState();
        }

        if (this.isHeavenlyIslandBoss)
            this.Ani_Play(SpriteAniName.E_TYPE.Social_Idle, false);
	}

	/// <summary>
	/// 캐릭터 전투 시작 처리
	/// </summary>
	public void OnBattleStart()
	{
		// Characters created while loading stay disabled until this point. See
		// SetCreatedOnLoadingScene.
		enabled		 = true;
	
		onCharActive();
	}

	/// <summary>
	/// 캐릭터 행동 활성화 됨(부활 캐릭터도 해당 처리), 코루틴 start 시킴
	/// </summary>
	void onCharActive( bool bResurrected = false )
	{
		//	MasterData 등 정보가 load 된 이후 초기화 처리
		Add_TriggerInfo( bResurrected );

		// skill lv info setting
		Set_Passive_Skill();

		// 부활시 공격 시간 지연 초기 공격 지연 시간
		if( !bResurrected )
			StartAttackDelay();

		// 메인 루프 시작
		StartMainLoop();
	}

	/// <summary>
	/// 캐릭터 패시브 정보 설정
	/// </summary>
	private void Set_Passive_Skill()
	{
		InitPassiveSkill();
		
		MonoSingleton<CharManager>.instance.Set_Passive_Skill( this );
	}

	/// <summary>
	/// 공격 불가 시간 설정
	/// </summary>
	private void StartAttackDelay()
	{
		bAttackEnable = false;
		StartCoroutine( co_AttackDelayTime() );
	}

	/// <summary>
	/// Knock back 효과
	/// </summary>
	public void KnockBackEffect( GameObject destKnockBackObject, Vector3 direction, float knockBackValue )
	{
		Transform tr = destKnockBackObject.transform;
		Vector3 vec = tr.position;

		// direction is a world position, not a direction. The object is pushed away from it by
		// exactly knockBackValue, because the MoveTowards step equals the distance to the goal.
		Vector3 Dir = Vector3.Normalize(direction - vec);
		Dir *= -1f;
		tr.position = Vector3.MoveTowards( vec, vec + Dir * knockBackValue, knockBackValue );
    }

	public void Show_Buff_Text( int iBuffType, float fValue )
	{
		// Buff type ids not listed here show no text. Positive values show the Info7 variant and
		// zero or negative values show the Info8 variant.
		switch( iBuffType )
		{
			case 23:
				if( fValue > 0 )
				{
					SetVariationState( "Stat23+Info7", true );
				}
				else
				{
					SetVariationState( "Stat23+Info8", false );
				}
				break;
			case 21:
				if( fValue > 0 )
				{
					SetVariationState( "Stat21+Info7", true );
				}
				else
				{
					SetVariationState( "Stat21+Info8", false );
				}
				break;
			case 4:
				if( fValue > 0 )
				{
					SetVariationState( "Stat6+Stat8+Info7", true );
				}
				else
				{
					SetVariationState( "Stat6+Stat8+Info8", false );
				}
				break;
			case 5:
				if( fValue > 0 )
				{
					SetVariationState( "Stat7+Stat8+Info7", true );
				}
				else
				{
					SetVariationState( "Stat7+Stat8+Info8", false );
				}
				break;
			case 6:
				if( fValue > 0 )
				{
					SetVariationState( "Stat9+Info7", true );
				}
				else
				{
					SetVariationState( "Stat9+Info8", false );
				}
				break;
			case 7:
				if( fValue > 0 )
				{
					SetVariationState( "Stat10+Info7", true );
				}
				else
				{
					SetVariationState( "Stat10+Info8", false );
				}
				break;
			case 8:
				if( fValue > 0 )
				{
					SetVariationState( "Stat12+Info7", true );
				}
				else
				{
					SetVariationState( "Stat12+Info8", false );
				}
				break;
			case 3:
				if( fValue > 0 )
				{
					SetVariationState( "Stat4+Info7", true );
				}
				else
				{
					SetVariationState( "Stat4+Info8", false );
				}
				break;
		}
	}

	/// <summary>
	/// 오라 스킬에 의한 버프를 해당 오오브젝트에서 제거함
	/// 오라 스킬 레벨업이나 최대 레벨 설정에 의해 버프 설정된 이후 레벨이 올랐을때 처리
	/// </summary>
	public void Delete_AuraBuff_Index( int iSkillIndex )
	{
		// List.Remove removes only the first matching index. Duplicates added elsewhere would stay
		// in the list.
		if( lstAuraBuffIndex.Count > 0 )
			lstAuraBuffIndex.Remove( iSkillIndex );
	}

	/// <summary>
	/// 캐릭터가 오라 스킬에 의한 버프를 받을 캐릭인지를 리턴함
	/// iSkillIndex : 오라 스킬 index
	/// </summary>
	public bool Check_ApplyAuraBuff( int iSkillIndex )
	{
		if (lstAuraBuffIndex == null)
			return false;

		for( int i = 0 ; i < lstAuraBuffIndex.Count ; i++)
		{
			if( lstAuraBuffIndex[i] == iSkillIndex ) return true;
		}

		return false;
	}

    public List<Char> GetTargetSetting_PropertyType(List<Char> listGameObj, Info_Char.E_TRIBE tribeType)
    {
        Char scriptChar = null;

        if (listGameObj == null)
            return listGameObj;

        // The loop iterates backward, so RemoveAt does not skip the next entry.
        for (int i = listGameObj.Count - 1; i >= 0; i--)
        {
            scriptChar = listGameObj[i];

            if (scriptChar == null)
            {
                listGameObj.RemoveAt(i);
                continue;
            }

            Info_Char.Master_Char masterChar = scriptChar.Info.masterRef;

            // A tribeType of 0 or below means no tribe filter. Null entries are always removed.
            // The list is filtered in place and returned.
            if (tribeType > 0 && tribeType != masterChar.CardType.TribeType)
            {
                listGameObj.RemoveAt(i);
                continue;
            }
        }

        return listGameObj;
    }

	/// <summary>
	/// 캐릭터 등장 후 이펙트 체크
	/// </summary>
	public void Play_TriggerActEffect()
	{
		BaseEffect_SetActive( CharEffectLinker.E_BASE_EFFECT.TriggerPlay );
	}

	// HUD_Skill_Info 관련 내용
	//-------------------------------------------------------------------------
	public bool IsTargetBattleCry()
	{
		return _spriteChar.HUD_IsBattleCryTarget();
	}

	public void SetTargetBattleCry( int skillpid )
	{
		Info_Skill.Master_Skill skillData = skillpid > 0 ? MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( skillpid ) : null;
		SetTargetBattleCry( skillData );
	}

	public void SetTargetBattleCry( Info_Skill.Master_Skill skillData )
	{
		if ( skillData != null ) {
			int skillBuffType = MonoSingleton<Info_Manager>.instance.Skill.Get_Skill_Buff_Type( skillData );
			_spriteChar.HUD_SetBattleCryTarget( skillData, skillBuffType );
			SetTargetOnColor( skillBuffType );

		} else {
			_spriteChar.HUD_SetBattleCryTarget( null, 0 );
			ResetTargetOnColor();
		}
	}

	/// <summary>
	/// 소환사 카드 소환 스킬 동작 중인지 리턴함
	/// </summary>
	public bool Check_CardSpawnMotion()
	{
		if ( bCardSpawnMotion || bCardSpawnReady ) return true;
		if ( _spriteChar.Ani_IsPlaying( SpriteAniName.E_TYPE.Cast_Start ) || _spriteChar.Ani_IsPlaying( SpriteAniName.E_TYPE.Cast_Loop )
		    || _spriteChar.Ani_IsPlaying( SpriteAniName.E_TYPE.CardSpawn ) || _spriteChar.Ani_IsPlaying( SpriteAniName.E_TYPE.Cast_Once ) )
        {
            return true;
		}

		return false;
	}

	public bool Summoner_IsEnableSummon()
	{
		if ( IsDead() )					return false;
		if ( Check_CardSpawnMotion() )	return false;
		if ( IsDontControlState() )		return false;
		if ( Check_Stop_State( true ) )	return false;

		return true;
	}

    public void Summoner_SetReadyBattleCry( Def.E_ATTRIBUTE attrType )
    {
		Set_SkillUseMotion_Flag( false );

		// Attribute values start at 1, so an attribute of n selects cast-loop effect n-1. Values
		// of 0 or below map to 0.
		iBattleCryReadyEffectNumber = ( (int)attrType > 0 ) ? (int)attrType - 1 : 0;
		Set_CardSpawnReady( true, true );
    }

	public void Summoner_ReleaseBattleCry()
    {
		Set_CardSpawnReady( false );

		ChangeCharStateToIdle();	// 소환사는 스킬동작중에 카드 사용 됨(bHasSkillActionPlay == false)

		iBattleCryReadyEffectNumber = 0;
    }

	/// <summary>
	/// 소환사 카드소환 준비 세팅
	/// </summary>
	public void Set_CardSpawnReady( bool bValue, bool bCastStartEffect = false )
	{
		if( bValue )
		{
			bCardSpawnReady = true;
			Set_SkillUseMotion_Flag( false );
			Ani_Stop();
			Ani_PlayCastStart( bCastStartEffect );
			ChangeCharStateToCasting();
		}
		else
		{
			BaseEffect_SetDeactive( CharEffectLinker.GetCastLoop_BaseEffect( iBattleCryReadyEffectNumber ) );

			iBattleCryReadyEffectNumber = 0;
			
			// The idle state is restored only if a ready state was actually active. The cast-loop
			// effect is cleared either way.
			if( bCardSpawnReady )
			{			
				bCardSpawnReady = false;

				ChangeCharStateToIdle();

				Ani_PlayIdle();	// 캐스팅 상태 해제
			}
        }
	}

	public void Set_CardSpawnMotion( bool bValue )
	{
		if (bValue)
        {
            bCardSpawnMotion = true;
			Set_SkillUseMotion_Flag( false );
			Ani_PlayCardSpawnAndChangeStateToCasting();	// 캔스팅이 추가 되면서 스폰동작 에니도 캐스팅 상태 임
		}
		else
		{
			bCardSpawnMotion = false;
			ChangeCharStateToIdle();
        }
    }

	public void OnStageClearMoveToTargetPos( ref Vector3 vecTargetPos )
	{
		StateString = STATE_TYPE.Idle;
		eLastAnimationClip = SpriteAniName.E_TYPE.Idle;
		bPauseAnimation = false;
		isSummonerSpawning = false;
		isSummonerUsingCard = false;
		bCardSpawnMotion = false;
		bCardSpawnReady = false;
		isSkillMotining = false;
		bDamageAction = false;
		Ani_PlayIdle();

		MoveToPosition( ref vecTargetPos );
	}

	/// <summary>
	/// 승리 모션 실행
	/// </summary>
	public void Play_VictroyMotion()
	{
		ChangeCharStateToVictory();
		cachingTR.position = MoveNextPos;
	}

	/// <summary>
	/// 타겟으로 부터 떨어진 위치에 따른 동일한 방향 유지를 위해, vecDir을 캐릭터가 직접 계산 하도록 변경
	/// </summary>
	public void Set_Direction( ref Vector3 vecDir ) 
	{
		bool bChangeDir = true;

		if( MonoSingleton<StageManager>.instance.isGameWin == true )
		{
			// 승리상태에서 세팅한 방향강제 설정을 유지 함
			bChangeDir = true;
		}
		else if ( Mathf.Abs(vecDir.x) < 100f )
		{
			bChangeDir = false; // 타겟이 없는 경우는 방향을 변경 안함
		}
		
		if( bChangeDir )
		{
			// 공포 상태와 스킬 모션 실행중에는 타겟 방향을 따라가지 않도록 한다( 연출 스킬들은 모션 도중 방향 전환 금지 )
			if( StateSubType != Char.STATE_TYPE_SUB.Fear && bHasSkillActionPlay() == false )
				vDirection = vecDir;

           	Set_Sprite_Direction();
		}
	}

	//---------------------------------------------------------
	// Update 에서 반복 체크 항목들

	/// <summary>경직되는 동작</summary>
	private bool Check_Not_DamageAction()
	{
		if( StateSubType == Char.STATE_TYPE_SUB.Fear && _spriteChar.Ani_IsPlayingSortOfMove() )
			return true;

		if( StateSubType == Char.STATE_TYPE_SUB.KnockBack )
			return true;

		return false;
	}

	/// <summary>타겟 재갱신</summary>
	private bool Check_Not_RenewTarget()
	{
		if( !EnableRenewTarget )
			return true;

		// 보스 스킬 등장 연출 중
		if( MonoSingleton<StageManager>.instance.IsBattleCryAnimationing )
			return true;

		// While in sheep state the target is always allowed to be renewed, even if the character
		// is taunted.
		if( isSheepState ) return false;
		
		if( bBuffType[(int)Buff.BuffStateType.Taunt] )
		{
			bool bResettingTarget = false;

			// A taunted character keeps its aggro target unless that target is missing, dead or
			// flagged as excluded from targeting.
			if( charAggroCast == null )
				bResettingTarget = true;

			else if( charAggroCast.IsDead() )
				bResettingTarget = true;

			// 유닛에서 유닛은 여전히 어그로 대상은 유지 함(Cherry Blossom Alice)
			else if( charAggroCast.bExceptionTargetting )
				bResettingTarget = true;

			// 어그로 대상을 유지하고 있으면 변경하지 않는다.
			if( !bResettingTarget )
				return true;
		}

		return false;
	}
	
	/// <summary>이동 하지 않는 동작</summary>
	private bool Check_Not_CharMove()
	{
		// 보스 스킬 등장 연출 중
		if( MonoSingleton<StageManager>.instance.IsBattleCryAnimationing )
			return true;

		// 유닛들은 판정 없음
		if( bExceptionCollisionPassOption )
			return true;

		if ( this.Check_Stop_State() ) return true;
		// Movement is allowed only in Move state, or in Debuff state with the Fear sub-state, and
		// only while Walk is playing.
		if( StateString != Char.STATE_TYPE.Move && !(StateString == Char.STATE_TYPE.Debuff && StateSubType == Char.STATE_TYPE_SUB.Fear) )
			return true;

		// 특수 동작들은 이동 OFF
		if( Ani_IsPlaying( SpriteAniName.E_TYPE.Walk) == false )
			return true;

		return false;
	}
	
	/// <summary>
	/// 동작을 멈추는 상태 체크
	/// </summary>
	public bool Check_Stop_State(bool bFearCheck = false)
	{
		// 상태 이상 스킬에 의한 버프 상태 체크
		for ( int i = 0; i < (int)Buff.BuffStateType.Count; ++i ) {
			Info_Skill.cStateAbnormal stateAbnormal;
			// Any active buff whose state-abnormal entry is marked dontControl stops the
			// character.
			if ( MonoSingleton<Info_Manager>.instance.Skill.TryGetStateAbnormal( i, out stateAbnormal ) && stateAbnormal.dontControl && bBuffType[i] )
				return true;
		}

		// isAkaUndeadBoss ignores Stunned here.
		if ( !this.isAkaUndeadBoss && bBuffType[(int)Buff.BuffStateType.Stunned] )
			return true;

		// 공포면 이동, 공격 제한
		if (bFearCheck && bBuffType[MAX_BUFF])
			return true;

		return false;
	}

	/// <summary>
	/// 소환사 소환 카드 사용 가능 체크
	/// </summary>
	public bool Check_SummonerEnableUseCard( int iNeedCost )
	{
		if( IsDead() ) return false;
		if( isSheepState ) return false;

		if( Get_SummonCost() < iNeedCost ) return false;
		if( Check_CardSpawnMotion() ) return false;
		if( Check_Stop_State( true ) ) return false;
		if( bBuffType[(int)Buff.BuffStateType.Control] ) return false;
		if( IsDontControlState() ) return false;	// 소환사 잠듬, 빙결, 아리아, 영향 상태에서는 스킬을 사용할수 없게 한다.0.3.01 패치

		return true;
	}

	/// <summary>
	/// 스킬 사용 가능여부
	/// </summary>
	public bool Check_EnableUseSkill( int iNeedMP )
	{
		if (isSheepState)
			return false;

		if( bBuffType[(int)Buff.BuffStateType.Control] )
            return false;

        if ( StateString == Char.STATE_TYPE.Move ) return false;

        if ( GetMP() < iNeedMP ) return false;

		return true;
	}

	///<summary>소환 코스트를 리턴함 </summary>
	public int Get_SummonCost() { return iCurrSummonCost; }
	///<summary>최대 소환 코스트를 리턴함 </summary>
	public int Get_MaxSummonCost() { return iSummonCostMax; }
	///<summary>사용한 소환 코스트를 리턴함 </summary>
	public int Get_UseSummonCost() { return iAccumUseSummonCost; }

	/// <summary>시작, 최대 소환 코스트 값을 설정함</summary>
	public void SetStartMaxSummonCost( int startCost, int maxCost )
	{
		iSummonCostMax = maxCost;
		setSummonCost(startCost);
	}

	/// <summary>소환 코스트 값을 iValue만큼 증가시킴</summary>
	public void Add_SummonCost( int iValue )
	{
		// Only summoners gain cost. SetStartMaxSummonCost and Sub_SummonCost skip this check.
		if( CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER ) return;

		addSummonCost(iValue);
	}

	private void addSummonCost(int iValue)
	{
		setSummonCost( iCurrSummonCost + iValue );
	}

	private void setSummonCost(int iSummonCostNew)
	{
		// An unchanged value returns before clamping or refreshing the UI. A raw value that
		// differs is still clamped to 0 to iSummonCostMax.
		if (iCurrSummonCost == iSummonCostNew) return;

		// For example, a cost of 8 with a max of 10 plus 5 gives 10, and 3 minus 5 gives 0. Cost
		// never goes negative.
		iCurrSummonCost = Mathf.Clamp( iSummonCostNew, 0, iSummonCostMax ) ;

		if ( MonoSingleton<SR_SceneManager>.instance.SceneType == SR_SceneManager.E_TYPE.SR_Game && this.IsPlayerTag()) {
			MonoSingleton<UI_InGameUI_Manager>.instance.SetSummonCost();
		}
	}

	/// <summary>소환 코스트 값을 iValue만큼 차감시킴</summary>
	public void Sub_SummonCost( int iValue, Info_Char.Master_Char battleCryChar = null )
	{
		// Each ManaCostOption transforms the cost in turn, so their order matters. The adjusted
		// cost, not the requested one, is accumulated and subtracted.
		ManaCostOption[] manaCostOptions = GetComponents<ManaCostOption>();

		for ( int i = 0; i < manaCostOptions.Length; ++i ) {
			iValue = manaCostOptions[i].UseCostOptionBenefitResult( battleCryChar, iValue );
		}

		iAccumUseSummonCost += iValue;

		setSummonCost( iCurrSummonCost - iValue );

		MonoSingleton<TriggerManager>.instance.SetEvent( this, null, (int)TriggerEnum.TYPE.DRAW_CARD, 0, 0 );
    }

	/// <summary>소환 코스트 값을 0으로 만듬</summary>
	public void Clear_SummonCost()
	{
		setSummonCost( 0 );
	}

	/// <summary>
	/// 소환 코스트 값이 확인되면 양만큼 차감하고 true 리턴
	/// 값이 부족하면 false 리턴함
	/// </summary>
	public bool IsSummonCostNeedCheck( int iValue )
	{
		if( IsDead() ) return false;

		// This checks against the unadjusted iValue, while Sub_SummonCost may subtract a cost
		// changed by ManaCostOption.
		if( iCurrSummonCost >= iValue )
		{
			Sub_SummonCost( iValue );
			return true;
		}

		return false;
	}
	
	/// <summary>
    /// 이동하려한 position이 맵 범위를 넘어가는지 확인하고,
	/// 넘어가는 경우 맵 경계로 되돌림
	/// </summary>
	public void Check_MoveBackFlag()
	{
		Vector3 vec = cachingTR.position;

		// A position outside the map is clamped to the edge and the move target is pinned there as
		// well. Only an in-bounds position switches to Move.
		if( vec.x < MapStageInfoMgr.MapMinX )
		{
			vec.x = MapStageInfoMgr.MapMinX;
			cachingTR.position = vec;

			Set_MoveNextPosX( MapStageInfoMgr.MapMinX );
		}
		else if( vec.x > MapStageInfoMgr.MapMaxX ) 
		{
			vec.x = MapStageInfoMgr.MapMaxX;
			cachingTR.position = vec;

			Set_MoveNextPosX( MapStageInfoMgr.MapMaxX );
		}
		else
		{
			ChangeCharStateToMove();
		}
	}
	
	/// <summary>
	/// 공격 원소타입과 캐릭터원소 타입을 검사하여 가산되는 데미지를 리턴
	/// </summary>
	private float Check_ElementDamage( Def.E_ATTRIBUTE eAttackElementColor, float iDamage, float[] AttakerPlusPer )
	{
		float addDamage = 0f;
		float BasicDamage = 0.25f;

		// The attacker's element beats the defender in the cycle tree<-fire, water<-tree,
		// fire<-water, and light and dark beat each other. The bonus is 25% plus the attacker's
		// per-element extra. For example, 100 damage with an extra of 0.1 gives 35.
		if( ( Info.AttrType == Def.E_ATTRIBUTE.TREE && eAttackElementColor == Def.E_ATTRIBUTE.FIRE ) ||
			( Info.AttrType == Def.E_ATTRIBUTE.WATER && eAttackElementColor == Def.E_ATTRIBUTE.TREE ) ||
			( Info.AttrType == Def.E_ATTRIBUTE.FIRE && eAttackElementColor == Def.E_ATTRIBUTE.WATER )||
			( Info.AttrType == Def.E_ATTRIBUTE.LIGHT && eAttackElementColor == Def.E_ATTRIBUTE.DARK ) ||
			( Info.AttrType == Def.E_ATTRIBUTE.DARK && eAttackElementColor == Def.E_ATTRIBUTE.LIGHT )
			)
		{
			// AttakerPlusPer must be indexed by the attribute enum value.
			float num = AttakerPlusPer[(int)eAttackElementColor];
			float percent = BasicDamage + num;
			// Convert.ToInt32 rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
			addDamage = Convert.ToInt32( iDamage * percent );

		}

		return addDamage;
	}

	/// <summary>
	/// 피격 원소타입과 캐릭터원소 타입을 검사하여 가산되는 데미지를 리턴
	/// </summary>
	private float Check_CounterElementDamage( Def.E_ATTRIBUTE eAttackElementColor, float iDamage )
	{
		float addDamage = 0f;
		float BasicDamage = 0.25f;

	
		// This is the reverse of the element cycle, a flat 25% with no per-attacker extra. For
		// example, 100 damage gives 25.
		if( ( Info.AttrType == Def.E_ATTRIBUTE.FIRE && eAttackElementColor == Def.E_ATTRIBUTE.TREE ) ||
			( Info.AttrType == Def.E_ATTRIBUTE.TREE && eAttackElementColor == Def.E_ATTRIBUTE.WATER ) ||
			( Info.AttrType == Def.E_ATTRIBUTE.WATER && eAttackElementColor == Def.E_ATTRIBUTE.FIRE ))
		{
			addDamage = Convert.ToInt32( iDamage * BasicDamage );

		}
		return addDamage;
	}

	/// <summary>
	/// 표시했던 능력 텍스트 추가
	/// </summary>
	private void Add_AbilityText( string strMsg )
	{
		// 로컬 텍스트를 가져온다
		strMsg = MonoSingleton<Info_Manager>.instance.String.GetString( strMsg );

		// 빈 문자열은 무시한다
		if (string.IsNullOrEmpty(strMsg))
			return;

        // 큐가 비었으면 출력 딜레이 지정
        if (lstShowAbilityText.Count == 0)
            fShowAbilityTextDelay = 1.5f;

		// 출력 큐에 추가
		lstShowAbilityText.Add(strMsg);
	}

	private void Add_AbilityText( ref Info_Skill.Master_Skill skillInfo )
	{
		if( !string.IsNullOrEmpty( skillInfo.strAbilityText ) )
		{
			Add_AbilityText( skillInfo.strAbilityText );
		}
	}

	/// <summary>
	/// 표시해야 할 능력 텍스트 일괄 출력 및 큐 비우기
	/// </summary>
	private void Show_AbilityText()
	{
		for( int i = 0 ; i < lstShowAbilityText.Count ; i++ )
		{
			_spriteChar.HUD_Set_AbilitySkillText( lstShowAbilityText[i] );
		}

		lstShowAbilityText.Clear();
	}

	/// <summary>
	/// 소환수 인식번호(slot idx) 지정(캐릭터 생성 후 호출 됨)
	/// </summary>
	public void SetMonsterCardSpawn( System.Collections.Generic.List<int> lstSlotIndex, bool bValue = true )
	{
		isSummonerSpawning = bValue;

		if( bValue ) // on
		{
			lstSummoner_SlotIndex = lstSlotIndex;
			summonerUseSpell = false;
			summonerSpawnDone = false;
			Ani_PlaySummonCast();
		}
    }

	public bool Get_SummonerSpawnMotionFlag()
	{
		return this.isSummonerSpawning;
	}

	/// <summary>
	/// 소환수 스펠플레이어(baseAttack) 설정
	/// </summary>
	public void Set_UseSummoner_Spell( ref SummonInfo.sDeckInfo sInfo, bool bValue = true )
	{
		isSummonerSpawning = bValue;
		if( bValue ) // on
		{
			spellDeckInfo = sInfo;
			summonerUseSpell = true;
			summonerSpawnDone = false;
			Ani_PlaySummonCast();
		}
    }

    //캐스팅 할때 필요한 데이터
    public SummonInfo.sDeckInfo GetSpellDeckInfo()
    {
        return this.spellDeckInfo;
    }

	/// <summary>
	/// 어빌리티 스킬 이펙트 표시
	/// </summary>
	public void Show_AbilityEffect()
	{

	}

	//----------------------------------------------------
	// HUD 관련 처리 묶기

    /// <summary>캐릭터 HUD 보이기/숨기기 설정</summary>
    private void HUD_SetShow( bool bShow )
    {
        _spriteChar.HUD_SetShow(bShow);
    }

    /// <summary>
    /// HUD에서 체력 갱신 적용
    /// </summary>
    private void HUD_ApplyHP()
    {
        float ratioHP = Util.CalcRatio( GetHP(), MaxHP );

        // 방어 코드 추가
        if (_spriteChar != null) {
            _spriteChar.HUD_SetHPRatio(ratioHP);
        }

        // The HUD bar always updates, but the global UI updates only during battle play. Guild
        // dungeon bosses show the summed HP of all guild monsters.
        if (!MonoSingleton<StageManager>.instance.isBattlePlay) return;

        if (this.IsPlayerTag()) {
            MonoSingleton<UI_InGameUI_Manager>.instance.RefreshHPBar(this, ratioHP);

        } else if (this.isHeavenlyIslandBoss) {
            MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_SetHP(GetHP());
        } else if (IsGuildDungeonStageMonster()) {
            MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_SetHP(MonoSingleton<CharManager>.instance.GetGuildDungeonMonsterHpSum());
        }
    }

	/// <summary>
	/// 캐릭터 HUD 쉴드 효과 숨김
	/// </summary>
	private void HUD_HideSheild()
	{
		_spriteChar.HUD_HideSheild();
	}

	public void HUD_SetSheildValue( float ratioHP )
	{
		_spriteChar.HUD_SetSheildValue( ratioHP );
	}
	
	private void HUD_ShowBossMarkIfBossMonster()
	{
		if ( this.isNormalBossMonster) {
			HUD_ShowBossMark();
		} 
	}

    /// <summary>
    /// 스테이지 보스 몬스터 마크 처리
    /// </summary>
	public void HUD_ShowBossMark()
	{
		_spriteChar.HUD_ShowBossMark();
	}

	/// <summary>
	/// 캐릭터 HUD 파괴 처리(캐릭터 remove 시 처리, 캐릭터 자체는 사용하지 않을 수 있으나, HUD는 비 활성화 상태로 재사용하지 않으므로)
	/// </summary>
	public void HUD_Destroy()
	{
		_spriteChar.HUD_Destroy();
	}

	/// <summary>피격 모션 취소</summary>
	public void Cancel_DamageMotion()
	{
		_spriteChar.Cancel_DamageMotion();
	}

	//----------------------------------------------------
	/// <summary>
	/// 데미지 받을수 없는 상태(무적, 변신, 죽은 상태)인지 리턴
	/// </summary>
	private bool Check_Not_Damage()
	{
		if( StateString == Char.STATE_TYPE.Dead )
			return true;

		// 보스 스페셜 스킬 등장 상태
		if( StateString == Char.STATE_TYPE.BattleCry || IsBattleCryAnimation() )
			return true;


		// 무적 상태
		if( bBuffType[(int)Buff.BuffStateType.Invincible] )
		{
			// Invincible and StunImmunity both block all damage and show the same miss text, but
			// only Invincible plays the hit effect.
			SetMissText("Stat27");

			// 무적 이펙트 실행
			BaseEffect_SetActive( CharEffectLinker.E_BASE_EFFECT.Invincible_Hit_Effect );
			return true;
		}

		if( bBuffType[(int)Buff.BuffStateType.StunImmunity] )
		{
			SetMissText("Stat27");
			return true;
		}

		// 밥 변신 상태
		if( bExceptionTargetting )
			return true;

		if( MonoSingleton<StageManager>.instance.isGameEnd )
			return true;

		return false;
	}

	/// <summary>
	/// 게임 골드 표시
	/// </summary>
	private void Show_GoldDrop_UI()
	{
		GameObject gameObj = cachingGO;

		// 몬스터인 경우에만	 gold	를 추가한다.
		if ( this.IsMonsterTag() && bGoldDrop == false && MonoSingleton<Info_Manager>.instance.Map.Check_CampaignMode() )
		{
			bGoldDrop = true;

			// 전투 중일 때만 표시
			if ( MonoSingleton<UI_InGameUI_Manager>.instance.isVisibleMainUI && gameObj.activeInHierarchy )
			{
				int coinCount = MonoSingleton<StageManager>.instance.Get_CurrentStageMonsterRewardGold( this.Info.RewardGoldType, this.isBossMonster );
				MonoSingleton<UI_InGameUI_Manager>.instance.AddGold( coinCount );
				_spriteChar.HUD_SetGoldText( coinCount );
			}
		}
	}

	//---------------------------------------------
	// 코루틴 처리

	/// <summary>
	/// 자동 스킬 게이지 회복 체크 시간 설정
	/// </summary>
	public void Set_AutoSkillGauageRecoveryTime( float fTime )
	{
		fCheckAutoSkillGauageTime = fTime;
	}

	/// <summary>
	/// 소환 카드 리셋 이펙트 후 캐릭터를 페이드아웃 시키고 카드를 되돌린다.
	/// </summary>
	public void Reset_Summon_Card()
	{
		BaseEffect_SetActive( CharEffectLinker.E_BASE_EFFECT.Reset_Summon_Card );

		HUD_Destroy();
		StartCoroutine( co_ResetCharFadeOut() );
	}

	/// <summary>리셋 후 캐릭터 페이드아웃 처리</summary>
	IEnumerator co_ResetCharFadeOut()
	{
		sprFadeOut = SpriteCharFadeOut.Create( this );

		// A short wait comes first, then alpha drops by 0.025 each frame, which takes about 40
		// frames.
		yield return new WaitForSeconds( 0.1f );

		if( sprFadeOut != null )
		{
			while( true )
			{
				yield return new WaitForEndOfFrame();

				if( sprFadeOut.DecAlpha( 0.025f ) == true )
				{
					sprFadeOut = null;
					break;
				}
			}
		}

		ReturnReusableEffectAll();

		bool bPlayerChar = this.IsPlayerTag();

		// ※ 한 캐릭터를 계속 사용하는 퍼즐에서는 소환된 캐릭터가 캐릭터 매니저에서 리스트를 삭제되면 리소스 처리 문제가 생기므로, 이펙트 처리 후 다시 풀에 놓일 수 있도록 한다.
		MonoSingleton<CharManager>.instance.OnCharFadeOutAndDead( this, this.Info.PID, bPlayerChar, false );

		MonoSingleton<StageManager>.instance.CheckGameEndOrNot();

		MonoSingleton<UI_InGameUI_Manager>.instance.OnCharDeadAndCheckCharDeadState( this, this.Info.UID, bPlayerChar );

		MonoSingleton<SkillObjectPauseManager>.instance.DelSkillUsePlayer( cachingGO );

		MonoSingleton<SkillManager>.instance.OnCharDead( this );

		Target = null;

		lstAuraBuffIndex.Clear();

		Clear_PassiveValue();

		StopAllCoroutines();

		bMainLoopIn = false;

		SetActive( false );

		// 아군 유닛은 솜너에서 소환
		if( !bPlayerChar || MonoSingleton<Info_Manager>.instance.Map.Check_AutoSummonMode() )
			if( _summonInfo != null ) _summonInfo.Summon_Card_Reset( this.Info.PID, this.iCard_SpawnSlotIndex, this.Info.Cost );

		// 자신 캐릭터는 대기 상태에서 소환
		if (bPlayerChar)
			MonoSingleton<UI_InGameUI_Manager>.instance.Add_ResetCardDeck( this.Info.UID );
	}

	// CHAR_SKILL_OBJECT 함수 재정의

	public void OnSkillPauseFinish()
	{
		if ( _spriteChar != null ) _spriteChar.OnSkillPauseFinish();
	}

	public void ForceKill()
    {
        SetForceDead();
	}

	/// <summary>
	/// force dead by skill 
	/// </summary>
	public bool DeathSkill( int skillPID, Char castChar )
	{
		// A blocking shield cancels the death skill, and the method returns false.
		if ( CheckShield( false, skillPID) )
        {
			return false;
		}

		SetForceDead();
		return true;
	}
    
	/// <summary>
	/// 게임 승리시 캐릭터 상태를 정리함
	/// 서번트나 소환된 캐릭터면 true 리턴
	/// </summary>
	public bool OnGameWin()
	{
		Delete_All_Buff();

		// time scale should be reset before gamewin is invokend, because when isGameWin, code doesnt reset time scale
		SetRealTimeScale( 1f );

		if( _colSphere != null )
			_colSphere.enabled = false;

		if ( _spriteChar != null )
			_spriteChar.ResetAdditiveColor();
		// HUD 삭제는 이펙트 완료 처리 체크에서 처리 함
		
		return CharObjectType == CharManager.CHAR_OBJECT_TYPE.SERVANT || this.IsSummonedChar;
	}

	// 원소 magetron이 착용에 의한 캐릭 원소 변화
	public void ChangeAttribute( int type )
	{
		Info.attributeType = (Def.E_ATTRIBUTE)type;

		if ( isUseRaidPatternBoss )
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.RaidBoss_SetAttribute( Info.attributeType );
		}
	}

	/// <summary>
	/// 스킬이 포함하는 중에 디버프가 존재 하는지 파악
	/// </summary>
	bool IsContainedDebuffSkill( int skillPID )
	{
		// A PID of 0 or below means no skill. Chained straight skills are followed recursively, so
		// a chain that loops back would never end.
		if( skillPID <= 0 ) return false;

		Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( skillPID );

		if( masterSkill.iBuffTable_Index > 0 || masterSkill.iAuraBuffTable_Index > 0 )
		{
			return true;
		}

		if( masterSkill.iStraightSkillID > 0 )
		{
			if( IsContainedDebuffSkill( masterSkill.iStraightSkillID ) ) return true;
		}

		return false;
	}

	/// <summary>
	/// 스킬이 포함하는 중에 데미지가 존재 하는지 파악
	/// </summary>
	bool IsContainedDamageSkill( int skillPID )
	{
		// There is no guard for a PID of 0 or below here, unlike IsContainedDebuffSkill.
		Info_Skill.Master_Skill masterSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( skillPID );

		if( masterSkill.bDamage == true )
		{
			return true;
		}

		if( masterSkill.iStraightSkillID > 0 )
		{
			if( IsContainedDamageSkill( masterSkill.iStraightSkillID ) == true ) return true;
		}

		return false;
	}
	/// <summary>변경된 상태 정보 사용 처리</summary>
	bool EnableSkillImmune( int skillPID, int skillPID2, bool baseAttack, float time )
	{
		// 특정 스킬만 무력화, 1차적으로 보호막을 깬다
		bool ignoreProtector = false;
		// The first immune hit only breaks the protector. An already broken protector grants
		// immunity at once and resets the flag.
		if ( invisibleProtector )
        {
			ignoreProtector = true;
        }
        else
        {
            ignoreProtector = RemoveProtector(baseAttack);
        }

		if ( ignoreProtector)
        {
			immuneState = true;
			immuneSkillPID = skillPID;
			if(skillPID2 != 0)
				immuneSkillPIDpre = skillPID2;

			invisibleProtector = false;

			// Immunity is cleared by name after the given time. Renaming IvkImmuneRelease breaks
			// this release silently.
			Invoke( "IvkImmuneRelease", time );
		}

		return ignoreProtector;
    }

	bool RemoveProtector( bool baseAttack )
	{
		float shieldsub = -1f;
		bool ignoreProtector = CheckDefensiveMatrixDamage( ref shieldsub, baseAttack );
		if ( ignoreProtector )
		{
			invisibleProtector = true;
		}

		return ignoreProtector;
    }
}
