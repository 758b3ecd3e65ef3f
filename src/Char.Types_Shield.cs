using System;
using System.IO.Compression;
using System.Xml.Serialization;
using UnityEngine;

using DG.Tweening;

/// <summary>
/// 본 스크립트는 캐릭터의 상태와 행동 제어를 처리 합니다.
/// 
/// 2014. 3. 3
/// 1. 캐릭터 행동 처리
/// 2. 캐릭터 상태 처리
/// 3. 캐릭터 애니메이션 초기화 및 정지, 속도 조정 처리 
/// </summary>
public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
#region Define

	public enum IMMUNE_TYPE
	{
		NONE = 0,						// 면역 타입 없음
		CROWD_CONTROL,					// CROWD CONTROL 면역 타입
		INDEX,							// Index 면역 타입
		DEBUFF,							// DEBUFF 면역 타입
	}

	// 캐릭터 상태 타입
	public enum STATE_TYPE
	{
		Idle = 0,
		Wait,				/// <summary>준비(Move -> Wait -> FindTarget)</summary>
		Move,
		FindTarget,			/// <summary>타겟찾기(Battle Cry -> Skill -> Attack)</summary>
		BattleCry,
		Attack,
		Damage,
		Dead,
		Debuff,
		Casting,
		Victoy,
        Victoy_Idle
	}

	/// <summary>
	/// 캐릭터의 서브상태 타입 
	/// </summary>
	/// <remarks>캐릭터와 보스의 주상태는 Char.STATE_TYPE과 BossSetting.BOSS_STATE_TYPE를 참고 </remarks>
	public enum STATE_TYPE_SUB
	{
		None = 0,	///< <summary> 서브 상태가 없으면 None 상태이다.</summary>
		Start,		///< <summary>> 시작</summary>
		End,		///< <summary>> 끝</summary>
		Skill,		///< <summary>> 스킬 사용중</summary>
		Stop,		///< <summary>> 멈춤</summary>

		//부관계열 상태
		Fear,		///< <summary> 부관 - 마비 상태</summary>
		KnockBack,	///< <summary> 부관 - 넉백 상태</summary>
		Slow,		///< <summary> 부관 - 슬로우 상태</summary>

		LightShell,	///< <summary> 방어막을 이용한 무적 상태 </summary>
	}

	public enum ZOMBIE_STATE
	{
		NONE = 0,                       // 일반 유저/Battle/Char.cs에서 유저 / 몬스터 구분은 ALIGN3_ENEMY 각도 방향으로 구분
		INFECTED,                       // 감염된 유저/Battle/Char.cs에서 유저 / 몬스터 구분은 ALIGN3_ENEMY 각도 방향으로 구분
		ZOMBIED,                        // 좀비
		RESERV_ZOMBIE,					// 감염 예약상태 (감염 효과 연출이후 감염상태 변화)
	};


	public enum eBossMonsterType
	{
		None = 0,	/// 보스 몬스터 아닌 일반 몬스터
		Normal,		// 일반 보스
		AkaUndead,	// 보스 장비수집
		HeavenlyIsland, //보스 하늘섬
		GuildDungeon, //보스 길드던전
	}

	/// <summary>
	/// 스킬 슬롯 위치
	/// </summary>
	public enum eSkillBaseData //Normal 5개(Unit1,2,3,4,BattleCry)
	{
		BASE_SKILL = 0,
		UNIT_SKILL1,
		UNIT_SKILL2,
		UNIT_SKILL3,
		UNIT_SKILL4,
		BATTLECRY_SKILL,
		ABILITY_SKILL,  //필드, 부관, 모델링 스킬(어빌리티)

		MAX_SKILLBASE_COUNT
	}

	private struct sHealRecoveryRepeatInfo
	{
		public float iValue;
		public float fDelayTime;
	}

	private struct sUseSkillList
	{
		public bool bNeedSkillGauage;
		public bool bUsePauseAnimation;
		public bool bUseAutoPlay;
		public int iSlotIndex;
		public int iSkillIndex;
	}

#endregion


