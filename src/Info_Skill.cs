using UnityEngine;
using System;
using System.Collections.Generic;

/*=====================================================================================================
    [INFO MANAGER] 
    * INFO 클래스의 타입은 Info_ 가 prefix로 붙는것을 원칙으로 한다.
=======================================================================================================
    * 스킬 / 스킬 전용 팩터들이 정의 되어 있음

*======================================================================================================*/

public class Info_Skill : InfoType
{
	#region Resource path

	private const string c_SkillFolder = "Skill/";

	private const string c_Skill_Table_Account = "Skill_Table_Account";
	private const string c_SkillEffect_Table = "SkillEffect_Table";
	private const string c_SkillEffectSoundPair_Table = "SkillEffectSoundPair_Table";
	private const string c_Skill_Table = "Skill_Table";
	private const string c_Buff_Table = "Buff_Table";
	private const string c_Area_Table = "Area_Table";
	private const string c_Skill_TargetTable = "Skill_TargetTable";
	private const string c_Chain_Table = "Chain_Table";
	private const string c_GatherWindTable = "GatherWindTable";
	private const string c_Gravity_Table = "Gravity_Table";
	private const string c_Buff_KnockBackTable = "Buff_KnockBackTable";
	private const string c_BezierTable = "BezierTable";

	private const string c_Skill_Heal_Table = "Skill_Heal_Table";
	private const string c_StateAbnormal_Table = "State_Abnormal_Table";

	#endregion
	//----------------------------------------------------------------------------------------------------------------------//
	//						[ 테이블 상수 정의 ]
	//----------------------------------------------------------------------------------------------------------------------//

	public const int MAX_SKILL_NONTARGET_OBJECT_COUNT = 20;
	public const int MAX_SKILL_BUFF_VALUE = 5;

	// 브로드캐스트, 로그인시에 필요해서 상수로 정의
	public const int MAX_STATE_TYPE = 41;
	

	[Serializable]
	public struct sValue
	{
		public float fValPer;
		public float nValPlus;

		/// <summary>
		/// Scales both parts linearly by skill level. Example: fValPer 0.1 and nValPlus 5 at level
		/// 3 give 0.3 and 15. Level 0 gives zero.
		/// </summary>
		public sValue( ref sValue buff , int iSkillLevel )
		{
			nValPlus = buff.nValPlus * iSkillLevel;
			fValPer  = buff.fValPer * iSkillLevel;
		}

		/// <summary>
		/// Spreads a value over a target count while keeping the skill-level part unscaled. Only
		/// positive fields are changed; zero or negative fields stay as they are. Example: fValPer
		/// 0.5, level part 0.2, 3 objects, factor 0 gives (0.5-0.2)*3+0.2 = 1.1. With factor 0.5
		/// the count becomes 1.5, giving 0.3*1.5+0.2 = 0.65. With 0 objects only the level part 0.2
		/// is left.
		/// </summary>
		public void CalcValue( int iObjectCount, ref sValue sTempSkillLevel, float fObject_Calc_Value )
		{
			float fTempObjectCount = (float)iObjectCount;
			if (fObject_Calc_Value > 0)
				fTempObjectCount *= fObject_Calc_Value;

			
			if( fValPer > 0 )
			{
				fValPer -= sTempSkillLevel.fValPer;
				fValPer *= fTempObjectCount;
				fValPer += sTempSkillLevel.fValPer;
			}

			if( nValPlus > 0 )
			{
				nValPlus -= sTempSkillLevel.nValPlus;
				nValPlus *= fTempObjectCount;
				nValPlus += sTempSkillLevel.nValPlus;
			}
		}
	}

	[System.NonSerialized]
	public float fMaxHitEffectDestroyTime;	// 맥스 히트 이펙트 파괴 시간
	private Dictionary<int, Master_SkillEffect> _dicSkillEffect       = new Dictionary<int, Master_SkillEffect>();
	private Dictionary<int, Master_SkillEffectSoundPair> _dicSkillEffectSoundPair       = new Dictionary<int, Master_SkillEffectSoundPair>();

	// 스킬 계정
	[System.NonSerialized]
	private Dictionary<int, cSkill_Account> SkillAccount = new Dictionary<int, cSkill_Account>();

	// 스킬
	[System.NonSerialized]
	private Dictionary<int, Master_Skill> SkillBase = new Dictionary<int, Master_Skill>();

	[Serializable]
	public class Master_SkillEffect {
		public readonly string strPrefabPath;

		public readonly string strPrefabName;
		[NonSerialized]
		private GameObject  _prefab;

		public readonly float fFadeInTime;
		public readonly float fLoopTime;
		public readonly float fFadeOutTime;
		public readonly float fEffect3D_DestoryTime;

		public readonly EffectManager.ORDERTYPE eEffectOrder;
		public readonly Vector3ex vEffectPos;
		public readonly float fEffectScale;
		public readonly bool  bEffect_ParticleDirection;

		public Master_SkillEffect(EffectPrefabBlock efxBlock) {
			strPrefabPath       = string.Empty;
			strPrefabName       = efxBlock.goEffectPrefab == null ? string.Empty : efxBlock.goEffectPrefab.name;

			fFadeInTime         = efxBlock.fEffect_FadeIn_Time;
			fLoopTime           = efxBlock.fEffect_Loop_Time;
			fFadeOutTime        = efxBlock.fEffect_FadeOut_Time;
			fEffect3D_DestoryTime = efxBlock.fEffect_Destroy_Time;

			eEffectOrder        = efxBlock.eEffectPos;
			vEffectPos.x        = efxBlock.fEffect_RelativePosX;
			vEffectPos.y        = efxBlock.fEffect_RelativePosY;
			// The z offset always copies the y offset, since the block supplies no separate z
			// value.
			vEffectPos.z        = vEffectPos.y;
			fEffectScale        = efxBlock.fEffect_EffectScale;
			bEffect_ParticleDirection = efxBlock.bApplyCharacterParticleDirection;

			RelinkPrefabFromEfxBlock(efxBlock);
		}

		public static Master_SkillEffect Alloc(EffectPrefabBlock efxBlock) {
			Master_SkillEffect efxMaster = null;

			if( efxBlock != null ) {
				efxMaster = new Master_SkillEffect(efxBlock);
			}

			return efxMaster;
		}

		public void RelinkPrefabFromEfxBlock(EffectPrefabBlock efxBlock) {
			_prefab = efxBlock == null ? null : efxBlock.goEffectPrefab;
		}
		
		/// <summary>
		/// Caches the looked-up prefab on first use. When bNotUseBySTA is true no lookup is made,
		/// so the result is only what RelinkPrefabFromEfxBlock set, possibly null.
		/// </summary>
		public GameObject GetEffectPrefab(bool bNotUseBySTA, bool bLeftDirEfx = false) {
			if(_prefab == null && !bNotUseBySTA ) {
				_prefab = SkillManager.instance.GetEffectPrefab(strPrefabPath, bLeftDirEfx);
			}
			return _prefab;
		}

		public GameObject GetSkillEffectPrefabFromSTA() {
			return _prefab;
		}

		/// <summary>
		/// Only charged skills (fStraightSkillCharge_1LevelPerSecond &gt; 0) use a count-suffixed
		/// prefab name. Example: "Fx" with skillCount 2 looks up "Fx2". An empty prefab name or a
		/// null skill gives null rather than falling back to the uncharged prefab.
		/// </summary>
		public GameObject GetSkillEffectPrefab(bool bNotUseBySTA, Master_Skill calledSkillInfo, int skillCount, float fStraightSkillCharge_1LevelPerSecond) {
			GameObject efxPrefab = null;
			if(fStraightSkillCharge_1LevelPerSecond > 0f) {
				if(calledSkillInfo != null && !string.IsNullOrEmpty(strPrefabName)) {
					string strEfxPostFix  = string.Format("{0}{1}", strPrefabName, skillCount);
					
					efxPrefab = SkillManager.instance.GetEffectPrefab(strEfxPostFix);
				}
			} else {
				efxPrefab = GetEffectPrefab(bNotUseBySTA);
			}
			return efxPrefab;
		}

		public GameObject GetSkillEffectPrefab( bool bNotUseBySTA, Weapon straightWeapon, float fStraightSkillCharge_1LevelPerSecond) {
			GameObject efxPrefab = null;
			if(fStraightSkillCharge_1LevelPerSecond > 0f) {
				if(straightWeapon != null) {
					if(!string.IsNullOrEmpty(strPrefabName)) {
						// The charge level is the charge time divided by the seconds per level,
						// rounded up. Example: 2.5 s at 1 s per level gives Ceil(2.5) = 3, so the
						// lookup is "Fx3". The divisor is always positive here because of the
						// check above.
						string strEfxPostFix  = string.Format("{0}{1}", strPrefabName, Mathf.Ceil(straightWeapon._fSkillChargeTime_ / fStraightSkillCharge_1LevelPerSecond).ToString());

						efxPrefab = SkillManager.instance.GetEffectPrefab(strEfxPostFix);
					}
				} else {
					Debug.LogWarning("straightWeapon is Not found.");
				}
			} else {
				efxPrefab = GetEffectPrefab(bNotUseBySTA);
			}
			return efxPrefab;
		}

		/// <summary>
		/// Lets the prefab be released; the next GetEffectPrefab call looks it up again unless
		/// bNotUseBySTA is set.
		/// </summary>
		public void NotifyInGameFinished() {
			_prefab = null;
		}
	}
	[Serializable]
	public class Master_SkillEffectSoundPair {
		public readonly int iPID;		
		public readonly int iEffectPID;
		public readonly int iSoundPID;

		[NonSerialized]
		private Master_SkillEffect _masterSkillEfx;

		private Master_SkillEffectSoundPair(int efxSoundPID, Master_SkillEffect efxMaster) {
			iPID       = 0;
			iEffectPID = 0;

			iSoundPID  = efxSoundPID;

			_masterSkillEfx = efxMaster;
		}

		/// <summary>
		/// Returns null when the block is null. Otherwise it keeps the block's sound PID together
		/// with a new effect built from the same block.
		/// </summary>
		public static Master_SkillEffectSoundPair Alloc(EffectPrefabBlock efxBlock) {
			Master_SkillEffectSoundPair efxSoundPair = null;

			if(efxBlock != null) {
				Master_SkillEffect masterSkillEfx = Master_SkillEffect.Alloc(efxBlock);

				if(masterSkillEfx != null) {
					efxSoundPair = new Master_SkillEffectSoundPair(efxBlock.iEffectSoundPID, masterSkillEfx);
				}
			}
			return efxSoundPair;
		}

		public void RelinkPrefabFromEfxBlock(EffectPrefabBlock efxBlock) {
			if( _masterSkillEfx == null) {
				_masterSkillEfx = Master_SkillEffect.Alloc(efxBlock);
			} else {
				_masterSkillEfx.RelinkPrefabFromEfxBlock(efxBlock);
			}
		}

		/// <summary>
		/// Entries built here without a cached effect fall back to the effect table, keyed by
		/// iEffectPID. A miss leaves the field null, so every getter below handles null with a
		/// default.
		/// </summary>
		private void validateMasterSkillEfx() {
			if(_masterSkillEfx == null) {
				MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillEffect(iEffectPID, out _masterSkillEfx);
			}
		}

		public Master_SkillEffect GetMasterSkillEffect() {
			validateMasterSkillEfx();
			return _masterSkillEfx;
		}

		public string GetPrefabName() {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? string.Empty : _masterSkillEfx.strPrefabName;
		}

		public EffectManager.ORDERTYPE GetEffectOrder() {
			validateMasterSkillEfx();
			return (EffectManager.ORDERTYPE)(_masterSkillEfx == null ? 0 : (int)_masterSkillEfx.eEffectOrder );
		}

		public Vector3ex GetEffectPos() {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? new Vector3ex() : _masterSkillEfx.vEffectPos;
		}

		public bool GetEffectParticleDirection() {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? false : _masterSkillEfx.bEffect_ParticleDirection;
		}

		public float GetEffect3dDestroyTime() {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? 0f : _masterSkillEfx.fEffect3D_DestoryTime;
		}

		public float GetEffectScale() {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? 0f : _masterSkillEfx.fEffectScale;
		}

		public GameObject GetSkillEffectPrefabFromSTA() {
			return _masterSkillEfx == null ? null : _masterSkillEfx.GetSkillEffectPrefabFromSTA();
		}

		public GameObject GetEffectPrefab(bool bNotUseBySTA = false, bool bLeftDirEfx = false) {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? null : _masterSkillEfx.GetEffectPrefab(bNotUseBySTA, bLeftDirEfx);
		}

		public GameObject GetSkillEffectPrefab(bool bNotUseBySTA, Master_Skill calledSkillInfo, int skillCount, float fStraightSkillCharge_1LevelPerSecond) {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? null : _masterSkillEfx.GetSkillEffectPrefab(bNotUseBySTA, calledSkillInfo, skillCount, fStraightSkillCharge_1LevelPerSecond);
		}

		public GameObject GetSkillEffectPrefab(bool bNotUseBySTA, Weapon straightWeapon, float fStraightSkillCharge_1LevelPerSecond) {
			validateMasterSkillEfx();
			return _masterSkillEfx == null ? null : _masterSkillEfx.GetSkillEffectPrefab(bNotUseBySTA, straightWeapon, fStraightSkillCharge_1LevelPerSecond);
		}


		public void Sound_Play(GameObject goEfx, bool bStopPlayWhenEfxDisabled) {
			SoundManager.instance.PlayFxBattleEffect(goEfx, iSoundPID, bStopPlayWhenEfxDisabled);
		}
	}

	/// <summary>
	/// This is a mutable struct held in Master_Skill fields. Its methods change the field in place.
	/// Copying it into a local or exposing it through a property would make later
	/// makeValidSkillEffect calls update only the copy.
	/// </summary>
	private struct CachingSkillEffectSoundPair {
		private bool _isNotUseBySTA;

		private Master_SkillEffectSoundPair _masterEfxSoundPair;
		public Master_SkillEffectSoundPair masterEfxSoundPair {
			get {
				return _masterEfxSoundPair;
			}
		}

		public void makeValidSkillEffect(EffectPrefabBlock efxBlock ) {
			if( _masterEfxSoundPair == null ) {
				_masterEfxSoundPair = Master_SkillEffectSoundPair.Alloc(efxBlock);
			} else {
				_masterEfxSoundPair.RelinkPrefabFromEfxBlock(efxBlock);
			}
		}

		public void setNotUseBySTA(bool bNotUseBySTA) {
			_isNotUseBySTA = bNotUseBySTA;
		}

		/// <summary>
		/// Looks up by PID only when nothing is cached yet, the PID is positive, and the slot is
		/// not marked as unused by STA. Because of this order, a block already set from STA is
		/// never replaced by a table entry.
		/// </summary>
		public void makeValidSkillEffect(int efxPID) {
			if ( _masterEfxSoundPair == null && efxPID > 0 && !_isNotUseBySTA ) {
				MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillEffectSoundPair(efxPID, out _masterEfxSoundPair);
			}
		}

