/*
 * Runs the battle character's animation side: sprite animation events and clip completions are
 * routed into skill creation, summoner card spawning or state changes, and each update picks the
 * clip to play from the character state and its status flags. The Ani_ methods pass calls through
 * to _spriteChar, with a few clip fallbacks. A pending skill is handed from UpdateAnimation to the
 * attack hit event through iWaitSkillIndex and iWaitSkillSlot, or through iUseSkillSlot and
 * iUseSkillIndex, and TriggerEvent_DoSkill resets them to -1 or 0 once used. Damage and death
 * reactions pass knockback and facing to the sprite, and stage aura buffs are added and later
 * subtracted stat by stat.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
	private const float c_fColDist = 0.05f;

	/// <summary>
	/// Same value as the default of MaxMP below.
	/// </summary>
	public const float c_MAX_MP = 1000f;

	public bool bHasSkillActionPlay()
	{
		// While a skill action is playing, UpdateAnimation skips clip selection entirely.
		return mSkillActionPlay != null;
	}

	public void SetUserPause()
	{
		// Goes through Ani_Pause so that bPauseAnimation is set; UpdateAnimation resumes the clip
		// on its own once Check_PauseState turns false.
		Ani_Pause();
	}

	public void SetUserResume()
	{
		Ani_Resume();
	}

	public bool IsEnableAniEventProcess()
	{
		// Animation events count only while the stage battle is running and this character is not
		// in the Dead state.
		return MonoSingleton<StageManager>.instance.isBattlePlay && StateString != STATE_TYPE.Dead;
	}

	private const int MAX_BUFF = 10;

	private CharManager.CHAR_OBJECT_TYPE CharObjectType;

	private Info_Char.E_LOAD_TYPE LoadType;

	private Char.STATE_TYPE StateString;

	private Char.STATE_TYPE_SUB StateSubType;

	private Char.eBossMonsterType _bossMobType;

	public float recoveryAccumTime;

	public Char target;

	private bool bDead;

	private bool IsDeadAnimating;

	private bool bDamageAction;

	protected SphereCollider _colSphere;

	private Rigidbody _rigidBody;

	private bool bGoldDrop;

	protected SpriteCharScene _spriteChar;

	private bool bPauseAnimation;

	private SpriteCharFadeOut sprFadeOut;

	public Char.CharInfo Info;

	protected Vector3 MoveNextPos;

	private Vector3 vDirection;

	private Vector3 vStartDashPos = default(Vector3);

	private bool bMainLoopIn;

	[SerializeField]
	private int iCharLevel = 1;

	public float MaxHP = 100f;

	public float MaxMP = 1000f;

	private bool bAttackEnable = true;

	private Skill_Base[] SkillBaseData;

	private float fAtkDelay;

	private int nRangeMin;

	private int nRangeMax;

	private float iLimitMoveSpeed;

	private Char Attacker;

	protected Char LastAttacker;

	private GameObject Skill_Object;

	/// <summary>
	/// Buffs are tracked in parallel arrays: bBuffType holds one flag per state type cast to int,
	/// Debuff_State_Object holds that state's effect at index state-1, and fPassiveBuffValue sums
	/// the aura amounts per stat index 0 to 24.
	/// </summary>
	private RealTimeBuff[] Buff_Data;

	private float[] nBuffStatus;

	private float[] fPassiveBuffValue;

	private bool[] bBuffType;

	private int crazyBuffCnt;

	private Char.IMMUNE_TYPE immuneType;

	private CharEffectInst[] Debuff_State_Object;

	private DefensiveMatrix _shieldObj;

	private bool invisibleProtector;

	private float fCurrSpriteScale = 1f;

	private float fEndSpriteScale = 1f;

	/// <summary>
	/// UpdateAnimation keeps replaying this clip while it is an attack or skill clip and the
	/// character is not dead, so a running attack is not cut short by a state change.
	/// </summary>
	private SpriteAniName.E_TYPE eLastAnimationClip = SpriteAniName.E_TYPE.Idle;

	public CharColors.DAMAGE_COLOR eDamageColor;

	private CharColors.DAMAGE_COLOR eBattleCryTargetOnColor;

	private bool bInvincibleColor;

	private bool bFreezeBeforeColor;

	private bool attackSlowColor;

	public bool IsTriggerUseable;

	/// <summary>
	/// Set by UpdateAnimation when a basic attack clip starts and consumed by TriggerEvent_DoSkill
	/// at the hit event; an index of -1 means nothing is queued, and the slot returns to 0 after
	/// use.
	/// </summary>
	protected int iWaitSkillSlot;

	private Bezier_Base myBezier;

	public bool bUsingSkill;

	private bool bSkillUseMotion;

	private bool bSkill_PlayMotion_Flag;

	private bool targetToMoveSkill;

	private bool isUsingDashSkill;

	private int iFearSpeed;

	private bool bHaveNotTargetMonster;

	protected int iBuff_SomeBuffState;

	protected int iBuff_SomeBuffValue;

	protected int iBuff_SomeBuffAdjust;

	private Char.deleDeadTimeCallBack deleChar_DeadTime;

	private int[] immuneStateIdx = new int[3];

	private List<GameObject> listDebuffStateObject = new List<GameObject>();

	private bool bMoveMapStartPos = true;

	protected Skill_Base currentSkillBase;

	private float fTempAttackDelayTime;

	private bool _bExceptionTargetting;

	public float AttributeIncPer;

	private float iDamageKnockBack;

	private float iDeadKnockBack;

	protected int totalAttackDamage;

	private Dictionary<int, int> ApplyPassive = new Dictionary<int, int>();

	private Dictionary<int, int> ApplyPassive_Level = new Dictionary<int, int>();

	private Dictionary<int, int> dicTriggerInfo = new Dictionary<int, int>();

	public int iTriggerSkillSlot = -1;

	public int iTriggerSkillID = -1;

	/// <summary>
	/// A slot above 0 marks a skill waiting to fire at the next attack hit event; both values
	/// return to -1 after the skill is created or on a stop state.
	/// </summary>
	public int iUseSkillSlot = -1;

	public int iUseSkillIndex = -1;

	protected int iWaitSkillIndex = -1;

	public List<int> lstAuraBuffIndex = new List<int>();

	private float fUseActiveSkill;

	private float fReleaseSkillMotionTime;

	private float fShowAbilityTextDelay;

	protected const int iKill_EnergyRecovery = 300;

	private Char charAggroCast;

	private SkillActionPlay mSkillActionPlay;

	private float fCheckAutoSkillGauageTime;

	private float fCurrAutoSkillGauageTime;

	private CharEffectInstPlayOnce[] _baseEffects = new CharEffectInstPlayOnce[CharEffectLinker.NumBaseEffect];

	private float searchDelayTime;

	private List<Skill_Base> listAddSkillCustom = new List<Skill_Base>();

	private Dictionary<int, Skill_Base> dicAddSkillCustomSkillBase = new Dictionary<int, Skill_Base>();

	private Dictionary<int, int> dicUseSkillSlotMemorize = new Dictionary<int, int>();

	private int immuneSkillPID;

	private int immuneSkillPIDpre;

	private bool immuneState;

	public float regenMaxHP;

	public bool isRegenedChar;

	private int iPassive_Resurrection_Count;

	private bool bDeadPos_Resurrection;

	private int charRegen_Attack;

	private float charRegen_AttackPer;

	private float charRegen_MagicAttackPer;

	private int iRegen_HP;

	public float regenHPPercent;

	public int regenSkillPID;

	public Char.ZOMBIE_STATE zombieState;

	public bool isZombie;

	private int iSkillBaseObject_Count = 1;

	private List<Char.sHealRecoveryRepeatInfo> HPHealInfoList = new List<Char.sHealRecoveryRepeatInfo>();

	private List<Char.sHealRecoveryRepeatInfo> EnergyHealInfoList = new List<Char.sHealRecoveryRepeatInfo>();

	private List<Char.sUseSkillList> UseSkillList = new List<Char.sUseSkillList>();

	private List<Weapon> listUseSkillWeapon = new List<Weapon>();

	private List<string> lstShowAbilityText = new List<string>();

	private bool EnableRenewTarget = true;

	private float[] attrPlusPercent = new float[6];

	private SummonInfo _summonInfo;

	/// <summary>
	/// Slots summoned together at the spawn event; OnAnimationComplete clears the list once the
	/// spawn clip ends.
	/// </summary>
	private List<int> lstSummoner_SlotIndex = new List<int>();

	private SummonInfo.sDeckInfo spellDeckInfo = default(SummonInfo.sDeckInfo);

	private int iSummonCostMax;

	public int iCurrSummonCost;

	private int iAccumUseSummonCost;

	/// <summary>
	/// isSummonerSpawning marks a spawn motion in progress, and summonerSpawnDone makes the cards
	/// or spell for that motion fire only once, even though both the hit event and clip completion
	/// try to spawn.
	/// </summary>
	private bool isSummonerSpawning;

	private bool summonerSpawnDone;

	private bool summonerUseSpell;

	private bool isSummonerUsingCard;

	/// <summary>
	/// UpdateAnimation tries an automatic card only when this is exactly 0, and sets it to 3 after
	/// a card is used.
	/// </summary>
	private float fDelayCardUseTime = 1f;

	private int iCard_SpawnSlotIndex = -1;

	/// <summary>
	/// When set, the BattleCry trigger event is sent at the end of the battle cry clip instead of
	/// at its start, and the flag is then cleared.
	/// </summary>
	private bool bBattleCryEventDelayFlag;

	private int iBattleCryReadyEffectNumber;

	private int iBattleCryFocusEffectNumber;

	private float fBattleCryMotionDelay;

	private Vector2 _posOnUI = Vector2.zero;

	protected bool bCardSpawnMotion;

	protected bool bCardSpawnReady;

	private bool enableTargeted;

	public int NoExcuteStraightSkillID;

	private bool bEnableCineBattleCry = true;

	private bool isUsePatternSkill;

	private bool isCreateGrave = true;

	protected int iKnockBackIndex;

	public void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY)
	{
		// A hit event during a summoner spawn motion summons instead of attacking, and one during
		// a card-use clip does nothing.
		if (isSummonerSpawning)
		{
			OnAniEvent_SummonerSpawn();
		}
		else if (!isSummonerUsingCard)
		{
			Nullable<Vector3> empty;
			empty = default(Nullable<Vector3>);
			// Zero offsets leave the position null so the skill uses its own attach point; e.g. a
			// position of (2, 1, 0) with offsets (0.5, 0) gives (2.5, 1, 0).
			if (attackLocalPosX != 0f || attackLocalPosY != 0f)
			{
				Vector3 position = cachingTR.position;
				position.x += attackLocalPosX;
				position.y += attackLocalPosY;
				empty = new Vector3(position.x, position.y, position.z);
			}
			TriggerEvent_DoSkill(empty);
		}
	}

	public void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY)
	{
		// The cinematic battle cry manager may consume the event; when it returns true the regular
		// battle cry skill is not run.
		if (CineBattleCryEfxMgr.OnAniEventAttackBattleCry(this))
		{
			return;
		}
		Do_BattleCrySkill();
	}

	public void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY)
	{
		// The local attack offsets are not used here; the skill is created by id alone, with no
		// weapon, transform or target characters.
		MonoSingleton<SkillManager>.instance.CreateSkillCustom(this, idSkill, (Weapon)null, (Char)null, (Transform)null, 0f, (Char)null, (Char)null, 0, (Char)null);
	}

	public void OnAniEvent_SummonerSpawn()
	{
		checkSummonerSpawnMotion();
	}

	private void TriggerEvent_DoSkill(Nullable<Vector3> posAttack)
	{
		// A stopped character drops every pending skill, so a queued attack cannot fire after a
		// stun or similar stop ends.
		if (Check_Stop_State(false))
		{
			iUseSkillSlot = -1;
			iUseSkillIndex = -1;
			iWaitSkillIndex = -1;
			iWaitSkillSlot = 0;
			return;
		}
		bool flag = false;
		// Skills whose base type is Step_Skill or later are created here and skip the Attack
		// trigger event fired below.
		if (iUseSkillSlot > 0)
		{
			Info_Skill.eSKILL_BASE_TYPE skill_BaseType = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_BaseType(iUseSkillIndex);
			if (skill_BaseType >= Info_Skill.eSKILL_BASE_TYPE.Step_Skill)
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint(this, iUseSkillSlot, iUseSkillIndex, posAttack);
				iUseSkillSlot = -1;
				iUseSkillIndex = -1;
				flag = true;
			}
		}
		if (!flag)
		{
			// Priority is the explicitly used slot, then the queued skill, then the base skill
			// with slot 0; e.g. with iUseSkillSlot 0 and iWaitSkillIndex 7, skill 7 is created in
			// slot iWaitSkillSlot and the wait is cleared.
			if (iUseSkillSlot > 0)
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint(this, iUseSkillSlot, iUseSkillIndex, posAttack);
				iUseSkillSlot = -1;
				iUseSkillIndex = -1;
			}
			else if (iWaitSkillIndex >= 0)
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint(this, iWaitSkillSlot, iWaitSkillIndex, posAttack);
				iWaitSkillIndex = -1;
				iWaitSkillSlot = 0;
			}
			else
			{
				MonoSingleton<SkillManager>.instance.CreateSkillAttachPoint(this, 0, Info.BaseSkillPID, posAttack);
			}
			MonoSingleton<TriggerManager>.instance.SetEvent(this, null, Info_Trigger.eTriggerType.Attack, 0, 0, new object[0]);
		}
	}

	private bool checkSummonerSpawnMotion()
	{
		// Returns whether a spawn motion is in progress; cards are summoned at most once per
		// motion because summonerSpawnDone is set right after.
		if (MonoSingleton<StageManager>.instance.isGameEnd)
		{
			return false;
		}
		if (_summonInfo == null)
		{
			return false;
		}
		if (isSummonerSpawning && !summonerSpawnDone)
		{
			// In the card path, every slot in the list is summoned in order; in the spell path the
			// stored deck info is used and the spell request is cleared.
			if (!summonerUseSpell)
			{
				for (int i = 0; i < lstSummoner_SlotIndex.Count; i++)
				{
					int iCurrentSlotIndex = lstSummoner_SlotIndex[i];
					_summonInfo.Summon_Card(iCurrentSlotIndex);
				}
			}
			else
			{
				_summonInfo.Use_Spell(ref spellDeckInfo);
				summonerUseSpell = false;
			}
			summonerSpawnDone = true;
		}
		return isSummonerSpawning;
	}

	public void OnAnimationComplete(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
	{
		// The summon check runs here too, so if the clip ends without its hit event having fired,
		// the cards are still summoned before the state returns to idle.
		if (checkSummonerSpawnMotion())
		{
			lstSummoner_SlotIndex.Clear();
			isSummonerSpawning = false;
			ChangeCharStateToIdle();
		}
		else if (isSummonerUsingCard)
		{
			Set_CardSpawnMotion(false);
			Set_CardSpawnReady(false, false);
		}
		else
		{
			// Cast_Start chains into the cast loop and returns without any state change; the loop
			// clip ends the casting some other way.
			if (SpriteAniName.IsEqual(eAniNameType, SpriteAniName.E_TYPE.Cast_Start))
			{
				Ani_PlayCastLoop();
				return;
			}
			if (SpriteAniName.IsSortOfBattleCry(eAniNameType))
			{
				// The end of a battle cry stops any cinematic effect for this character, sends a
				// delayed BattleCry event if one was held, and notifies the stage before going
				// idle.
				CineBattleCryEfxMgr.ForceQuitCineBattleCryEfxIfThisChar(this);
				if (bBattleCryEventDelayFlag)
				{
					bBattleCryEventDelayFlag = false;
					MonoSingleton<TriggerManager>.instance.SetEvent(this, null, Info_Trigger.eTriggerType.BattleCry, -1, -1, new object[0]);
				}
				MonoSingleton<StageManager>.instance.NotifySummonTrainingCharBattleCryDone(IsPlayerTag());
				ChangeCharStateToIdle();
			}
			else if (SpriteAniName.IsEqual(eAniNameType, SpriteAniName.E_TYPE.Social))
			{
				ChangeCharStateToVictoryIdle();
			}
			else if (SpriteAniName.IsSortOfAttackOrSkill(eAniNameType))
			{
				ChangeCharStateToIdle();
				// The skill motion flag is cleared only after the state is set to idle.
				if (isSkillMotining)
				{
					Set_SkillUseMotion_Flag(false);
				}
			}
		}
	}

	public bool Ani_IsValidClip(SpriteAniName.E_TYPE eAniName)
	{
		// The Ani_ methods below forward to _spriteChar; _spriteChar must be assigned before any
		// of them is called.
		return _spriteChar.Ani_IsValidClip(eAniName);
	}

	public void Ani_SetPlaySpeed(float percent)
	{
		_spriteChar.Ani_SetPlaySpeed(percent);
	}

	public bool Ani_IsPlaying()
	{
		return _spriteChar.Ani_IsPlaying();
	}

	public bool Ani_IsPlaying(SpriteAniName.E_TYPE eAniName)
	{
		return _spriteChar.Ani_IsPlaying(eAniName);
	}

	public bool Ani_Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade = true)
	{
		// The two extra flags passed to the sprite are fixed to false here.
		return _spriteChar.Ani_Play(eAniName, bCrossFade, false, false);
	}

	public bool Ani_PlayIdle()
	{
		return _spriteChar.Ani_PlayIdle();
	}

	public bool Ani_PlayWalk()
	{
		return _spriteChar.Ani_PlayWalk();
	}

	private void Ani_PlaySummonCast()
	{
		// The state becomes Casting first; the clip falls back from Cast_Once to SummonCast to
		// Attack, taking the first one that plays.
		ChangeCharStateToCasting();
		if (!Ani_Play(SpriteAniName.E_TYPE.Cast_Once, true))
		{
			if (!Ani_Play(SpriteAniName.E_TYPE.SummonCast, true))
			{
				Ani_PlayAttack();
			}
		}
	}

	public bool Ani_PlayCastStart(bool bBattleCryEffect = false)
	{
		if (bBattleCryEffect)
		{
			// The loop effect is chosen from iBattleCryReadyEffectNumber and activated before the
			// cast start clip plays.
			CharEffectLinker.E_BASE_EFFECT castLoop_BaseEffect = CharEffectLinker.GetCastLoop_BaseEffect(iBattleCryReadyEffectNumber);
			BaseEffect_SetActive(castLoop_BaseEffect);
		}
		return _spriteChar.Ani_PlayCastStart();
	}

	public bool Ani_PlayCastLoop()
	{
		return _spriteChar.Ani_PlayCastLoop();
	}

	public void Ani_PlayCardSpawnAndChangeStateToCasting()
	{
		// Setting the flag makes hit events ignore this clip and makes its completion reset the
		// card spawn flags instead of changing state; if no card spawn clip plays, the Attack clip
		// is used.
		isSummonerUsingCard = true;
		if (!_spriteChar.Ani_PlayCardSpawn())
		{
			Ani_PlayAttack();
		}
		ChangeCharStateToCasting();
	}

	public bool Ani_PlayAttack()
	{
		return Ani_Play(SpriteAniName.E_TYPE.Attack, true);
	}

	public bool Ani_PlayGroggy()
	{
		// Characters without a Groggy clip play Idle instead.
		SpriteAniName.E_TYPE eAniName = SpriteAniName.E_TYPE.Groggy;
		if (!Ani_IsValidClip(eAniName))
		{
			eAniName = SpriteAniName.E_TYPE.Idle;
		}
		return Ani_Play(eAniName, true);
	}

	public void Ani_Pause()
	{
		_spriteChar.Ani_Pause();
		// The flag lets UpdateAnimation know to resume once the pause conditions clear.
		bPauseAnimation = true;
	}

	public void Ani_Resume()
	{
		_spriteChar.Ani_Resume();
		bPauseAnimation = false;
	}

	public void Ani_Stop()
	{
		_spriteChar.Ani_Stop();
	}

	public bool Ani_IsLinkedMotionPlaying()
	{
		return _spriteChar.Ani_IsLinkedMotionPlaying();
	}

	public float Ani_PlayLinkedMotionEnd()
	{
		return _spriteChar.Ani_PlayLinkedMotionEnd();
	}

	public bool Ani_IsPlayingSortOfAttackOrSkill()
	{
		return _spriteChar.Ani_IsPlayingSortOfAttackOrSkill();
	}

	public float Ani_GetClipTotalTimeSecond()
	{
		return _spriteChar.Ani_GetClipTotalTimeSecond();
	}

	public float Ani_GetClipTotalTimeSecond(SpriteAniName.E_TYPE aniType)
	{
		return _spriteChar.Ani_GetClipTotalTimeSecond(aniType);
	}

	public float Ani_GetClipRemainTimeSecond()
	{
		return _spriteChar.Ani_GetClipRemainTimeSecond();
	}

	private bool CheckSummonerDead()
	{
		// Only non-summoner characters check; a player character looks up the player summoner, a
		// monster the monster summoner, and any other load type returns false.
		if (CharObjectType != CharManager.CHAR_OBJECT_TYPE.SUMMONER)
		{
			Char @char = null;
			if (charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
			{
				@char = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
			}
			else if (charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
			{
				@char = MonoSingleton<CharManager>.instance.Get_Monster_Summoner_Char();
			}
			if (@char != null)
			{
				// A summoner still in its death animation already counts as dead.
				if (@char.IsDeadAnimating || @char.bDead)
				{
					return true;
				}
			}
		}
		return false;
	}

	private bool checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE buffType)
	{
		bool result = false;
		int num = (int)buffType;
		// Visible means the flag is set and the matching effect is either absent or active; e.g. a
		// state value of 5 checks Debuff_State_Object[4].
		if (bBuffType[num])
		{
			int num2 = num - 1;
			CharEffectInst charEffectInst = Debuff_State_Object[num2];
			result = (charEffectInst == null || charEffectInst.activeSelf);
		}
		return result;
	}

	protected void UpdateAnimation()
	{
		if (bPauseAnimation)
		{
			// While paused, the clip resumes only when neither the skill button mode nor the
			// in-game pause is on; nothing else is chosen that frame.
			if (!Check_PauseState())
			{
				Ani_Resume();
			}
		}
		else if (!_spriteChar.Ani_IsPlayingSortOfBattleCry())
		{
			if (!bHasSkillActionPlay())
			{
				// Facing is updated before the death, casting and damage checks, so a dying or
				// casting character still turns.
				Set_Sprite_Direction();
				if (!IsDeadAnimating)
				{
					if (StateString != STATE_TYPE.Casting && StateString != STATE_TYPE.Damage)
					{
						if (isSummonerSpawning)
						{
							return;
						}
						if (IsAliveHP())
						{
							if (bBuffType == null)
							{
								return;
							}
							bool flag = false;
							// Stun, sleep and damage stun show Groggy, while fear and fascination
							// show Idle; freeze and hold are checked separately afterwards, so
							// Ani_Stop wins when both apply.
							if (checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.STUN) || checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.SLEEP) || checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.DAMAGE_STUN))
							{
								Ani_PlayGroggy();
								flag = true;
							}
							else if (checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.FEAR) || checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.FASCINATION))
							{
								Ani_PlayIdle();
								flag = true;
							}
							if (checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.FREEZE) || checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.HOLD_PERSON) || checkBuffTypeVisibleWithEffect(Info_Skill.eSTATE_TYPE.HOLD_PERSON2))
							{
								Ani_Stop();
								flag = true;
							}
							// Any disabling status, or the Stop sub-state, keeps the chosen clip
							// and skips the rest of the state logic.
							if (flag || StateSubType == Char.STATE_TYPE_SUB.Stop)
							{
								return;
							}
						}
						if (isSkillMotining)
						{
							return;
						}
						// During a card spawn motion the flags reset once no casting clip is
						// playing; no other clip is chosen in that case.
						if (Check_CardSpawnMotion())
						{
							if (!_spriteChar.Ani_IsPlayingSortOfCasting())
							{
								Set_CardSpawnReady(false, false);
								Set_CardSpawnMotion(false);
							}
						}
						else if (!_spriteChar.Ani_IsPlayingSortOfSkill())
						{
							SpriteAniName.E_TYPE becomeAction = SpriteAniName.E_TYPE.Idle;
							int idSkillSkip = -1;
							int strTableKeyCommonSkip = 0;
							// A ready active skill takes priority over the basic attack, but only
							// when there is no damage reaction and buff flags 15 and 18 are both
							// clear.
							if (StateString == STATE_TYPE.Attack && !bIsDamageState() && !bBuffType[15] && !bBuffType[18] && Check_UseActiveSkill())
							{
								StartAttackDelay();
								return;
							}
							// A basic attack plays only with no sub-state; its base skill id is
							// queued below for the hit event.
							if (StateString == STATE_TYPE.Attack && StateSubType == STATE_TYPE_SUB.None)
							{
								becomeAction = SpriteAniName.E_TYPE.Attack;
								idSkillSkip = Info.BaseSkillPID;
							}
							else
							{
								if (StateString == STATE_TYPE.FindTarget)
								{
									becomeAction = SpriteAniName.E_TYPE.Idle;
								}
								else if (StateString == STATE_TYPE.Wait)
								{
									becomeAction = SpriteAniName.E_TYPE.Idle;
								}
								else if (StateString == STATE_TYPE.Move)
								{
									becomeAction = SpriteAniName.E_TYPE.Walk;
								}
								else if (StateString == STATE_TYPE.Debuff && StateSubType == STATE_TYPE_SUB.Fear)
								{
									becomeAction = SpriteAniName.E_TYPE.Walk;
								}
								else if (StateString == STATE_TYPE.BattleCry)
								{
									if (_spriteChar.Ani_IsCurrentName(SpriteAniName.E_TYPE.BattleCryCine))
									{
										becomeAction = SpriteAniName.E_TYPE.BattleCryCine;
									}
									else
									{
										becomeAction = GetBattleCryAniName();
									}
								}
								else if (StateString == STATE_TYPE.Victoy)
								{
									becomeAction = SpriteAniName.E_TYPE.Social;
								}
								else if (StateString == STATE_TYPE.Victoy_Idle)
								{
									becomeAction = SpriteAniName.E_TYPE.Social_Idle;
								}
								// An idle summoner on auto play outside the arena tries one card,
								// then waits 3 time units before the next try; the early return
								// skips clip changes for that frame.
								if (!MonoSingleton<SkillManager>.instance.bBtnSkill && _summonInfo != null && becomeAction == SpriteAniName.E_TYPE.Idle)
								{
									bool isArenaMode = MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode(true);
									bool isPlayTag = IsPlayerTag();
									if (!isArenaMode && Info_InGame.isAutoPlayMode && isPlayTag && IsCharObjTypeSummoner() && fDelayCardUseTime == 0f && _summonInfo.Check_UseCard())
									{
										fDelayCardUseTime = 3f;
										return;
									}
								}
							}
							// During a damage reaction, only an attack or skill clip may replace
							// the current clip.
							if (bDamageAction)
							{
								if (!SpriteAniName.IsSortOfAttackOrSkill(becomeAction))
								{
									return;
								}
							}
							SpriteAniName.E_TYPE eAniName = becomeAction;
							// e.g. a character that was attacking and is now Move keeps the Attack
							// clip as eAniName until the state changes to Dead.
							if (SpriteAniName.IsSortOfAttackOrSkill(eLastAnimationClip))
							{
								if (StateString != STATE_TYPE.Dead)
								{
									eAniName = eLastAnimationClip;
								}
							}
							if (!_spriteChar.Ani_IsPlaying(eAniName))
							{
								bool flag2 = false;
								if (SpriteAniName.IsSortOfAttackOrSkill(becomeAction))
								{
									flag2 = true;
								}
								// With attacks disabled, the character falls back to Idle, but
								// only after any attack or skill clip has finished.
								if (flag2 && !bAttackEnable)
								{
									if (!_spriteChar.Ani_IsPlayingSortOfAttackOrSkill())
									{
										becomeAction = SpriteAniName.E_TYPE.Idle;
										Ani_Play(becomeAction, true);
										ChangeCharStateToIdle();
									}
								}
								else
								{
									// Starting an attack clip queues the base skill in slot 0 so
									// that TriggerEvent_DoSkill fires it at the hit event.
									if (flag2)
									{
										StartAttackDelay();
										iWaitSkillIndex = idSkillSkip;
										iWaitSkillSlot = strTableKeyCommonSkip;
									}
									// The clip is restarted only when a different clip is current,
									// and starting one ends the damage reaction.
									if (!_spriteChar.Ani_IsCurrentName(becomeAction))
									{
										bDamageAction = false;
										Ani_Play(becomeAction, true);
									}
									if (flag2)
									{
										MonoSingleton<TriggerManager>.instance.SetEvent(this, this, Info_Trigger.eTriggerType.Attack_End, -1, -1, new object[0]);
									}
									// Attack clips use the attack speed; with buff flag 6 the
									// speed is scaled by (move speed + nBuffStatus[23]) / move
									// speed, e.g. 2 and a bonus of 1 give 1.5.
									if (StateString == STATE_TYPE.Attack)
									{
										float attackSpeed = GetAttackSpeed();
										_spriteChar.Ani_SetPlaySpeed(attackSpeed);
									}
									else if (bBuffType[6])
									{
										float moveSpeed = GetMoveSpeed();
										float num = moveSpeed + nBuffStatus[23];
										float percent = num / moveSpeed;
										_spriteChar.Ani_SetPlaySpeed(percent);
									}
									else
									{
										_spriteChar.Ani_SetPlaySpeed(1f);
									}
									// A monster left without a target returns to idle after its
									// clip is set.
									if (Target == null && IsLoadTypeMonster())
									{
										ChangeCharStateToIdle();
									}
									eLastAnimationClip = becomeAction;
								}
							}
						}
					}
				}
			}
		}
	}

	protected void SetForceDead()
	{
		// Forced death runs the full dead reaction as a non-critical basic attack.
		SetDamageReactionAbnormalDead();
	}

	protected void SetDamageReactionAbnormalDead()
	{
		SetDamageReaction(true, true, false);
	}

	protected void SetDamageReaction(bool bBasicAttack, bool bDeadReaction, bool bCritical)
	{
		// Death is skipped when the character is already dead, when isAkaUndeadBoss holds, or when
		// buff flag 32 is set while the CharManager summoner is not yet dead.
		if (bDeadReaction)
		{
			if (IsDead())
			{
				return;
			}
			if (isAkaUndeadBoss)
			{
				return;
			}
			if (!MonoSingleton<CharManager>.instance.isSummonerDead && bBuffType[32])
			{
				return;
			}
			IsDeadAnimating = true;
			ChangeCharStateToDead();
			if (!IsSummonedChar)
			{
				MonoSingleton<ResultManager>.instance.Add_Character_DamageInfo(this);
			}
			CheckSlowMotion();
		}
		else
		{
			// A non-lethal hit does not interrupt movement.
			if (StateString == STATE_TYPE.Move)
			{
				return;
			}
			bDamageAction = true;
		}
		// Fear or knockback sub-states and buff flags 2, 16 and 24 keep the current state, so the
		// damage state does not override them.
		bool flag = StateSubType == STATE_TYPE_SUB.Fear || StateSubType == STATE_TYPE_SUB.KnockBack || bBuffType[2] || bBuffType[16] || bBuffType[24];
		if (!flag)
		{
			ChangeCharStateToDamage();
		}
		float knockBackPower = 0f;
		if (bDeadReaction)
		{
			// Dead reactions use the dead knockback, falling back to the damage knockback when it
			// is 0, e.g. 0 and 3 give 3; non-lethal reactions get no knockback.
			knockBackPower = ((iDeadKnockBack != 0f) ? iDeadKnockBack : iDamageKnockBack);
		}
		// Posture is -1 when facing right (x above 0) and 1 otherwise, so the sprite is pushed
		// against its facing.
		float posture = (!(vDirection.x > 0f)) ? 1 : -1;
		_spriteChar.SetDamageReaction(bBasicAttack, bDeadReaction, bCritical, posture, knockBackPower);
		// Both knockback values are reset after each reaction, so each value affects only the next
		// reaction.
		iDamageKnockBack = 0f;
		iDeadKnockBack = 0f;
		if (bDeadReaction)
		{
			Show_GoldDrop_UI();
		}
	}

	public bool bIsDamageState()
	{
		return bDamageAction;
	}

	public bool bIsSkillDamageState()
	{
		return _spriteChar.Ani_IsPlayingSortOfDamage();
	}

	public bool IsBattleCryAnimation()
	{
		bool result = false;
		// True only when the state and the playing clip both belong to a battle cry.
		if (StateString == STATE_TYPE.BattleCry)
		{
			result = _spriteChar.Ani_IsPlayingSortOfBattleCry();
		}
		return result;
	}

	public bool bIsCastingState()
	{
		return StateString == STATE_TYPE.Casting;
	}

	private bool Check_PauseState()
	{
		return MonoSingleton<SkillManager>.instance.bBtnSkill || MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause;
	}

	private void BuffIcon_Add(bool bBuff, Info_Skill.eSTATE_TYPE eBuffState, int pidSkill)
	{
		// Knockback states never add or remove a UI buff icon.
		if (eBuffState != Info_Skill.eSTATE_TYPE.KNOCK_BACK)
		{
			UI_BuffIconAdd(bBuff, pidSkill);
		}
	}

	private void BuffIcon_Del(bool bBuff, Info_Skill.eSTATE_TYPE eBuffState, int pidSkill)
	{
		if (eBuffState != Info_Skill.eSTATE_TYPE.KNOCK_BACK)
		{
			UI_BuffIconDel(bBuff, pidSkill);
		}
	}

	/// <summary>
	/// Removal happens in Delete_Aura_BuffInfo, which subtracts the same per-stat amount, scaled
	/// by the same attribute multiplier.
	/// </summary>
	public void Set_StageBuff_Value(ref CharManager.sStagePassiveBuff sAuraBuffInfo)
	{
		// All 25 stat indices are visited, and only nonzero amounts are applied and added to
		// fPassiveBuffValue, so removal can subtract exactly the same sums.
		for (int i = 0; i < 25; i++)
		{
			float num = Get_AuraStatAddValue(i, ref sAuraBuffInfo);
			if (num != 0f)
			{
				Change_StatusValue(0, i, num, false, false, false, 0f);
				fPassiveBuffValue[i] += num;
			}
		}
		// Change-value, immunity and avoid buffs are set with the aura's enemy target table;
		// Delete_Aura_BuffInfo reverses them with Init calls.
		Info.sPhysic_Attack_ChangeValue.SetBuff(ref sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue, sAuraBuffInfo.iEnemyTargetInfoTable);
		Info.sMagic_Attack_ChangeValue.SetBuff(ref sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue, sAuraBuffInfo.iEnemyTargetInfoTable);
		Info.sPhysic_Defense_ChangeValue.SetBuff(ref sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue, sAuraBuffInfo.iEnemyTargetInfoTable);
		Info.sMagic_Defense_ChangeValue.SetBuff(ref sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue, sAuraBuffInfo.iEnemyTargetInfoTable);
		Info.sArea_Damage_ChangeValue.SetBuff(ref sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue, sAuraBuffInfo.iEnemyTargetInfoTable);
		Info.sBuff_PhysicDamage_Immunity.SetBuffPhysicDamageImmunity(sAuraBuffInfo.sBuffInfo.iPhysicDamage_Immunity, sAuraBuffInfo.iEnemyTargetInfoTable, sAuraBuffInfo.strCastEffectPathName);
		Info.sBuff_MagicDamage_Immunity.SetBuffMagicDamageImmunity(sAuraBuffInfo.sBuffInfo.iMagicDamage_Immunity, sAuraBuffInfo.iEnemyTargetInfoTable);
		Info.sBuff_Avoid_Increase.SetBuffAddAvoidValue(sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value, sAuraBuffInfo.iEnemyTargetInfoTable);
		// The skill index is recorded so that removal can take this aura out of lstAuraBuffIndex.
		lstAuraBuffIndex.Add(sAuraBuffInfo.iApplySkillIndex);
		int num2 = sAuraBuffInfo.iApplySkillIndex;
		Info_Skill.Master_Skill skillData = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(num2, false);
		int iAbilitySkillPID = skillData.iAbilitySkillPID;
		// Ability text is added only for skills with an ability skill PID above 0, and the effect
		// plays only when the skill data asks for it.
		if (iAbilitySkillPID > 0)
		{
			if (skillData.bAbilityEffectShow)
			{
				MonoSingleton<AbilityEffectManager>.instance.PlayAbilityEffect(sAuraBuffInfo.charInfo, this, iAbilitySkillPID);
			}
			Add_AbilityText(ref skillData);
		}
	}

	// The aura's value for stat i, scaled by its attribute multiplier when this character has the aura's special attribute.
	private float Get_AuraStatAddValue(int i, ref CharManager.sStagePassiveBuff sAuraBuffInfo)
	{
		// An attribute type of 0 means no scaling; e.g. a base value of 10 on a character with the
		// matching attribute and fSpecial_Buff_Status 1.5 gives 15.
		float num = Get_BuffStatAddValue(i, sAuraBuffInfo.sBuffInfo.sState[i]);
		if (sAuraBuffInfo.sBuffInfo.iSpecial_Buff_AttributeType != 0)
		{
			if (Info.attributeType == sAuraBuffInfo.sBuffInfo.iSpecial_Buff_AttributeType)
			{
				num *= sAuraBuffInfo.sBuffInfo.fSpecial_Buff_Status;
			}
		}
		return num;
	}

	public void Delete_Aura_BuffInfo(ref CharManager.sStagePassiveBuff sAuraBuffInfo)
	{
		// Undoes Set_StageBuff_Value stat by stat with the same scaled value from
		// Get_AuraStatAddValue.
		for (int i = 0; i < 25; i++)
		{
			float num = Get_AuraStatAddValue(i, ref sAuraBuffInfo);
			if (num != 0f)
			{
				Change_StatusValue(0, i, -num, false, false, false, 0f);
				fPassiveBuffValue[i] -= num;
			}
		}
		// Change values are reset only if the aura's buff was valid, immunities only when the aura
		// flag is exactly 1, and avoid only when the aura value is above 0.
		Info.sPhysic_Attack_ChangeValue.InitIfValidBuff(ref sAuraBuffInfo.sBuffInfo.sPhysicAttack_ChangeValue);
		Info.sMagic_Attack_ChangeValue.InitIfValidBuff(ref sAuraBuffInfo.sBuffInfo.sMagicAttack_ChangeValue);
		Info.sPhysic_Defense_ChangeValue.InitIfValidBuff(ref sAuraBuffInfo.sBuffInfo.sPhysicDefense_ChangeValue);
		Info.sMagic_Defense_ChangeValue.InitIfValidBuff(ref sAuraBuffInfo.sBuffInfo.sMagicDefense_ChangeValue);
		Info.sArea_Damage_ChangeValue.InitIfValidBuff(ref sAuraBuffInfo.sBuffInfo.sAreaDamage_ChangeValue);
		if (sAuraBuffInfo.sBuffInfo.iPhysicDamage_Immunity == 1)
		{
			Info.sBuff_PhysicDamage_Immunity.Init();
		}
		if (sAuraBuffInfo.sBuffInfo.iMagicDamage_Immunity == 1)
		{
			Info.sBuff_MagicDamage_Immunity.Init();
		}
		if (sAuraBuffInfo.sBuffInfo.fAdd_Avoid_Value > 0)
		{
			Info.sBuff_Avoid_Increase.Init();
		}
		// Runs last, after the stats and buffs have been reversed.
		Delete_AuraBuff_Index(sAuraBuffInfo.iApplySkillIndex);
	}
}