#region Instnace Variable

    /// <summary>
    /// Clears the immunity flag and both stored skill PIDs together. If it left one PID set, that
    /// skill would stay blocked the next time immunity turns on.
    /// </summary>
    private void IvkImmuneRelease()
    {
        immuneState = false;
        immuneSkillPID = 0;
        immuneSkillPIDpre = 0;
    }

    /// <summary>
    /// Returns true when the hit is blocked. Order matters: buff (aura) skills are never blocked,
    /// then the active immunity is checked, then the shield type, and only then is a new immunity
    /// armed.
    /// </summary>
    public bool CheckShield(bool basicAttack, int skillPID, bool isDamage = false, float finalDamage = 0f)
    {
        Info_Skill.Master_Skill skillMaster = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(skillPID, false);
        // skillMaster is used without a null check, so skillPID must resolve to a skill entry
        // here.
        Info_Skill.Master_SkillBuff buffTable = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuff(skillMaster.iBuffTable_Index);
        if (buffTable.bBuff)//버프 스킬은 오라 스킬이다. 
        {
            return false;
        }

        // While immune, only the stored skill PID or the previous one is blocked; any other skill
        // PID falls through to the shield checks below.
        if (immuneState)
        {
            // Basic attacks are never blocked by the immunity itself, only by a shield.
            if (!basicAttack)//일반 공격은 면역상태 무시
            {
                if (immuneSkillPID == skillPID || immuneSkillPIDpre == skillPID)
                {
                    return true;
                }
            }
        }
        Info_Skill.eSkill_Shield_Type attackType = this.eShieldType;
        // For damage, a BaseShield may absorb any hit, while a SpecialShield only absorbs basic
        // attacks. A skill hit on a SpecialShield falls through to the dying message and immunity
        // handling below.
        if (isDamage == true)
        {
            switch (attackType)
            {
                case Info_Skill.eSkill_Shield_Type.None:
                    return false;

                case Info_Skill.eSkill_Shield_Type.BaseShield:
                    // finalDamage is passed by ref but is a local parameter, so any change made by
                    // the matrix check does not reach the caller.
                    if (CheckDefensiveMatrixDamage(ref finalDamage, basicAttack))
                    {
                        return true;
                    }
                    break;

                case Info_Skill.eSkill_Shield_Type.SpecialShield:
                    if (basicAttack && CheckDefensiveMatrixDamage(ref finalDamage, basicAttack))
                    {
                        return true;
                    }
                    break;

                default:
                    break;
            }
        }
        else
        {
            // A non-damage hit only reaches the immunity logic when the unit holds a
            // SpecialShield. With no shield or a BaseShield it is never blocked.
            if (attackType != Info_Skill.eSkill_Shield_Type.SpecialShield)
            {
                return false;
            }
        }

        // All three lookups run before the immunityState check, even when their results go unused.
        bool isDyingMessageSkill = IsContainedDebuffSkill(skillPID);
        bool hasDebuffDyingMessage = IsContainedDebuffSkill(skillMaster.iStraightSkillID);
        bool hasDamageDyingMessage = IsContainedDamageSkill(skillMaster.iStraightSkillID);
        // Arming a new immunity only happens while none is active, so an active immunity is never
        // replaced by a later skill.
        if (immuneState == false)
        {
            // Storing skillPID as the previous PID lets the skill that spawns a dying message stay
            // blocked alongside the one recorded by EnableSkillImmune.
            if (skillMaster.iStraightSkillID > 0) //다잉 메시지가 설정되어 있다.
            {
                immuneSkillPIDpre = skillPID;

                if (isDyingMessageSkill) //다잉 메시지 발현 스킬이 디버프 스킬인가?
                {
                    if (hasDebuffDyingMessage) // 발현된 다잉 메시지가 디버프 스킬인가?
                    {
                        return true; // 디버프 면역 처리.
                    }
                }
                else // 다잉메시지 발현 스킬이 데미지 스킬인가?
                {
                    if (hasDamageDyingMessage) // 발현된 다잉 메시지가 데미지 스킬인가?
                    {
                        return true; //패스. 데미지 스킬의 다잉메시지에 의해 발현된 데미지 스킬은 통과 되어야 한다.
                    }

                    // A shield removed here only blocks the damage part of the hit.
                    if (RemoveProtector(basicAttack))
                    {
                        return true; // 다잉 메시지 스킬 처리상황이므로 데미지 부분만 차단하고 방어막만 풀어준다.
                    }
                }
            }
            //5-1. 스킬 비활성화 시간
            float skillCancelTime = skillMaster.fDisableSkillBaseScriptTime;
            // fDisableSkillBaseScriptTime is handed on as the length of the immunity window.
            if (EnableSkillImmune(skillPID, skillMaster.iStraightSkillID, basicAttack, skillCancelTime))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Hides the shield effect and its HUD icon first. A follow-up skill is created only when the
    /// ID is positive, so zero or a negative value means no skill.
    /// </summary>
    public void NotifyBaseShieldDisappear(int iBaseShieldDestroy_CallSkillID)
    {
        BaseEffect_SetDeactive(CharEffectLinker.E_BASE_EFFECT.Shield);
        HUD_HideSheild();

        if (iBaseShieldDestroy_CallSkillID > 0)
            MonoSingleton<SkillManager>.instance.CreateSkillCustom(cachingGO, iBaseShieldDestroy_CallSkillID);
    }

    /// <summary>
    /// Tries the two exception target types in order, and the first match excludes this unit.
    /// sSkillInfo is used without a null check.
    /// </summary>
    public bool IsExceptionChar(int iSkillPID, Skill_Base skillBase)
    {
        Info_Skill.Master_Skill sSkillInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillPID, false);
        bool bResult = skillBase.ExceptionTargetTypeSettingByTargetChar(this, sSkillInfo.eTargetType_Exception);
        if (bResult == true)
            return true;
        bResult = skillBase.ExceptionTargetTypeSettingByTargetChar(this, sSkillInfo.eTargetType_Exception2);
        if (bResult == true)
            return true;

        return false;
    }


    public void UI_BuffIconAdd(bool bBuff, int pidSkill)
    {
        Info_Skill.Master_Skill skillInfo;
        // An unknown skill PID is skipped silently rather than adding an icon.
        if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(pidSkill, out skillInfo))
        {
            MonoSingleton<UI_InGameUI_Manager>.instance.Buff_Add(bBuff, this, skillInfo);
        }
    }
    /// <summary>
    /// Removal passes the raw PID with no lookup, so it also runs for PIDs that have no skill data.
    /// </summary>
    public void UI_BuffIconDel(bool bBuff, int pidSkill)
    {
        MonoSingleton<UI_InGameUI_Manager>.instance.Buff_Del(bBuff, this, pidSkill);
    }
    public void UI_BuffIconStartBlink(bool bBuff, int iSkillPID)
    {
        MonoSingleton<UI_InGameUI_Manager>.instance.Buff_StartBlink(bBuff, this, iSkillPID);
    }