		public string getEffectPrefabName() {
			return _masterEfxSoundPair == null ? null : _masterEfxSoundPair.GetPrefabName();
		}
		public EffectManager.ORDERTYPE getEffectOrder() {
			return (EffectManager.ORDERTYPE)(_masterEfxSoundPair == null ? 0 : (int)_masterEfxSoundPair.GetEffectOrder());
		}
		public Vector3ex getEffectPos() {
			return _masterEfxSoundPair == null ? new Vector3ex() : _masterEfxSoundPair.GetEffectPos();
		}
		public bool getEffectParticleDirection() {
			return _masterEfxSoundPair == null ? false : _masterEfxSoundPair.GetEffectParticleDirection();
		}
		public float getEffect3dDestroyTime() {
			return _masterEfxSoundPair == null ? 0f : _masterEfxSoundPair.GetEffect3dDestroyTime();
		}
		public float getEffectScale() {
			return _masterEfxSoundPair == null ? 0f : _masterEfxSoundPair.GetEffectScale();
		}
		public GameObject getEffectPrefab(bool bLeftDirEfx = false) {
			return _masterEfxSoundPair == null ? null : _masterEfxSoundPair.GetEffectPrefab(_isNotUseBySTA, bLeftDirEfx);
		}
		public GameObject GetSkillEffectPrefabFromSTA() {
			return _masterEfxSoundPair == null ? null : _masterEfxSoundPair.GetSkillEffectPrefabFromSTA();
		}
		public GameObject GetSkillEffectPrefab(Master_Skill calledSkillInfo, int skillCount, float fStraightSkillCharge_1LevelPerSecond) {
			return _masterEfxSoundPair == null ? null : _masterEfxSoundPair.GetSkillEffectPrefab(_isNotUseBySTA, calledSkillInfo, skillCount, fStraightSkillCharge_1LevelPerSecond);
		}
		public GameObject GetSkillEffectPrefab(Weapon straightWeapon, float fStraightSkillCharge_1LevelPerSecond) {
			return _masterEfxSoundPair == null ? null : _masterEfxSoundPair.GetSkillEffectPrefab(_isNotUseBySTA, straightWeapon, fStraightSkillCharge_1LevelPerSecond);
		}
	}

	// 스킬
	[Serializable]
	public class Master_Skill
	{
		public readonly int iPID;
		public readonly string strName = string.Empty;
		public readonly string strDesc = string.Empty;
		public readonly string strIconName = string.Empty;
		public readonly SpriteAniName.E_TYPE eMotionName = SpriteAniName.E_TYPE.Unknown;
		public readonly string strSkillData_PrefebName = string.Empty;                                      // 스킬 오브젝트 프리팹 이름 

		// [ 스킬 기본 flag ]
		public readonly eSKILL_BASE_TYPE eSkillBaseType = eSKILL_BASE_TYPE.SKILL_NONE;
		public readonly eSKILL_RANGE_TYPE eRangeType    = eSKILL_RANGE_TYPE.NONTARGET ;
		public readonly eTARGET_TYPE eTagetType         = eTARGET_TYPE.NONE;
		public readonly eTARGET_LOAD_TYPE eTargetLoadType = eTARGET_LOAD_TYPE.NONE;
		public readonly eTARGET_TYPE eTargetType_Exception  = eTARGET_TYPE.NONE;    // 상대 타입이 PID [127] 용인 경우 죽었는지 안죽었는지에 대한 예외처리
		public readonly eTARGET_TYPE eTargetType_Exception2 = eTARGET_TYPE.NONE;
		public readonly eTARGET_TYPE eIfTouchMagicZone_SetTargetType  = eTARGET_TYPE.NONE;                 // 스킬이 마법진을 건드릴경우 새로운 타겟을 설정해주자
		public readonly float fMagicZoneSize  = 1.0f;                                                                               // 마법진 스킬 범위 (0.1f ~ 1.0f) 의 값을 가진다.
		public readonly bool bRealTimeTargetCheck = false;                                                  // 현재시간으로 새로 타겟을 잡을것인지 아닌지를 판단하는 플레그
		public readonly int iTargetInfoValue = 0;                                                                   // Range_2 스킬의 경우 탑들이 몇명을 찜해야할지 결정해둔 변수
		public readonly eTARGET_TYPE eMagicZoneIfNonTarget_SetTarget = eTARGET_TYPE.NONE;
		public readonly bool bCheckMagicZoneSkillTargets = false;                                           // 이타입이 MyTeam 이면서 스킬 범위에 안에 걸리는 적도 존재한다면 -_-;;;;;
																								// 마법진을 썻을때 조건 안걸린 팀이 공격을 안하는 타입일때 사용해주는
																								// 새로 타입정보를 갱신해줌

		public readonly float fCastTime  = 0.0f;
		public readonly float fCoolTime  = 0.0f;

		public readonly eSKILL_USE_TYPE eUseType = eSKILL_USE_TYPE.NONE;
		public readonly int iTeamTargetType = -1;                               // 스킬을 쓸 대상이 적인지 자기 팀 or 무조건 될건지에 대한 판별 ( None 일경우는 오류 )
		public readonly Info_Char.CharCardType TargetCharType = new Info_Char.CharCardType();                                     // 스킬을 사용할 캐릭터 타입(종족, 속성)
		public readonly bool bCharUseMaintainSkill = false;                 // 캐릭터가 가지고있을때도 지속적으로 적용

		// 직선형 스킬 기본 정보
		public readonly int iStraightSkillID = 0;                                                   // 직선형 스킬일 경우 스킬ID 0 이상일시 무조건 직선형 스킬임 (STA 테이블의 PID와 연동됨)

		public readonly float fStraightSkillCallDelayTime = 0.0f;                                   // 직선형 스킬이 생성되는 딜레이 타임

		public readonly bool bStraightSkillTargetToss = false;
		public readonly int iStraightSkillTossType = (int)eSkill_Straight_TossType.NONE;
		public readonly bool bMustNotStraightSkillDestroyTime = false;                      // 직선형 스킬이 반드시 캐릭터 사라짐보다 짧게 해야하는지? 그렇지 않다면 false로 해야함.

		public readonly bool bStraightSkillChargeApply = false;                             // 직선형 스킬의 차지가 적용되는지.
		public readonly bool bStraightSkillMotionApply = false;                             // 직선형 스킬이 모션 적용되는지.
		public readonly bool bStraightSkillChargeDamage = false;
		public readonly float fStraightSkillCharge_1LevelPerSecond = 0f;                    // 직선형 스킬 1차지 당 초
		public readonly float fStraightSkillCharge_MaxTimeSecond = 0f;                          // 직선형 스킬 최대시간
		public readonly bool bStraightSkill_IFCastCharDead_NotStraight = false;

		// 기본 정보
		public readonly int iTargetInfoTable_Index = 0;
		public readonly int iAuraBuff_TargetInfoTable_Index = 0;
		public readonly int iAuraBuff_Enemy_TargetInfoTable_Index = 0;
		public readonly int iNonTargetTable_Index = 0;
		public readonly int iAreaTable_Index = 0;
		public bool bAreaDirectionSkill = false;                                                       // 방향 범위 스킬
		public readonly int iBuffTable_Index = 0;
		public readonly int iAuraBuffTable_Index = 0;
		public readonly int iTriggerTable_Index = 0;
		public readonly int iSetTriggerUseSkillPID = 0;		// 이 스킬이 SetTrigger 첫 실행인 경우, 이어서 Trigger 안에 있는 스킬을 실행한다.
		public readonly int iObjectSkillTable_Index = 0;
		public readonly int iChainTable_Index = 0;
		public readonly int iBezierTable_Index = 0;
		public readonly int iHealingTable_Index = 0;
		public readonly bool bReActionSkill = false;                                                   // 맞았을때 반응하는 스킬인지?
		public readonly int iIFHitSkill_CreateSkill_ID = 0;                                                    // 피격당할시 해당 스킬을 쓴 타겟에게 해당 스킬을 걸어버림
		public readonly bool bIfSkillDestMyChar = false;
		public readonly int iIFHitSkill_TossDamage = 0;
		public readonly bool bDamageCalculateFromCastCharacter = false;

		public readonly int iSelectSkill = 0;                                                          // 스킬 안에 분기점을 가질경우 0이 아니고 이상이면 해당 스킬로 변경됨. 바로 스킬로 슛! 

		// 캐릭터 가드 스킬 -_ㅠ
		public readonly bool bAddCharSelectSkill = false;                          // 캐릭터가 해당 스킬 안에 스킬을 가질경우 해당 가드 스킬에 add 시킴
		public readonly float fGuardianSkill_Range = 0.0f;                     // 가드 스킬일경우 캐릭터로 부터 얼마만큼 간격을 두어 적용되는지 판단 -_-;;        
	
		public readonly byte iCameraShake = 0; 
		public readonly float fCameraShakeTime = 0.0f;

		// 데미지 관련
		public readonly bool bDamage = false;														// 데미지를 주는 스킬인지?
		public readonly CharColors.DAMAGE_COLOR eDamageColor = CharColors.DAMAGE_COLOR.NONE;        // 데미지 색
		public readonly eDAMAGE_STYLE eDamageStyle = eDAMAGE_STYLE.PHYSIC;	        // 스킬 데미지 스타일 (물리 or 마법)

		public readonly float fSkillLevel_Damage = 0.0f;													// 스킬 레벨당 물리 / RO 데미지

		public readonly sValue sDamage;       // 스킬 물리 데미지 설정 ( fValPer는 퍼샌트 데미지로 사용 nValPlus는 Plus 데미지 )
		public readonly sValue sMagicDamage;  // 스킬 마법 데미지 설정 ( fValPer는 퍼샌트 데미지로 사용 nValPlus는 Plus 데미지 )

		public readonly float fSubTargetDamagePercent = 0.0f;						// 부가 타겟 공격시 데미지 감소율 수정 ( 21개 이상의 타겟이 된다면 자동으로 20개 타겟으로 수정하고, 이 비율에 따라 데미지가 감소한다. )

		public readonly int iDamageCount = 0;												// 발동, 한번 공격할시 맞는 숫자

		public readonly float fDamageCheckDelayTime = 0.0f;
		
		public readonly float fNonHomingTime = 0.0f;										// 투사체 스킬이 타켓팅하는 대상이 없어질경우 날아가는 시간
		public readonly byte byNonHomingTimeOption = 0;							// 날아가는 시간 관련 옵션

		public readonly float fDamageDelay;

		public readonly ushort nRangeMin = 0;						// 범위 스킬타입 , 원거리 lowrange , highrange, Range_2 스킬타입에서의 최소 타겟 대상 범위
		public readonly ushort nRangeMax = ushort.MaxValue;			// 범위 스킬타입 , 원거리 range , Range_2 스킬타입에서의 최대 타겟 대상 범위

		// 캐릭터 이벤트 에니메이션 관련
		public readonly int iCharAniEventUseSkillPID = 0;

		public AreaTableData areaTableData { get{ return goAreaTableData;} }
		[NonSerialized]
		private AreaTableData goAreaTableData;

		public BezierTableData bezierTableData { get{ return goBezierTableData;} }
		[NonSerialized]
		private BezierTableData goBezierTableData;

		public NonTargetTableData nonTargetTableData { get{ return goNonTargetTableData;} }
		[NonSerialized]
		private NonTargetTableData goNonTargetTableData;

		public ObjectTableData objectSkillTableData { get{ return goObjectSkillTableData;} }
		[NonSerialized]
		private ObjectTableData goObjectSkillTableData;

		public SkillActionTableData skillActionTableData { get{ return goSkillActionTableData;}}
		[NonSerialized]
		private SkillActionTableData goSkillActionTableData;

		[NonSerialized]
		private SkillTable_Data STA_Data;

		// 스킬 이펙트 (시전)
		public readonly int CastEfxPID;
		public readonly bool bCastEffectUpdatePosition = false;                                             // 시전 이펙트가 캐릭터 따라감 설정 여부

		[NonSerialized]
		private CachingSkillEffectSoundPair _castEfx;
		public Master_SkillEffectSoundPair CastEfx { get { return _castEfx.masterEfxSoundPair;} }
		public EffectManager.ORDERTYPE eCastEffectPos {get{ return _castEfx.getEffectOrder();} }
		public Vector3ex vCastEffectPos {get{ return _castEfx.getEffectPos();} }
		public float fCastEffect3D_DestoryTime {get{ return _castEfx.getEffect3dDestroyTime(); } }
		public float fCastEffectScale {get{return _castEfx.getEffectScale();}}

		public GameObject GetCastEffectPrefab() { return _castEfx.getEffectPrefab(); }


		// 스킬 이펙트 (스킬 채널링)
		public readonly int SkillEfxPID;
		[NonSerialized]
		private CachingSkillEffectSoundPair _skillEfx;
		public Master_SkillEffectSoundPair SkillEfx { get { return _skillEfx.masterEfxSoundPair; } }
		public string strSkillEffect{ get {return _skillEfx.getEffectPrefabName();} }	
		public EffectManager.ORDERTYPE eSkillEffectPos {get{ return _skillEfx.getEffectOrder();} }
		public bool bSkillEffect_ParticleDirection {get{ return _skillEfx.getEffectParticleDirection();} }	
		public float fSkillEffect3D_DestoryTime{  get{return _skillEfx.getEffect3dDestroyTime();}  }
		public float fSkillEffectScale { get {return _skillEfx.getEffectScale();} }
		public Vector3ex vSkillEffectPos { get {return _skillEfx.getEffectPos();}}

		public GameObject GetSkillEffectPrefabFromSTA() { return _skillEfx.GetSkillEffectPrefabFromSTA(); }
		public GameObject GetSkillEffectPrefab(Master_Skill calledSkillInfo, int skillCount) { return _skillEfx.GetSkillEffectPrefab(calledSkillInfo, skillCount, fStraightSkillCharge_1LevelPerSecond); }
		public GameObject GetSkillEffectPrefab(Weapon straightWeapon) { return _skillEfx.GetSkillEffectPrefab(straightWeapon, fStraightSkillCharge_1LevelPerSecond); }

		public GameObject GetSkillEffectPrefabForLeftDir() { return _skillEfx.getEffectPrefab(true); }

		// 스킬 이펙트 (Hit)
		public readonly int HitEfxPID = 0;
		[NonSerialized]
		private CachingSkillEffectSoundPair _hitEfx;
		public Master_SkillEffectSoundPair HitEfx { get { return _hitEfx.masterEfxSoundPair; } }
		public string strHitEffect { get{ return _hitEfx.getEffectPrefabName(); } }
		public EffectManager.ORDERTYPE eHitEffectPos {get{ return _hitEfx.getEffectOrder();} }
		public Vector3ex vHitEffectPos {get{ return _hitEfx.getEffectPos();} }
		public float fHitEffect3D_DestoryTime {get{ return _hitEfx.getEffect3dDestroyTime();} }
		public readonly bool bHitEffectUpdatePosition = false;                       // 타격 이펙트가 캐릭터 따라감 설정 여부
		public float fHitEffectScale {get{ return _hitEfx.getEffectScale();}}

