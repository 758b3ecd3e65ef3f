/*
 * Drives one skill on a Unity object, from loading its table data through casting it to its
 * per-frame upkeep. InitSkill or InitSkill_Custom resolves the caster component and loads the
 * master skill row and effect prefabs. It then copies or looks up the side tables and instantiates
 * inactive cast, hit, skill and remote effect objects through SetData. CreateSkill runs a
 * coroutine that starts the cooldown, picks and filters targets, shows the cast effect, applies
 * the base-type effect through a switch, starts heal and cost side effects, waits out the cast
 * time and any dash, and ends in OnSkill. Update keeps an inactive cast effect on the caster and
 * counts the cooldown down, while FixedUpdate gates weapon creation through bStartSkillBase, pause
 * checks and the overridable TargetEffectCheck. The static absolute-skill fields are shared by
 * every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;

/// <summary>
/// 스킬 기본 스크립트
/// </summary>
public class Skill_Base : CachingMonoBehaviour
{
    //스킬 테이블
    //===================================
    private Info_Skill.Master_Skill _masterSkillRef = null;
	
	/// <summary>
	/// Writes go through setMasterSkill so the cached max range is recomputed whenever the skill
	/// row changes; reads return the stored row as is.
	/// </summary>
	public Info_Skill.Master_Skill Base_Info
	{
		set
		{
			setMasterSkill(value);
		}
		get
		{
			return _masterSkillRef;
		}
	}
	
	/// <summary>
	/// Side-table data filled during init by SetOtherTables_Prefab and SetOtherTables_Info; a field
	/// stays null when the skill row references no such table.
	/// </summary>
	public Info_Skill.Master_SkillBuff Buff_Info = null;
	public Info_Skill.Master_SkillBuff Debuff_Info = null;
	public Info_Skill.cSkill_Area Area_Info = null;
	public Info_Skill.cSkill_Chain Chain_Info = null;
	public Info_Skill.cSkill_Buff_KnockBack Buff_KnockBackInfo = null;
    public Info_Skill.cSkill_BezierData Bezier_Info = null;
    public Info_NonTargetSkill.cNonTargetSkillInfo nonTargetTable_Info = null;
    public SkillActionTableData SkillActionTable_Info = null;

    //! 일정 사거리 이상, 이하면 캐스팅 불가능 설정
    private ushort _nRangeMax = 0;

    /// <summary>
    /// Comes straight from the skill row and is 0 while no row is set.
    /// </summary>
    public ushort nRangeMin {
        get { return Base_Info == null ? (ushort)0 : Base_Info.nRangeMin; }
    }

    /// <summary>
    /// Summoner casters get ushort.MaxValue (65535), so max-range checks never fail for them; any
    /// other caster gets the cached row value, which stays 0 until both caster and row are set.
    /// CastChar must be assigned before this is read, because GetChar is called on it without a
    /// null check.
    /// </summary>
    public ushort nRangeMax
    {
	    get
	    {
		    Char charOwner = _castChar.GetChar();

		    return charOwner != null && charOwner.IsCharObjTypeSummoner() ? ushort.MaxValue : _nRangeMax;
	    }
    }

    //! 스킬 사용시 공격력 보정치 (배율)
    protected int iSkillLevel = 1;

    /// <summary>
    /// Stores the level without clamping; the level feeds the extinction threshold, the death-buff
    /// HP reduction and the extinction-damage formula, where level 1 adds no extra term.
    /// </summary>
    public void Set_SkillLevel(int iLevel) { iSkillLevel = iLevel; }

    //몬스터의 스킬 레벨 리턴(배율에 사용되므로 최소값은 1)
    public int Get_SkillLevel() { return iSkillLevel; }

    //! 스킬 배울 때, 필요한 특정 레벨
    public int iLearnSkillLevel = 1;



    //! 웨폰 생성시 사용되는 추가 속성 [크리 등등...]
    public Char goHitSkill_CreateSkillChar = null;

    //! 직선 웨폰 (직선형이 아닐시 null)
    public Weapon goStraightWeapon = null;

    //발사 위치 조정용(좌우로 나가는 값)
    public Vector3 vecAttachPoint = Vector3.zero;

    public void SetAttachPoint(Vector3 vecPos)
    {
        vecAttachPoint = vecPos;
    }

    /// <summary>
    /// Copied from the weapon passed to CreateSkill, together with fSkillChargeTime; otherwise it
    /// keeps its earlier value.
    /// </summary>
    public float fSkillFlip;

    public float fSkillChargeTime = 0f;

    //프리팹 번호 셋팅 변수추가
    public int nSkillNum = 0;

    //action anim에서 타격 때 사용
    public Char ReactionSrcChar = null;

    //! 스킬 캐스팅 캐릭터 오브젝트, 의존성 타이밍 문제로 따로 하나 할당받아서 사용한다.
    private Char_Skill_Object _castChar = null;
    /// <summary>
    /// Assigning the caster also refreshes the cached max range through setCharChar, including the
    /// null assignment in OnDestroy, where refreshRangeMax returns early.
    /// </summary>
    public Char_Skill_Object CastChar
	{
		get {return _castChar;}
		set {setCharChar(value);}
	}

    public Char_Skill_Object Temp_CastChar = null;

    //! 스킬 대상 캐릭터 (Array에 따로 담을 필요없이 바로 넣을수 있도록 배려)
    public Char[] TargetChar;
    
    //스킬 자체의 대표 TargetChar
    public Char TargetCharOnce
	{
		// When set, the cast coroutine and TargetSetting_RealTime use it as the only target
		// instead of querying SkillManager.
		get;
		set;
	}

    //! 메인 스킬 체크용. 이 변수가 true면 메인스킬이며 main 스킬은 강제로 스킬 가능 시간을 확보해야하는 포지션.
    public bool bMainSkill = false;

    //! 이펙트 공격속도 셋팅의 스킬은 대상이 몬스터가 도망갈때 웨펀이펙트의 피격 위치가 이동할때마다 위치값이 정정되어 있어야 한다.
    public bool bNeedTargetSetting_RealTime = false;

    //! 타격Effect 프리팹
    private GameObject _prefabHitEffect;  
	/// <summary>
	/// Passed to every remote weapon in SetData so the weapon knows whether a hit effect prefab was
	/// loaded for this skill.
	/// </summary>
	protected bool isExistHitEffect
	{	get{	return _prefabHitEffect != null;	}	}

    //! 캐스팅되는 이펙트
    private GameObject _prefabCastEffect = null;
    /// <summary>
    /// Offset taken from Base_Info.vCastEffectPos in CastAndSkillEffectSetting and reapplied every
    /// frame by UpdateCastEffect, with its x mirrored by the caster's flip.
    /// </summary>
    private Vector3 CastEffectPos;

    //! 스킬 이펙트, 필살기에 쓰임
    protected GameObject _prefabSkillEffect = null;

    //! RemoteEffect 프리팹
    protected GameObject _prefabRemoteEffect;
    protected Vector3 RemoteEffectPos;

    //!  생성한 CastEffect
    private GameObject goCastEffect = null;
    //! 생성한 SkillEffect
    protected GameObject goSkillEffect = null;

    /// <summary>
    /// 스킬 쿨타임
    /// </summary>
    private float _coolTimeRemainDelay;
    //! 쿨타임 중 true
    public bool IsCoolTimeDelay { get; private set; }
    //! 스킬 쿨타임 최대값
    private float _coolTimeMax;

    //! 공격 이펙트/공격 효과 관련 레이어 조정 설정
    protected bool bNeedSkillChangeLayer;
    //! 캐스팅 이펙트 Y높이 고정용
    protected float fCastEffectFixedHeight = 0f;

    //! 캐스팅 이펙트 강제삭제 유무
    public bool bNeedDestroy_CastEffect = false;

    //! 히트 이펙트 강제삭제 유무
    public bool bNeedDestroy_HitEffect = false;

    //! 무기 속도
    public float WeaponSpeed;

	#region 무기 생성 관련
	//! 스킬 사용 시작 유무
	protected bool bStartSkillBase = false;
	//! 무기 생성 시작까지의 딜레이 시간
	protected float fSkillCreateDelayTime = 0.0f;
	//! 무기1 폭발후 다음 무기 생성 까지 대기하는 시간
	protected float fCurrentCreateSkillTime = 0.0f;
	//! 다중 무기 생성의 번호 인덱스
	protected int iCurrentCreateSkillIndex = 0;
	
	#endregion
    


    //! 스킬 생성용 무기의 일시정지 체크 캐릭터
    public int iHashSkillPauseChar = 0;

	//! 스킬에서 사용할 무기 이펙트 목록
	protected List<SkillObject>	listWeaponEffect = new List<SkillObject>();

	//! 생성된 무기 목록
	protected List<Weapon> listWeaponCreated = new List<Weapon>();
	
	//! 딜레이 시간이 있는 상태에서 Cast캐릭터의 현재 위치에 무기 생성 요청이 있을 때 Cast캐릭터의 스크립트를 실행 할 수 없다.
	//! 그래서 캐스팅 캐릭터가 죽어도 생성 동작 이펙트는 삭제하지 말라는 요청이 있을 때 생성전에 false를 하고 캐스트 캐릭터가 죽을 수 있게 변수화
	public bool bDelayedSkillModify = false;

	//! Target 토스 효과를 사용하기 위한 변수들
	public Char[] TargetTossChars = null;
	//! baseScript disable 처리 시간
	public float fDisableSkillBaseScriptTime = 0.0f;
	//! 캐스팅 이펙트 스케일
	private Vector3 vecOriginCastEffectScale = new Vector3();
	/// <summary>
	/// Its position is the summon origin when the skill's summon option is REACTION_WEAPON_POS.
	/// </summary>
	private Transform noticeTrans = null;
	public Transform _noticeTrans_
	{
		set { noticeTrans = value; }
		get { return noticeTrans; }
	}

	// skill map damage용
	public float iIFHit_DamageValue = 0f;

	//! 캐스팅 이펙트에 붙는 삭제 대상 오브젝트
	private List<GameObject> listNeedDestroyAttachPrefabObject = new List<GameObject>();

	//! 캐스트 캐릭터 방향값
	private float fCharFlip = 1f;

	//! 절대 스킬 정보
	protected static int iCasterPID = 0;
	/// <summary>
	/// Static, so all Skill_Base instances share one value; a nonzero iCasterPID makes every skill
	/// skip the empty-target abort in the cast coroutine.
	/// </summary>
	protected static int iAbsoluteSkillPID = 0;
	protected static Vector3 vecAbsoluteSkillPos = new Vector3();

	/// <summary>
	/// Overwrites the shared statics for every instance at once; the values remain until the next
	/// call.
	/// </summary>
	public static void SetAbsoluteSkill_Magic(int caster, int pid, Vector3 pos)
	{
		iCasterPID = caster;
		iAbsoluteSkillPID = pid;
		vecAbsoluteSkillPos = pos;
	}

	/// <summary>
	/// Backing setter for CastChar; recomputes the range cache.
	/// </summary>
	private void setCharChar(Char_Skill_Object obj)
	{
		_castChar = obj;
		refreshRangeMax();
	}

	/// <summary>
	/// Backing setter for Base_Info; recomputes the range cache.
	/// </summary>
	private void setMasterSkill(Info_Skill.Master_Skill info)
	{
		_masterSkillRef = info;
		refreshRangeMax();
	}

	/// <summary>
	/// Needs both caster and row, and is called from both setters, so either order of assignment
	/// ends with a valid cache. For a non-summoner owner with row nRangeMax 300 the cache becomes
	/// 300; for a summoner owner the cache is left alone because the nRangeMax getter returns
	/// ushort.MaxValue anyway.
	/// </summary>
	private void refreshRangeMax()
	{
		if (_castChar == null || _masterSkillRef == null)
		{
			return;
		}

		Char charOwner = _castChar.GetChar();
		if (charOwner == null || !charOwner.IsCharObjTypeSummoner())
		{
			_nRangeMax = _masterSkillRef.nRangeMax;
		}
	}

	/// <summary>
	/// Both bounds are inclusive: with min 50 and max 300, a distance of 40 is out, 300 is in and
	/// 301 is out. checkRangeIn is the exact complement.
	/// </summary>
	protected bool checkRangeOut(float dist)
	{
		return dist < nRangeMin || dist > nRangeMax;
	}

	protected bool checkRangeMaxOver(float dist)
	{
		return dist > nRangeMax;
	}

	protected bool checkRangeIn(float dist)
	{
		return nRangeMin <= dist && dist <= nRangeMax;
	}

	/// <summary>
	/// Pushes the new caster to every prepared weapon effect so the skill and its weapons report
	/// the same owner.
	/// </summary>
	public void SetCharSkillObjectCastChar(Char_Skill_Object charSkillObj)
	{
		CastChar = charSkillObj;
		for (int i = 0; i < listWeaponEffect.Count; i++)
		{
			listWeaponEffect[i].SetCharSkillObjectMyChar(charSkillObj);
		}
	}

	/// <summary>
	/// Tries Char, then Char_Object, then Char_Object_Account, and the first one found wins. If
	/// none is present, the object and skill are handed to CharManager.AddNeedSetCharSkillObject
	/// and null is returned, leaving CastChar null.
	/// </summary>
	private Char_Skill_Object GetComponentChar_SkillBase(GameObject go, Skill_Base skillBase)
	{
		Char_Skill_Object charSkillObj = go.GetComponent<Char>();
		if (charSkillObj == null)
		{
			charSkillObj = go.GetComponent<Char_Object>();
		}
		if (charSkillObj == null)
		{
			charSkillObj = go.GetComponent<Char_Object_Account>();
		}
		if (charSkillObj == null)
		{
			MonoSingleton<CharManager>.instance.AddNeedSetCharSkillObject(go, skillBase);
		}
		return charSkillObj;
	}

	/// <summary>
	/// Null or empty targets give null. An index past the end picks a random existing target, so
	/// with 3 targets an index of 5 returns element 0, 1 or 2. The index must not be negative.
	/// </summary>
	public Char GetTargetCharObject(int index)
	{
		if (TargetChar == null || TargetChar.Length <= 0)
		{
			return null;
		}

		if (index >= TargetChar.Length)
		{
			int randomIndex = Random.Range(0, TargetChar.Length);
			return TargetChar[randomIndex];
		}

		return TargetChar[index];
	}

	/// <summary>
	/// Reuses an Effect3D_Destroy already on the object or adds one, then sets its time and destroy
	/// flag and calls Init. Returns null without adding anything when the object is null or the
	/// time is 0 or less.
	/// </summary>
	public static Effect3D_Destroy CheckAddEffect3DDestroy_Static(ref GameObject goEffect, float destroyTime, bool bDestroy = false)
	{
		if (goEffect != null && destroyTime > 0f)
		{
			Effect3D_Destroy effectDestroy = goEffect.GetComponent<Effect3D_Destroy>();
			if (effectDestroy == null)
			{
				effectDestroy = goEffect.AddComponent<Effect3D_Destroy>();
			}
			effectDestroy.fDestroyTime = destroyTime;
			effectDestroy.bDestroy = bDestroy;
			effectDestroy.Init();
			return effectDestroy;
		}
		return null;
	}

	//! 스킬 시전 시작부터 무기까지 생성 가능 유무 체크
	protected bool bCreateSkillPermission()
	{
		// Nothing is created until OnCreateSkill has set the start flag.
		if (!bStartSkillBase)
		{
			return false;
		}

		// The wait is consumed one frame at a time, and the frame that decrements still returns
		// false. A wait of 0.05 with a delta of 0.02 blocks three frames (0.03, 0.01, -0.01) and
		// passes on the fourth.
		if (fCurrentCreateSkillTime > 0f)
		{
			fCurrentCreateSkillTime -= Time.deltaTime;
			return false;
		}

		return true;
	}

	/// <summary>
	/// Drops the start flag so FixedUpdate stops creating weapons; ReleaseAllWeaponObject calls it
	/// first.
	/// </summary>
	public void SkillReleaseProcess()
	{
		bStartSkillBase = false;
	}

	//! 캐스트 캐릭터에 추가 버프 적용
	public void SetWeaponBuffCaster()
	{
		// A buff index of 0 or less means no extra buff. Otherwise the buff row is fetched by
		// index and applied to the caster, with the caster as its source and this skill's level,
		// learn level and number. Base_Info and CastChar must both be set.
		if (Base_Info.iCastCharAddBuff > 0)
		{
			int buffIndex = Base_Info.iCastCharAddBuff;
			Info_Skill.Master_SkillBuff buffInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(buffIndex);
			CastChar.GetChar().SetBuff(iSkillLevel, iLearnSkillLevel, CastChar.GetChar(), buffInfo, nSkillNum, this);
		}
	}

	/// <summary>
	/// Copies table data embedded in the prefab row into per-instance objects, reusing objects that
	/// already exist; skill action data is assigned by reference. It runs before
	/// SetOtherTables_Info, so a positive area, bezier or non-target index there replaces what was
	/// copied here.
	/// </summary>
	private void SetOtherTables_Prefab()
	{
		if (Base_Info.areaTableData != null)
		{
			if (Area_Info == null)
			{
				Area_Info = new Info_Skill.cSkill_Area();
			}
			Area_Info.CopyAreaData(Base_Info.areaTableData);
		}

		if (Base_Info.bezierTableData != null)
		{
			if (Bezier_Info == null)
			{
				Bezier_Info = new Info_Skill.cSkill_BezierData();
			}
			Bezier_Info.CopyBezierData(Base_Info.bezierTableData);
		}

		if (Base_Info.nonTargetTableData != null)
		{
			if (nonTargetTable_Info == null)
			{
				nonTargetTable_Info = new Info_NonTargetSkill.cNonTargetSkillInfo();
			}
			nonTargetTable_Info.CopyNonTargetData(Base_Info.nonTargetTableData);
		}

		if (Base_Info.skillActionTableData != null)
		{
			SkillActionTable_Info = Base_Info.skillActionTableData;
		}
	}

	/// <summary>
	/// A buff index missing from the table logs an error and returns, which also skips the area,
	/// non-target, chain and bezier lookups that follow.
	/// </summary>
	private void SetOtherTables_Info()
	{
		Info_Skill skillTable = MonoSingleton<Info_Manager>.instance.Skill;

		if (Base_Info.iBuffTable_Index > 0)
		{
			if (!skillTable.ContainsSkillBuff(Base_Info.iBuffTable_Index))
			{
				Debug.LogError("SetOtherTables_Info() Error : BuffTableIndex :: " + Base_Info.iBuffTable_Index);
				return;
			}

			Buff_Info = skillTable.GetSkillBuffClone(Base_Info.iBuffTable_Index);
			// Knockback data is fetched only when the buff row names an index; otherwise
			// Buff_KnockBackInfo keeps its previous value.
			if (Buff_Info.iKnockBack_Index > 0)
			{
				Buff_KnockBackInfo = skillTable.GetSkillBuffKnockBack(Buff_Info.iKnockBack_Index);
			}
		}

		if (Base_Info.iAreaTable_Index > 0)
		{
			Area_Info = skillTable.GetSkillArea(Base_Info.iAreaTable_Index);
		}

		if (Base_Info.iNonTargetTable_Index > 0)
		{
			// Indexes the dictionary directly, so the non-target index must exist in
			// dicNonTargetSkill_Base.
			nonTargetTable_Info = MonoSingleton<Info_Manager>.instance.NonTargetSkill.dicNonTargetSkill_Base[Base_Info.iNonTargetTable_Index];
		}

		if (Base_Info.iChainTable_Index > 0)
		{
			Chain_Info = skillTable.GetSkillChain(Base_Info.iChainTable_Index);
		}

		if (Base_Info.iBezierTable_Index > 0)
		{
			Bezier_Info = skillTable.GetSkillBezierData(Base_Info.iBezierTable_Index);
		}
	}

	/// <summary>
	/// Resolves the caster first and then loads the row, and both setters refresh the range cache.
	/// PreloadEfx runs before the four prefab lookups. The skill effect prefab from STA may be
	/// null, and both callers then fill it from a fallback.
	/// </summary>
	private void initSkillCommon(GameObject goCastChar, int skillnum)
	{
		CastChar = GetComponentChar_SkillBase(goCastChar, this);
		nSkillNum = skillnum;
		Base_Info = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum, false);
		Base_Info.PreloadEfx();

		_prefabCastEffect = Base_Info.GetCastEffectPrefab();
		_prefabSkillEffect = Base_Info.GetSkillEffectPrefabFromSTA();
		_prefabHitEffect = Base_Info.LoadHitEffect();
		_prefabRemoteEffect = Base_Info.GetRemoteEffectPrefab();
	}

	/// <summary>
	/// Slot maps to the learn level: slots below 2 give 1, slot 2 gives 21 and slot 3 gives 41. Any
	/// higher slot leaves the current value, which defaults to 1. After the common init and the
	/// skill-effect fallback, doSetData builds the tables and effect instances.
	/// </summary>
	public void InitSkill(GameObject goCastChar, int _iSkillLevel, int _iSkillSlot, int skillnum, Info_Skill.Master_Skill calledSkillInfo = null, int skillCount = 0)
	{
		iSkillLevel = _iSkillLevel;

		if (_iSkillSlot < 2)
		{
			iLearnSkillLevel = 1;
		}
		else if (_iSkillSlot == 2)
		{
			iLearnSkillLevel = 21;
		}
		else if (_iSkillSlot == 3)
		{
			iLearnSkillLevel = 41;
		}

		initSkillCommon(goCastChar, skillnum);

		if (_prefabSkillEffect == null)
		{
			_prefabSkillEffect = Base_Info.GetSkillEffectPrefab(calledSkillInfo, skillCount);
		}

		doSetData();
	}

	/// <summary>
	/// Leaves the skill level and learn level as they are; the skill-effect fallback uses the
	/// overload that takes the straight weapon.
	/// </summary>
	public void InitSkill_Custom(GameObject castChar, int skillnum, Weapon straightWeapon = null)
	{
		initSkillCommon(castChar, skillnum);

		if (_prefabSkillEffect == null)
		{
			_prefabSkillEffect = Base_Info.GetSkillEffectPrefab(straightWeapon);
		}

		doSetData();
	}

	/// <summary>
	/// Order matters: prefab-embedded tables first, then table-index lookups that can replace them,
	/// then effect instantiation, which reads Base_Info counts and scales.
	/// </summary>
	private void doSetData()
	{
		SetOtherTables_Prefab();
		SetOtherTables_Info();
		SetData(false);
	}

	/// <summary>
	/// Re-resolves the caster and runs SetData again without reloading the row or side tables;
	/// SetData instantiates new effect objects on each call.
	/// </summary>
	public void InitSkill_CastChar(GameObject goCastChar, Char castChar)
	{
		CastChar = GetComponentChar_SkillBase(goCastChar, this);
		SetData(false);
	}

	/// <summary>
	/// Reads the cooldown from the row looked up again by PID rather than from Base_Info; a
	/// cooldown of 0 or less leaves IsCoolTimeDelay false.
	/// </summary>
	public void StartCoolTime()
	{
		_coolTimeMax = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(Base_Info.iPID, false).fCoolTime;
		IsCoolTimeDelay = _coolTimeMax > 0f;
		_coolTimeRemainDelay = _coolTimeMax;
	}

	//! 타겟 체크를 하지 않는 스킬인지 확인
	private bool GetbExceptionTargetSkill()
	{
		// True skips the empty-target abort in the cast coroutine. That happens for skills with a
		// non-target table, for any skill while the shared iCasterPID is set, and for battlecry
		// skills, which pick their own target later.
		if (Base_Info.iNonTargetTable_Index > 0)
		{
			return true;
		}

		if (iCasterPID > 0)
		{
			return true;
		}

		if (Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL_BATTLECRY)
		{
			return true;
		}

		return false;
	}

    public Char _DamageCalculateFromCastChar_ { get; set; }
    public Char _ReActionFromAttacker_ { get; set; }
    public int _iReActionFromAttackerSkillPID_ { get; set; }
    //! 대상 캐릭터가 예외 타겟 타입에 의해 걸러지는지 체크한다.
    public bool ExceptionTargetTypeSettingByTargetChar(Char targetChar, Info_Skill.eTARGET_TYPE exceptionTargetType)
    {
        // Filters the full target list by the exclusion type and then looks for targetChar by
        // instance ID. It returns false when targetChar survives the filter and true when the
        // filter removed it or it was never in the list.
        Char[] hitRealTimeTargetChars = MonoSingleton<CharManager>.instance.GetTargetListAll();
        ExceptionTargetTypeSetting(ref hitRealTimeTargetChars, exceptionTargetType);
        
				for (int i = 0; i < hitRealTimeTargetChars.Length; ++i) 
				{
			if (hitRealTimeTargetChars[i] != null && targetChar.GetInstanceID() == hitRealTimeTargetChars[i].GetInstanceID()) 
				{
					return false;
        		}
        		}
				Debug.Log("예외 필터링!!");
                return true;
    }

    /// <summary>
    /// Returns unchanged for NONE or an empty array. Otherwise it works on a list copy, asks
    /// SkillManager for every character matching the exclusion type and removes each from the copy.
    /// The array is written back only at the end, so any exception caught in the try leaves
    /// TargetChar as it was.
    /// </summary>
    public void ExceptionTargetTypeSetting(ref Char[] TargetChar, Info_Skill.eTARGET_TYPE exceptionTargetType)
    {
	    if (exceptionTargetType == Info_Skill.eTARGET_TYPE.NONE) return;
	    if (TargetChar == null || TargetChar.Length <= 0) return;

				try 
				{
					List<Char> charAr = TargetChar.ToList();
					Char[] charException = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)exceptionTargetType, Base_Info, goHitSkill_CreateSkillChar, this);
					foreach (Char charCompare in charException) {
						// An undead boss stays in the list whenever the exclusion type falls
						// outside the RESURRECTION_LINE_PLAYER to RESURRECTION_MONSTER_TO_CENTER
						// enum range; inside that range it is removed like anyone else.
						if (charCompare.isAkaUndeadBoss && ((int)exceptionTargetType < (int)Info_Skill.eTARGET_TYPE.RESURRECTION_LINE_PLAYER || (int)exceptionTargetType > (int)Info_Skill.eTARGET_TYPE.RESURRECTION_MONSTER_TO_CENTER))
						{
							
						}
						else
						{
							if (charAr.Contains(charCompare)) charAr.Remove(charCompare);
						}
					}
					TargetChar = charAr.ToArray();
					 charAr = null;
				}
				catch {}
    }
    
    /// <summary>
    /// List version: removes entries in place and has no undead-boss exemption, so an exception
    /// part way leaves the removals already made.
    /// </summary>
    public void ExceptionTargetTypeSettingByList(ref List<Char> TargetChar, Info_Skill.eTARGET_TYPE exceptionTargetType)
    {
	    if (exceptionTargetType == Info_Skill.eTARGET_TYPE.NONE) return;
	    if (TargetChar == null || TargetChar.Count <= 0) return;
		
		try 
		{
			Char[] charException = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)exceptionTargetType, Base_Info, goHitSkill_CreateSkillChar, this);
			foreach (Char charCompare in charException) {
				if (TargetChar.Contains(charCompare)) TargetChar.Remove(charCompare);
			}
		}
		catch {}
    }

    /// <summary>
    /// Returns at once; the whole cast runs in the coroutine, across frames where it waits.
    /// </summary>
    public void CreateSkill(Weapon weapon = null)
	{
        StartCoroutine(co_CreateSkillArgument(weapon));
	}

	/// <summary>
	/// A yield break anywhere below, including inside the switch cases, ends the cast before
	/// healing, cost handling, cast-time wait, dash and OnSkill.
	/// </summary>
	private IEnumerator co_CreateSkillArgument(Weapon weapon)
	{
		Info_Skill.Master_Skill skillInfo = Base_Info;
		
		if(CastChar == null)
		{
			yield break;
		}
		
		// Captured before a passed weapon can replace CastChar, so triggers, death skills and
		// summon levels below use the original caster, while charCaster refers to the replacement.
		Char castChar = CastChar.GetChar();	//스탯 등 정보를 참고합니다.
		
		// A stopped raid pattern boss cancels its raid skill before the cooldown starts.
		if(castChar.isUseRaidPatternBoss)
		{
			if(castChar.Check_Stop_State())
			{
				castChar.CancelRaidSkill();
				yield break;
			}
		}		
			
		// The cooldown starts here, before the target checks, so a cast that aborts for lack of
		// targets still leaves the cooldown running.
		_coolTimeMax = skillInfo.fCoolTime;
		IsCoolTimeDelay = _coolTimeMax > 0;
		_coolTimeRemainDelay = _coolTimeMax;
		// With a weapon, the caster becomes the weapon's owner and the flip and charge time come
		// from the weapon.
		if(weapon != null)
		{
			CastChar = weapon._MyChar_;
			goStraightWeapon = weapon;
			fSkillFlip = weapon.fSkillFlip;
			fSkillChargeTime = weapon._fSkillChargeTime_;
		}

		// Targets are chosen by priority: TargetCharOnce alone; then stored toss targets, used
		// only when a weapon was passed; otherwise a SkillManager query filtered by both exclusion
		// types in turn.
		TargetChar = null;
		Char charCaster = CastChar as Char;

		//타겟지정은 무기 생성전에 해준다.
		if (TargetCharOnce != null)
		{
			TargetChar = new Char[1];
			TargetChar[0] = TargetCharOnce;
		}
		else if (TargetTossChars != null && TargetTossChars.Length > 0 && weapon != null)
		{
			// Toss targets are used once: they are cleared here and on the weapon's skill base,
			// and the weapon's TargetChar is cleared too.
			TargetChar = TargetTossChars;

			if (weapon != null)
			{
				weapon.skillBase.TargetChar = null;
				weapon.skillBase.TargetTossChars = null;
			}
			else
				SR_Global.ConsoleLog(SR_Global.ELOGTYPE.ERROR, "TargetTossChars is NULL\n");
			
			TargetTossChars = null;

		}
		else
		{
			TargetChar = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info, goHitSkill_CreateSkillChar, this);
			ExceptionTargetTypeSetting(ref TargetChar, Base_Info.eTargetType_Exception);
			ExceptionTargetTypeSetting(ref TargetChar, Base_Info.eTargetType_Exception2);
			
		}

		// A pending magic-zone target type replaces whatever was chosen above, without the
		// exclusion filters, and is reset to NONE so that it applies to this cast only.
		if (MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType != Info_Skill.eTARGET_TYPE.NONE)
		{
			TargetChar = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType, Base_Info, goHitSkill_CreateSkillChar, this);
			MonoSingleton<SkillManager>.instance.eMagicZoneIfNonTarget_TargetType = Info_Skill.eTARGET_TYPE.NONE;	//초기화
		}

		// Property filtering nulls entries that fail their condition and does not shrink the
		// array.
		TargetSetting_PropertyType();
		
		//1.타겟설정 (클래스 타입대로 처리)
		if (!GetbExceptionTargetSkill() || Base_Info.bCheckMagicZoneSkillTargets)
		{
			// An empty target result resets the caster's skill motion flag and sets its slot and
			// index to -1 before ending the cast; an exception from the check is swallowed and the
			// cast continues.
			try {
				if (SkillManager.Check_TargetNull(TargetChar))
				{
					if (charCaster != null)
					{
						charCaster.Set_SkillUseMotion_Flag(false);
						charCaster.iUseSkillSlot = -1;
						charCaster.iUseSkillIndex = -1;
					}
					yield break;
				}
			}
			catch {}

			// True when at least one entry is non-null. An all-null array ends the cast unless the
			// range type is STRAIGHT and the magic-zone check flag is off; such skills continue
			// without targets.
			bool bTargetCheckFlag = false;
			if (TargetChar != null)
			{
				for(int i=0; i<TargetChar.Length; i++)
				{
					if (TargetChar[i] != null)
					{
						bTargetCheckFlag = true;
					}
				}
			}

			if (!bTargetCheckFlag)			
			{
				if (Base_Info.eRangeType != Info_Skill.eSKILL_RANGE_TYPE.STRAIGHT ||
					Base_Info.bCheckMagicZoneSkillTargets)
				{
					yield break;
				}
			}
		}

		//이펙트/정보 설정 시 스킬 정보 사용 가능하도록 프리팹/캐스팅 이펙트 셋팅
		CastAndSkillEffectSetting();

		// The current targets are kept on this instance, so a later cast that receives a weapon
		// reuses them instead of querying again.
		if (Base_Info.bStraightSkillTargetToss)
		{
			if (TargetChar != null)
			{
				TargetTossChars = TargetChar;
			}
		}

		// Event 10 fires for every cast reaching this point, and event 11 additionally for
		// life-drain skills; both use the original caster.
		MonoSingleton<TriggerManager>.instance.SetEvent(castChar, null, 10);
		
		//라이프드레인 스킬이면 트리거 실행
		if (skillInfo.IsLifeDrainSkill())
		{
			MonoSingleton<TriggerManager>.instance.SetEvent(castChar, null, 11);
		}
		
		// Base types not listed do nothing here. Several cases read TargetChar without a null
		// check, so they rely on the target steps above having left an array.
		switch (skillInfo.eSkillBaseType)
		{
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_FATAL_BLOW:
			{
				// Fatal blow skips raid pattern bosses, guardians while in raid mode, and inactive
				// targets; everyone else gets DeathSkill with this skill's PID.
				bool bRaidMode = MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode();
				for (int j = 0; j < TargetChar.Length; j++)
				{
					if(TargetChar[j] == null) continue;

					Char charTargetInfo = TargetChar[j];
					if (charTargetInfo.isUseRaidPatternBoss)
					{
						continue;
					}
					else if(bRaidMode && charTargetInfo.IsCharObjTypeGuardian())
					{
						continue;
					}
					else if(charTargetInfo.activeSelf == false)
					{
						continue;
					}
					charTargetInfo.DeathSkill(skillInfo.iPID, castChar);
				}
			}
			break;

			//죽은 몬스터의 위치에 부활
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION:

				// Resurrection works only during battle play; the inner switch on target type
				// decides between grave, line, single and per-target revival.
				if(MonoSingleton<StageManager>.instance.isBattlePlay == false) yield break;

				CharManager charMgr = MonoSingleton<CharManager>.instance;
			switch (skillInfo.eTagetType)
			{
					case Info_Skill.eTARGET_TYPE.RESURRECTION_ALL:
					charMgr.CharResurrectionSelectedGrave(CastChar.IsPlayerTag(), skillInfo);
					break;

				case Info_Skill.eTARGET_TYPE.RESURRECTION_LINE:
					if (CastChar.IsPlayerTag())
						charMgr.PlayerCharResurrectionAll(skillInfo);
					else
						charMgr.MonsterCharResurrectionAll(skillInfo);
					break;

				case Info_Skill.eTARGET_TYPE.REASSURRECTION_SINGLE_MONSTER:
					{
						// Single-target revival uses only the first target and ends the cast if
						// that entry is null.
						if (TargetChar[0] == null) yield break;

						TargetChar[0].Char_Resurrection(skillInfo);
						break;
					}

				case Info_Skill.eTARGET_TYPE.RESURRECTION_REFER:
					{
						if (TargetChar[0] == null)
							yield break;

						// The caster's spell enhance value for this skill number is truncated to
						// int and passed with the revival.
						float value = castChar.GetSpellEnhanceValue(nSkillNum);
						TargetChar[0].Char_Resurrection(skillInfo, (int)value);
						break;
					}

				default:
					// Remaining resurrection target types revive every non-null target.
					for(int i=0; i<TargetChar.Length; i++)
					{
						if(TargetChar[i] == null) continue;

						TargetChar[i].Char_Resurrection(skillInfo);
					}
				break;
				}

				break;

			case Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION_ZOMBIE:
			{
				for (int i = 0; i < TargetChar.Length; i++)
				{
					if(TargetChar[i] == null) continue;

					// The zombie state is set before revival so the revived character comes back
					// as ZOMBIED.
					TargetChar[i].zombieState = Char.ZOMBIE_STATE.ZOMBIED;
					TargetChar[i].Char_Resurrection(skillInfo);
				}
			}
			break;


			// SEAL, UNSEAL and AURA_BUFF have no base-type action here and go straight on to the
			// shared steps.
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_SEAL:
			break;


			case Info_Skill.eSKILL_BASE_TYPE.SKILL_UNSEAL:
			break;
            //감염
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_INFECTION:
			{

				// Infection uses only the first target; a null entry or a summoner ends the cast,
				// and the tribe comes from the skill row's target type.
				Char charInfo = TargetChar[0];
				if(charInfo == null) yield break;

				if (charInfo.IsCharObjTypeSummoner())
					yield break;


				charInfo.Char_Infection(skillInfo.TargetCharType.TribeType);
			}
			break;

			case Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF:
			{
			}
			break;

			//카드 소환 스킬
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_SUMMON_CARD:
				// A pid of 0 tells the summon coroutine to use the row's card index.
				StartCoroutine(co_Start_Card_Summon(0));
				break;

			//! 버프 해제
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_BUFF_DELETE:
			{
				// Targets on a different load type from the caster can block the buff removal with
				// a shield check; same-type targets are always stripped.
				if(TargetChar.Length >= 1)
				{
					for(int i = 0; i < TargetChar.Length; i++)
					{
						Char charBuffDel = TargetChar[i];
						if(charBuffDel == null) continue;
						if (castChar.charLoadType != charBuffDel.charLoadType)
						{
							if (charBuffDel.CheckShield(false, skillInfo.iPID))
								continue;
						}
						charBuffDel.Delete_All_Buff(true);
					}
				}
			}
			break;

			//! 디버프 해제
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_DEBUFF_DELETE:
			{
				if(TargetChar.Length >= 1)
				{
					foreach (Char charDebuffDel in TargetChar)
					{
						if (charDebuffDel == null)
						{
							continue;
						}
						charDebuffDel.Delete_All_Debuff();
					}
				}
			}
			break;

			//! 마력파괴, 소환사의 마나 감소
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_SUMMONER_MANA_BURN:
			{
				// Mana burn acts through CharManager on summoners and does not read TargetChar.
				MonoSingleton<CharManager>.instance.SetSummonersManaBurnBySkill();
			}
			break;
			
			//! 남은 체력까지 회복시키는 스킬
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL:
			{
				// Calls ReCure on every non-null target.
				foreach (Char charHealTarget in TargetChar)
				{
					if (charHealTarget == null)
						continue;
					charHealTarget.ReCure();
				}
			} break;

			//! 체력이 가장 낮은 아군의 체력을 회복시키는 스킬
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_INIT_CALL_BATTLECRY:
			{
				// Only when the target array is empty does it pick the lowest HP percent among the
				// live players CharManager returns, and ties keep the earlier one. For HP 0.8, 0.3
				// and 0.3 the index stays at 1. An empty player list leaves nobody to heal.
				if (TargetChar.Length <= 0)
				{
					int lower_hp_index = 0;

					List<Char> listPlayer = MonoSingleton<CharManager>.instance.GetLivePlayerListForBattleCry(charCaster);

					for (int i = 1; i < listPlayer.Count; ++i)
					{
						if (listPlayer[i].GetHP_Persent() < listPlayer[lower_hp_index].GetHP_Persent())
							lower_hp_index = i;
					}

					if (listPlayer.Count > 0)
					{
						TargetChar = new Char[1];
						TargetChar[0] = listPlayer[lower_hp_index];
					}

					listPlayer = null;
				}
				if(TargetChar.Length >0 && TargetChar[0] != null)
					TargetChar[0].ReCure();
			}
	            break;

			//! 방어막 날림
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_FIRE_DEFENSIVE_MATRIX:
			{
				// Without a shield object the cast ends early, skipping healing, costs, cast time
				// and OnSkill.
				DefensiveMatrix goDefensiveMatrix = CastChar.GetShieldObj();

				if (goDefensiveMatrix == null)
				{
					yield break;
				}
				
				goDefensiveMatrix.DestroyShield();
			}
			break;
			
			//! 즉사 스킬
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_DEATH:
			{
				// Any successful kill clears NoExcuteStraightSkillID and, after the loop,
				// schedules CoDeathBuffSkill one second later. If nothing died, the row's straight
				// skill ID is stored on the caster.
				bool successDeath = false;
                bool bRaidMode = MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode();
                for (int j = 0; j < TargetChar.Length; j++)
                {
					if(TargetChar[j] == null) continue;

					Char charTargetInfo = TargetChar[j];

					if (charTargetInfo.isUseRaidPatternBoss)
					{
						continue;
					}
					else if (bRaidMode && charTargetInfo.IsCharObjTypeGuardian())
					{
						continue;
					}
					else if (charTargetInfo.activeSelf == false)
					{
						continue;
					}

                    bool success = charTargetInfo.DeathSkill(skillInfo.iPID, castChar);
                    if (success)
                    {
                        successDeath = true;
						castChar.NoExcuteStraightSkillID = 0;
                    }
                }

                if(successDeath)
                    StartCoroutine(CoDeathBuffSkill(skillInfo.iPID, castChar, 1f));
                else
                    castChar.NoExcuteStraightSkillID = skillInfo.iStraightSkillID;
			}
			break;

            case Info_Skill.eSKILL_BASE_TYPE.SKILL_MIND_CONTROL_TEST:
            {
                Char targetChar = null;

                Char[] TargetChars = null;

                // Reuses the current targets when the passed weapon's skill tosses targets;
                // otherwise it queries fresh, without the exclusion or property filters.
                if (weapon != null && weapon.skillBase.Base_Info.bStraightSkillTargetToss)
	                TargetChars = TargetChar;
                else
	                TargetChars = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info);
                
                if (TargetChars != null)
                {
	                foreach (Char charCompare in TargetChars)
	                {
		                if (charCompare == null)
			                continue;

		                targetChar = charCompare;

		                if (targetChar != null)
		                {
			                if (targetChar.IsCharObjTypeSummoner())
			                {
				                continue;
			                }

			                if (targetChar.isUseRaidPatternBoss)
				                continue;

			                // Each eligible target is idled and killed with this skill's PID, then
			                // a summon sequence starts with the killed character's PID.
			                targetChar.ChangeCharStateToIdle();
			                targetChar.HP_Dead(Base_Info.iPID);

			                if (skillInfo.eSkillBaseType ==
			                    Info_Skill.eSKILL_BASE_TYPE.SKILL_MIND_CONTROL_TEST)
			                {
				                StartCoroutine(co_Start_Card_Summon(targetChar.Info.PID));
			                }
		                }
	                }
                }


            }
            break;
            // 무덤 불태우기
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_TOMBSTONE_FIRE:
                {
                    // Deletes every grave belonging to the side opposite the caster; a caster with
                    // neither tag deletes none.
                    Char[] graveChars = MonoSingleton<GraveManager>.instance.GetDeadChars();

                    //! 무덤 리스트 체크해서 
                    //! 자기랑 다른 사이드 일때
                    foreach (var graveChar in graveChars)
                    {
                        if (CastChar.IsPlayerTag())
                        {
                            if (graveChar.IsMonsterTag())
                            {
                                MonoSingleton<GraveManager>.instance.DeleteGrave(graveChar);
                            }
                        }
                        else if (CastChar.IsMonsterTag())
                        {
                            if (graveChar.IsPlayerTag())
                            {
                                MonoSingleton<GraveManager>.instance.DeleteGrave(graveChar);
                            }
                        }
                    }
                }
                break;
            
            
            
            //캐릭터 PID 지정 부활 스킬
            case Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION_CHAR_PID:
            {
	            // The character to revive is named by iRegen_CharPID on the row looked up by this
	            // skill number.
	            int Target_CharPID = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(nSkillNum).iRegen_CharPID;

	            MonoSingleton<CharManager>.instance.CharResurrectionByPID(CastChar.IsPlayerTag(), Target_CharPID);

            }
            break;
                        
            //! 소환 비용 획득, 상대는 같은 만큼 감소

            case Info_Skill.eSKILL_BASE_TYPE.SKILL_STEAL_COST:
            {
                // Works only when the caster is a Char_Object_Account, and the side comes from its
                // creator. With a cost of 3 a player-side creator gains 3 and the enemy loses 3.
                // Because iAdd_ManaCost is positive here, Check_AddCost_Skill after the switch
                // also adds that cost by the caster's load type.
                int iUseCost = Base_Info.iAdd_ManaCost;
                Char_Object_Account charCompare = CastChar as Char_Object_Account;
                if (charCompare != null)
                {
                    if (charCompare.CreatorChar.IsPlayerTag())
                    {
                        MonoSingleton<StageManager>.instance.Add_MySummonCost(iUseCost);
                        MonoSingleton<StageManager>.instance.Sub_EnemySummonCost(iUseCost);			
                    }
                    else if (charCompare.CreatorChar.IsMonsterTag())
                    {
                        MonoSingleton<StageManager>.instance.Add_EnemySummonCost(iUseCost);
                        MonoSingleton<StageManager>.instance.Sub_MySummonCost(iUseCost);
                    }			   
                }
            }
            break;			

			//! 소환된 캐릭터 복귀 시킴
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_RETURN_DECK:
            {
                // Only the first target is sent back to the deck, and only when the target check
                // finds targets.
                if (!SkillManager.Check_TargetNull(TargetChar))
                {
                    TargetChar[0].Reset_Summon_Card();
                }
            }
            break;
			
			//! 말살
			//! 몬스터 HP의 일정 이하면 사망, 보스는 사망하지 않음
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_EXTINCTION:
            {
                Char h = null;
				
				{
                    Char[] TargetChars = null;

                    // Targets come either from the weapon's tossed list or from a fresh query, as
                    // in the mind-control case; raid pattern bosses, guardians in raid mode and
                    // shielded targets are skipped.
                    if (weapon != null && weapon.skillBase.Base_Info.bStraightSkillTargetToss)
                        TargetChars = TargetChar;
                    else
                        TargetChars = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info);
                        
                    if (TargetChars != null)
                    {
                        bool bRaidMode = MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode();
                        foreach (Char charCompare in TargetChars)
                        {
                            if (charCompare == null) continue;

                            if (charCompare.isUseRaidPatternBoss)
		                    {
		                        continue;
		                    }
		                    else if(bRaidMode && charCompare.IsCharObjTypeGuardian())
		                    {
		                        continue;
		                    }
		                    else if (charCompare.CheckShield(false, Base_Info.iPID))
		                    {
		                        continue;
		                    }
		                    h = charCompare;

		                    if (h != null)
		                    {
		                        // The kill threshold in percent is (level - 1) * per-level step +
		                        // base rate. At level 3 with a step of 2 and a base of 10 the
		                        // threshold is 14, so a target at 12% HP dies and one at 15%
		                        // survives.
		                        float conValue = (iSkillLevel - 1) * skillInfo.fHPDamageValue_SkillLevel;
		                        float per = conValue + skillInfo.fHPDamageValueRate;
		                        float currentHP = h.GetHP_Persent() * 100;

		                        if (currentHP <= per)
		                        {				
		                            h.ChangeCharStateToIdle();
		                            h.HP_Dead();
		                        }
		                    } 
                        }
                    }
				}
			}
			break;

			//! 속성 증가 스킬
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_ATTRIBUTE_INC:
	            // Sets AttributeIncPer on every non-null target to the row's iTargetInfoValue,
	            // replacing any earlier value.
	            if (TargetChar.Length >= 1)
	            {
		            foreach (Char t in TargetChar)
		            {
			            if (t != null)
			            {
                           int percent = Base_Info.iTargetInfoValue;
				            t.AttributeIncPer = percent;
			            }
		            }
	            }
	            break;
			
			//! 말살 대미지 적용
			//! 즉사에 성공하면 적 전체에 대미지 적용, 보스는 사망하지 않음
			case Info_Skill.eSKILL_BASE_TYPE.SKILL_EXTINCTION_DAMAGE:
            {
                // Same skip rules as fatal blow. Each successful kill schedules its own area
                // damage, so two kills produce two damage waves.
                bool bRaidMode = MonoSingleton<Info_Manager>.instance.Map.Check_RaidMode();
                for (int j = 0; j < TargetChar.Length; j++)
                {
					if(TargetChar[j] == null) continue;

					Char charTargetInfo = TargetChar[j];

					if (charTargetInfo.isUseRaidPatternBoss)
					{
						continue;
					}
					else if(bRaidMode && charTargetInfo.IsCharObjTypeGuardian())
					{
						continue;
					}
					else if(charTargetInfo.activeSelf == false)
					{
						continue;
					}

                    bool success = charTargetInfo.DeathSkill(skillInfo.iPID, castChar);
					if (success)
					{
						castChar.NoExcuteStraightSkillID = 0;
						
						float masicAtk = charTargetInfo.Get_MagicAttack();		 	//폭사 대상의 마공
						
						// Damage scales with the killed target's magic attack: 1000 magic attack
						// at level 2 gives 1000 * (0.20 + 0.06) = 260.
						float damage = masicAtk * (0.20f + (0.03f * iSkillLevel));

						StartCoroutine(CoDeathDamageSkill(damage, skillInfo.iPID, castChar, 1.5f));

                        
					}
					else
					{
						castChar.NoExcuteStraightSkillID = skillInfo.iStraightSkillID;
					}

                }

			}
			break;
		}

		//! 힐링 스킬
		if (Base_Info.iHealingTable_Index > 0)
			StartCoroutine(Process_Recovery_Skill());

		//스킬로 소환한 소환자는 MP 통합관리 처리
		if (Base_Info.iAdd_ManaCost > 0)
			Check_AddCost_Skill();
        
		// By this point the heal coroutine has been started when the row has a healing table, and
		// any extra summon cost has been added.
		CheckCostOption();

        //! 스킬 캐스팅 시간이 있을 경우
        if (Base_Info.fCastTime > 0)
        {
            // The cast time elapses after the effects above and before the dash and OnSkill.
            yield return new WaitForSeconds(Base_Info.fCastTime);
        }
        
        //! 대쉬 스킬
        if (Base_Info.bDashSkill)
        {
            // The dash runs only with a non-empty target array; it sets SkillManager's state to
            // SKILL_USING, raises event 8 and waits for the caster's Dash. Without targets the
            // coroutine waits one frame.
            if (TargetChar.Length > 0)
                {
                    MonoSingleton<SkillManager>.instance.eSkillState = SkillManager.eSKILL_STATE.SKILL_USING;
                    MonoSingleton<TriggerManager>.instance.SetEvent(castChar, castChar, 8, -1, -1);
                    yield return charCaster.Dash(this);
                }
            //타겟이없을때 무한 루프 돌지말라....
            else
            {
                yield return null;
            }
        }

        //! 범위형 스킬 사용시 스킬 캐스팅 여부와 상관없이 스킬 이펙트를 Prefab만 받아서 만들어 놓고, SetActive만 하도록 처리한다.
        if (charCaster != null)
        {
            // IsAreaTypeSkill returns true for range types other than AREA and AREA_TARGET_ALL;
            // for those types the prepared skill effect is reactivated and placed at the caster
            // with the caster's rotation.
            if (goSkillEffect != null && IsAreaTypeSkill(Base_Info.eRangeType))
            {
                //! 스킬 이펙트도 ReSet
                MonoSingleton<SkillManager>.instance.Set_EffectActive(goSkillEffect, Base_Info.SkillEfx, true, true, true, null);

                Transform trSkillEffect = goSkillEffect.transform;
                trSkillEffect.position = EffectManager.CalculatePos(CastChar, Base_Info.eSkillEffectPos);
                trSkillEffect.rotation = charCaster.trCtrlScale.rotation;
            }
        }

        // The final step; subclasses that override OnSkill receive the caster's GameObject.
        OnSkill(CastChar.cachingGO);
	}
    
    /// <summary>
    /// The loop body runs once: after the delay every live enemy of the caster's side takes the
    /// damage, passed as a negative magic value, and the coroutine ends.
    /// </summary>
    private IEnumerator CoDeathDamageSkill(float damage, int skillPID, Char castChar, float timeSec)
    {
        while (true)
        {
            yield return new WaitForSeconds(timeSec);

            var aliveEnemys = MonoSingleton<CharManager>.instance.GetLiveCharList(castChar.IsPlayerTag(), bEnemy: true);
            for (int j = 0; j < aliveEnemys.Count; ++j)
            {
                aliveEnemys[j].SetDamage(skillPID, Info_Skill.eDAMAGE_STYLE.MAGIC, -damage, false, castChar, CharColors.DAMAGE_COLOR.BLACK);
            }
            yield break;
        }
    }
    
    /// <summary>
    /// Runs once after the delay and hits only live allies that are not summoners and have the DARK
    /// attribute.
    /// </summary>
    private IEnumerator CoDeathBuffSkill(int skillPID, Char castChar, float timeSec)
    {
        while (true)
        {
            yield return new WaitForSeconds(timeSec);
            
            var myTeamChars = MonoSingleton<CharManager>.instance.GetLiveCharList(castChar.IsPlayerTag(), bEnemy: false);
            float currentHP;
            for (int i = 0; i < myTeamChars.Count; ++i)
            {
	            if(myTeamChars[i].IsCharObjTypeSummoner())
		            continue;
	            
                if (myTeamChars[i].GetAttribute() != Def.E_ATTRIBUTE.DARK)
                    continue;

                currentHP = myTeamChars[i].GetHP();

                // The reduction rate falls by 0.056 per level above 1: level 6 gives 0.7 - 0.28 =
                // 0.42, so an ally with 1000 HP takes 420. At level 13 the rate is 0.028.
                float decPer = 0.7f;
	            
	            //스킬 레벨업 시 체력 감소율 감소 : 0.7f - ((스킬레벨-1) * 0.056f)
	            if (iSkillLevel > 1)
	            {
		            float levelPer = (iSkillLevel -1) * 0.056f;
		            decPer = 0.7f - levelPer;
	            }

	            float damage = currentHP * decPer;	            
	            myTeamChars[i].SetDamage(skillPID, Info_Skill.eDAMAGE_STYLE.MAGIC, -damage, false, castChar, CharColors.DAMAGE_COLOR.BLACK);
            }
            yield break;
        }
    }

    private void CheckCostOption()
    {
        // Either cost option on the row triggers it. A new ManaCostOption is added to the first
        // live summoner ally and initialised from the row; each cast adds another component.
        if (Base_Info.byCostOptionNextUse_plus != 0 || !Mathf.Approximately(Base_Info.fCostOptionNextUser_Percent, 0f))
        {
            List<Char> allySummonCharList =
                MonoSingleton<CharManager>.instance.GetLiveCharList(CastChar.GetChar().IsPlayerTag(), bEnemy: false);

            Char t = null;
            for (int i = 0; i < allySummonCharList.Count; ++i)
            {
                t = allySummonCharList[i];
                if (t != null && t.IsCharObjTypeSummoner())
                {
                    ManaCostOption manaCostOption = t.cachingGO.AddComponent<ManaCostOption>();
                    manaCostOption.Init(Base_Info);
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// Area타입 스킬 여부 반환
    /// </summary>
    private bool IsAreaTypeSkill(Info_Skill.eSKILL_RANGE_TYPE rangeType)
    {
        // Returns false for AREA and AREA_TARGET_ALL and true for every other range type.
        switch (rangeType)
        {
            case Info_Skill.eSKILL_RANGE_TYPE.AREA:
            case Info_Skill.eSKILL_RANGE_TYPE.AREA_TARGET_ALL:
                return false;

            default:
                return true;
        }
    }
    
    	/// <summary>
	/// 적 중 한명 대상(몬스터는 플레이어, 플레이어는 몬스터)
	/// </summary>
	public Char[] SetTargetSetting_EnemyOnce_RealTime()
    {
        // An empty enemy list sets TargetChar to null. Otherwise one random live enemy goes into
        // slot 0, reusing an existing array and leaving any other slots as they are. The caster
        // then faces it, and the property filter runs, which may null the choice.
        bool b = CastChar.GetChar().IsPlayerTag();

        Char[] liveCharList = MonoSingleton<CharManager>.instance.GetLiveCharList(b, bEnemy: true).ToArray();
        
        //! 살아있는 캐릭 중 한 명만 랜덤하게 타겟으로 지정
        if (liveCharList == null || liveCharList.Length <= 0)
        {
            TargetChar = null;
            return TargetChar;
        }
        
        if (TargetChar == null)
        {
            TargetChar = new Char[1];
        }
        int index = Random.Range(0, liveCharList.Length);
        TargetChar[0] = liveCharList[index];
        
        //몬스터 타겟방향에 따라 자연스럽게 공격하도록 처리
        if (TargetChar != null && TargetChar[0] != null)
        {
            Char caster = CastChar.GetChar();
            Vector3 direction = Vector3.zero;
            direction = caster.Calc_DirectionX(TargetChar[0].cachingTR.position, CastChar.transform.position);
            caster.Set_Direction(ref direction);
        }

        TargetSetting_PropertyType();
        
        return TargetChar;
    }

	/// <summary>
	/// 대상자 실시간 타겟 재설정 처리. 몬스터가 도망갔을 때 계속 따라가서 맞추도록 처리
	/// </summary>
	protected void TargetSetting_RealTime()
	{
		// Runs only when the row asks for real-time checks. It uses the same priority as the cast
		// (TargetCharOnce, then a SkillManager query) but without toss targets or exclusion
		// filters.
		if (Base_Info.bRealTimeTargetCheck)
		{
		    TargetChar = null;
		    if (TargetCharOnce != null)
		    {
                TargetChar = new Char[1];
		        TargetChar[0] = TargetCharOnce;
		    }
		    else
		    {
		        TargetChar = MonoSingleton<SkillManager>.instance.TargetSetting(CastChar, (int)Base_Info.eTagetType, Base_Info, goHitSkill_CreateSkillChar, this);
		    }
		    
			TargetSetting_PropertyType();
		}
	}
	
	/// <summary>
	/// A nonzero target-info index selects the multi-condition table; otherwise the row's own
	/// TargetCharType is checked. Empty or null arrays are left alone.
	/// </summary>
	public void TargetSetting_PropertyType()
    {
        if (TargetChar == null || TargetChar.Length <= 0)
		    {
			    return;
		    }
		    
		    if(Base_Info.iTargetInfoTable_Index != 0)
		    {
                TargetSetting_CompareMulti();
		    }
		    else
		    {
                TargetSetting_CompareOne();
		    }
    }

	/// <summary>
	/// SkillInfo의 TargetChartType 기반으로 config 한개당 해당하는 종족만 타격하도록 타겟정보 재설정
	/// </summary>
	public void TargetSetting_CompareOne()
    {
        // Nulls each target whose master data fails the row's TargetCharType condition; indices
        // stay stable.
        for (int i = 0; i < TargetChar.Length; i++)
		{
			if (TargetChar[i] == null)
			{
				continue;
			}

			Info_Char.Master_Char charInfo = TargetChar[i].Info.masterRef;
                if (Base_Info.TargetCharType.CheckCondition(charInfo) == false)
			{
				TargetChar[i] = null;
			}
		}
	}

	/// <summary>
	/// SkillInfo의 TargetInfoTableIndex 기반으로 config 한개당 해당하는 종족만 타격하도록 타겟정보 재설정
	/// </summary>
	public void TargetSetting_CompareMulti()
    {
	    // Same as the single version, but the condition comes from the target-info table row
	    // fetched by index.
	    Info_Skill.Master_SkillTarget sTarget = MonoSingleton<Info_Manager>.instance.Skill.GetSkillTarget(Base_Info.iTargetInfoTable_Index);
		for (int i = 0; i < TargetChar.Length; i++)
		{
			if (TargetChar[i] == null)
			{
				continue;
			}

			Info_Char.Master_Char charInfo = TargetChar[i].Info.masterRef;
			if (sTarget.CheckCondition(charInfo) == false)
			{
				TargetChar[i] = null;
			}
		}
	}

    /// <summary>
    /// 캐스팅, 스킬 이펙트 설정
    /// </summary>
    public void CastAndSkillEffectSetting()
	{
		//캐스팅 이펙트
		if (goCastEffect != null)
		{
            // The setup runs only while the cast effect is inactive, so an effect already showing
            // is not restarted. Clearing the attach list first means the activation callback
            // collects only this activation's attached objects, and the destroy callback later
            // deletes them.
            if (goCastEffect.activeSelf == false)
            {
	            listNeedDestroyAttachPrefabObject.Clear();
                MonoSingleton<SkillManager>.instance.Set_EffectActive(goCastEffect, Base_Info.CastEfx, true,true,false,AddNeedDestroyNcAttachPrefabObject);
                
                Effect3D_Destroy	effectSelfDestroy = CheckAddEffect3DDestroy_Static(ref goCastEffect, Base_Info.fCastEffect3D_DestoryTime, bNeedDestroy_CastEffect);
                if (effectSelfDestroy != null)
                {
	                effectSelfDestroy.bCastEffectUpdateEffect = Base_Info.bCastEffectUpdatePosition;
	                effectSelfDestroy.Target = CastChar;
                    effectSelfDestroy.skillInfo = Base_Info;
	                effectSelfDestroy.SetFlipStart();
                    effectSelfDestroy.deleCallBack = DestroyNcAttachPrefabObject;
                }

                Vector3 effectPos = EffectManager.CalculatePos(CastChar, Base_Info.eCastEffectPos);

                Vector3 centerPos = EffectManager.CalculatePos(CastChar, EffectManager.ORDERTYPE.LOW_CENTER);

                // The height above the caster's low centre is stored so UpdateCastEffect can add
                // it back: a configured y of 2.5 over a low centre of 0.5 stores 2.0.
                fCastEffectFixedHeight = effectPos.y - centerPos.y;

                var flip = CastChar.GetChar().GetFlipDirection();
                Transform trCastEffect = goCastEffect.transform;

                CastEffectPos = Base_Info.vCastEffectPos;
                // The x offset is mirrored by the current flip, so an offset of 0.3 becomes -0.3
                // when flip is -1.
                effectPos = new Vector3(effectPos.x + (CastEffectPos.x * flip), effectPos.y + CastEffectPos.y, effectPos.z + CastEffectPos.z);
                trCastEffect.position = effectPos;

                // Starts from the scale recorded when the effect was instantiated, so repeated
                // casts do not compound the flip.
                Vector3 scale = vecOriginCastEffectScale;
                scale.x *= flip;
                trCastEffect.localScale = scale;

                EffectScaler EffectScauler = goCastEffect.GetComponent<EffectScaler>() as EffectScaler;
                if (EffectScauler != null)
                {
                    EffectScauler.Init_EffectScaler(Base_Info.bSkillEffect_ParticleDirection, flip);
                }

                Transform trDirectionParticle = goCastEffect.transform.FindChild("DIR_PAR");
                if (trDirectionParticle != null)
                {
                    trDirectionParticle.rotation = Quaternion.identity;

                    // The child named DIR_PAR is reset to identity and turned 180 degrees about Y
                    // only when flip is 1.
                    if (flip == 1f) //몬스터
                    {
                        trDirectionParticle.Rotate(new Vector3(0, 1, 0), 180f);
                    }
                }
            }
		}
		
		//스킬 이펙트
		if (goSkillEffect != null)
		{
			//타겟이 없는 상황에서는 스킬 이펙트 방향을 조정하지 않는다.
			if (TargetChar == null || TargetChar.Length <= 0 || TargetChar[0] == null)
			{
				// Without a first target the skill effect's scale is left untouched.
				return;
			}
			
			Transform trSkillEffect = goSkillEffect.transform;
			
			//스킬이펙트는 flip이 있을때도 보정해두게
			Vector3 scale = trSkillEffect.localScale;
			// Forces a positive x scale: -1.5 becomes 1.5 and 2 stays 2.
			float fAbsScaleX = Mathf.Abs (scale.x);
			scale.x = 1.0f;
			scale.x *= fAbsScaleX;
			trSkillEffect.localScale = scale;
		}
	}

	/// <summary>
	/// Callback passed to Set_EffectActive; records each attached object so it can be destroyed
	/// together with the cast effect.
	/// </summary>
	private void AddNeedDestroyNcAttachPrefabObject(Transform trans)
	{
		if (trans != null)
		{
			listNeedDestroyAttachPrefabObject.Add(trans.gameObject);
		}
	}

	/// <summary>
	/// Called through the Effect3D_Destroy callback; walks backwards, destroys every entry still
	/// alive, then empties the list.
	/// </summary>
	private void DestroyNcAttachPrefabObject()
	{
		if (listNeedDestroyAttachPrefabObject != null)
		{
			for (int i = listNeedDestroyAttachPrefabObject.Count - 1; i >= 0; i--)
			{
				if (listNeedDestroyAttachPrefabObject[i] != null)
				{
					Destroy(listNeedDestroyAttachPrefabObject[i]);
				}
			}
			listNeedDestroyAttachPrefabObject.Clear();
		}
	}

	/// <summary>
	/// Sorting order 6 and the callback registration with SkillObjectPauseManager happen only while
	/// bNeedSkillChangeLayer is true.
	/// </summary>
	public void CheckSortOrderSkillOn(GameObject goSkill, deleCallBackFunction deleCallBack)
	{
		SetSkillLayerCheck();

		if (bNeedSkillChangeLayer)
		{
			SortingOrderUtil.SetOrder(goSkill, 6);
			MonoSingleton<SkillObjectPauseManager>.instance.deleNeedDefaultLayerSkillObject += deleCallBack;
		}
	}

	private void SetSkillLayerCheck()
	{
	}

	/// <summary>
	/// Uses GetTargetCharObject, so an index beyond the targets positions the effect on a random
	/// target.
	/// </summary>
	protected Vector3 GetRemoteEffectPos(int index)
	{
		Vector3 effectPos = Vector3.zero;
		Char targetChar = GetTargetCharObject(index);
		return EffectManager.GetEffectPos(ref effectPos, Base_Info.eRemoteEffectPos, Base_Info.vRemoteEffectPos, CastChar as Char, targetChar, CastChar.cachingTR.position);
	}

	/// <summary>
	/// A component is added only when the object lacks one, and only then is a self-destroy timer
	/// attached; SetData runs on every call with this skill's level, caster and row.
	/// </summary>
	protected virtual T getRemoteEffectWeapon<T>(GameObject goWeapon) where T : Weapon
	{
		T remoteEffect = goWeapon.GetComponent<T>();
		if (remoteEffect == null)
		{
			remoteEffect = goWeapon.AddComponent<T>();
			CheckAddEffect3DDestroy_Static(ref goWeapon, Base_Info.fRemoteEffect3D_DestoryTime, false);
		}

		remoteEffect.SetData(iSkillLevel, iLearnSkillLevel, CastChar, isExistHitEffect, Base_Info.eHitEffectPos, nSkillNum, Base_Info.eDamageColor, Base_Info, Base_Info.RemoteEfx);
		return remoteEffect;
	}

	//스킬 생성시 필요한 이펙트들 더미 이펙트 캐스팅, 스킬, 타격, 무기이펙트 셋팅
	protected void SetData_RemoteEffect<T>(int cntRemoteEffect, bool bNeedDestroy) where T : Weapon
	{
		// Falls back to WeaponManager's prefab by remote index when none was loaded. A missing
		// prefab only logs a warning, and WeaponSpeed is set from the row either way.
		if (_prefabRemoteEffect == null)
		{
            _prefabRemoteEffect = MonoSingleton<WeaponManager>.instance.GetRemoteEffectPrefab(Base_Info.iRemoteIndex);
		}

		if (_prefabRemoteEffect != null)
		{
			//remote (웨폰) 이펙트
            for (int i = 0; i < cntRemoteEffect; i++)
			{
                // Each instance is parented, configured, mirrored on x, scaled, deactivated and
                // appended to listWeaponEffect. A prefab scale of (1,1,1) with a factor of 2 ends
                // as (-2,2,2), which is also stored as originEffectScale.
                GameObject goRemote = Instantiate(_prefabRemoteEffect) as GameObject;
                MonoSingleton<SkillManager>.instance.SetParent(goRemote);
				T remoteEffect = getRemoteEffectWeapon<T>(goRemote);
				remoteEffect.SetData_Sub(bNeedDestroy);
				
				Transform trETCEffect	= goRemote.transform;
				Vector3 scale = trETCEffect.localScale;

				//방향을 바꿔준다	
				scale.x *= -1.0f;

				adjustRemoteEffectScale(ref scale);
				
				trETCEffect.localScale = scale;
				goRemote.SetActive(false);
				listWeaponEffect.Add(remoteEffect);
				remoteEffect.originEffectScale = scale;
			}
		}
		else
		{
			Debug.LogWarningFormat("---------- SetData_RemoteEffct() : SkillPID({0}: {1}) RemoteEffect(STA={2}, EffectPID={3}, RemoteIndex={4}) is NULL!!", Base_Info.iPID, Base_Info.GetSkillName(), Base_Info.strSkillData_PrefebName, Base_Info.RemoteEfxPID, Base_Info.iRemoteIndex);
		}

		WeaponSpeed = Base_Info.fRemoteSpeed;
	}

    /// <summary>
    /// The cast effect is built before the hit effect; both take the same destroy flag.
    /// </summary>
    protected void SetData_CastAndHitEffect(bool bNeedDestroy)
    {
	    SetData_CastEffect(bNeedDestroy);
	    SetData_HitEffect(bNeedDestroy);
    }
    
	/// <summary>
	/// Mirrors x and then applies a nonzero scale factor, so (1,1,1) with 1.5 becomes
	/// (-1.5,1.5,1.5). That result is kept in vecOriginCastEffectScale for later flips, and the
	/// effect starts inactive.
	/// </summary>
	private void SetData_CastEffect(bool bNeedDestroy)
	{ 
		if (_prefabCastEffect != null)
		{
			goCastEffect = Instantiate(_prefabCastEffect, Vector3.zero, Quaternion.identity) as GameObject;
			MonoSingleton<SkillManager>.instance.SetParent(goCastEffect);
			
			Transform trCastEffect = goCastEffect.transform;
			Vector3 scale = trCastEffect.localScale;

			scale.x *= -1.0f;
			trCastEffect.localScale = scale;
			
		    if (!Mathf.Approximately(Base_Info.fCastEffectScale, 0f))
		    {
			    trCastEffect.localScale *= Base_Info.fCastEffectScale;
		    }

			bNeedDestroy_CastEffect = bNeedDestroy;
			
			vecOriginCastEffectScale = trCastEffect.localScale;
			goCastEffect.SetActive(false);
		}
	}
    
    /// <summary>
    /// A single inactive hit effect is built with x mirrored and handed to EffectManager, keyed by
    /// this skill number.
    /// </summary>
    protected void SetData_HitEffect(bool bNeedDestroy)
    {
	    //set hit effect
		if (_prefabHitEffect != null)
		{
			int iCount = 1; 			//이펙트 생성 개수

			if (Base_Info.IsCreateHitEffectOnce())
			{
				iCount = 1;
			}

			for (int i = 0; i < iCount; i++)
			{
                
				GameObject goHit = Instantiate(_prefabHitEffect, Vector3.zero, Quaternion.identity) as GameObject;
                MonoSingleton<SkillManager>.instance.SetParent(goHit);
                Vector3 scale = goHit.transform.localScale;
				scale.x *= -1;
				goHit.transform.localScale = scale;

				bNeedDestroy_HitEffect = bNeedDestroy;

				goHit.SetActive(false);
				
				//이펙트 매니져에서 캐싱 처리
				MonoSingleton<EffectManager>.instance.AddHitEffect(nSkillNum, goHit);
			}
		}
    }

    //remote(웨폰) 이펙트 스케일 조정
    protected virtual void adjustRemoteEffectScale(ref Vector3 vecScale)
    {
    	// Only a positive factor scales the remote effect, while the cast effect accepts any
    	// nonzero factor.
    	if(Base_Info.fRemoteEffectScale > 0)
    	{
    		vecScale = vecScale * Base_Info.fRemoteEffectScale;
    	}
    }

	//스킬과 그 외 관련 이펙트들을 한번에 셋팅
	//EffectDestroy에 따로 추가하고 싶으면 추가하시오
    public virtual void SetData(bool bNeedDestroy = false)
	{
		// Virtual so that subclasses can instantiate remote effects of a more specific Weapon
		// type.
		setData<Weapon>(bNeedDestroy);
    }

    //스킬과 그 외 관련 이펙트들을 한번에 셋팅
    //EffectDestroy에 따로 추가하고 싶으면 추가하시오
    protected void setData<RemoteEffect_T>(bool bNeedDestroy) where RemoteEffect_T : Weapon
    {
    	// The number of remote effects comes from iAttackEffect_Count, the same count
    	// CreateSkillPermissionEnd uses to stop creation.
    	setData<RemoteEffect_T>(Base_Info.iAttackEffect_Count, bNeedDestroy);
	}
	
    protected void setData<RemoteEffect_T>(int cntRemoteEffect, bool bNeedDestroy) where RemoteEffect_T : Weapon
    {
		//무기별로 가지고 있게 코루틴을 돌림으로 매 공격당 설정 안해도된다.
	    SetData_RemoteEffect<RemoteEffect_T>(cntRemoteEffect, bNeedDestroy);
		
		//cast, hit effect
		SetData_CastAndHitEffect(bNeedDestroy);

        //skill effect
        if (_prefabSkillEffect != null)
        {
            // The skill effect is instantiated without SkillManager.SetParent and starts inactive;
            // a nonzero row factor multiplies its scale.
            goSkillEffect = Instantiate(_prefabSkillEffect);
            goSkillEffect.SetActive(false);
	        if (Base_Info.fSkillEffectScale != 0)
	        {
		        goSkillEffect.transform.localScale *= Base_Info.fSkillEffectScale;
	        }
	        }
    }

	//오토 웨폰 설정용 설정 [무기 합성 스킬]
	public virtual void SetData_SkillObjectMyChar(Char ch)
	{
		// Every entry in listWeaponEffect has to be a Weapon here, because each one is cast and
		// used without a null check.
		CastChar = ch;
		for (int i = 0; i < listWeaponEffect.Count; i++)
		{
			Weapon wp = listWeaponEffect[i] as Weapon;
			wp.SetMyCharRealMyChar(ch);
		}
	}

	//LightingChain 계열 스킬 체크용
    public virtual void SetMultiChainIndex(int skillIndex) { }
    
	//무기 생성 공통 처리
    protected virtual void CreateSkillPermissionEnd()
	{
		//마지막 이펙트까지 만들어 졌다면 작동 시작은 그만
		if (iCurrentCreateSkillIndex >= Base_Info.iAttackEffect_Count)
		{
			// This class only resets the index in OnCreateSkill; once it reaches
			// iAttackEffect_Count, creation stops.
			bStartSkillBase = false;
		}
	}

    //일시 정지 해제
    public virtual void AddPauseTime()
    {
		// Extends the current creation wait by the pause duration SkillManager reports.
		fCurrentCreateSkillTime += MonoSingleton<SkillManager>.instance.fPauseSkillRealTime;
    }
    
	//스킬 준비
	protected void OnCreateSkill()
	{
		// Arms weapon creation: the damage delay is stored and the wait is zero, so the next
		// FixedUpdate may create the first weapon.
		bStartSkillBase = true;
		fSkillCreateDelayTime = Base_Info.fDamageDelay;
		
		fCurrentCreateSkillTime = 0f;
		
		iCurrentCreateSkillIndex = 0; //카운트 0 부터 시작...
	}

	//! 스킬 사용 시점의 필요한 처리들 담당
    public virtual void OnSkill(GameObject skillCastChar)
    {
      	// Runs at the end of every cast: clears the delayed-modify flag, applies the caster buff,
      	// empties the created-weapon list and caches the caster's flip, using 1 when there is no
      	// caster.
      	bDelayedSkillModify = false;
      	
		//캐스트 캐릭터 추가 버프 처리
      	SetWeaponBuffCaster();

		//무기 생성에 필요한 시점을 처리로 해주니 그 시점에 초기화를 담당하도록 처리
        listWeaponCreated.Clear();
        
        //무기 생성 연출에 사용할 caster방향값을 갱신
        fCharFlip = (CastChar != null && CastChar.GetChar() != null) ? CastChar.GetChar().GetFlipDirection() : 1f;
    }
    
    /// <summary>
    /// 스킬 Base 복귀 시간 체크
    /// </summary>
    protected void SkillBaseDisableCheck()
    {
        // The countdown pauses while a skill button sequence is active. When it runs out, the
        // skill is released through SpawnObjectManager and the script is disabled unless it is a
        // main skill, which stops its Update and FixedUpdate.
        if (fDisableSkillBaseScriptTime > 0)
        {
            if (MonoSingleton<SkillManager>.instance.bBtnSkill)
            {
                return;
            }
            fDisableSkillBaseScriptTime -= Time.deltaTime;
            if (fDisableSkillBaseScriptTime <= 0)
            {
                MonoSingleton<SpawnObjectManager>.instance.ReleaseUseSkill_Other_AND_OtherSummon(this);
                if (!bMainSkill)
                {
                    enabled = false;
                }
            }
        }
    }



    /// <summary>
    /// Order matters: disable timer first, then pause, permission and effect-count gates, then
    /// targeting, then the end-of-creation check.
    /// </summary>
    protected virtual void FixedUpdate()
    {
        SkillBaseDisableCheck();

        if (bIsSkillPause())
        {
            return;
        }

        //! 스킬 사용 딜레이 체크, 스킬 시전 시작부터 무기까지 생성 가능 유무 체크
        if (!bCreateSkillPermission())
        {
            return;
        }

        //무기 생성 갯수 0의 경우는 다른 조건보다 앞에 나와서 처리하도록
        if (listWeaponEffect.Count <= 0)
        {
            return;
        }

        // Hook for subclasses; the base does nothing.
        TargetEffectCheck();

        //마지막 이펙트까지 만들어 졌다면 종료
        CreateSkillPermissionEnd();
    }

	protected virtual void TargetEffectCheck()
	{
		//타게팅 무기 대상
	}
    
    /// <summary>
	/// 스킬 연출 pause에 걸렸을 때 해당 함수로 확인한다.
	/// </summary>
	public bool bIsSkillPause()
	{
		// True only when the caster's sprite sort order is below 7, the caster is not a
		// Char_Object_Account, and SkillManager's bBtnSkill is set. With no caster or no Char it
		// returns false.
		bool check	= true;

        //! Skill Base가 날아가서 CastChar가 없을 때, CastChar.GetSpriteSortOrder() 체크시 오류 발생하므로 return으로 원천 차단 
        if(CastChar == null)
        {
            return false;
        }

        if (CastChar.GetChar() == null)
        {
            return false;
        }

        bool isPlayer = CastChar as Char_Object_Account;

		return CastChar.GetChar().GetSpriteSortOrder() < 7 && isPlayer != check && MonoSingleton<SkillManager>.instance.bBtnSkill == check;
	}

	/// <summary>
	/// Only the cast effect object is destroyed here; the other effect fields and lists are
	/// cleared. Setting Base_Info and CastChar to null goes through their setters, where
	/// refreshRangeMax returns early.
	/// </summary>
	protected override void OnDestroy()
	{
		if (listWeaponEffect != null)
		{
			listWeaponEffect.Clear();
		}

		listWeaponEffect = null;

		Base_Info = null;
		Buff_Info = null;
		Debuff_Info = null;
		Area_Info = null;
		Chain_Info = null;
        Buff_KnockBackInfo = null;
        Bezier_Info = null;

        if (goCastEffect != null)
        {
            Destroy(goCastEffect);
            goCastEffect = null;
        }
        
        nonTargetTable_Info = null;
        
        goHitSkill_CreateSkillChar = null;

        goStraightWeapon = null;
        
        CastChar = null;
        TargetChar = null;
        
        _prefabHitEffect = null;
        
        _prefabCastEffect = null;
        
        
        _prefabSkillEffect = null;
        
        _prefabRemoteEffect = null;
        
        goCastEffect = null;
        
        goSkillEffect = null;
        
        if (listWeaponCreated != null)
			listWeaponCreated.Clear();
        
        listWeaponCreated = null;

        if (listNeedDestroyAttachPrefabObject != null)
        {
            listNeedDestroyAttachPrefabObject.Clear();
        }

        listNeedDestroyAttachPrefabObject = null;
        
        base.OnDestroy();
	}
    
    
    
    
    /// <summary>
    /// 각각의 cooldown을 갱신합니다.
    /// </summary>
    private void updateCoolTimeDelay()
    {
        // Counting stops while the game is paused and while the game-start effect is visible;
        // TimeUtil.deltaTime is used instead of Time.deltaTime.
        if (IsCoolTimeDelay && (StageManager.InGame_IsPauseState()) == false )
        {
            if (MonoSingleton<UI_InGameUI_Manager>.instance._efxGameStartPref &&
                MonoSingleton<UI_InGameUI_Manager>.instance._efxGameStartPref.activeSelf)
            {
                return;
            }
            
            _coolTimeRemainDelay -= TimeUtil.deltaTime;
	        
            if (_coolTimeRemainDelay <= 0)
            {
                IsCoolTimeDelay = false;
            }
        }
    }
    
    /// <summary>
    /// Cast-effect tracking runs before the cooldown countdown every frame.
    /// </summary>
    private void Update()
    {
	    UpdateCastEffect();
        updateCoolTimeDelay();
    }



    /// <summary>
    /// The cast effect follows the caster only while it is inactive. The position is the caster's
    /// low centre (or its transform for non-Char casters) plus the stored height and the offset
    /// mirrored by the flip cached in OnSkill.
    /// </summary>
    private void UpdateCastEffect()
    {
        if (goCastEffect != null)
        {
            if (goCastEffect.activeSelf == false)
            {
                if (CastChar != null)
                {
                    Vector3 effectPos;

                    Char char_temp = CastChar as Char;
                    if (char_temp != null)
                    {
                        effectPos = EffectManager.CalculatePos(char_temp, EffectManager.ORDERTYPE.LOW_CENTER);
                    }
                    else
                    {
                        effectPos = CastChar.cachingTR.position;
                    }

                    effectPos.y += fCastEffectFixedHeight;

                    effectPos = new Vector3(effectPos.x + (CastEffectPos.x * fCharFlip), effectPos.y + CastEffectPos.y, effectPos.z + CastEffectPos.z);

                    goCastEffect.transform.position = effectPos;

                }
            }
        }
    }

    /// <summary>
	/// 이벤트 조건에 따른 스킬 쿨다운 설정
	/// </summary>
	/// <param name="someValue">이벤트 타입</param>
	/// <param name="someAdjust">증/감 시간</param>
	public void AdjustSomeEvent(int someValue, int someAdjust)
	{
		// Only event 1 is handled. While cooling, both the maximum and the remaining time shift by
		// someAdjust seconds, and the countdown runs once at once: remaining 4 with an adjust of
		// -5 becomes -1 and the cooldown ends.
		switch (someValue)
		{
			//쿨다운 중일 때 쿨다운 시간 조정
			case 1:
			{
				if(IsCoolTimeDelay)
				{
					_coolTimeMax += someAdjust;
					_coolTimeRemainDelay += someAdjust;
					updateCoolTimeDelay();
				}
			} break;
		}
	}

    /// <summary>
    /// 소환 캐릭터 생성 스킬 처리
    /// </summary>
    IEnumerator co_Start_Card_Summon(int pid)
    {
        // Starts the tick loop and returns after one frame; the loop runs on its own.
        StartCoroutine(co_Tick_Card_Summon(pid));
        yield return null;
    }

    /// <summary>
    /// 틱마다 몇마리를 소환할 지
    /// </summary>
    IEnumerator co_Tick_Card_Summon(int pid)
    {
        // A batch is summoned every tick until the summed tick time reaches the end time: ticks of
        // 2 with an end of 5 summon at 0, 2 and 4, and the loop stops at 6.
        int totalTickTime = 0;
        while (true)
        {
            StartCoroutine(co_CardSummon_Skill(pid));
            yield return new WaitForSeconds(Base_Info.iSkillTickTime);

            totalTickTime += Base_Info.iSkillTickTime;
            if (totalTickTime >= Base_Info.iSkillEndTime)
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// 소환 스킬에 정보를 사용하여 캐릭터 생성
    /// 소환 대상 정보는 Config 참고
    /// </summary>
    IEnumerator co_CardSummon_Skill(int pid)
    {
        // With NOT_CREATE, an existing summon of the same card from this caster cancels the batch.
        Char castCharInfo = CastChar.GetChar();
        List<Char> listSummonedChar = MonoSingleton<CharManager>.instance.GetSummonedCharList(CastChar.IsPlayerTag());
        
        //! 중복 불가능이면 1개있는지 체크
        if (Base_Info.eSummonDupOption == Info_Skill.eSummonDuplicateOption.NOT_CREATE)
        {
            for (int i = 0; i < listSummonedChar.Count; ++i)
            {
                if (listSummonedChar[i].charCreator == castCharInfo && listSummonedChar[i].Info.PID == Base_Info.iSummon_Card_Index)
                {
                    yield break;
                }
            }
        }
        
        //! 소환수 origin 설정
        Vector3 noticePos = Vector3.zero;
        // Summon options other than the two handled leave the origin at Vector3.zero; both handled
        // options add the row's relative X and Y.
        switch (Base_Info.eSummonOption)
        {
            case Info_Skill.eSUMMON_OPTION.REACTION_WEAPON_POS:
            {
                noticePos = noticeTrans != null ? noticeTrans.position : Vector3.zero;
                noticePos += new Vector3(Base_Info.fSummonRelativePositionX, Base_Info.fSummonRelativePositionY, 0f);
            }
            break;
            
            case Info_Skill.eSUMMON_OPTION.CASTCHAR_POS:
            {
                noticePos = CastChar.cachingTR.position;
                noticePos += new Vector3(Base_Info.fSummonRelativePositionX, Base_Info.fSummonRelativePositionY, 0f);
            }
            break;
        }

        // A positive pid (the mind-controlled character) overrides the row's card index.
        int summonCardPID = pid > 0 ? pid : Base_Info.iSummon_Card_Index;

        //! 캐릭터 소환
        bool bPlayer = CastChar.IsPlayerTag();
        Char caster = CastChar.GetChar();

        //! 소환되는 소환수의 레벨 구하기
        int iSummonLevel = Base_Info.CalcSummonCardLevel(caster.charLevel);

        // Summons the row's card count with 0.5 s between them. Under OVERWRITE the first
        // successful summon replaces this caster's previous summon of the card and ends the loop.
        for (int i = 0; i < Base_Info.iSummon_Card_Count; ++i)
        {
            Char charInfo = MonoSingleton<CharManager>.instance.SummonCharBySkill(bPlayer, caster, -1, summonCardPID, iSummonLevel, Base_Info, noticePos, nSkillNum);
            if (charInfo != null && Base_Info.eSummonDupOption == Info_Skill.eSummonDuplicateOption.OVERWRITE)
            {
	            Char oldSummonChar = MonoSingleton<SummonStaticManager>.instance.PopSummonedChar(castCharInfo, Base_Info.iSummon_Card_Index);
	            if (oldSummonChar != null)
	            {
		            oldSummonChar.SummonedChar_DoDeadProcess(false);
	            }
	            
	            MonoSingleton<SummonStaticManager>.instance.PushSummonedChar(charInfo);
	            break;
            }
            
            // 소환 딜레이
            yield return new WaitForSeconds(0.5f);
        }

        yield return null;
    }

    /// <summary>
    /// 적이 없을 때도 캐스팅이 되어야 하는 스킬
    /// 공격 타입 설정에 의해 타겟 설정하여 공격, 사정거리 체크하여 이동후 공격
    /// </summary>
    public bool Find_EnemyTarget(bool bShowTooltip, bool bMoveAble = false)
    {
        // Only ENEMY, ENEMY_ALL and OTHER_SUMMONER target types are checked; other types return
        // true. A caster that already has a target defers to Check_AttackRange_Move with the
        // skill's range.
        Char caster = CastChar.GetChar();

        if (Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY ||
		    Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL ||
		    Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.OTHER_SUMMONER)
        {
            if (caster.Target == null)
            {
                bool bPlayerTag = CastChar.IsPlayerTag();
                Char[] listEnemyChar = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerTag, bEnemy: true).ToArray();
                // Without a target, the caster first locks onto the nearest live enemy; failing
                // that returns false.
                if (caster.SelectSetTargetWithNearestEnemy(listEnemyChar) == false)
                {
                    return false;
                }

                // 전체 적 대상인 경우 타겟은 임시로 지정하여 처리만 되도록(사용 캐릭터 방향은 고정된 타겟으로 되도록)
                if(Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.ENEMY_ALL)
                {
                	TargetChar = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerTag, bEnemy: true).ToArray();
                }

                if(Base_Info.eTagetType == Info_Skill.eTARGET_TYPE.OTHER_SUMMONER)
                {
                	// Picks the first live enemy summoner as both target and caster target, and
                	// returns false when there is none.
                	TargetChar = new Char[1];
                	List<Char> listEnemyChar_ = MonoSingleton<CharManager>.instance.GetLiveCharList(bPlayerTag, bEnemy: true);
                	for(int i=0; i<listEnemyChar_.Count; i++)
                	{
                		if(listEnemyChar_[i].IsCharObjTypeSummoner())
                		{
                			TargetChar[0] = listEnemyChar_[i];
                			break;
                		}
                	}
                	if(TargetChar[0] != null)
                	{
                		caster.Target = TargetChar[0];
                	}
                	else
                	{
                		return false;
                	}
                }

                float fDistance = caster.Calc_DamageCircle_Distance();

                //! 타겟 방향
                Vector3 direction = Vector3.Normalize(caster.Target.cachingTR.position - caster.cachingTR.position);

                // Below the minimum range the skill is not usable and the caster does not move.
                if (fDistance < Base_Info.nRangeMin)
                {
	                return false;
                }

                if (checkRangeMaxOver(fDistance))
                {
                    if (bMoveAble)
                    {
                        // Moves far enough to end 10 units inside max range: at a distance of 350
                        // with max 300 the caster moves 60 units toward the target. The method
                        // still returns false and flags the caster as moving to the skill target.
                        Vector3 targetDirection = direction * (fDistance - nRangeMax + 10f);
                        Vector3 destPosition = caster.cachingTR.position + targetDirection;
                        caster.MoveToPosition(ref destPosition);
                    }
                    
		            caster.IsMovelToSkillTarget = true;
                    return false;
                }
            }
            else
            {
	            bool bAttackOK = caster.Check_AttackRange_Move((int) Base_Info.nRangeMin, (int) nRangeMax);

                return bAttackOK;
            }
        }
        return true;
    }

    private IEnumerator Process_Recovery_Skill()
    {
        // Checks once per frame end; while a skill button sequence is active, the delay does not
        // count down. When the delay runs out the heal runs once and the coroutine ends.
        float damageCheckDelayTime = Base_Info.fDamageCheckDelayTime;
        while (true)
        {
            yield return new WaitForEndOfFrame();
            if (MonoSingleton<SkillManager>.instance.bBtnSkill)
            {
                continue;
            }

            damageCheckDelayTime -= TimeUtil.deltaTime;
            if (damageCheckDelayTime <= 0)
            {
                //! 실제 힐 처리
                Check_Recovery_Skill();

                yield break;
            }
        }
    }

    private void Check_Recovery_Skill()
    {
	    // Uses the targets as they stand when the delay ends. The skill row is looked up again by
	    // PID, and each non-null target is healed from the row's healing table only if that table
	    // exists.
	    if (TargetChar == null)
		    return;

	    if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillData(Base_Info.iPID) == false)
		    return;

	    Info_Skill.Master_Skill skill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(Base_Info.iPID);
	    for (int i = 0; i < TargetChar.Length; i++)
	    {
		    if (TargetChar[i] == null)	//몬스터가 생성되고 삭제되고 있을 수 있으니...
			    continue;

		    Char curChar = TargetChar[i];

		    int HealingTable = skill.iHealingTable_Index;
		    if (MonoSingleton<Info_Manager>.instance.Skill.ContainsSkillHeal(HealingTable))
		    {
			    curChar.Set_HP_Recovery_Table(CastChar.GetChar(), iSkillLevel, HealingTable, Base_Info.iPID);
		        }
	    }
	}

    private void Check_AddCost_Skill()
    {
	    // The caster's load type picks which side gains the cost; any other load type only logs
	    // the caster's tag.
	    if (CastChar == null)
	    {
		    return;
	    }

	    if (CastChar.GetChar().charLoadType == Info_Char.E_LOAD_TYPE.PLAYER)
	    {
		    MonoSingleton<StageManager>.instance.Add_MySummonCost(Base_Info.iAdd_ManaCost);
	    }
	    else if (CastChar.GetChar().charLoadType == Info_Char.E_LOAD_TYPE.MONSTER)
	    {
		    MonoSingleton<StageManager>.instance.Add_EnemySummonCost(Base_Info.iAdd_ManaCost);
	    }
	    else
	    {
		    Debug.LogFormat("CastChar.tag: {0}", CastChar.tag);
	    }
    }

    /// <summary>
    /// 원거리 공격 데미지 계산
    /// </summary>
    public float GetSkill_AttackDamageValue(Char destChar)
    {
        float fDamageValue = 0f;

        if (destChar == null)
        {
            Debug.LogWarning("can you dig it sucka~");
            return 0;
        }

        var eUseType = Base_Info.eUseType;

        // Account skills scale the magic attack of destChar by its spell enhance value as a
        // percentage: 500 magic attack with 120 gives 600. Other skills use the table's
        // total-attack formula with this skill's level.
        if (eUseType == Info_Skill.eSKILL_USE_TYPE.ACCOUNT_SKILL)
        {
            //! 소환사 공격력 = 소환사 마법 공격력 * 본인이 설정한 스킬강화 상수값
            float fMagic = destChar.Get_MagicAttack();
            float fSpell = destChar.GetSpellEnhanceValue(nSkillNum);
            fDamageValue = fMagic * fSpell * 0.01f;
        }
		else
		{
			fDamageValue = MonoSingleton<Info_Manager>.instance.Skill.Calc_Skill_TotalAttack(nSkillNum, destChar, iSkillLevel);
        }

        return fDamageValue;
    }

    public void ReleaseAllWeaponObject()
    {
        // Stops weapon creation, destroys the cast effect and deactivates every created weapon;
        // the list itself is emptied later by OnSkill.
        SkillReleaseProcess();
        if (goCastEffect != null)
        {
            Destroy(goCastEffect);
            goCastEffect = null;
        }

        //생성시켰던 무기 이펙트들 비활성 처리
        if (listWeaponCreated != null)
        {
            foreach (var weapon in listWeaponCreated)
            {
                if (weapon != null)
                {
	                weapon.SetInActiveWeapon();
                }
            }
        }
    }
}