#endregion





	#region Interface
	bool ICharObj.IsPlayerTag()
	{
		return IsPlayerTag();
	}
#endregion

	public struct sPassiveSkill_Etc
	{
		public int iTargetTableIndex;
		public Info_Char.CharCardType CardType;
		public bool bFlag;
		public int iValue;
		public float fValue;
		public Info_Skill.sValue sValue;
		public string CastEffectName;

		public void Init()
		{
			iTargetTableIndex = 0;
			CardType = new Info_Char.CharCardType();
			bFlag = false;
			iValue = 0;
			fValue = 0f;
			sValue.fValPer = 0f;
			sValue.nValPlus = 0f;
			CastEffectName = null;
		}

		/// <summary>
		/// The name reads like a guard, but a buff with any nonzero part resets this entry, and an
		/// all-zero buff leaves it as it is.
		/// </summary>
		public void InitIfValidBuff(ref Info_Skill.sValue buff)
		{
			if ((buff.nValPlus != 0f) || (buff.fValPer != 0f))
			{
				Init();
			}
		}

		private void SetTargetInfo(Info_Char.CharCardType cardType)
		{
			CardType = cardType;
		}

		/// <summary>
		/// 값 계열 버프만, 별수없이 선별 체크
		/// </summary>
		public void SetBuff(ref Info_Skill.sValue buff, int iEnemyTargetInfoTable)
		{
			if (buff.nValPlus != 0f)
			{
				bFlag = true;
				iTargetTableIndex = iEnemyTargetInfoTable;
				sValue.nValPlus = buff.nValPlus;
			}
			if (buff.fValPer != 0f)
			{
				bFlag = true;
				iTargetTableIndex = iEnemyTargetInfoTable;
				sValue.fValPer = buff.fValPer;
			}
		}

		public void SetBuffPhysicDamageImmunity(int iPhysicDamage_Immunity, int iEnemyTargetInfoTable, string strCastEffectPathName)
		{
			// Only the value 1 turns the immunity on. Any other value, including 2, leaves the
			// entry unchanged rather than clearing it.
			if (iPhysicDamage_Immunity == 1)
			{
				Init();
				bFlag = true;
				fValue = (float)iPhysicDamage_Immunity;
				iTargetTableIndex = iEnemyTargetInfoTable;
				CastEffectName = strCastEffectPathName;
			}
		}

		public void SetBuffMagicDamageImmunity(int iMagicDamage_Immunity, int iEnemyTargetInfoTable)
		{
			if (iMagicDamage_Immunity == 1)
			{
				Init();
				bFlag = true;
				fValue = (float)iMagicDamage_Immunity;
				iTargetTableIndex = iEnemyTargetInfoTable;
			}
		}

		public void SetBuffAddAvoidValue(float fAdd_Avoid_Value, int iEnemyTargetInfoTable)
		{
			// Zero or a negative avoid value leaves the previous entry unchanged.
			if (fAdd_Avoid_Value > 0)
			{
				Init();
				bFlag = true;
				fValue = fAdd_Avoid_Value;
				iTargetTableIndex = iEnemyTargetInfoTable;
			}
		}

		/// <summary>
		/// The level bonus is added on top of the base buff. For example, a base of fValPer 0.1 and
		/// a level bonus of 0.05 gives 0.15.
		/// </summary>
		public void AddBuff(ref Info_Skill.sValue buff, ref Info_Skill.sValue sSkillLevel, Info_Skill.Master_Skill sSkillInfo)
		{
			if ((buff.nValPlus != 0f) || (buff.fValPer != 0f))
			{
				Init();
				bFlag = true;
				sValue = buff;
				sValue.nValPlus += sSkillLevel.nValPlus;
				sValue.fValPer += sSkillLevel.fValPer;
				iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
				SetTargetInfo(sSkillInfo.TargetCharType);
			}
		}

		public void AddBuffImmunity(Info_Skill.Master_Skill sSkillInfo)
		{
			Init();
			bFlag = true;
			iTargetTableIndex = sSkillInfo.iTargetInfoTable_Index;
			SetTargetInfo(sSkillInfo.TargetCharType);
		}

		/// <summary>
		/// Stores the skill's own PID in iValue, which the other Add methods reset to 0 through
		/// Init.
		/// </summary>
		public void AddBuffResurrection(Info_Skill.Master_Skill sSkillInfo)
		{
			AddBuffImmunity(sSkillInfo);
			iValue = sSkillInfo.iPID;
		}
	}

	// 캐릭터 데이터 Full Managed
	public struct CharInfo
	{
		/// <summary>
		/// This is a struct, so copies do not share field changes. Writes must go to the stored
		/// instance, not to a copy returned by value.
		/// </summary>
		public long						UID;
        
		public PlayerCharInfo	playerInfo { get; private set; }				// 기본 정보
		/// <summary>
		/// Every master-backed property reads through playerInfo, so after Clear sets it to null
		/// these getters cannot be used until Init runs again.
		/// </summary>
		public Info_Char.Master_Char	masterRef { get { return playerInfo.charMasterRef; } }

		public int						PID						{ get { return masterRef.PID;					} }
		public string					PrefebName				{ get { return masterRef.PrefabName;			} }
		public byte						FirstEvolution			{ get { return masterRef.byFirstEvolution;		} } 

		private Info_Char.E_TRIBE		_tribeType;
		public Info_Char.E_TRIBE		TribeType				{ get { return _tribeType; }	set { _tribeType = value; } }
		public Def.E_ATTRIBUTE			attributeType;
		public Def.E_ATTRIBUTE			AttrType				{ get { return attributeType;					} }
		public int						Cost					{ get { return masterRef.Cost;					} }
		public float					Weight					{ get { return masterRef.Weight;				} }
		public int						Position				{ get { return masterRef.Position;				} }
		public int						iPositionType			{ get { return masterRef.iPositionType;			} }
		public int						DetectRange				{ get { return masterRef.DetectRange;			} }
		public int						Skill_BattleCrySlot		{ get { return masterRef.BattleCrySkillPID; } }
		public int						BaseSkillPID			{ get { return masterRef.BaseSkillPID;			} }
		public Info_Skill.Master_Skill	BaseSkillMaster			{ get { return masterRef.masterBaseSkill;		} }
		public Info_Skill.Master_Skill	BattleCrySkillMaster	{ get { return masterRef.masterBattleCrySkill;	} }
		public Info_Skill.Master_Skill	AbilitySkillMaster		{ get { return masterRef.masterAbilitySkill;	} }
		public int						RewardGoldType			{ get { return masterRef.RewardGoldType;		} }



		public	Info_Stat.CharStat_Values	nStatus;								// 실질적으로 적용된 스탯의 최종 버퍼
		public	int[]						UnitSkillSlot;

		public sPassiveSkill_Etc sHaveSkill_PhysicImmunity;                 // 물리면역 부관 정보
		public sPassiveSkill_Etc sHaveSkill_MagicImmunity;                  // 마법면역 부관 정보
		public sPassiveSkill_Etc sHaveSkill_Resurrection;                   // 부활 부관 정보
		public sPassiveSkill_Etc sBuff_PhysicDamage_Immunity;               // 버프 물리면역 정보
		public sPassiveSkill_Etc sBuff_MagicDamage_Immunity;                // 버프 마법면역 정보
		public sPassiveSkill_Etc sBuff_Avoid_Increase;                      // 버프 회피 증가 정보
		public sPassiveSkill_Etc sPhysic_Attack_ChangeValue;                // 부관 물리 공격력 변경 정보
		public sPassiveSkill_Etc sMagic_Attack_ChangeValue;                 // 부관 마법 공격력 변경 정보
		public sPassiveSkill_Etc sPhysic_Defense_ChangeValue;               // 부관 물리 방어력 변경 정보
		public sPassiveSkill_Etc sMagic_Defense_ChangeValue;                // 부관 마법 방어력 변경 정보
		public sPassiveSkill_Etc sArea_Damage_ChangeValue;                    // 부관/버프 범위 공격 데미지 변경 정보

		public void Init(long uid, PlayerCharInfo pci)
		{
			UID				= uid;
			playerInfo		= pci;

			// Tribe and attribute are copied at Init time, so they can be changed per unit without
			// touching the master data.
			_tribeType		= masterRef.CardType.TribeType;
			attributeType	= masterRef.CardType.AttrType;

			// A new stat object is created on every Init, so the final stats never share an
			// instance with the master data.
			nStatus = new Info_Stat.CharStat_Values();
			playerInfo.CopyStatTo(nStatus);			// 캐릭터의 기본 정보를 설정한다.

			// ToArray makes a copy, so changes to the slots do not alter the master list.
			UnitSkillSlot = masterRef.UnitSkillPIDs.ToArray();
			
		}
		public void Clear()
		{
			playerInfo	= null;
			nStatus		= null;
			UnitSkillSlot = null;
		}

		/// <summary>
		/// idxStat is cast straight to ECHAR_STAT_TYPE without a range check.
		/// </summary>
		public float GetBaseStat(int idxStat)
		{
			return playerInfo.GetCharStat((Info_Stat.ECHAR_STAT_TYPE)idxStat);
		}
	}
}