		public GameObject LoadHitEffect() { return _hitEfx.getEffectPrefab(); }

		// 스킬 이펙트 (채널링(Range))
		public readonly int RemoteEfxPID = 0;
		[NonSerialized]
		private CachingSkillEffectSoundPair _remoteEfx;
		public Master_SkillEffectSoundPair RemoteEfx { get { return _remoteEfx.masterEfxSoundPair; } }
		public string strRemoteEffect { get{ return _remoteEfx.getEffectPrefabName(); } }
		public bool  bRemoteEffect_ParticleDirection {get{ return _remoteEfx.getEffectParticleDirection();} }	
		public eRemoteAngleType eUpdateAngleRemoteType = eRemoteAngleType.NONE;		// 리모트 각도 업데이트 관련 타입
		public readonly int iRemoteIndex    = 0;                                                                    // remote Index ( Projectile 테이블 file name 정보와 match됨 )
		public readonly float fRemoteSpeed  = 0.0f;                                                                         // remote Speed ( Projectile 테이블 fProjectile_Speed 와 매치
		public EffectManager.ORDERTYPE eRemoteEffectPos {get{ return _remoteEfx.getEffectOrder();} }
		public Vector3ex vRemoteEffectPos {get{ return _remoteEfx.getEffectPos();} }
		public readonly int nSplashRange    = 0;                                                                    // splash 범위 d...
		public float fRemoteEffect3D_DestoryTime {get{ return _remoteEfx.getEffect3dDestroyTime();} }
		public float fRemoteEffectScale {get{ return _remoteEfx.getEffectScale();} }

		public GameObject GetRemoteEffectPrefab() { return _remoteEfx.getEffectPrefab(); }

		// 돌진기 지원 ( 채널링(Dash) )
		public readonly bool bDashSkill = false;
		public readonly float fDashSpeed;


		// 캐릭터 소환 관련
		public readonly int iSummon_Card_Index = 0;
		public readonly eSummonDuplicateOption eSummonDupOption = eSummonDuplicateOption.NONE;
		public readonly eSUMMON_OPTION eSummonOption = eSUMMON_OPTION.NONE;
		public readonly float fSummonRelativePositionX = 0.0f;
		public readonly float fSummonRelativePositionY = 0.0f;
		public readonly int iSummon_Card_Level = 0;
		public readonly int iSummon_Card_Attack = 0;
		public readonly int iSummon_Card_HP = 0;
		public readonly float fSummon_Card_CreatorHP_Persent = 0.0f;
		public readonly int iSummon_Card_Count = 0;
		public readonly int iSkillTickTime = 0;
		public readonly int iSkillEndTime = 0;
		
		public readonly float fSummon_MainColor = 0.0f;                                                            // 소환 메인 컬러
		public readonly bool bSummon_DontUseActiveSkill = false;                                                    // 소환 캐릭터 액티브 스킬 사용금지 시키기
		public readonly float fSummon_LifeTime = 0.0f;                                                      // 소환형 캐릭터 라이프 타임 
		public readonly int iSummon_End_CallSkillID = 0;                                                 // 소환형 캐릭터가 사라질때 호출될 스킬
		public readonly float fSummon_DelayedDestroyTime = 0.0f;                                            // 소환 캐릭터 이벤트 스킬 시키고 사라지기까지 걸리는 시간

		public readonly float fRegen_Percent = 0.0f;                                                            // 재생형식일 경우 재생될 퍼센트
		public readonly int iRegen_CharPID = 0;                                                                     // 재생형식일 경우 생성될 캐릭터 PID
		public readonly float fRegen_DelayTime = 0.0f;                                                          // 재생 딜레이 시간
		public readonly int iRegen_MaxCount = 0;                                                                    // 재성갯수
		public readonly int iRegen_Attack = 0;                                                                      // 재생 아군 공격력
		public readonly float fRegen_AttackPer = 0.0f;                                                                // 재생 아군 공격력 %
		public readonly float fRegen_MagicAttackPer = 0.0f;                                                           // 재생 아군 공격력 %
		public readonly float fRegen_HP_Percent = 0.0f;                                                                 // 재생 MAX HP 백분율
		public readonly int iRegen_HP = 0;                                                                              // 재생 HP
		public readonly bool isReMaxHP = false;                                                                         // 재생 HP FULL add

		public readonly float fRegen_MoveSpeed = 0.0f;                                                              // 만약 재생 생기가 움직임 있을때
		

		// 추가 스킬
		public readonly int[] ETC_iAddSkill_Index = new int[3];
		// 홈잉 수치
		public readonly int iHomingAttackPattern = 0;
		public readonly int iHomingValue = 0;
		// 히트 이펙트
		public readonly float fMultiHitDamageTime = 0.0f;
		public readonly float fEffectReleaseDelayTime = 0.0f;
		public readonly int iAttackEffect_Count = 0;
		// 오브젝트 생성방식
		public readonly bool bMultiUseSkillObject = false;
		public readonly bool bMultiUseOnceObject = false;
		// 시전 캐릭터 버프 ( 버프 걸어줌 )
		public readonly int iCastCharAddBuff = 0;

		//마법진 범위 랜덤성에 어느 정도의 타겟이 걸려야 랜덤성이 나타날 것인지
		public readonly float fMinimumRateRandomSize = 0.0f;
		// 추가 마나 소모
		public readonly int iAdd_ManaCost = 0;
		// 메탈 체인 관련
		public readonly int iMetalChain_Style = 0;  
	
		
	

		// 쉴드 시스템 추가
		public readonly eSkill_Shield_Type eShieldType = eSkill_Shield_Type.None;
		public readonly int iDefensiveMatrixHP = 0;
		public readonly sValue sShield_SkillLevel_Value;
		public readonly float fDefensiveMatrix_EndTime = 0.0f;
		public readonly int iDefensiveMatrix_SkillLevel = 0;
		public readonly bool bDefensiveMatrix_DamageAbsorb = false;
		public readonly int iDefensiveMatrixDestroy_CallSkillID = 0;

		// 마나 소모량 증감스킬
		public readonly byte byCostOptionNextUse_plus = 0;                             //다음스킬의 마나소모량 증감(20%증감->20)
		public readonly float fCostOptionNextUser_Percent = 0.0f;                      // 일정시간내 다음스킬을 사용할경우 마나 소모량(20%증감->80) 
		public readonly byte byCostOptionBenefitCount = 0;                             // 혜택을 받는 스킬의 수
		public readonly ManaCostOption.eManaCostApplyType eCostOptionBenefitType = ManaCostOption.eManaCostApplyType.BATTLECRY;
		public readonly Info_Char.CharCardType CostOptionBenefitCardType = new Info_Char.CharCardType() ;                    //타입에 해당하는 스킬만 혜택을 받음
	

		public readonly float fLastAttack_HP_Rate = 0.0f;                                            // 체력에 얼마만큼의 데미지를 어태치하여 추가 데미지로 쓸것인지
		public readonly float fLastAttack_Damage_Rate = 0.0f;                                        // 마지막 데미지에 얼마만큼의 데미지를 어태치 하여 추가 데미지로 쓸것인지.
		public readonly float fRandomAttack_Rate = 0.0f;																// 데미지의 30%만큼을 어태치하여 데미지를 랜덤하게 만들어 주는 플래그 값..

		// 생명력 흡수 스킬의 경우
		public readonly bool bLifeDrainSkill = false;                                // 생명력 변환 스킬인지

		// 체력에 따른 가변 데미지 공식
		public readonly float fHPDamageValueRate = 0.0f;                                     // 데미지 변환 비율
		public readonly float fHPDamageValue_SkillLevel = 0.0f;                              // 스킬 레벨당 데미지 변환 비율																			 
																							 // 배틀크라이 스킬이 아닌 것이 배틀크라이 할 수 있는지.
		public readonly int iUseNotBattleCrySkill = 0;
		
		// 넉백 관련
		public readonly int iDamageKnockBack = 0;
		public readonly int iDeadKnockBack = 0;

		//광역기 뎀지 감소 없음
		public readonly bool bWideAreaFlag = false;

		// 스킬 사용에 의해 증가하는 아르카나 수치
		public readonly int iSkillAddGauge = 0;				// 추가 수치
		public readonly int iTarget_SkillAddGauge = 0;	// 상대 추가 수치
		/// <summary>
		/// 스킬 사용하기 위해 필요한 아르카나
		/// </summary>
		public readonly int iSkillNeedUseGauge = 0;


		/// <summary>
		/// 액티브 스킬 설명
		/// </summary>
		public readonly string strBattleCryDesc = string.Empty;

		public readonly int iAbilitySkillPID;
		public readonly bool bAbilityEffectShow;
		public readonly string strAbilityText = string.Empty;

		public readonly string strSepllSkillDesc = string.Empty;

		public readonly bool bIfTargetDead_DestroySkillObject = false;				// 스킬 타겟이 죽었을 경우 발사체 스킬을 바로 지워줄 것인지를 판단하는 변수
		public readonly float fDisableSkillBaseScriptTime = 0.0f;						// 스킬 단에서 Wait 시간

		// Note. 추가할 때마다 NotifyInGameFinished() 도 갱신해주자. 

		public bool isBattleCrySkill { get{ return eUseType == eSKILL_USE_TYPE.BATTLE_CRY;} }

		/// <summary>
		/// Only the two AREA range types take the STA skill-channel block as the skill effect;
		/// every other type returns false.
		/// </summary>
		private bool CheckUseSTASkillEffect() {
			switch (eRangeType) {				
				case eSKILL_RANGE_TYPE.AREA:
				case eSKILL_RANGE_TYPE.AREA_TARGET_ALL:
					return true;
				case eSKILL_RANGE_TYPE.RANGE:
				case eSKILL_RANGE_TYPE.HOMING_RANGE:
				case eSKILL_RANGE_TYPE.CHAIN:
				case eSKILL_RANGE_TYPE.NONTARGET:
				case eSKILL_RANGE_TYPE.RANGE_METAL_CHAIN:
				case eSKILL_RANGE_TYPE.NONTARGET_LASER:
				case eSKILL_RANGE_TYPE.RANGE_NON_HOMING:
				case eSKILL_RANGE_TYPE.RANGE_TARGET_ALL:
				case eSKILL_RANGE_TYPE.RANGE_2:
				case eSKILL_RANGE_TYPE.RANGE_BEZIER:
				default:
					return false;
			}
		}

		// 타겟이 누구든 누구에게 공격당하든 한 번만 Create 되질 무었지?
		public bool IsCreateHitEffectOnce()
		{
			// True only for a single hit effect on a non-area skill with no splash.
			if (iAttackEffect_Count == 1 &&
					eRangeType != eSKILL_RANGE_TYPE.AREA &&
					eRangeType != eSKILL_RANGE_TYPE.AREA_TARGET_ALL &&
					nSplashRange == 0)
				return true;
			
			return false;
		}

		public bool IsNeedTargetSetSortOrder()
		{
			// 이펙트를 표시해야할 타겟을 설정해야하는지?
			if (eRangeType != eSKILL_RANGE_TYPE.AREA &&
				eRangeType != eSKILL_RANGE_TYPE.NONTARGET &&
				eRangeType != eSKILL_RANGE_TYPE.AREA_TARGET_ALL)
				return true;

			return false;
		}

		public Master_Skill() {
			
		}

		/// <summary>
		/// Resolves effects once per STA load. The effect blocks on the STA prefab are applied
		/// first; the PID lookups at the end only fill caches that are still empty, so STA data
		/// wins over table PIDs. NotifyInGameFinished clears STA_Data, so the next call runs this
		/// again and relinks prefabs into the existing caches instead of reallocating them.
		/// </summary>
		public void PreloadEfx() {
			if ( STA_Data == null ) {
				STA_Data = MonoSingleton<SkillManager>.instance.GetSTA(this.strSkillData_PrefebName);

				if( STA_Data != null ) {
					_castEfx.makeValidSkillEffect( getComp<EffectPrefabBlock>(STA_Data._CastEffectPrefab_) );
					_hitEfx.makeValidSkillEffect ( getComp<EffectPrefabBlock>(STA_Data._HitEffectPrefab_) );

					EffectPrefabBlock efxBlockAsSkillChannel = getComp<EffectPrefabBlock>(STA_Data._SkillEffectPrefab_);

					// For area skills the STA skill-channel block feeds the skill effect. For
					// every other range type it feeds the remote effect, and the skill effect is
					// marked so neither a PID lookup nor a prefab load fills it from the same
					// block.
					if (CheckUseSTASkillEffect()) {
						_skillEfx.makeValidSkillEffect(efxBlockAsSkillChannel);
					} else {
						_remoteEfx.makeValidSkillEffect(efxBlockAsSkillChannel);
						// Set only when a remote block exists, so skills without one can still
						// fill their skill effect from the PID.
						_skillEfx.setNotUseBySTA(efxBlockAsSkillChannel != null);
					}


					goAreaTableData        = this.getComp<AreaTableData>(STA_Data._goAreaTableData_);
					goBezierTableData      = this.getComp<BezierTableData>(STA_Data._goBezierTableData_);
					goNonTargetTableData   = this.getComp<NonTargetTableData>(STA_Data._goNonTargetTableData_);
					goObjectSkillTableData = this.getComp<ObjectTableData>(STA_Data._goObjectSkillTableData_);
					goSkillActionTableData = this.getComp<SkillActionTableData>(STA_Data._goSkillActionTableData_);
				}

				_castEfx.makeValidSkillEffect(CastEfxPID);
				_skillEfx.makeValidSkillEffect(SkillEfxPID);
				_hitEfx.makeValidSkillEffect(HitEfxPID);
				_remoteEfx.makeValidSkillEffect(RemoteEfxPID);
			}
		}

		private T getComp<T>(GameObject go) where T : Component {
			return go == null ? null : go.GetComponent<T>();
		}


		public string GetSkillName() {
			return MonoSingleton<Info_Manager>.instance.String.GetString( strName );
		}
		public string GetSkillDesc() {
			return MonoSingleton<Info_Manager>.instance.String.GetString( strDesc );
		}

		public string GetBattleCryDesc() {
			return MonoSingleton<Info_Manager>.instance.String.GetString(strBattleCryDesc);
		}

		public string GetSpellSkillDesc() {
			return MonoSingleton<Info_Manager>.instance.String.GetString(strSepllSkillDesc);
		}

		public float CalcSkillAttack( Char charInfo )
		{
			return CalcSkillAttack(charInfo.GetAttack(), charInfo.Get_MagicAttack());
		}
		/// <summary>
		/// Example: physical attack 100 with fValPer 1.5 and nValPlus 20 gives 170. The magic part
		/// is added to it in the same way.
		/// </summary>
		public float CalcSkillAttack( float fPhysicAttack , float fMagicAttack  )
		{
			float physic = fPhysicAttack * sDamage.fValPer + sDamage.nValPlus;
			float magic = fMagicAttack * sMagicDamage.fValPer + sMagicDamage.nValPlus;

			return (physic + magic);
		}

		public float CalcSkillLevelAttack( int skillLevel )
		{
			return (skillLevel * fSkillLevel_Damage);
		}

		/// <summary>
		/// A null character contributes no attack, so only the skill-level damage is returned.
		/// </summary>
		public float CalcSkillTotalAttack(Char charInfo, int skillLevel)
		{
			float attack = (charInfo == null)? 0 : CalcSkillAttack(charInfo);

			return (attack + CalcSkillLevelAttack(skillLevel));
		}

		/// <summary>
		/// A positive value is a fixed level, 0 means the owner's level, and any negative value
		/// gives -1.
		/// </summary>
		public int CalcSummonCardLevel(int owenrCharLevel)
		{
			int	cardLevel = (iSummon_Card_Level > 0) ? iSummon_Card_Level : (iSummon_Card_Level == 0) ? owenrCharLevel : -1;

			return cardLevel;
		}

		// 쉴드를 발동
		public bool IsShieldSkill()
		{
			if (iDefensiveMatrixHP > 0 || eShieldType > eSkill_Shield_Type.None)
				return true;

			return false;
		}

		public bool IsLifeDrainSkill()
		{
			return bLifeDrainSkill;
		}

		public bool IsWideAreaSkill()
		{
			return bWideAreaFlag;
		}
		
		/// <summary>
		/// skill_ID must have at least 3 slots: 0 is the on-hit skill, 1 is the trigger target
		/// skill, 2 is the ability skill. Slots whose condition fails are left unchanged, so the
		/// caller should clear them first.
		/// </summary>
		public bool IsReActionSkillStyle(ref int[] skill_ID)
		{
			bool bInCludeSkill = false;

			if( iIFHitSkill_CreateSkill_ID > 0 )
			{
				skill_ID[0] = iIFHitSkill_CreateSkill_ID;
				bInCludeSkill = true;
			}

			if( iTriggerTable_Index > 0 )
			{
				Info_Trigger.Master_Trigger stTrigger = MonoSingleton<Info_Manager>.instance.Trigger.GetTriggerInfo(iTriggerTable_Index);
				if( stTrigger.iTargetWhat == (int) eTriggerTarget.SKILL )
				{
					skill_ID[1] = stTrigger.iTargetBecome;
					bInCludeSkill = true;
				}
			}

			if( bAbilityEffectShow )
			{
				skill_ID[2] = iAbilitySkillPID;
				bInCludeSkill = true;
			}
			
			return bInCludeSkill;
		}
		
		/// <summary>
		/// Drops references to STA components so they can be released after a battle. PreloadEfx
		/// reloads them because STA_Data becomes null again.
		/// </summary>
		public void NotifyInGameFinished() {
			goAreaTableData         = null;
			goBezierTableData       = null;
			goNonTargetTableData    = null;
			goObjectSkillTableData  = null;
			goSkillActionTableData  = null;
			
			STA_Data                = null;
		}

		/// <summary>
		/// Floats are floored before being added, so only changes to the integer part alter the
		/// checksum. Example: a cool time of 2.9 contributes 2. Fields not listed here do not take
		/// part in the checksum.
		/// </summary>
		public int GetCheckSum()
		{
			int iCheckSum = 0;
			
			iCheckSum += iPID;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fCoolTime));
			iCheckSum += (int)eUseType;
			iCheckSum += iTeamTargetType;
			iCheckSum += TargetCharType.GetCheckSum();
			iCheckSum += iStraightSkillID;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fStraightSkillCallDelayTime));
			iCheckSum += iTargetInfoTable_Index;
			iCheckSum += iAuraBuff_TargetInfoTable_Index;
			iCheckSum += iAuraBuff_Enemy_TargetInfoTable_Index;
			iCheckSum += iBuffTable_Index;
			iCheckSum += iAuraBuffTable_Index;
			iCheckSum += iTriggerTable_Index;
			iCheckSum += iObjectSkillTable_Index;
			iCheckSum += iHealingTable_Index;
			iCheckSum += System.Convert.ToInt32(bDamage);
			iCheckSum += (int)eDamageStyle;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fSkillLevel_Damage));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(sDamage.nValPlus));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(sDamage.fValPer));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(sMagicDamage.nValPlus));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(sMagicDamage.fValPer));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fSubTargetDamagePercent));
			iCheckSum += iDamageCount;
			iCheckSum += nRangeMin;
			iCheckSum += nRangeMax;
			iCheckSum += iSummon_Card_Index;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fRegen_Percent));
			iCheckSum += iDefensiveMatrixHP;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(sShield_SkillLevel_Value.nValPlus));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(sShield_SkillLevel_Value.fValPer));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fDefensiveMatrix_EndTime));
			iCheckSum += System.Convert.ToInt32(bDefensiveMatrix_DamageAbsorb);
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fLastAttack_HP_Rate));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(fLastAttack_Damage_Rate));
			
			return iCheckSum;
		}

		/// <summary>
		/// Passive takes precedence. Otherwise a positive cool time makes the skill COOLTIME, and
		/// zero or negative makes it ACTIVE.
		/// </summary>
		public eSKILL_CATEGORY GetSkillCategory()
		{
			eSKILL_CATEGORY oSkillCategory = eSKILL_CATEGORY.NONE;

			if (eUseType == eSKILL_USE_TYPE.PASSIVE_SKILL)
				oSkillCategory = eSKILL_CATEGORY.PASSIVE;
			else
				oSkillCategory = (fCoolTime > 0f) ? eSKILL_CATEGORY.COOLTIME : eSKILL_CATEGORY.ACTIVE;

			return oSkillCategory;
		}

		public string GetSkillCategoryFrameSpriteName()
		{
			eSKILL_CATEGORY oSkillCategory = GetSkillCategory();
			string			sSpriteName;

			switch (oSkillCategory)
			{
				case eSKILL_CATEGORY.PASSIVE: sSpriteName = "frame_skilltype_frame_p"; break;
				case eSKILL_CATEGORY.COOLTIME: sSpriteName = "frame_skilltype_frame_c"; break;
				case eSKILL_CATEGORY.ACTIVE: sSpriteName = "frame_skilltype_frame_s"; break;
				default: sSpriteName = ""; break;
			}

			return sSpriteName;
		}
	}


	#region Table Info

	[Serializable]
	public struct sBuffValue
	{
		public int iIndex;
		public sValue sBuffStatus;
		public sValue sSkillLevel_AddStatus;
		public float fObject_Calc_Value;
	}

	[Serializable]
	public class cSkill_Buff_KnockBack
	{
		public int iNum;
		public string strName;

		public float fSpeed;
		public float fGoalTime;
		public int iKnockBackFlag;

		public eKnockBackStyle KnockBackStyle;
		public float fKnockBackRange;
		public float fPointB_Height;
		public float fPointC_Height;

		public float fKnockBackDamage;

		public int endBuffNum;
		public int endSkillNum;
	}

	[Serializable]
	public class cSkill_Area
	{
		public ushort iAreaNum;

		public string strAreaName;

		public int iRealTimeEnemyCheck;

		public int iAreaStartPosition_Type;
		public int iAreaUpdatePosition_Type;

		public int iAreaX;
		public int iAreaY;

		public Vector2ex vecCenterPos;
		public Vector2ex vecTargetPos;

		public float fTotalTime;

		public void CopyAreaData(AreaTableData prefabData)
		{
			iRealTimeEnemyCheck = (prefabData.bRealTimeEnemyCheck)? 1 : 0;
			iAreaStartPosition_Type = (int) prefabData.eStartPositionType;
			iAreaUpdatePosition_Type = (int) prefabData.eUpdatePositionType;
			iAreaX = prefabData.iAreaWidth;
			iAreaY = prefabData.iAreaHeight;
			vecCenterPos = Vector2.zero;
			vecTargetPos = new Vector2(prefabData.iRelativePosX, prefabData.iRelativePosY);
			fTotalTime = prefabData.fEffectLifeTime;
		}

		// 체크섬 값 추출
		public int GetCheckSum()
		{
			int iCheckSum = 0;

			iCheckSum += iAreaNum;
			iCheckSum += iAreaX;
			iCheckSum += iAreaY;
			iCheckSum += (int) vecCenterPos.x;
			iCheckSum += (int) vecCenterPos.y;
			iCheckSum += (int) vecTargetPos.x;
			iCheckSum += (int) vecTargetPos.y;

			return iCheckSum;
		}
	}

	[Serializable]
	public class cSkill_Chain
	{
		public int iChainNum;

		public int iChain_Style;
		public float fTotalTime;
		public int iChain_AttackCount;

		public void CopyChainData(ChainTableData tableData)
		{
			iChain_Style = (int) tableData.eChainType;
			fTotalTime = tableData.fChainLifeTime;
			iChain_AttackCount = tableData.iHitCount;
		}
	}

	[Serializable]
	public class cSkill_BezierData
	{
		public int iNum;

		public float fSpeed;
		public float fAcc;
		public eBEZIER_ANGLE_TYPE eBezierAngleType;
		public bool bTargetCharBezier;
		public bool bRandomBezierUpAndDown;
		public bool bPassedDamage;

		public int iBezierCount;
		public List< List<Vector2ex> > listVecPointList;

		public bool bNewVersionBezier;

		public cSkill_BezierData()
		{
			listVecPointList = new List< List<Vector2ex> >();
		}

		public void CopyBezierData(BezierTableData tableData)
		{
			listVecPointList = new List<List<Vector2ex>>();
			
			fSpeed = tableData.fBezierSpeed;
			fAcc = tableData.fAcc;
			eBezierAngleType = tableData.eBezierAngleType;
			bTargetCharBezier = tableData.bTargetCharBezier;
			bRandomBezierUpAndDown = tableData.bRandomBezierUpAndDown;
			bPassedDamage = tableData.bPassedDamage;
			iBezierCount = tableData.listBezierList.Count;

			for( int i = 0; i < iBezierCount; i++)
			{
				listVecPointList.Add(new List<Vector2ex>());				
				listVecPointList[i].AddRange(tableData.listBezierList[i].vecPoint);
			}

			bNewVersionBezier = tableData.bNewVersionBezier;
		}
	}

	[Serializable]
	public class cSkill_Heal
	{
		public int iIndex;

		public int iHealCount;
		public float fHealTickTime;
		public float fPhysicAttackRate;
		public float fMagicAttackRate;

		public sValue sHPRecovery;
		public sValue sHPAddSkillLevel;
		public sValue sHPAddCharLevel;
		public int iHP_Decrease;
		
		public sValue sEnergyRecovery;
		public sValue sEnergyAddSkillLevel;
		public sValue sEnergyAddCharLevel;
		public int iEnergy_Decrease;
		
		public int iSpellSkill_CalcType;
		public float fSpellSkill_StrengthenMultiplyValue;
		public float fSpellSkill_CalcValueRate;
		public int useSpellTableValue;

		public int useCurrentHP;

		/// <summary>
		/// A negative flat or percent HP recovery marks the table as a curse. Get_Skill_Buff_Type
		/// then reports it as DEBUFF.
		/// </summary>
		public bool IsCurseStyleHealTable()
		{
			return (sHPRecovery.nValPlus < 0 || sHPRecovery.fValPer < 0);
		}

		/// <summary>
		/// Floats are taken as absolute values and floored, so flipping a sign does not change the
		/// result. Example: -3.7 and 3.7 both contribute 3.
		/// </summary>
		public int GetCheckSum()
		{
			int iCheckSum = 0;
			
			iCheckSum += iIndex;
			iCheckSum += iHealCount;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(fHealTickTime)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(fPhysicAttackRate)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(fMagicAttackRate)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sHPRecovery.nValPlus)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sHPRecovery.fValPer)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sHPAddSkillLevel.nValPlus)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sHPAddSkillLevel.fValPer)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sHPAddCharLevel.nValPlus)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sHPAddCharLevel.fValPer)));
			iCheckSum += iHP_Decrease;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sEnergyRecovery.nValPlus)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sEnergyRecovery.fValPer)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sEnergyAddSkillLevel.nValPlus)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sEnergyAddSkillLevel.fValPer)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sEnergyAddCharLevel.nValPlus)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(sEnergyAddCharLevel.fValPer)));
			iCheckSum += iEnergy_Decrease;
			iCheckSum += iSpellSkill_CalcType;
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(fSpellSkill_StrengthenMultiplyValue)));
			iCheckSum += System.Convert.ToInt32(System.Math.Floor(System.Math.Abs(fSpellSkill_CalcValueRate)));
			
			return iCheckSum;
		}
	}

	[Serializable]
	public class cStateAbnormal
	{
		public int index;
		public string name;
		public bool isBuff;
		public bool isCrowdControl;
		public bool dontControl;
		public int priority;
		public bool summonerImmune;
		public bool notShowDebuffEffect;
	}

	[Serializable]
	// 계정 스킬 
	public class cSkill_Account
	{
		public int				iSkillNum;
		public List<string>		listStrValue = new List<string>();
		public List<byte>		listbyCalculate = new List<byte>();

		public void Destroy()
		{
			listStrValue		= null;
			listbyCalculate		= null;
		}

		// 수식 타입
		public enum eVALUE_TYPE
		{
			NONE = 0,

			// 수식 시작
			Strengthen, // 강화 수치
			PhysicAtt,	// 물리 공격력
			MagicAtt,	// 공격력
		}
	}
	#endregion

	#region Info Excute Method

	/// <summary>
	/// 외부로부터 초기화를 한다.
	/// </summary>
	public override void Data_Init()
	{
		// 테이블 로드
		Load_Table();
	}
	/// <summary>
	/// 이 Info가 가지고있는 데이터를 해제한다. 보통 Info매니져의 Release 에서 호출된다.
	/// </summary>
	public override void Data_Release()
	{
		// Clears every table this info loads; anything added to Load_Table should also be released
		// here.
		Util.DicDeleteAll<int, Master_SkillEffect>(ref _dicSkillEffect);
		Util.DicDeleteAll<int, Master_SkillEffectSoundPair>(ref _dicSkillEffectSoundPair);
		Util.DicDeleteAll<int, cSkill_Account>(ref SkillAccount);
		Util.DicDeleteAll<int, Master_Skill>(ref SkillBase);
		Util.DicDeleteAll<int, Master_SkillBuff>(ref BuffData);
		Util.DicDeleteAll<int, cSkill_Area>(ref AreaData);
		Util.DicDeleteAll<int, Master_SkillTarget>(ref TargetData);
		Util.DicDeleteAll<int, cSkill_Chain>(ref ChainData);
		Util.DicDeleteAll<int, cSkill_Buff_KnockBack>(ref BuffKnockBackData);
		Util.DicDeleteAll<int, cSkill_BezierData>(ref BezierData);
		Util.DicDeleteAll<int, cSkill_Heal>(ref sHealRecoveryData);
		Util.DicDeleteAll<int, cStateAbnormal>(ref sStateAbnormalData);
	}
	#endregion

	#region Table Loader

	/// <summary>
	/// 테이블 로드
	/// </summary>
	private void Load_Table()
	{
		Load_Skill_Table_Account();
		Load_Skill_Table();
		Load_Buff_Table();
		Load_Area_Table();
		Load_Skill_TargetTable();
		Load_Chain_Table();
		Load_Buff_KnockBackTable();
		Load_BezierTable();
		Load_Skill_Heal_Table();
		Load_StateAbnormal_Table();
	}

	private void Load_Skill_Table_Account()
	{
		string resPath = c_SkillFolder + c_Skill_Table_Account;
		SkillAccount = LoadFile<Dictionary<int, cSkill_Account>>(resPath);
	}

	/// <summary>
	/// The effect and sound-pair tables are loaded alongside the skill table. Skills find their
	/// effect entries by PID through lazy lookups.
	/// </summary>
	private void Load_Skill_Table()
	{
		string sourceResPathEfx = c_SkillFolder + c_SkillEffect_Table;

		_dicSkillEffect = LoadFile<Dictionary<int, Master_SkillEffect>>(sourceResPathEfx);

		string sourceResPathEfxSoundPair = c_SkillFolder + c_SkillEffectSoundPair_Table;

		_dicSkillEffectSoundPair = LoadFile<Dictionary<int, Master_SkillEffectSoundPair>>(sourceResPathEfxSoundPair);

		string sourceResPath	= c_SkillFolder + c_Skill_Table;
		SkillBase	= LoadFile<Dictionary<int, Master_Skill>>(sourceResPath);
	}
	private void Load_Buff_Table()
	{
		string resPath = c_SkillFolder + c_Buff_Table;
		BuffData = LoadFile<Dictionary<int, Master_SkillBuff>>(resPath);
	}
	private void Load_Area_Table()
	{
		string resPath = c_SkillFolder + c_Area_Table;
		AreaData = LoadFile<Dictionary<int, cSkill_Area>>(resPath);
	}
	private void Load_Skill_TargetTable()
	{
		string resPath = c_SkillFolder + c_Skill_TargetTable;
		TargetData = LoadFile<Dictionary<int, Master_SkillTarget>>(resPath);
	}
	private void Load_Chain_Table()
	{
		string resPath = c_SkillFolder + c_Chain_Table;
		ChainData = LoadFile<Dictionary<int, cSkill_Chain>>(resPath);
	}

	private void Load_Buff_KnockBackTable()
	{
		string resPath = c_SkillFolder + c_Buff_KnockBackTable;
		BuffKnockBackData = LoadFile<Dictionary<int, cSkill_Buff_KnockBack>>(resPath);
	}

	private void Load_BezierTable()
	{
		string resPath = c_SkillFolder + c_BezierTable;
		BezierData = LoadFile<Dictionary<int, cSkill_BezierData>>(resPath);
	}

	#endregion

	#region HealTable Info

	[NonSerialized]
	private	Dictionary< int , cSkill_Heal >	sHealRecoveryData = new Dictionary<int, cSkill_Heal>();

	/// <summary>
	/// 힐 복구 테이블 로드
	/// </summary>
	private void Load_Skill_Heal_Table()
	{
		string resPath = c_SkillFolder + c_Skill_Heal_Table;
		sHealRecoveryData = LoadFile<Dictionary<int, cSkill_Heal>>(resPath);
	}

	public bool ContainsSkillHeal(int pid)
	{
		return sHealRecoveryData.ContainsKey(pid);
	}
	public bool TryGetSkillHeal(int pid, out cSkill_Heal info)
	{
		return sHealRecoveryData.TryGetValue(pid, out info);
	}
	/// <summary>
	/// A missing ID returns a new default object rather than null. The same pattern is used by the
	/// other Get methods that follow.
	/// </summary>
	public cSkill_Heal GetSkillHeal(int pid) {
		cSkill_Heal skillHeal;
		if(!TryGetSkillHeal(pid, out skillHeal)) {
			skillHeal = new cSkill_Heal();
		}
		return skillHeal;
	}

	#endregion 

	#region StateAbnormal Info
	
	[NonSerialized]
	private Dictionary<int, cStateAbnormal> sStateAbnormalData = new Dictionary<int, cStateAbnormal>();

	private void Load_StateAbnormal_Table()
	{
		string strResPath  = c_SkillFolder + c_StateAbnormal_Table;
		sStateAbnormalData = LoadFile<Dictionary<int, cStateAbnormal>>(strResPath);
	}

	public bool ContainsStateAbnormal(int pid)
	{
		return sStateAbnormalData.ContainsKey(pid);
	}
	public bool TryGetStateAbnormal(int pid, out cStateAbnormal info)
	{
		return sStateAbnormalData.TryGetValue(pid, out info);
	}
	public cStateAbnormal GetStateAbnormal(int pid) {
		cStateAbnormal stateAbnormal;
		if(!TryGetStateAbnormal(pid, out stateAbnormal)) {
			stateAbnormal = new cStateAbnormal();
		}
		return stateAbnormal;
	}
	#endregion

	public bool ContainsSkillData(int pidSkill) {
		return SkillBase.ContainsKey(pidSkill);
	}
	public bool TryGetSkillData(int pidSkill, out Master_Skill skillData) {
		return SkillBase.TryGetValue(pidSkill, out skillData);
	}
	public bool TryGetSkillEffect(int efxPID, out Master_SkillEffect efxMaster) {
		return _dicSkillEffect.TryGetValue(efxPID, out efxMaster);
	}
	public bool TryGetSkillEffectSoundPair(int efxPID, out Master_SkillEffectSoundPair efxMaster) {
		return _dicSkillEffectSoundPair.TryGetValue(efxPID, out efxMaster);
	}

	/// <summary>
	/// A miss always logs a warning. With bReturnNullCheck set it returns null; otherwise it
	/// returns a default-built skill, so callers that do not check for null keep running.
	/// </summary>
	public Master_Skill GetSkillData(int pidSkill, bool bReturnNullCheck = false) {
		Master_Skill skillData;

		if ( !TryGetSkillData(pidSkill, out skillData) ) {
			Debug.LogWarning(string.Format("GetSkillData({0}) is NULL!!", pidSkill));
			if ( !bReturnNullCheck ) {
				skillData = new Master_Skill();
			}
		}
		return skillData;
	}

	// 스킬의 버프 테이블 번호 가지고 옴
	public int GetSkill_BuffNum(int skillPID)
	{
		Master_Skill skillData;
		return TryGetSkillData(skillPID, out skillData) ? skillData.iBuffTable_Index : 0;
	}

	// 스킬의 타입이 버프인가?
	public int Get_Skill_Buff_Type(int skillPID)
	{
		int		Type = (int) Buffs.BuffType.DEBUFF;
		Master_Skill skillData;
		if( TryGetSkillData(skillPID, out skillData) ) 
		{
            Type = Get_Skill_Buff_Type(skillData);
        }
        return Type;
	}

    /// <summary>
    /// Precedence is: a heal table marks RECOVERY, or DEBUFF for curse-style heals. Otherwise
    /// init-call base types mark RECOVERY. Otherwise a buff entry with bBuff set marks BUFF.
    /// Anything else is DEBUFF.
    /// </summary>
    public int Get_Skill_Buff_Type(Master_Skill skillData)
    {
        if (skillData.iHealingTable_Index > 0)
        {
            // Uses the indexer, so a heal index that is missing from the heal table throws
            // KeyNotFoundException rather than using a default.
            cSkill_Heal	healTable = sHealRecoveryData[skillData.iHealingTable_Index];
            if (healTable.IsCurseStyleHealTable())
                return (int) Buffs.BuffType.DEBUFF;
            else
                return (int) Buffs.BuffType.RECOVERY;
        }
        else
        {
            if (skillData.eSkillBaseType == eSKILL_BASE_TYPE.SKILL_INIT_CALL || skillData.eSkillBaseType == eSKILL_BASE_TYPE.SKILL_INIT_CALL_BATTLECRY)
                return (int)Buffs.BuffType.RECOVERY;

            if (skillData.iBuffTable_Index > 0)
            {
                int iBuffNum = skillData.iBuffTable_Index;
                if (BuffData.ContainsKey(iBuffNum))
                {
                    Master_SkillBuff		buffData = BuffData[iBuffNum];
                    
                    if (buffData.bBuff)
						return (int) Buffs.BuffType.BUFF;
				}
			}
		}

		return (int)Buffs.BuffType.DEBUFF;
	}

	// 트리거 스킬인지?
	public int GetSkill_TriggerID( int pidSkill )
	{
		Master_Skill skillData;
		return TryGetSkillData(pidSkill, out skillData) ? skillData.iTriggerTable_Index : 0;
	}

	public string GetSpellSkillDesc( int iSkillPID )
	{
		Master_Skill skillData;
		return TryGetSkillData(iSkillPID, out skillData) ? skillData.GetSpellSkillDesc() : string.Empty;
	}

	public static bool IsCrowdControllSkill(int iDebuffType)
	{
		switch (iDebuffType)
		{
		case (int) eSTATE_TYPE.HOLD_PERSON:
		case (int) eSTATE_TYPE.SLEEP:
		case (int) eSTATE_TYPE.FASCINATION:
		case (int) eSTATE_TYPE.VARIATION:
		case (int) eSTATE_TYPE.HOLD_PERSON2:
		case (int) eSTATE_TYPE.FREEZE:
		case (int) eSTATE_TYPE.STUN:
		case (int) eSTATE_TYPE.FEAR:
				return true;
		}

		return false;
	}

	public bool IsCrowdControllSkillByTable(int iDebuffType)
	{
		cStateAbnormal stateAbnormal;
		return TryGetStateAbnormal(iDebuffType, out stateAbnormal) ? stateAbnormal.isCrowdControl : false;
	}

	// 스킬의 유즈 타입 반환
	public eSKILL_USE_TYPE GetSkill_ActiveType( int skillPID )
	{
		Master_Skill skillData;
		return TryGetSkillData(skillPID, out skillData) ? skillData.eUseType : eSKILL_USE_TYPE.NONE;
	}

	// 직선형 스킬 차지가 데미지에 적용되는지 ?
	public bool IsSkill_StraightChargeDamage( int skillPID )
	{
		Master_Skill skillData;
		return TryGetSkillData(skillPID, out skillData) ? skillData.bStraightSkillChargeDamage : false;
	}

	// 스킬의 레벨에 따른 공격력
	public float Calc_Skill_Level_Attack( int skillPID , int skillLevel )
	{
		Master_Skill skillData;
		return TryGetSkillData(skillPID, out skillData) ? skillData.CalcSkillLevelAttack(skillLevel) : 0.0f;
	}

	public float Calc_Skill_TotalAttack(int skillPID, Char charInfo, int skillLevel)
	{
		float attack = 0.0f;

		Master_Skill skillData;
		if (TryGetSkillData(skillPID, out skillData)) {
			attack = skillData.CalcSkillTotalAttack(charInfo, skillLevel);
		}
		return attack;
	}


	// 필요 아르카나 반환
	public int GetSkill_NeedUseGauge( int skillPID )
	{
		Master_Skill skillData;
		return TryGetSkillData(skillPID, out skillData) ? skillData.iSkillNeedUseGauge : 0;
	}

	// 스킬 베이스 타입을 얻는다.
	public eSKILL_BASE_TYPE GetSkill_BaseType( int skillPID )
	{
		Master_Skill skillData;
		return TryGetSkillData(skillPID, out skillData) ? skillData.eSkillBaseType : eSKILL_BASE_TYPE.SKILL_NONE;
	}

	// 잠긴 슬롯을 뫈으려면 몇 강화되어있어야 하는지
	public static byte GetNeedEnhance(int _iSlot)
	{
		// Required enhancement for slots 1, 2 and 3 is 1, 3 and 6. Any other slot needs 0.
		switch (_iSlot)
		{
			case 1: return 1;
			case 2: return 3;
			case 3: return 6;
		}

		return 0;
	}

	public string GetSkillName( int iSkillPID )
	{
		Master_Skill skillData;
		return TryGetSkillData(iSkillPID, out skillData) ? skillData.GetSkillName() : string.Empty;
	}

	public bool TryGetSkill_Account(int pid, out cSkill_Account info)
	{
		return SkillAccount.TryGetValue(pid, out info);
	}

	[NonSerialized]
	private Dictionary<int, Master_SkillBuff> BuffData = new Dictionary<int, Master_SkillBuff>();

	public bool ContainsSkillBuff(int iBuffPID) {
		return BuffData.ContainsKey(iBuffPID);
	}
	public bool TryGetSkillBuff(int iBuffPID, out Master_SkillBuff skillBuff) {
		return BuffData.TryGetValue(iBuffPID, out skillBuff);
	}
	public Master_SkillBuff GetSkillBuff(int iBuffPID) {
		Master_SkillBuff skillBuff;

		// IDs of zero or below skip the lookup entirely and get a fresh default buff.
		if (iBuffPID <= 0 || !TryGetSkillBuff(iBuffPID, out skillBuff)) {
			skillBuff = new Master_SkillBuff();
		}
		return skillBuff;			 
	}
	/// <summary>
	/// The clone gets its own arrays and list, so changing them does not affect the shared table
	/// entry.
	/// </summary>
	public Master_SkillBuff GetSkillBuffClone(int iBuffPID)
	{
		Master_SkillBuff mBuff;

		Master_SkillBuff skillBuff;
		if( iBuffPID <= 0 || !TryGetSkillBuff(iBuffPID, out skillBuff)) {
			mBuff = new Master_SkillBuff();
		} else {
			mBuff = skillBuff.Clone();
		}
		return mBuff;
	}

	[Serializable]
	public class Master_SkillBuff
	{
		public int nBuffNum;
		public string strBuffName;
		public string strToolTip;
		public bool bBuff;
		public float fEndTime;
		public float fTickTime;
		public float fDebuff_Prob;

		public float fAddSkillLevel_EndTime;
		public float fAddSkillLevel_DebuffProb;

		public byte iBuffType;
		public sValue[] sState;
		public int iBuff_Count;
		public sBuffValue[]	sBuffInfo;
		public int iDebuff_Immunity;

		public int skillEndCycle;

		public List<int> listAddSkill_Index;

		public int iAdd_FlySkill;
		public int iAdd_FlyAttackSkill;

		public int iSomeBuffState;
		public int iSomeBuffValue;
		public int iSomeBuffAdjust;

		public float fHP_PhysicAttackProb;
		public float fHP_MagicAttackProb;
		public int iBuffStatus_Random_Apply;
		public int iBuffDontControlState;
		public bool bCharClass_Apply;
		public int iBuff_Overlap;
		public int iBuff_Max_Overlap_Count;
		public int iKnockBack_Index;
		public int iFearSpeed;
		public sValue sSkillLevel_AddStatus;

		// 데미지 면역 할 수 있는지...
		public int iPhysicDamage_Immunity;
		public int iMagicDamage_Immunity;
		public int DamageImmuneTribe;

		// 광역 기 데미지 추가 변화 수치
		public sValue sAreaDamage_ChangeValue;

		// 물리 , 마법 공격력/방어력 으로부터의 변화 수치값 
		public sValue sPhysicAttack_ChangeValue;
		public sValue sMagicAttack_ChangeValue;
		public sValue sPhysicDefense_ChangeValue;
		public sValue sMagicDefense_ChangeValue;

		// 배틀 크라이 관련 추가 수치 ( 회피율 )
		public float fAdd_Avoid_Value;

		// 디버프 해주는 스킬
		public int iDecrease_Buff_Flag;

		// 특정 캐릭의 스테이터스를 변화 시킴
		public Info_Char.E_TRIBE iSpecial_Buff_TribeType;
		public Def.E_ATTRIBUTE iSpecial_Buff_AttributeType;
		public float fSpecial_Buff_Status;

		// 캐릭터에 관한 플래그 + 추가 수치
		public int iCharacterLevel_UseFlag;
		public sValue sCharacterLevel_AddStatus;
		public int iCharacterLevel_Only_Number;

		// 버스스텟이 걸릴 조건(버프ID)
		public int iBuffStatus_Condition_Count;

		public string strCastEffectName;

		public float fChangeSpriteScale;

		public int iBuffEndEventValue;
		public int iBuffEndEvent_CallSkill_PID;
		public int iBuffCalledRealCount;					// 버프 중첩 카운트 수 realSkillLevel는 스킬 레벨을 참조하지 않고 최종 수치에서 계산해야함.
		public eBuffTotalTimeModifyDest iBuffTotalTimeModitySkillTable;

		public bool bHideBuffEffectText;

		public bool isAbilityBuff;

		public int variationType;

		// 격전의 섬에 적용되지 않는 버프
		public bool NoApplyRaid;

		public bool NotShowPlusMinusToopTip;		// 있으면 스킬 툴팁에 버프의 +- 수치가 나타나지 않는다.

		public Master_SkillBuff Clone()
		{
			Master_SkillBuff		clone = new Master_SkillBuff();

			clone.nBuffNum = nBuffNum;
			clone.strBuffName = strBuffName;
			clone.strToolTip = strToolTip;
			clone.bBuff = bBuff;
			clone.fEndTime = fEndTime;
			clone.fTickTime = fTickTime;
			clone.fAddSkillLevel_EndTime = fAddSkillLevel_EndTime;
			clone.fAddSkillLevel_DebuffProb = fAddSkillLevel_DebuffProb;
			clone.sState = new sValue[25];
			clone.iBuffType = iBuffType;
			clone.iDebuff_Immunity = iDebuff_Immunity;

			clone.iBuff_Count = iBuff_Count;
			clone.sBuffInfo = new sBuffValue[iBuff_Count];

			// Reads iBuff_Count entries from the source, so sBuffInfo must hold at least that
			// many.
			for (int i = 0; i < iBuff_Count; i++)
			{
				clone.sBuffInfo[i].iIndex = sBuffInfo[i].iIndex;
				clone.sBuffInfo[i].sBuffStatus.nValPlus = sBuffInfo[i].sBuffStatus.nValPlus;
				clone.sBuffInfo[i].sBuffStatus.fValPer = sBuffInfo[i].sBuffStatus.fValPer;
				clone.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus = sBuffInfo[i].sSkillLevel_AddStatus.nValPlus;
				clone.sBuffInfo[i].sSkillLevel_AddStatus.fValPer = sBuffInfo[i].sSkillLevel_AddStatus.fValPer;
				clone.sBuffInfo[i].fObject_Calc_Value = sBuffInfo[i].fObject_Calc_Value;
			}

			clone.skillEndCycle = skillEndCycle;

			if (listAddSkill_Index != null)
			{
				clone.listAddSkill_Index = new List<int>();
				for (int i = 0; i < listAddSkill_Index.Count; i++)
				{
					clone.listAddSkill_Index.Add(listAddSkill_Index[i]);
				}
			}

			clone.iAdd_FlySkill = iAdd_FlySkill;
			clone.iAdd_FlyAttackSkill = iAdd_FlyAttackSkill;

			clone.fDebuff_Prob = fDebuff_Prob;

			clone.iSomeBuffState = iSomeBuffState;
			clone.iSomeBuffValue = iSomeBuffValue;
			clone.iSomeBuffAdjust = iSomeBuffAdjust;

			clone.fHP_PhysicAttackProb = fHP_PhysicAttackProb;
			clone.fHP_MagicAttackProb = fHP_MagicAttackProb;
			clone.iBuffStatus_Random_Apply = iBuffStatus_Random_Apply;
			clone.iBuffDontControlState = iBuffDontControlState;
			clone.bCharClass_Apply = bCharClass_Apply;
			clone.iBuff_Overlap = iBuff_Overlap;
			clone.iBuff_Max_Overlap_Count = iBuff_Max_Overlap_Count;
			clone.iKnockBack_Index = iKnockBack_Index;
			clone.iFearSpeed = iFearSpeed;
			clone.sSkillLevel_AddStatus = sSkillLevel_AddStatus;

			// 데미지 면역 할 수 있는지...
			clone.iPhysicDamage_Immunity = iPhysicDamage_Immunity;
			clone.iMagicDamage_Immunity = iMagicDamage_Immunity;
			clone.DamageImmuneTribe = DamageImmuneTribe;

			// 광역 기 데미지 추가 변화 수치
			clone.sAreaDamage_ChangeValue = sAreaDamage_ChangeValue;

			// 물리 , 마법 공격력/방어력 으로부터의 변화 수치값 
			clone.sPhysicAttack_ChangeValue = sPhysicAttack_ChangeValue;
			clone.sMagicAttack_ChangeValue = sMagicAttack_ChangeValue;
			clone.sPhysicDefense_ChangeValue = sPhysicDefense_ChangeValue;
			clone.sMagicDefense_ChangeValue = sMagicDefense_ChangeValue;

			// 배틀 크라이 관련 추가 수치 ( 회피율 )
			clone.fAdd_Avoid_Value = fAdd_Avoid_Value;

			// 디버프 해주는 스킬
			clone.iDecrease_Buff_Flag = iDecrease_Buff_Flag;

			// 특정 캐릭의 스테이터스를 변화 시킴
			clone.iSpecial_Buff_TribeType = iSpecial_Buff_TribeType;
			clone.iSpecial_Buff_AttributeType = iSpecial_Buff_AttributeType;
			clone.fSpecial_Buff_Status = fSpecial_Buff_Status;

			// 캐릭터에 관한 플래그 + 추가 수치
			clone.iCharacterLevel_UseFlag = iCharacterLevel_UseFlag;
			clone.sCharacterLevel_AddStatus.nValPlus = sCharacterLevel_AddStatus.nValPlus;
			clone.sCharacterLevel_AddStatus.fValPer = sCharacterLevel_AddStatus.fValPer;
			clone.iCharacterLevel_Only_Number = iCharacterLevel_Only_Number;

			// 버스스텟이 걸릴 조건(버프ID)
			clone.iBuffStatus_Condition_Count = iBuffStatus_Condition_Count;

			clone.strCastEffectName = strCastEffectName;

			clone.fChangeSpriteScale = fChangeSpriteScale;

			clone.iBuffEndEventValue = iBuffEndEventValue;
			clone.iBuffEndEvent_CallSkill_PID = iBuffEndEvent_CallSkill_PID;
			clone.iBuffCalledRealCount = iBuffCalledRealCount;					// 버프 중첩 카운트 수 realSkillLevel는 스킬 레벨을 참조하지 않고 최종 수치에서 계산해야함.
			clone.iBuffTotalTimeModitySkillTable = iBuffTotalTimeModitySkillTable;

			clone.bHideBuffEffectText = bHideBuffEffectText;

			clone.isAbilityBuff = isAbilityBuff;

			clone.variationType = variationType;

			clone.NoApplyRaid = NoApplyRaid;

			clone.NotShowPlusMinusToopTip = NotShowPlusMinusToopTip;

			return clone;
		}

		/// <summary>
		/// An unknown state type returns a default record whose isBuff is false, so it counts as a
		/// debuff.
		/// </summary>
		public bool IsDebuffSkill()
		{
			// GetStateAbnormal never returns null, so no null check is needed here.
			cStateAbnormal stateAbnormal = MonoSingleton<Info_Manager>.instance.Skill.GetStateAbnormal(this.iBuffType);
			if (stateAbnormal.isBuff == false) return true;
			if (iDecrease_Buff_Flag == 1) return true;
			return false;
		}

		/// <summary>
		/// Accumulates in a float and casts each term to int first, so fractions are dropped per
		/// field. Both this loop and the clone's loop read iBuff_Count entries, so sBuffInfo must
		/// hold at least that many.
		/// </summary>
		public int GetCheckSum()
		{
			float			fCheckSum = 0;

			fCheckSum += nBuffNum;
			fCheckSum += System.Convert.ToInt32(bBuff);
			fCheckSum += (int) fEndTime;
			fCheckSum += (int) fTickTime;
			fCheckSum += (int) fDebuff_Prob;
			fCheckSum += (int) fAddSkillLevel_EndTime;
			fCheckSum += (int) fAddSkillLevel_DebuffProb;
			fCheckSum += iBuffType;
			fCheckSum += iBuff_Count;

			for (int i = 0; i < iBuff_Count; i++)
			{
				fCheckSum += sBuffInfo[i].iIndex;
				fCheckSum += (int) sBuffInfo[i].sBuffStatus.nValPlus;
				fCheckSum += (int) sBuffInfo[i].sBuffStatus.fValPer;
				fCheckSum += (int) sBuffInfo[i].sSkillLevel_AddStatus.nValPlus;
				fCheckSum += (int) sBuffInfo[i].sSkillLevel_AddStatus.fValPer;
				fCheckSum += (int) sBuffInfo[i].fObject_Calc_Value;
			}

			fCheckSum += (int) fHP_PhysicAttackProb;
			fCheckSum += (int) fHP_MagicAttackProb;
			fCheckSum += iBuff_Overlap;
			fCheckSum += iBuff_Max_Overlap_Count;
			fCheckSum += (int) sSkillLevel_AddStatus.nValPlus;
			fCheckSum += (int) sSkillLevel_AddStatus.fValPer;
			fCheckSum += iPhysicDamage_Immunity;
			fCheckSum += iMagicDamage_Immunity;
			fCheckSum += DamageImmuneTribe;
			fCheckSum += (int) sAreaDamage_ChangeValue.nValPlus;
			fCheckSum += (int) sAreaDamage_ChangeValue.fValPer;
			fCheckSum += (int) sPhysicAttack_ChangeValue.nValPlus;
			fCheckSum += (int) sPhysicAttack_ChangeValue.fValPer;
			fCheckSum += (int) sMagicAttack_ChangeValue.nValPlus;
			fCheckSum += (int) sMagicAttack_ChangeValue.fValPer;
			fCheckSum += (int) sPhysicDefense_ChangeValue.nValPlus;
			fCheckSum += (int) sPhysicDefense_ChangeValue.fValPer;
			fCheckSum += (int) sMagicDefense_ChangeValue.nValPlus;
			fCheckSum += (int) sMagicDefense_ChangeValue.fValPer;
			fCheckSum += (int) fAdd_Avoid_Value;
			fCheckSum += iDecrease_Buff_Flag;
			fCheckSum += (int) iSpecial_Buff_TribeType;
			fCheckSum += (int) iSpecial_Buff_AttributeType;
			fCheckSum += (int) fSpecial_Buff_Status;
			fCheckSum += iCharacterLevel_UseFlag;
			fCheckSum += (int) sCharacterLevel_AddStatus.nValPlus;
			fCheckSum += (int) sCharacterLevel_AddStatus.fValPer;
			fCheckSum += iBuffStatus_Condition_Count;

			return (int)fCheckSum;
		}
	}

	[NonSerialized]
	private Dictionary<int, cSkill_Area>			AreaData	= new Dictionary<int, cSkill_Area>();

	public bool TryGetSkillArea(int pid, out cSkill_Area info)
	{
		return AreaData.TryGetValue(pid, out info);
	}
	public cSkill_Area GetSkillArea(int pid) {
		cSkill_Area skillArea;
		if(!TryGetSkillArea(pid, out skillArea)) {
			skillArea = new cSkill_Area();
		}
		return skillArea;
	}

	[NonSerialized]
	private Dictionary<int, Master_SkillTarget> TargetData = new Dictionary<int, Master_SkillTarget>(); //타겟정보

	public bool TryGetSkillTarget(int pid, out Master_SkillTarget info) {
		return TargetData.TryGetValue(pid, out info);
	}
	public Master_SkillTarget GetSkillTarget(int pid) {
		Master_SkillTarget skillTarget;
		if(!TryGetSkillTarget(pid, out skillTarget)) {
			skillTarget = new Master_SkillTarget();
		}
		return skillTarget;
	}

	[Serializable]
	public class Master_SkillTarget
	{
		public readonly int iIndex;															// 그냥 인덱스 ( 쓰는지는 몰라도 겁나 많고 두비되는거 );;
		public readonly List<Info_Char.E_TRIBE> TribeTypes;		// 종족 구분 (enum E_TRIBE) - NORMAL_BEAST  ~ ELF까지 속성은 없음 
		public readonly List<Def.E_ATTRIBUTE> AttrTypes;                // 속성 구분 (enum E_ATTRIBUTE) - Dark, Light, Water, Nature, Fire 

		public Master_SkillTarget() {
			iIndex					= 0;		TribeTypes				= new List<Info_Char.E_TRIBE>();
			AttrTypes               = new List<Def.E_ATTRIBUTE>();
		}

		/// <summary>
		/// An empty tribe or attribute list means no restriction on it. When both lists are filled,
		/// the target must match one entry from each.
		/// </summary>
		public bool CheckCondition(Info_Char.Master_Char infoTargetChar) {
			bool isValid = true;
			if (TribeTypes.Count > 0)
			{
				isValid = false;
				foreach (Info_Char.E_TRIBE tribeType in TribeTypes)
				{
					if (infoTargetChar.CardType.TribeType == tribeType)
					{
						isValid = true;
						break;
					}
				}
			}

			if (isValid && AttrTypes.Count > 0)
			{
				isValid = false;
				foreach (Def.E_ATTRIBUTE attrType in AttrTypes)
				{
					if (infoTargetChar.CardType.AttrType == attrType)
					{
						isValid = true;
						break;
					}
				}
			}
			return isValid;
		}
	}

	[NonSerialized]
	private Dictionary<int, cSkill_Chain>		ChainData	= new Dictionary<int, cSkill_Chain>();		// 추가 스킬이 쌓이는 스킬에 대한 테이블

	public bool TryGetSkillChain(int pid, out cSkill_Chain info)
	{
		return ChainData.TryGetValue(pid, out info);
	}
	public cSkill_Chain GetSkillChain(int pid) {
		cSkill_Chain skillChain;
		if(!TryGetSkillChain(pid, out skillChain)) {
			skillChain = new cSkill_Chain();
		}
		return skillChain;
	}

	[NonSerialized]
	private	Dictionary< int , cSkill_Buff_KnockBack>	BuffKnockBackData = new Dictionary<int, cSkill_Buff_KnockBack>();	// 버프를 이용한 넉백 테이블

	public bool TryGetSkillBuffKnockBack(int pid, out cSkill_Buff_KnockBack info)
	{
		return BuffKnockBackData.TryGetValue(pid, out info);
	}
	public cSkill_Buff_KnockBack GetSkillBuffKnockBack(int pid) {
		cSkill_Buff_KnockBack skillBuffKnockBack;
		if(!TryGetSkillBuffKnockBack(pid, out skillBuffKnockBack)) {
			skillBuffKnockBack = new cSkill_Buff_KnockBack();
		}
		return skillBuffKnockBack;
	}

	[NonSerialized]
	private	Dictionary< int , cSkill_BezierData>		BezierData	= new Dictionary<int, cSkill_BezierData>();	// 보정 곡선 정보

	public bool TryGetSkillBezierData(int pid, out cSkill_BezierData info)
	{
		return BezierData.TryGetValue(pid, out info);
	}
	public cSkill_BezierData GetSkillBezierData(int pid) {
		cSkill_BezierData skillBezierData;
		if(!TryGetSkillBezierData(pid, out skillBezierData)) {
			skillBezierData = new cSkill_BezierData();
		}
		return skillBezierData;
	}

	#region CheckSum

	/// <summary>
	/// Sums every skill's checksum with unchecked int addition, so large totals wrap around. If any
	/// entry throws, for example Convert.ToInt32 overflowing on a huge float, the exception is
	/// swallowed and only the sum accumulated so far is returned.
	/// </summary>
	public int Get_Skill_CheckSum()
	{
		int iCheckSum = 0;
		try {
			foreach (KeyValuePair<int, Master_Skill> kv in SkillBase) {
				iCheckSum += kv.Value.GetCheckSum();
			}
		} catch {
		}
		return iCheckSum;
	}

	public int Get_Buff_CheckSum()
	{
		int iCheckSum = 0;
		try {
			foreach (KeyValuePair<int, Master_SkillBuff> kv in BuffData) {
				iCheckSum += kv.Value.GetCheckSum();
			}
		} catch {
		}
		return iCheckSum;
	}

	public int Get_Heal_CheckSum()
	{
		int iCheckSum = 0;
		try {
			foreach (KeyValuePair<int, cSkill_Heal> kv in sHealRecoveryData) {
				iCheckSum += kv.Value.GetCheckSum();
			}
		} catch {
		}
		return iCheckSum;
	}

	public int Get_Area_CheckSum()
	{
		int iCheckSum = 0;
		try {
			foreach (KeyValuePair<int, cSkill_Area> kv in AreaData) {
				iCheckSum += kv.Value.GetCheckSum();
			}
		} catch {
		}
		return iCheckSum;
	}

	#endregion

	// 스킬 타겟 타입을 배틀크라이 타겟 타입으로 변환
	public static eBATTLE_CRY_TARGET ConvSkillTargetToBattleCryTarget(eTARGET_TYPE eTarget)
	{
		// Target types not listed below fall through to ONESELF.
		eBATTLE_CRY_TARGET eBattleCryTarget = eBATTLE_CRY_TARGET.ONESELF;

		switch (eTarget)
		{
			case eTARGET_TYPE.ONESELF:
				eBattleCryTarget = eBATTLE_CRY_TARGET.ONESELF;
				break;
			case eTARGET_TYPE.MY_TEAM:
			case eTARGET_TYPE.MY_TEAM_NEAR_ENEMY:
			case eTARGET_TYPE.LOWER_HP:
			case eTARGET_TYPE.MY_TEAM_RANDOM_ONCE:
			case eTARGET_TYPE.MY_TEAM_RANDOM_ONCE_BATTLECRY:
				eBattleCryTarget = eBATTLE_CRY_TARGET.MY_TEAM;
				break;
			case eTARGET_TYPE.ENEMY:
			case eTARGET_TYPE.ENEMY_ALL:
			case eTARGET_TYPE.ENEMY_ONCE:
			case eTARGET_TYPE.ENEMY_RANDOM:
			case eTARGET_TYPE.ENEMY_ONCE_REALTIME:
			case eTARGET_TYPE.MY_TEAM_LOWER_MP:
			case eTARGET_TYPE.ENEMY_TEAM_HIGHER_HP:
			case eTARGET_TYPE.MY_TEAM_LOWER_HP:
			case eTARGET_TYPE.HIT_ME_CHAR:
			case eTARGET_TYPE.ENEMY_ONCE_LONG:
			case eTARGET_TYPE.ENEMY_HIGHER_INT:
			case eTARGET_TYPE.ENEMY_TEAM_RANDOM_SUMMONCHAR_ONCE:
				eBattleCryTarget = eBATTLE_CRY_TARGET.ENEMY_TEAM;
				break;
			case eTARGET_TYPE.ALL:
				eBattleCryTarget = eBATTLE_CRY_TARGET.ALL_TEAM;
				break;
			case eTARGET_TYPE.MY_SUMMONER:
				eBattleCryTarget = eBATTLE_CRY_TARGET.MY_SUMMONER;
				break;
			case eTARGET_TYPE.OTHER_SUMMONER:
			case eTARGET_TYPE.HIT_ME_CHAR_SUMMONER:
				eBattleCryTarget = eBATTLE_CRY_TARGET.ENEMY_SUMMONER;
				break;
			case eTARGET_TYPE.MY_TEAM_NEAR_ONCE:
				eBattleCryTarget = eBATTLE_CRY_TARGET.MY_TEAM_NEAR_ONCE;
				break;
			case eTARGET_TYPE.CUSTOM_MY_TEAM_TARGET:
				eBattleCryTarget = eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM;
				break;
			case eTARGET_TYPE.CUSTOM_OTHER_TEAM_TARGET:
				eBattleCryTarget = eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM;
				break;
			case eTARGET_TYPE.CUSTOM_ALL_TEAM_TARGET:
				eBattleCryTarget = eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM;
				break;
		}

		return eBattleCryTarget;
	}

	// 마법진을 사용하는 타겟 타입인지?
	public static bool Check_Use_MagicSquare(eBATTLE_CRY_TARGET targetType)
	{
		return targetType == eBATTLE_CRY_TARGET.MY_TEAM_CUSTOM ||
			targetType == eBATTLE_CRY_TARGET.ENEMY_TEAM_CUSTOM ||
			targetType == eBATTLE_CRY_TARGET.ALL_TEAM_CUSTOM;
	}

	/// <summary>
	/// Clears per-battle references on every skill and effect entry. The table entries themselves
	/// stay loaded.
	/// </summary>
	public void NotifyInGameFinished()
	{
		foreach (Master_Skill skillData in SkillBase.Values) {
			skillData.NotifyInGameFinished();
		}

		foreach (Master_SkillEffect efxMaster in _dicSkillEffect.Values) {
			efxMaster.NotifyInGameFinished();
		}
	}

	public enum eBATTLE_CRY_TARGET : byte {
		ONESELF,					// 자기 자신
		MY_SUMMONER,				// 아군 서머너
		MY_TEAM,					// 아군 팀
		MY_TEAM_NEAR_ONCE,			// 아군팀 중 가장 가까운 1명
		MY_TEAM_CUSTOM,				// 아군 팀 맞춤형
		ENEMY_SUMMONER,				// 적 서머너
		ENEMY_TEAM,					// 적 팀
		ENEMY_TEAM_CUSTOM,			// 적 팀 맞춤형
		ALL_TEAM_CUSTOM,			// 아군, 적 팀 둘 다 ,맞춤형,
		ALL_TEAM,					// 아군, 적 팀 둘 다
		ONLYONE_TEAM_CUSTOM,		// 팀 선택형( 무조건 재화면 뿌림 )
	}

	public enum eSKILL_BASE_TYPE
	{
		SKILL_NONE = 0,
		SKILL_DAMAGE = 1,                               // 대미지 형식
		SKILL_BUFF,                                     // [ 모든 버프 형시그 ]
		SKILL_FATAL_BLOW,                               // 인스턴트 데스블로우
		SKILL_RESURRECTION,                             // 레이져빔 ~ 소환관련
		SKILL_SEAL,                                     // 수인계
		SKILL_UNSEAL,                                   // 흔들림
		SKILL_INFECTION,                                // 암치료
		SKILL_FASCINATION,                              // 매혹
		SKILL_AURA_BUFF,                                // 이현재 사용 안됩니다.
		SKILL_SUMMON_CARD,                              // 소환 스킬..
		SKILL_PROTECT__notUsed,                         // 피격시 퍼센트별로 데미지 감소 ***** notUsed
		SKILL_MAGIC_PROTECT__notUsed,                   // 피격시 퍼센트별로 마법 데미지 감소 ***** notUsed
		SKILL_NOT_DEFENSE__notUsed,                     // 방어력이 적용이 안된다. ************** notUsed
		SKILL_NOT_DAMAGE__notUsed,                      // 아예 데미지가 들어오지 않는다. ******* notUsed
		SKILL_HOLLY_DESTROY,                            // 홀리, 디스트로이.
		SKILL_DRAIN_LIFE,                               // 데미지의 일정 퍼센트만큼 자신 체력에 추가.						[[ 이현재는 사용하지 않습니다. ]
		SKILL_STATUP_BUFF,                              // 해당 타입의 일정 퍼센트만큼 버프
		SKILL_ANGEL_BUFF,                               // [[ 이현재는 사용하지 않습니다. ]]
		SKILL_GAIA_BLESS,                               //자신이 배치된 면에 따른 스테이터스 증가
		SKILL_BUFF_DELETE,                              //버프 삭제 스킬
		SKILL_DEBUFF_DELETE,                            //디버프 삭제 스킬
		SKILL_FLY_ATTACKABLE__notUsed,                  // 쏜애니가 들어오는 캐릭터가 아니면 못쏘는 스킬 ** 이현재는 사용하지 않습니다. notUsed
		SKILL_23,
		SKILL_24,
		SKILL_25,
		SKILL_DARKNESS,                                 // 이멤버는 다른곳에서 사용하고 있으니 지우지 말것...
		SKILL_LIFEHEAL,                                 // 범위기이기만 하고 광역기는 아닌 그런 범위에 맞는 존재들의 체력을 회복하는 스킬
		SKILL_ADD_DAMAGE,                               // 배틀크라이 이현재 사용하지 않습니다.
		SKILL_DECREASE_DAMAGE,                          // 배틀크라이 이현재 사용하지 않습니다.
		SKILL_HOLLYBLESS,
		SKILL_PLEDGE_OF_VOW,                            // 보증의 서약
		SKILL_SAME_EXCHANGE,                            // 등가교환
		SKILL_MYTEAM_COLOR_ATTACK,                      // 배틀크라이 : 아군팀 속성을 컬러 색깔별로 공격 추가
		SKILL_SUMMONER_MANA_BURN,                       // 상대의 마나 흡수
		SKILL_USE_SCREEN_CARD,                          // 이현재 사용하지 않습니다.
		SKILL_INIT_CALL,                                // 필드카드에 배치 되자 바로 발동되는 스킬
		SKILL_PHYSIC_IMMUNITY,                          // 물리 면역 스킬 (BUFF또한 있음)
		SKILL_MAGIC_IMMUNITY,                           // 마법 면역 스킬 (BUFF 또한 있음)
		SKILL_HOLY_LIGHT,                               // 홀리 라이트 : 체력 충전에 따른 주기적 회복
		SKILL_FIRE_DEFENSIVE_MATRIX,                    // 배틀 크라이 Fire 속성 방어 매트릭스 (HP가 있는 쉴드 스킬)
		SKILL_MIND_CONTROL_TEST,                        // 마인드 컨트롤 : 움직이고 있는 spine Object의 speed값을 0으로 바꿔주는 flag
		SKILL_TOMBSTONE_FIRE,                           // 사망한 아군의 코스트만큼 화력강화.
		SKILL_HP_DAMAGE_RATE,                           // 체력에 따른 가변 데미지 공식.
		SKILL_RESURRECTION_CHAR_PID,                    // 소환 스킬..
		SKILL_DEATH,                                    // 죽이는 스킬
		SKILL_INIT_CALL_BATTLECRY,                      // 배틀크라이 필드카드에 배치 되자 바로 발동되는 스킬
		SKILL_STEAL_COST,                               // 코스트 훔치는 스킬
		SKILL_RETURN_DECK,                              // 소환술사의 덱으로 돌아가는 스킬
		SKILL_RANDOM_DAMAGE,                            // 권능?? 스킬인가봄.. -_-;; 
		SKILL_EXTINCTION,                               // 대상 1명을 제거
		SKILL_NO_RESURRECTION,                          // 부활 스킬 금지
		SKILL_ATTRIBUTE_INC,                            // 속성 추가
		SKILL_EXTINCTION_DAMAGE,                        // 대상 제거 + 피해
		SKILL_RESURRECTION_ZOMBIE,                      // 대상을 좀비로 부활시킨다.
		Step_Skill,                                     // 단계별로 이어지는 스킬
	}

	// Trigger events a skill raises, as Info_Trigger kinds and details.
	public enum eTRIGGER_TYPE
	{
		CREATE_CHARACTER = Info_Trigger.Define_KindData.KIND_CHAR,
	}

	public enum eTRIGGER_VALUE
	{
		CHAR_ANY = -1,
	}

	public enum eSKILL_RANGE_TYPE
	{
		AREA = 0,                                   // 에리어 범위
		RANGE,                                      // 원거리
		HOMING_RANGE,                               // 타겟팅이 되는 원거리 스킬
		CHAIN,                                      // 체인라이트닝 형식 스킬
		NONTARGET,                                  // 논타겟팅
		RANGE_METAL_CHAIN,                          // 논타켓팅
		NONTARGET_LASER,                            // 논타겟팅 레이져
		RANGE_NON_HOMING,                           // 날아가는 방식의 카드는 모조리 RANGE_NON_HOMING으로 넣는다... 빌어먹을ㄹㄹㄹㄹㄹ
		RANGE_TARGET_ALL,                           // 원거리인데 몃대이상 적중 damage 1
		RANGE_2,                                    // 원거리
		RANGE_BEZIER,                               // 베지어.
		AREA_TARGET_ALL,                            // 범위에 걸리는 모든 타겟을 저격해줌;;          데미지 나눠줌              // 캐릭터 전용 광역기!!
		RANGE_BEZIER_TARGET_ALL,                    // 베지어... 타겟이 되는 모든 대상한테 데미지를 전달함. 나누거나 하지 않음.
		STRAIGHT,                                   // 연계(스트레이트) 스킬
	}

	public enum eSKILL_TYPE
	{
		ATTACK = 0,                                 // 채굴기 통칭
		BUFF,                                       // 버프 시키기 통칭
		HEAL,                                       // 회복 채굴기
	}

	public enum eSKILL_USE_TYPE
	{
		NONE,
		GUARDIAN,                                   // 가디언 스킬
		BATTLE_CRY,                                 // 배틀크라이
		OUT_CRY,                                    // 아웃크라이 스킬 <_< 
		ACTIVE_SKILL,                               // 액티브 스킬 ( 평시 스킬 )
		PASSIVE_SKILL,                              // 패시브 스킬
		ACCOUNT_SKILL,                              // 계정 스킬
	}

	public enum eSKILL_WARP_TYPE
	{
		FRONT,
		BACK,
	}

	public enum eSkill_Straight_TossType
	{
		NONE,
		INHERIT_POS,
	}

	public enum eSkill_Chain_Type
	{
		NONE,
		CHAIN_SPREAD,
		CHAIN_MOVE,
		CHAIN_MOVE_COUNT,
	}

	public enum eSkill_Area_StartPositionType
	{
		CASTER_POS = 0,
		SET_POS,
	}

	public enum eSkill_Area_UpdatePositionType
	{
		NONE,
		FOLLOW_CASTER,
		FOLLOW_TARGET,
	}

	public enum eBEZIER_ANGLE_TYPE
	{
		NONE,
		FLIP,
		DIRECTION,
	}

	public enum eRemoteAngleType
	{
		NONE,
		DONT_UPDATE,
		ONLY_FLIP,
	}

	public enum eTARGET_LOAD_TYPE
	{
		NONE = -1,
		ALL,
		MY_TEAM,
		ENEMY,
		ENEMY_AND_MY_TEAM,
	}

	public enum eTARGET_TYPE                // 스킬 사용 대상 (추가적인 자세한 고려사항은 코멘트 참조)
	{
		NONE = 0,           
		ONESELF,                            // 자기 자신 (캐릭터 타겟)
		MY_TEAM,                            // 타겟기 주변 아군 캐릭터 (마법스킬 : 설치형 범위 마법스킬) 
		ENEMY,                              // 타겟기 주변 적 캐릭터  (마법스킬 : MP차감형 마법스킬)
		ENEMY_ALL,                          // 적 팀 전체
		ALL,                                // 팀 상관없이 모두
		MY_SUMMONER,                        // 아군 서머너
		OTHER_SUMMONER,                     // 적 서머너
		ENEMY_ONCE,                         // 적 팀중 1명
		ENEMY_RANDOM,                       // 적 팀중 랜덤으로
		MY_TEAM_NEAR_ONCE,                  // 자기 팀중 자신과 제일 가까운놈 한마리 ( 범위와 autoTargeting이 넣어진 상태로 값이 고정되어 들어감 )
		ENEMY_ONCE_REALTIME,                // 적 팀중 1명 ( 미사일 발사 순간 타겟팅 )
		MY_TEAM_LOWER_MP,                   // 아군 팀중 수치가 가장낮은놈 하나 ( 상대 테이블은 CROSS )
		ENEMY_TEAM_HIGHER_HP,               // 적 팀중 수치가 가장 높은놈 ( 상대 테이블은 CROSS / 버프주기 )
		MY_TEAM_LOWER_HP,                   // 아군 팀중 수치가 가장낮은놈 하나 ( 자기 테이블은 DOUBLE ) 버프 - 힐아니다 이새끼들아!!
		HIT_ME_CHAR,                        // 때린놈 반사 or 때린놈 데미지 <- 이건 혹리 광역기 구조로 만들어줘야함. 지금은 무조건 타겟으로 셋팅하기..
		ENEMY_ONCE_LONG,                    // 적 팀중 1명 ( 원거리 우선 지정 )
		ENEMY_HIGHER_INT,                   // 적 팀중 지력레벨이 높은놈
		MY_TEAM_NEAR_ENEMY,                 // 근처 적군에게 강화정보주기.
		LOWER_HP,                           // 자신의 체력이 일정 % 이하면 버프
		ENEMY_RANDOM_NON_DUPLICATE,         // 중복되지 않게 버프를 주기 위해서 랜덤형으로 타겟이 설정
		MY_TEAM_I_SUMMONED,                 // 위드의 우위성 스킬을 사용하여 소환된 ( Cross 스킬 타입으로 찾아줌 )
		MY_TEAM_DEAD_BATTLE_POWER_TOP,      // 가장 높은 Cost의 전사한 아군 ( 좀비로 돌아온자를 토대로 색출 )
		OTHER_SUMMONER_AND_HIT_ME_CHAR,     // 버프 걸때 보통 다음에 실행된 스킬을 맞은놈에게 해주는 스킬( Help 같은 기능을 하지 않자.. )
		ENEMY_DFENSE_TOP,                   // 적의 방어력 top
		TOMBSTONE,                          // 가니?
		ENEMY_LOWER_HP,                     // 적중 체력이 가장 낮은자.
		CAST_POSITION,                      // 시전지점  ( 스킬내부에서 pathFinding 해서 옮겨진 캐릭터에게 공격 처리해 줄" 가능성" 제외 기본 시전 지점으로 이동하는 스킬에서는 자주 쓰일런지도)
		TARGET_PASS,                        // 논타겟일 경우 해당 타겟이 가니 등와 상호 작용하는 타겟을 처리할 때 사용하는 타겟타입 현재는  SNAG / WARP 스킬을 처리 할때 사용된다.
		SET_NONTARGET,                      // 논타겟이 자기 자신에게 쓰는 스킬일때 사용하는 타겟타입
		ENEMY_ALL_FAR_FIRST,                // 상대방이 제일 먼 곳의 카드
		HIT_ME_CHAR_SUMMONER,               // 때린놈 반사 or 때린놈 데미지 <- 이건 혹리 광역기 구조로 만들어줘야함. 지금은 무조건 서머너 타겟으로 셋팅하기..
		HIT_TARGET,                         // 타겟을 때린 카드가 있다.. 
		ENEMY_ONCE_NEAR,                    // 적팀중 1명이고 자신에서 가장 가까운놈
		ENEMY_ONCE_LONG_MYSUMMONER,         // 적 팀중 1명 ( 원거리 ) 
		MY_TEAM_RANDOM_ONCE,                // 일격
		MY_TEAM_RANDOM_ONCE_BATTLECRY,      // 버프
		ENEMY_TEAM_RANDOM_SUMMONCHAR_ONCE,  // 적 팀중 소환캐릭만 골라서 한놈만
		ENEMY_TEAM_SUMMONCHAR_ORDER,        // 적 팀중 소화캐릭만 골라서 소환순으로 .
		MY_TEAM_LAST_SUMMON_CHAR,           // 아군이 마지막에 소환한 캐릭터
		ELEMENT_LIGHT_SUMMON_CHAR,          // 라이트 속성의 소환캐릭(부활x)
		ELEMENT_DARK_SUMMON_CHAR,           // 다크 속성의 소환캐릭(부활x)
		ELEMENT_NATURE_SUMMON_CHAR,         // 네이처 속성의 소환캐릭(부활x)
		ELEMENT_FIRE_SUMMON_CHAR,           // 파이어 속성의 소환캐릭(부활x)
		ELEMENT_WATER_SUMMON_CHAR,          // 워터 속성의 소환캐릭(부활x)
		ENEMY_TEAM_BATTLE_POWER_TOP,        // 상대 Cost 가장 높은 캐릭터 1마리
		MY_TEAM_DEAD_COST,                  // 죽은 캐릭의 Cost에 따른 타겟
		ENEMY_TEAM_HIGHER_MPS,              // 적 팀중 제일 높은 mp를 가진자
		MY_TEAM_LOWER_HPS,                  // 아군 팀중 수치가 가장낮은놈 하나 ( 자기 테이블은 DOUBLE ) 3명
		ENEMY_TEAM_BATTLE_POWER_TOPS,       // 적 팀중 수치가 가장 높은놈 (적배 3명 ).
		MY_TEAM_PETS,                       // 펫만
		ENEMY_PETS,                         // 펫만
		TRIBE_NORMAL_BEAST = 52,            //NORMAL_BEAST 
		TRIBE_HOLY_BEAST,                   //HOLY_BEAST, 
		TRIBE_DEVIL_BEAST,                  //DEVIL_BEAST, 
		TRIBE_HUMAN,                        //HUMAN, 
		TRIBE_ANGEL,                        //ANGEL, 
		TRIBE_DEVIL,                        //DEVIL, 
		TRIBE_GOD,                          //GOD, 
		TRIBE_DARK_ELF,                     //DARK_ELF, 
		TRIBE_ELF,                          //ELF,  
		TRIBE_DRAGON,                       //4
		TRIBE_VAMPIRE,                      //5
		TRIBE_UNDEAD,                       //6
		TRIBE_SPIRIT,                       //7
		TRIBE_GOBLIN,                       //8
		TRIBE_GIANT,                        //9
		TRIBE_ORGE,                         //10
		ENEMY_ONCE_NEARS,                   // 적 가까운놈 3명
		MY_TEAM_BATTLE_POWER_TOPS,          // 아군 코스트 탑 3명
		DEBUFF_TOPS,                        // 디버프 카드 중에 cost가 높은놈 랜덤 3명
		ENEMY_NOT_WATER,                    // 적중 워터속성이 아닌자들
		ENEMY_BUFF_TOPS,                    // 버프준 카드 중에 cost가 높은놈 랜덤 3명
		ENEMY_TEAM_BATTLE_POWER_TOP_COST,   // 상대 Cost 가장 높은 캐릭터 1마리 상대 Cost에 따른 반환
		BATTLE_POWER_TOPS,                  // 적아군 상관없이 cost가 높은 3명
		LAST_SUMMON_CHAR,                   // 스킬이 시전된 팀의 마지막 소환 캐릭
		TWO_SUMMONER,                       // 적 적수 둘...
		DARK_DEAD_LOWER_COST,               // 죽은 적군 중 Dark속성 Cost가 제일 낮은 놈
		ZOMEBIE_STATE,                      // ~_~ 좀비상태
		REGENED_STATE,                      // 재생된 상태,
		RESURRECTION_ALL,                   // 죽은 아군 전부 부활
		RESURRECTION_LINE,                  // 같은 라인의 죽은 아군 부활
		RESURRECTION_LINE_PLAYER,           // 같은 라인의 죽은 플레이어 카드 부활
		RESURRECTION_MONSTER_TO_CENTER,     // 죽은 몬스터를 가운데로 부활
		REASSURRECTION_SINGLE_MONSTER,      // 죽은 몬스터 하나 부활
		RESURRECTION_REFER,                 // 참조 대상 부활
		CUSTOM_MY_TEAM_TARGET = 1000,       // 나를 포함한 아군 팀
		CUSTOM_OTHER_TEAM_TARGET = 1001,    // 적 팀
		CUSTOM_ALL_TEAM_TARGET = 1002,      // 적 + 나를 포함한 아군 팀 전부
	}

	public enum eMETAL_CHAIN_STYLE
	{
		COME_TARGET,
		GO_TARGET,
	}

	public enum eKnockBackStyle
	{
		AROUND,
		DIR_FLIP,
	}

	public enum eSPLASH_TYPE
	{
		NONE,
		SCOPE,
		CHAR
	}

	public enum eDAMAGE_STYLE
	{
		PHYSIC = 0,
		MAGIC = 1,
		FIXED = 2,
	}

	public enum eBuffEndEventValue
	{
		NONE,
		DEAD,
	}

	public enum eBuffTotalTimeModifyDest
	{
		NONE,
		AREA_TOTAL_TIME
	}

	public enum eSummonDuplicateOption
	{
		NONE,
		NOT_CREATE,
		OVERWRITE,
	}

	public enum eSUMMON_OPTION
	{
		NONE = 0,                           // NONE 부착 옵션 없음
		REACTION_WEAPON_POS = 1,            // 소한될 캐릭터가 이전에 공격했엇던 스킬 오브젝트의 좌표에 생성됨
		CASTCHAR_POS = 2,                   // 소환될 캐릭터가 소한술사의 좌표에 생성됨.
	}

	public enum eSTATE_TYPE
	{
		NONE,
		BURN,                               // 0
		FREEZE,                             // 1  error!
		POISON,                             // 2  중독
		STUN,                               // 3  패랄음
		ELECTRIC,                           // 4  감전
		SLOW,                               // 5  habel's slow
		INVINCIBLE,                         // 6  무적
		STOP,                               // 7  spine 갱신 정지
		DAMAGE_STUN,                        // 8  때릴때 3프레임 정지
		FEAR,                               // 9  공포로 인해 이동( 도망 )
		AGGRO,                              // 10 지정캐릭에게 공격
		KNOCK_BACK,                         // 11 넉백
		BLIND,                              // 12 실명상태
		BLEEDING,                           // 13 출혈
		SILENCE,                            // 14 침묵
		HOLD_PERSON,                        // 15 수인
		SLEEP,                              // 16 수면
		FASCINATION,                        // 17 매혹
		ATTACK_ABSORB,                      // 18 nonHoming 체력 50% 이하에 걸리면 회복 아니면 death
		FREEZE_BEFORE,                      // 19 freeze 사망선고
		HIDE_CHARACTER,                     // 20 캐릭터 숨김
		VARIATION,                          // 21 변신
		REPENTANCE,                         // 22 참회
		HOLD_PERSON2,                       // 23 수인2
		LIGHT_SHELL,                        // 24 광역 보호막
		DAMAGE_REFLECTION,                  // 25 데미지 반사
		ATTACK_CHANGE_MAGIC,                // 26 물리 데미지를 마법 데미지로
		SPELLMAGIC_DISPELLED,               // 27 스펠마법 방해 ( 마법 사용 불가능 )
		DEATH,                              // 28 죽은 상태로 판별할거임. ( addBuff진행중에 죽이는 일이 발생하는 존재하는지 알 수 없을 것 같아서.. )
		CRAZY,                              // 29 광란
		ATTACK_SLOW,                        // 30 공격속도 느림
		IMMORTAL,                           // 31 언데드
		CC_IMMUNE,                          // 32 말못하는 버프 면역
		REDUCED_DAMAGE,                     // 33 받는 데미지 감소
		CURSE,                              // 34 저주
		RESURRECTION,                       // 35 부활 버프 6355
		DAMAGE_IMMUNE,                      // 36 데미지 면역
		INFECT_ZOMBIE,                      // 37 좀비 감염
		INVERSION_HEAL,                     // 38 회복 -> 대미지로 변환
		WEAK_HEAL,                          // 39 회복 약화
		STATE_END
	}
	public enum eSkill_Shield_Type
	{
		None = -1,
		BaseShield = 0,
		SpecialShield = 1,
		Shield = BaseShield,
		Special_Shield = SpecialShield,
	}

	// Buff slots of a skill's status values (the character stat slots).
	public enum eBUF_PROPERTY
	{
		HP_RECOVERY = (int)Info_Stat.ECHAR_STAT_TYPE.HP_RECOVERY,
		MAX = (int)Info_Stat.ECHAR_STAT_TYPE.STATUS_END,
	}


	public enum eSKILL_CATEGORY
	{
		NONE,
		ACTIVE,
		COOLTIME,
		PASSIVE,
	}
}
