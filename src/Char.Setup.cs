/*
 * Configures a character object for its battle role, resets it for reuse or resurrection, and
 * builds its skills and triggers. Each SetAs* method sets CharObjectType, the boss type and the
 * sprite scale; for non-boss roles InitMonsterGuardianPos then walks the character to its start
 * position. ResetData and Char_Resurrection both go through InitData, which clears per-life flags
 * in resetFlags and then recalculates status. LoadSkill fills SkillBaseData with a fixed index
 * layout, and Add_TriggerInfo registers aura buffs and triggers from the same skill sources. The
 * property and query members mostly forward to Info, LoadType, CharObjectType or the _spriteChar
 * sprite component.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public partial class Char : Char_Skill_Object, ICharObj, ICharAniCtrl, ISkillAccountCustom
{
    #region CHAR_INITIALIZE

    // 보스 몬스터로 활용하기 위한 셋팅을 진행한다.
    public void SetAsBossMonster()
    {
        Info_Manager info = MonoSingleton<Info_Manager>.instance;

        // Boss type starts as Normal and is kept for any game mode the switch does not list.
        var bossMob = eBossMonsterType.Normal;
        // Only the guild dungeon case also reinitialises HP; for example a RAID map yields
        // AkaUndead with HP left unchanged.
        switch (info.Map.GetLastGameMode())
        {
            case Def.EGAME_MODE_TYPE.RAID:
                bossMob = eBossMonsterType.AkaUndead;
                break;

            case Def.EGAME_MODE_TYPE.HEAVENLY_ISLAND:
                bossMob = eBossMonsterType.HeavenlyIsland;
                break;

            case Def.EGAME_MODE_TYPE.GUILD_DUNGEON:
                bossMob = eBossMonsterType.GuildDungeon;
                InitHPAsGuildDungeonMonster();
                break;
        }
        // The boss type is chosen before this call so that SetAsSummoner receives the
        // mode-specific value.
        SetAsSummoner( bossMob );

        // 보스 스프라이트 스케일이랑 몬스터 증가 스케일을 합친다.
        float enemyScale = info.InGame.enemyCharScale * StageManager.instance.Get_CurrentStageMonster().fBossScale;
        
        // The final scale is the product of the two factors; for example enemyCharScale 1.2 and
        // fBossScale 1.5 give a sprite scale of 1.8.
        setSpriteInitScale( enemyScale );

        // Runs after the scale is set.
        initPosition();

        // 체력바 위쪽에 보스몬스터 표시인자 셋팅
        HUD_ShowBossMarkIfBossMonster();

        // Raid pattern bosses copy their immune type and the first three immune indices from the
        // raid main pattern; both arrays must hold at least three entries.
        if( isUseRaidPatternBoss )
        {
            immuneType = RaidManager.instance.mainPattern.eRaidBossImmune;
            for( int i=0; i< 3; ++i )
            {
                immuneStateIdx[i] = RaidManager.instance.mainPattern.immuneIdx[i];
            }
        }

        // Bosses that cannot move have nRangeMax raised to a fixed 65535, while movable ones keep
        // their existing value.
        if( !isMovableRaidBoss )
        {
            nRangeMax = 65535;
        }
    }

    /// <summary>
    /// Guardian role with no boss type; the sprite scale comes from the caller rather than from the
    /// stage.
    /// </summary>
    public void SetAsGauardian(float spriteInitScale)
    {
        CharObjectType = CharManager.CHAR_OBJECT_TYPE.GUARDIAN;
        _bossMobType = eBossMonsterType.None;

        // Attack delay starts at zero; InitMonsterGuardianPos may replace it with the
        // start-position delay unless auto summon mode is on.
        fTempAttackDelayTime = 0;
        
        setSpriteInitScale( spriteInitScale );
    }

    public void SetAsCardChar( float spriteInitScale )
    {
        CharObjectType = CharManager.CHAR_OBJECT_TYPE.CARD;
        _bossMobType = eBossMonsterType.None;

        fTempAttackDelayTime = 0;
        // Marks the character as still needing to reach its map start position;
        // InitMonsterGuardianPos clears this flag when the walk begins.
        bMoveMapStartPos = true;

        setSpriteInitScale( spriteInitScale );
    }
    
    // 길드던전 스테이지에서 나오는 몬스터들.
    public void SetAsGuildDungeonMonsterGauardian()
    {
        // Unlike SetAsGauardian, the scale comes from enemy scale times the stage boss scale, HP
        // is reinitialised for the guild dungeon, and the attack delay is left untouched.
        CharObjectType = CharManager.CHAR_OBJECT_TYPE.GUARDIAN;
        _bossMobType = eBossMonsterType.None;

        float enemyScale = MonoSingleton<Info_Manager>.instance.InGame.enemyCharScale * MonoSingleton<StageManager>.instance.Get_CurrentStageMonster().fBossScale;
        setSpriteInitScale( enemyScale );

        InitHPAsGuildDungeonMonster();
    }

    public void SetAcGuildDungeonInRushMonster( float spriteInitScale )
    {
        // INRUSH counts as not summoned in IsCharObjTypeNotSummoned but is excluded by
        // IsGuildDungeonStageMonster and never uses the ending slow death.
        CharObjectType = CharManager.CHAR_OBJECT_TYPE.INRUSH;
        _bossMobType = eBossMonsterType.None;

        fTempAttackDelayTime = 0;
        bMoveMapStartPos = true;

        setSpriteInitScale( spriteInitScale );
    }
    
	/// <summary>
	/// 서먼카드나 마수 본체에 종속되는 캐릭터의 셋팅 방식(UI 다르게 존재함)
	/// </summary>
    public void SetAsSummonedChar( Char charParent, Info_Skill.Master_Skill skill, bool bAlterEgo, float spriteInitScale )
    {
        // Servants are summoned characters; resetFlags later clears the summon links set below.
        CharObjectType = CharManager.CHAR_OBJECT_TYPE.SERVANT;
        _bossMobType = eBossMonsterType.None;

        setSpriteInitScale( spriteInitScale );
        // The game object name gets a fixed "_SummonObject" suffix after the prefab name.
        cachingGO.name = string.Format( "{0}_SummonObject", Info.PrefebName );

        IsSummonedChar = true;
        charCreator = charParent;
        // Stores the creator and the calling skill ID so the servant stays tied to its parent and
        // skill.
        iSummonChar_CallSkillID = skill.iPID;


		// Attack is overridden only by a positive skill value; otherwise the calculated status
		// stays.
		if( skill.iSummon_Card_Attack > 0 )
			Info.nStatus[ (int)STATUS_INDEX.ATTACK ] = skill.iSummon_Card_Attack;

		// A fixed HP value takes precedence, and the creator percentage is used only when it is
		// not positive.
		if( skill.iSummon_Card_HP > 0 )
		{
			Info.nStatus[ (int)STATUS_INDEX.HP ] = skill.iSummon_Card_HP;
            MaxHP = skill.iSummon_Card_HP;
        }
		else if( skill.fSummon_Card_CreatorHP_Persent > 0 )
		{
			// Example: a parent with MaxHP 1001 and a percent of 0.3 gets status HP 300.3, while
			// MaxHP is truncated to 300.
			Info.nStatus[ (int)STATUS_INDEX.HP ] = charParent.MaxHP * skill.fSummon_Card_CreatorHP_Persent;
            MaxHP = (int)(charParent.MaxHP * skill.fSummon_Card_CreatorHP_Persent);
        }

        // Alter egos are tinted with equal RGB channels from fSummon_MainColor; the three-argument
        // Color keeps alpha at 1.
        if( bAlterEgo )
		{
			var sc = skill.fSummon_MainColor;
			SetSpriteColor( new Color( sc,sc,sc ) );
		}

		if( skill.bSummon_DontUseActiveSkill )
		{
			SetDontUseActiveSkill();
		}
        // The spawn effect plays first and the servant then enters idle.
        BaseEffect_SetActive( CharEffectLinker.E_BASE_EFFECT.Spawn );

        bMoveMapStartPos = true;

        ChangeCharStateToIdle();
    }

    /// <summary>
    /// Asks CharManager for the start position matching this character's position type, receiving
    /// the attack delay through ref, and shifts only X by the map offset before forwarding.
    /// </summary>
    public void InitMonsterGuardianPos( CharManager charMgr, float fMapStartPosX, bool bAutoSummonMode )
    {
        float attackDelayTime = 0f;
        Vector3 pos = charMgr.Get_MapStartPos( false, Info.iPositionType, ref attackDelayTime );

        // X값은 맵 사이즈가 추가될수 있음으로.
        pos.x += fMapStartPosX;
        InitMonsterGuardianPos( ref pos, attackDelayTime, bAutoSummonMode );
    }

	/// <summary>
	/// Sets the move target, switches to walking and starts co_MoveToStartPos, then stops the main
	/// loop so that the walk runs alone.
	/// </summary>
	public void InitMonsterGuardianPos( ref Vector3 pos, float fAttackDelayTime, bool bAutoSummonMode )
    {
        bMoveMapStartPos = false;

        // 캐릭터 그릴 위치를 구해둔다.
		Set_MoveNextPos( ref pos );

		StateString = STATE_TYPE.Move;
		Ani_PlayWalk();
        StartCoroutine( co_MoveToStartPos() );

        // In auto summon mode the delay from the start position is ignored and the previous
        // fTempAttackDelayTime is kept.
        if( bAutoSummonMode == false )
        {
            fTempAttackDelayTime = fAttackDelayTime;
        }

        // Both the flag and the coroutine are cleared so the main loop starts again only after the
        // move.
        bMainLoopIn = false;
        StopCoroutine( "co_MainLoop" );
    }

    #endregion

    #region POWER_UP
    /// <summary>
    /// Reuses this object for new player data. The fade-out sprite's data pack, when there is one,
    /// goes to the sprite reset; the object then jumps straight to the target position without
    /// walking.
    /// </summary>
    public void ResetData( PlayerCharInfo playerInfo, ref Vector3 vecPos, bool bWaitSpawnChar )
    {
        SpriteDataPack sdp = null;
        if( sprFadeOut != null )
        {
            sdp = sprFadeOut.HandOverSpriteDataPack();
        }

        // The sprite is reset before InitData so that the status calculation runs on the refreshed
        // sprite.
        _spriteChar.ResetData( this, Info.PID, sdp, bWaitSpawnChar );

        InitData( playerInfo );

        Set_MoveNextPos( ref vecPos );
        // Placement is immediate through localPosition; bMoveMapStartPos is still set so the
        // start-position move stays pending.
        cachingTR.localPosition = this.MoveNextPos;

        bMoveMapStartPos = true;

        ReleaseSkillState();
        Ani_Stop();

        // The recovery timer restarts from zero for the new data.
        recoveryAccumTime = 0f;
    }

    #endregion
    /// <summary>
    /// Restores per-life state to defaults; both ResetData and Char_Resurrection reach it through
    /// InitData. Zombie state is cleared here, which is why Char_Resurrection saves it beforehand.
    /// </summary>
    private void resetFlags()
    {
        charCreator = null;
        IsSummonedChar = false;
        iSummonChar_CallSkillID = 0;

        // 초기 필드 초기화
        isSkillMotining = false;
        bDead = false;
        IsDeadAnimating = false;
        StateString = STATE_TYPE.Idle;
        eLastAnimationClip = SpriteAniName.E_TYPE.Idle;

        IsMovelToSkillTarget = false;
        bMainLoopIn = false;

        bAttackEnable = true;
        bDamageAction = false;

        IsTriggerUseable = false;
        immuneType = IMMUNE_TYPE.NONE;
        // Clears the same three immune slots that SetAsBossMonster fills for raid pattern bosses.
        for( var i = 0; i < 3; ++i )
            immuneStateIdx[ i ] = 0;

        isRegenedChar = false;
        zombieState = ZOMBIE_STATE.NONE;
        isZombie = false;
        totalAttackDamage = 0;
    }
    private void InitData( PlayerCharInfo playerInfo )
    {
        // Flags must be cleared before the status is recalculated from UID, PID, load type and
        // player info.
        resetFlags();

        // 캐릭터 정보
        CalculateStatus( Info.UID, Info.PID, LoadType, playerInfo );        
    }

    public GameObject goCharObj
    {
        get
        {
            return cachingGO;
        }
    }

    public Transform trCharObj
    {
        get
        {
            return cachingTR;
        }
    }

    /// <summary>
    /// The effect and HUD roots are read straight from _spriteChar with no null check, unlike the
    /// null-guarded sprite methods further down.
    /// </summary>
    public Transform trEffectTopHudRoot
    {
        get
        {
            return _spriteChar.trEffectTopHudRoot;
        }
    }

    public Transform trEffectTopRoot
    {
        get
        {
            return _spriteChar.trEffectTopRoot;
        }
    }

    public Transform trEffectCenterRoot
    {
        get
        {
            return _spriteChar.trEffectCenterRoot;
        }
    }

    public Transform trEffectBottomRoot
    {
        get
        {
            return _spriteChar.trEffectBottomRoot;
        }
    }

    public Transform trEffectGroundRoot
    {
        get
        {
            return _spriteChar.trEffectGroundRoot;
        }
    }

    public Transform trHudTarget
    {
        get
        {
            return _spriteChar.trHudTarget;
        }
    }

    /// <summary>
    /// Read-write wrapper over LoadType, which the IsLoadType* checks and IsEnableCineBattleCry
    /// also use.
    /// </summary>
    public Info_Char.E_LOAD_TYPE charLoadType
    {
        get
        {
            return LoadType;
        }
        set
        {
            LoadType = value;
        }
    }

    public float charRadius
    {
        get
        {
            return _spriteChar.spriteRadius;
        }
    }

    public float charScale
    {
        get
        {
            return _spriteChar.charScale;
        }
    }

    public int sortingOrder
    {
        get
        {
            return _spriteChar.GetSortOrder();
        }
    }

    public SpriteAniName.E_TYPE currentAniNameType
    {
        get
        {
            return _spriteChar.currentAniNameType;
        }
    }

    public int GetPID()
    {
        return Info.PID;
    }

    public long GetUID()
    {
        return Info.UID;
    }

    public Info_Char.Master_Char GetMasterCharInfo()
    {
        return Info.masterRef;
    }

    public PlayerCharInfo GetPlayerCharInfo()
    {
        return Info.playerInfo;
    }

    public bool IsSummonerPID()
    {
        // Judges the PID through Info_Char, whereas IsCharObjTypeSummoner judges the runtime role
        // in CharObjectType.
        return Info_Char.IsSummonerPID( GetPID() );
    }

    public bool IsCharObjTypeSummoner()
    {
        return ( CharObjectType == CharManager.CHAR_OBJECT_TYPE.SUMMONER );
    }

    public bool IsCharObjTypeGuardian()
    {
        return ( CharObjectType == CharManager.CHAR_OBJECT_TYPE.GUARDIAN );
    }

    public bool IsCharObjTypeCard()
    {
        return ( CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD );
    }

    public bool IsCharObjTypeServant()
    {
        return ( CharObjectType == CharManager.CHAR_OBJECT_TYPE.SERVANT );
    }

    public bool IsCharObjTypeInRush()
    {
        return ( CharObjectType == CharManager.CHAR_OBJECT_TYPE.INRUSH );
    }

    //기본 캐릭터인지.
    public bool IsCharObjTypeNotSummoned()
    {
        // Summoner, guardian and in-rush count as base characters; card and servant do not.
        return IsCharObjTypeSummoner() || IsCharObjTypeGuardian() || IsCharObjTypeInRush();
    }

    //아군인지
    public bool IsLoadTypePlayer()
    {
        return ( LoadType == Info_Char.E_LOAD_TYPE.PLAYER );
    }

    //LOAD Type 이 MONSTER 인지 검사한다.
    public bool IsLoadTypeMonster()
    {
        return ( LoadType == Info_Char.E_LOAD_TYPE.MONSTER );
    }

    // Attribtype
    public Def.E_ATTRIBUTE GetAttribute()
    {
        return Info.AttrType;
    }

    // Tribe
    public Info_Char.E_TRIBE GetTribe()
    {
        return Info.TribeType;
    }

    public bool IsAttackSlow()
    {
        return attackSlowColor;
    }

    public bool IsGuildDungeonMonster()
    {
        // Both a monster load type and the guild dungeon as the current map mode are required.
        return IsLoadTypeMonster() && MonoSingleton<Info_Manager>.instance.Map.Check_SameGameMode(Def.EGAME_MODE_TYPE.GUILD_DUNGEON);
    }
    
    /// 길드던전 스테이지에 몹들.
    public bool IsGuildDungeonStageMonster()
    {
        // Excludes in-rush monsters, leaving guardians and other stage monsters of the guild
        // dungeon.
        return IsGuildDungeonMonster() && !IsCharObjTypeInRush();
    }

    public void AddPositionOffsetX( float posOffsetX )
    {
        Transform tr = cachingTR;

        Vector3 vecPos = tr.position;
        // The new X is passed through AdjustPosX with the sprite width, so the move may end short
        // of the full offset.
        vecPos.x = MapStageInfoMgr.AdjustPosX( vecPos.x + posOffsetX, _spriteChar.GetWidth() );
        tr.position = vecPos;
    }

    public Vector3 GetCurrentSpriteCenter()
    {
        return _spriteChar.GetCurrentSpriteCenter();
    }

    /// <summary>
    /// Returns how far the character can really move in the offset's direction, minus fDist.
    /// Example: X 100, offset +50, adjusted to 130 gives 30; X 100, offset -50, adjusted to 60
    /// gives 40. An offset of zero takes the negative branch.
    /// </summary>
    public float Check_OffsetPosX( float posOffsetX, float fDist = 0 )
    {
        float retValue = 0;

        Vector3 vecPos = cachingTR.position;
        float fAdjustPosX = MapStageInfoMgr.AdjustPosX( vecPos.x + posOffsetX, _spriteChar.GetWidth() );
        if( posOffsetX > 0 )
        {
            retValue = fAdjustPosX - ( vecPos.x + fDist );
        }
        else
        {
            retValue = ( vecPos.x + fDist ) - fAdjustPosX;
        }

        return retValue;
    }

    // 캐릭터가 바라보는 방향이 왼쪽인가 ?
    public bool IsDirectionLeft()
    {
        return ( vDirection.x < 0.0f );
    }

    // 캐릭터가 바라보는 방향이 오른쪽인가 ?
    public bool IsDirectionRight()
    {
        // An X of exactly zero counts as facing right.
        return (vDirection.x >= 0.0f);
    }

    public void ToggleDirection()
    {
        vDirection.x = -vDirection.x;
        // After the vector flips, the sprite must be updated so that the visual direction matches.
        Set_Sprite_Direction();
    }

    /// <summary>
    /// Outside guild dungeon monsters, only summoners use the slow ending death. Guild dungeon
    /// stage monsters use it only once CharManager reports that all monsters are killed, and
    /// in-rush monsters never do.
    /// </summary>
    public bool CheckUseEndingSlowDead()
    {
        bool retValue = false;

        if( IsGuildDungeonMonster() == false )
        {
            retValue = IsCharObjTypeSummoner();
        }
        else
        {
            if( IsCharObjTypeInRush() == false )
            {
                retValue = MonoSingleton<CharManager>.instance.IsMonsterAllKilled();
            }
        }
        
        return retValue;
    }

    public SpriteDataPack HandOverSpriteDataPack()
    {
        return (_spriteChar == null) ? (null) : (_spriteChar.HandOverSpriteDataPack());
    }

    public void CalcPosUI( Transform trHudSet )
    {
        if( _spriteChar != null )
        {
            // The computed UI position is written into _posOnUI.
            _spriteChar.CalcPosUI( trHudSet, out _posOnUI );
        }
    }

    public SpriteAniName.E_TYPE GetBattleCryAniName()
    {
        return ( IsEnableCineBattleCry() ) ? ( SpriteAniName.E_TYPE.BattleCryCine ) : ( SpriteAniName.E_TYPE.BattleCry );
    }

    /// <summary>
    /// The cinematic battle cry needs a sprite, the enable flag, a non-monster load type, the CARD
    /// role, a battle cry skill and the sprite's own check; any failure falls back to the plain
    /// BattleCry animation.
    /// </summary>
    public bool IsEnableCineBattleCry()
    {
        if( _spriteChar == null ) { return false; }
        if( bEnableCineBattleCry == false ) { return false; }
        if( charLoadType == Info_Char.E_LOAD_TYPE.MONSTER ) { return false; }
        if( CharObjectType != CharManager.CHAR_OBJECT_TYPE.CARD ) { return false; }
        if( Info.BattleCrySkillMaster == null ) { return false; }
        return _spriteChar.IsEnableCineBattleCry();
    }

    public void OnCineBattleCryEfxStart( Transform trTempParent )
    {
        if( _spriteChar != null )
        {
            _spriteChar.OnCineBattleCryEfxStart( trTempParent );
        }
    }

    public void OnCineBattleCryEfxFinish()
    {
        if( _spriteChar != null )
        {
            _spriteChar.OnCineBattleCryEfxFinish();
        }

        // The battle cry skill fires after the cinematic ends, even when there is no sprite.
        Do_BattleCrySkill();
    }

    /// <summary>
    /// A forced quit from the UI only stops the sprite effect and does not fire Do_BattleCrySkill.
    /// </summary>
    public void OnCineBattleCryEfxForceQuitByUI()
    {
        if( _spriteChar != null )
        {
            _spriteChar.OnCineBattleCryEfxForceQuitByUI();
        }
    }

    public void Notify_HitMotionDone( bool bCritical, bool bRecvOtherDamageHit )
    {
        // 공격받은 모션 끝났다..
        bDamageAction = false;

        // A character whose HP reached zero during the hit motion is sent to abnormal death
        // instead of the hit-end trigger.
        if( GetHP() <= 0 )
        {
            SetDamageReactionAbnormalDead();
        }
        else
        {

            MonoSingleton<TriggerManager>.instance.SetEvent( this, null, TriggerManager.CHAR_EVENT.BeHitMotionEnd , 1 , 0 );
            // It returns to idle only if no other hit is pending and no attack or skill animation
            // is playing, so ongoing actions are not cut off.
            if( !bRecvOtherDamageHit )
            {
                if( !_spriteChar.Ani_IsPlayingSortOfAttackOrSkill() )
                {
                    ChangeCharStateToIdle();
                    Ani_PlayIdle();
                }
            }
        }
    }

    public void Notify_DeadMotionDone()
    {
        // 정상사망 모션 끝났다..
        bDead = true;
    }

    /// <summary>
    /// Clears the first entry matching the finished one-shot effect; the array length stays the
    /// same, and a missing match changes nothing.
    /// </summary>
    public void Notify_EffectPlayOnceDone( CharEffectInstPlayOnce effPlayOnceDone )
    {
        int iMaxBaseEffectCount = ( _baseEffects != null ) ? ( _baseEffects.Length ) : ( 0 );
        for( int i = 0; i < iMaxBaseEffectCount; ++i )
        {
            if( _baseEffects[i] == effPlayOnceDone )
            {
                _baseEffects[i] = null;
                break;
            }
        }
    }

    /// <summary>
    /// Builds SkillBaseData with seven entries: index 0 holds the normal skill, each unit slot i
    /// goes to 1+i, then index 5 receives the battle cry and index 6 the passive. Empty sources
    /// leave null at their index. It dereferences Info.playerInfo, so player info must be set.
    /// </summary>
    public void LoadSkill()
    {
        GameObject cur_go = this.cachingGO;

        // Normal Skill1 , Skill2 , Skill3 , Power Skill , BattleCry(슬롯엔 없고 별도의 Slot , Ablility Slot 1개 ) 
        int maxSkillCount = 7;


        SkillBaseData = new Skill_Base[maxSkillCount];

        iSkillBaseObject_Count = maxSkillCount;

        SpawnObjectManager skillSpawn = MonoSingleton<SpawnObjectManager>.instance;

        SkillManager skillMgr = MonoSingleton<SkillManager>.instance;
        ObjectSkillManager objSkillMgr = MonoSingleton<ObjectSkillManager>.instance;

        Skill_Base NormalSkill = null;
        // 노말 스킬 추가
        Info_Skill.Master_Skill normalSkillInfo = this.Info.BaseSkillMaster;
        if (normalSkillInfo != null)
        {
            // 기존에 있는 것을 사용
            NormalSkill = skillSpawn.Find_Skill( this.Info.PID, normalSkillInfo.iPID, tag);

            if (NormalSkill == null)
            {
                NormalSkill = skillMgr.Add_Skill(cur_go, 1, 0, normalSkillInfo, Skill_Object);
            }

            NormalSkill.bMainSkill = true;      // 플레이어 소유의 스킬이라는 플래그 설정
        }
        SkillBaseData[0] = NormalSkill;


        // 스킬 추가
        Skill_Base skillObject;

        PlayerSlotSkillList skillSlotList = Info.playerInfo.SkillSlot;

        int maxSkillSlot = this.Info.UnitSkillSlot.Length;
        for( int i = 0; i < maxSkillSlot; i++ )
        {
            skillObject = null;
            int skillSlot_SkillPID = this.Info.UnitSkillSlot[i];

            // The slot skill is looked up by PID in the player's slot list; a PID without a match
            // leaves a null entry at that index.
            PlayerSlotSkillInfo skillSlot_ObjInfo = skillSlotList.GetSkillInfo( skillSlot_SkillPID );
            if( skillSlot_ObjInfo != null )
            {
                Info_Skill.Master_Skill slot_SkillData = skillSlot_ObjInfo.skillMaster;
                int skillLevel = skillSlot_ObjInfo.iSkillLevel;

                // 기존에 있는 것을 사용
                skillObject = skillSpawn.Find_Skill( this.Info.PID,
                                                     skillSlot_SkillPID,
                                                     tag);

                if( skillObject == null )
                {
                    skillObject = skillMgr.Add_Skill( cur_go , skillLevel , i , slot_SkillData , Skill_Object);        // i = 0 ~ 5 의 Slot Position
                }
                else
                {
                    // A reused skill is rebound to this caster, given the current level and
                    // reparented under Skill_Object, work that Add_Skill does when creating a
                    // skill.
                    skillObject.InitSkill_CastChar(cur_go , this );
                    skillObject.Set_SkillLevel(skillLevel);
                    skillObject.cachingTR.parent = Skill_Object.transform;
                }

                skillObject.bMainSkill = true;
                // Slot skills start their cool time at load, so they are not ready at once.
                skillObject.StartCoolTime();

                objSkillMgr.CheckObjectSkill_Init(this, slot_SkillData);
            }

            int arrayPos = 1 + i;
            SkillBaseData[arrayPos] = skillObject;      // 1 ~ = 슬롯 스킬
        }


        // BattleCry 추가.
        Skill_Base battlecry_Skill = null;
        Info_Skill.Master_Skill battleCry_SkillData = Info.BattleCrySkillMaster;
        if( battleCry_SkillData != null )
        {
            // Unlike the normal and slot skills, the battle cry is always newly added and never
            // looked up.
            battlecry_Skill = skillMgr.Add_Skill(cur_go, 1, 0, battleCry_SkillData, Skill_Object);
            battlecry_Skill.bMainSkill = true;

            objSkillMgr.CheckObjectSkill_Init(this, battleCry_SkillData);
        }
        SkillBaseData[5] = battlecry_Skill; // 5 = Battlecry Skill



        // Passive Skill 추가
        Skill_Base passive_Skill = null;
        Info_Skill.Master_Skill passiveSkill = Info.AbilitySkillMaster;
        if (passiveSkill != null)
        {
            passive_Skill = skillMgr.Add_Skill(cur_go, 1, 0, passiveSkill, Skill_Object);
            passive_Skill.StartCoolTime();

            objSkillMgr.CheckObjectSkill_Init(this, passiveSkill);

            // The passive starts its cool time and registers object skills before its component is
            // disabled.
            passive_Skill.enabled = false;
        }
        SkillBaseData[6] = passive_Skill;            // 6 - Passive Skill     // Passive Slot 은 하나가 아니라 더 생길수 있는 가능성이 존재.

        // Custom skills are rebuilt, and the pending custom list is emptied only afterwards.
        AddInitSkillCustom_Check();

        listAddSkillCustom.Clear();
    }
    // 커스텀 아이디 추가적인 스킬 추가하기.
    public void AddInitSkillCustom_Check()
    {
        // Existing custom skills are destroyed first so the table check does not add duplicates.
        DestroySkillCustom();

        SkillTable_InitSkillCustomCheck();
    }

	public void AddUseSkillWeaponList(Weapon weapon)
	{
		// The Contains check keeps each weapon in the list at most once.
		if (listUseSkillWeapon.Contains (weapon) == false)
			listUseSkillWeapon.Add (weapon);
	}
	public void DelUseSkillWeaponList(Weapon weapon)
	{
		if (listUseSkillWeapon.Contains (weapon ))
			listUseSkillWeapon.Remove (weapon);
	}

	public void UseChargeSkill_Processing()
	{
        CheckReleaseObjectSkill();
        // Iterating backwards keeps indices valid while RemoveAt shrinks the list. Entries that
        // fail the UnityEngine.Object null check are skipped and stay in the list.
        for( int i = listUseSkillWeapon.Count - 1; i >= 0; i-- )
        {
            if( (UnityEngine.Object)listUseSkillWeapon[i] == null )
                continue;

            // Only weapons whose skill has bStraightSkillChargeApply are deactivated and removed;
            // the rest remain.
            if( listUseSkillWeapon[ i ].skillBase.Base_Info.bStraightSkillChargeApply  )
			{
                if( ((UnityEngine.Object)listUseSkillWeapon[i]).ToString() != "null" )
                    listUseSkillWeapon[i].SetInActiveWeapon();

                listUseSkillWeapon.RemoveAt(i);
			}
		}
	}
	/// <summary>
	/// 스킬사용중이라 남은 무기를 전부 제거 해준다.
	/// </summary>
	public void DelUseSkillWeaponListALL()
	{
        CheckReleaseObjectSkill();

        // Every entry passing the null check is removed, with InActiveWeapon called when its
        // string form is not "null".
        for( int i=listUseSkillWeapon.Count-1; i >= 0 ; i-- )
		{
            if( (UnityEngine.Object)listUseSkillWeapon[i] == null )
                continue;

            if( ((UnityEngine.Object)listUseSkillWeapon[i]).ToString() != "null" )
            listUseSkillWeapon[ i ].InActiveWeapon();

            listUseSkillWeapon.RemoveAt(i);
		}

	}

    // 120 초 마무리 처리 중 해야할 부분.
    public void SkillReleaseProcess()
    {
        // Skills are released before the leftover skill weapons are removed.
        DontPermissionProcessSkills();
        DelUseSkillWeaponListALL();
    }

    // 120 초 마무리 처리 중 스킬에 대한 처리.
    public void DontPermissionProcessSkills()
    {
        // Null skill slots, such as empty unit slots or a missing battle cry, are skipped.
        for( int i = 0; i < SkillBaseData.Length; i++ )
        {
            if( SkillBaseData[i] != null )
            {
                Skill_Base skill = SkillBaseData[i];
                skill.SkillReleaseProcess();
            }
        }
    }



    public void Char_Resurrection()
    {
        // Both short overloads forward to the full one with the current player info.
        Char_Resurrection(this.Info.playerInfo, null, 0);
	}
    public void Char_Resurrection(Info_Skill.Master_Skill skillInfo, int regenHPPer = 0)
    {
        Char_Resurrection( this.Info.playerInfo, skillInfo, regenHPPer );
    }
	public void Char_Resurrection( PlayerCharInfo playerInfo, Info_Skill.Master_Skill skillInfo = null, int regenHPPer = 0 )
	{
		GameObject goChar = this.cachingGO;

		// Resurrection is skipped when the object is already active, has no grave, or the game has
		// ended.
		if( goChar.activeSelf )
			return;
            
        if( MonoSingleton<GraveManager>.instance.IsExistGraveByChar(this) == false )
            return;

        if( MonoSingleton<StageManager>.instance.isGameEnd == true )
            return;

        CharManager instCharManager = MonoSingleton<CharManager>.instance;

        // 넘어온 스프라이트 데이터로 처리
        // bSpawnSprite == true 라면 리스폰의 경우.
        SpriteDataPack sdp = MonoSingleton<GraveManager>.instance.DeleteGrave( this, false );
        if( IsPlayerTag() && IsCharObjTypeSummoner() )
        {
            instCharManager.isSummonerDead = false; // Summoner의 사망 상태 확인용
        }


        // The zombie state is saved because InitData clears it through resetFlags; it is restored
        // after the sprite reset.
        bool check_zombie = false;
        if (this.zombieState == ZOMBIE_STATE.ZOMBIED)
        {
            check_zombie = true;
        }


        // 캐릭터 정보를 갱신하고 처음으로 돌린다.
        this.InitData(playerInfo);

        // 재소환 캐릭터 여부
        this.isRegenedChar = true;

        // The state switches to wait before the sprite is reset.
        ChangeCharStateToWait();


        _spriteChar.ResetData( this, GetPID(), sdp, false );



        if (check_zombie)
        {
            this.zombieState = ZOMBIE_STATE.ZOMBIED;
            this.SetZombieMode( true );
        }

        /////////////////////////////////////////////////////////////////////

        Info_Skill.Master_Skill regenSkill = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(this.regenSkillPID);

        // The attack is first set to the absolute regen value and then multiplied, and both values
        // are cleared once used. Example: 200 then a factor of 1.5 gives 300.
        if( charRegen_Attack > 0 )
        {
            this.Set_Status_Value( (int)STATUS_INDEX.ATTACK, this.charRegen_Attack );
            charRegen_Attack = 0;
        }
        if( charRegen_AttackPer > 0 )
        {
            var prevAtkPower = this.Get_Status_Value( (int)STATUS_INDEX.ATTACK );
            var resultPower = prevAtkPower * charRegen_AttackPer;
            this.Set_Status_Value( (int)STATUS_INDEX.ATTACK, resultPower );
            charRegen_AttackPer = 0;
        }

        if( charRegen_MagicAttackPer > 0 )
        {
            var prevAtkPower = this.Get_Status_Value( (int)STATUS_INDEX.MAGIC_ATTACK );
            var resultPower = prevAtkPower * charRegen_MagicAttackPer;
            this.Set_Status_Value( (int)STATUS_INDEX.MAGIC_ATTACK, resultPower );
            charRegen_MagicAttackPer = 0;
        }

        #region REGEN_HP_SET
        // regenHPPer is a whole percent: regenMaxHP 2000 with 30 gives 600. The stored
        // regenHPPercent is a fraction, for example 0.5 gives 1000, and is cleared after use.
        if( regenHPPer > 0 )
        {
            iRegen_HP = (int)( ( regenMaxHP ) * ( regenHPPer * 0.01f ) );
            this.SetHP( iRegen_HP );
        }
        else if( regenHPPercent > 0 )
        {
            iRegen_HP = (int)( regenMaxHP * regenHPPercent );
            this.SetHP( iRegen_HP );
            regenHPPercent = 0;
        }
        else
        {
            // 성수 스킬 처리
            if( this.iRegen_HP > 0 )
            {
                this.SetHP( iRegen_HP );
                this.iRegen_HP = 0;
            }

            if( skillInfo != null )
            {
                if( skillInfo.iRegen_HP > 0 )
                {
                    this.SetHP( skillInfo.iRegen_HP );
                }

                if( skillInfo.fRegen_HP_Percent > 0.0f )
                {
                    iRegen_HP = (int)( regenMaxHP * skillInfo.fRegen_HP_Percent );
                    this.SetHP( iRegen_HP );
                }

                if( skillInfo.fRegen_MoveSpeed > 0.0f )
                {
                    var prevMoveSpeed = this.Get_Status_Value( (int)STATUS_INDEX.MOVESPEED );
                    // Move speed is multiplied by the skill factor, for example 100 times 1.2
                    // gives 120.
                    var resultMoveSpeed = prevMoveSpeed * skillInfo.fRegen_MoveSpeed;
                    this.Set_Status_Value( (int)STATUS_INDEX.MOVESPEED, resultMoveSpeed );
                }
            }
        }

        #endregion

        // When a skill is passed, only its isReMaxHP flag counts and regenSkill is ignored; in
        // either case MaxHP becomes the current HP.
        if( skillInfo != null )
        {
            if( skillInfo.isReMaxHP == true )
                MaxHP = (int)this.GetHP();
        }
        else if( regenSkill != null && regenSkill.isReMaxHP == true )
        {
            MaxHP = (int)this.GetHP();
        }

        this.SetActive( true );

        // The object is activated before CharManager is notified of the resurrection.
        instCharManager.OnCharResurrection( this );

        Vector3 vecPos = cachingTR.position;

        // A resurrection at the death position keeps the current transform position and consumes
        // the flag.
        if( bDeadPos_Resurrection )
        {
            // 죽은 자리에 부활 하도록...
            bDeadPos_Resurrection = false;
        }
        else
        {
            Vector3 summoner_pos;

            // Otherwise the character is placed 100 units in front of its own side's summoner: +X
            // for players, -X for monsters. That summoner must exist.
            if( IsLoadTypePlayer() == true )
            {
                summoner_pos = (instCharManager.Get_Summoner_Char().cachingTR.position);
                // 캐릭터 x 좌표 +100
                summoner_pos.x += (100f);
            }
            else
            {
                summoner_pos = (instCharManager.Get_Monster_Summoner_Char().cachingTR.position);
                // 몬스터 x 좌표 -100
                summoner_pos.x -= (100);
            }

            vecPos = summoner_pos;
            cachingTR.position = vecPos;
        }

        // OnCharActive 꼭 호출!
        this.onCharActive();

        // The resurrection effect and the idle animation follow the activation callback.
        BaseEffect_SetActive( CharEffectLinker.E_BASE_EFFECT.Resurrection );

        Ani_PlayIdle();
	}

	/// <summary>
	/// Registers aura buffs and triggers from the slot skills, the battle cry (cards only) and the
	/// passive. It then creates the trigger object with the collected indices, applies stage buffs
	/// only to living characters, and can fire a Revival event.
	/// </summary>
	private void Add_TriggerInfo(bool bRevival = false )
    {
        Info_Card cardInfo = MonoSingleton<Info_Manager>.instance.Card;
        Info_Skill skillInfo = MonoSingleton<Info_Manager>.instance.Skill;
        CharManager charManager = MonoSingleton<CharManager>.instance;

        List<int> lstTriggerIndex = new List<int>();

        // SkillSlot 순위대로 검사한다.
		int maxSkillSlot = this.Info.UnitSkillSlot.Length;

        // Without player info, only the first MAIN_CHAR_SKILL_SLOT_COUNT slots are used, each at
        // level 1. With player info every slot is used, and its level and equipped state come from
        // SkillSlot by index.
        int BaseSlot_Length = this.Info.playerInfo == null ? Def.MAIN_CHAR_SKILL_SLOT_COUNT : 0;



        // Add  Skill Slot Info.
        for( int i = 0; i < maxSkillSlot; i++ )
        {
            int curSkillPID = this.Info.UnitSkillSlot[i];
            // Slots without a skill PID are skipped before any lookup.
            if( curSkillPID <= 0 ) continue;         // 스킬이 없다.


            int curSkillLevel = 1;

            if( this.Info.playerInfo != null )
            {
                PlayerSlotSkillInfo skillSlotInfo = this.Info.playerInfo.SkillSlot[i];
                curSkillLevel = skillSlotInfo.iSkillLevel;

                if( skillSlotInfo.iSkillPID <= 0 )     // 스킬슬롯에 스킬이 장착 되어있지 않다.
                {
                    continue;
                }
            }
            else if( i >= BaseSlot_Length ) { continue; }



            Info_Skill.eSKILL_BASE_TYPE curSkillType = skillInfo.GetSkill_BaseType(curSkillPID);
            if (curSkillType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)     // Aura 버프
            {
                charManager.Add_StageBuff(this, curSkillPID, curSkillLevel);
            }

            // 스킬로 등록된 트리거 정보 Add
            Check_TriggerSkill(curSkillPID, ref lstTriggerIndex);
        }


		if (this.Info.Skill_BattleCrySlot > 0 && this.CharObjectType == CharManager.CHAR_OBJECT_TYPE.CARD )
		{
            int curSkillPID = this.Info.Skill_BattleCrySlot;
            Check_TriggerSkill(curSkillPID, ref lstTriggerIndex);
        }


        // 패시브 정보
        Info_Skill.Master_Skill PassiveSkillInfo = this.Info.AbilitySkillMaster;
        if (PassiveSkillInfo != null)
        {
            if (PassiveSkillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_AURA_BUFF)     // Aura 버프
            {
                // The passive aura buff is always added at rank 1.
                charManager.Add_StageBuff(this, PassiveSkillInfo.iPID, 1);  // 패시브는 랭크 1이다.
            }

            // 스킬로 등록된 트리거 정보 Add
            Check_TriggerSkill(PassiveSkillInfo.iPID, ref lstTriggerIndex);
        }




        TriggerManager triggerManager = MonoSingleton<TriggerManager>.instance;
        triggerManager.Create_CharObject(this, lstTriggerIndex);

        // 계산된 버프 적용
        if (this.IsDead() == false)
          charManager.Apply_StageBuff( this );

        if (bRevival)
        {
            triggerManager.SetEvent( this , null , TriggerManager.CHAR_EVENT.Revival, 0 ,0);
        }
    }
    /// <summary>
    /// A trigger ID of 1 or more maps the trigger to this skill in dicTriggerInfo, where a later
    /// skill with the same trigger overwrites the earlier one, and registers it with
    /// TriggerManager. Only triggers for which Check_CreateDelete is true are added to the index
    /// list.
    /// </summary>
    private void Check_TriggerSkill( int iSkillIndex, ref List<int> lstTriggerIndex )
    {
        int iTriggerID = MonoSingleton<Info_Manager>.instance.Skill.GetSkill_TriggerID(iSkillIndex);
        if( iTriggerID >= 1 )
        {
            dicTriggerInfo[iTriggerID] = iSkillIndex;

            int iTriggerIndex = MonoSingleton<TriggerManager>.instance.Add_Trigger(this, iTriggerID);        // CheckAlways 나 이런건 CharManager 에서 보관함.
            if (MonoSingleton<Info_Manager>.instance.Trigger.Check_CreateDelete(iTriggerID) == true)
            {
                lstTriggerIndex.Add(iTriggerIndex);
            }
        }
    }

    public bool IsTriggerContains( int iTriggerID )
    {
        // Answers from dicTriggerInfo, which is filled only by Check_TriggerSkill.
        return dicTriggerInfo.ContainsKey( iTriggerID );
    }

    //////////////////////////////////////////////////////////
    /// <summary>
    /// 스킬 사용하는 Target 을 해당 스킬정보에 적합한지 판별한다
    /// </summary>
    /// <param name="charTarget"></param>
    /// <param name="skillData"></param>
    /// <returns></returns>
    public bool Check_SkillCondition(Char charTarget, Info_Skill.Master_Skill skillData)
    {
		// A missing skill never matches any target.
		if( skillData == null )
		{
			return false;
		}

		return Check_SkillCondition( charTarget, skillData.iTargetInfoTable_Index, skillData.TargetCharType );
	}

    public bool Check_SkillCondition( Char charTarget, int iTargetTableIndex, Info_Char.CharCardType cardType)
    {
        bool retValue = true;

        // A positive target table index takes precedence over the card type; with neither, for
        // example index 0 and a null card type, any target passes.
        if( iTargetTableIndex > 0 )
            retValue = Check_TargetMulti( charTarget, iTargetTableIndex );
        else if( cardType != null )
            retValue = cardType.CheckCondition( charTarget.Info.masterRef );

        return retValue;
    }

	public bool Check_TargetMulti( Char charTarget, int iTargetTableIndex )
	{
		Info_Skill.Master_SkillTarget skillTarget = MonoSingleton<Info_Manager>.instance.Skill.GetSkillTarget(iTargetTableIndex);
		// The target rule is looked up by table index and checked against the target's master
		// character data.
		return skillTarget.CheckCondition( charTarget.Info.masterRef );
	}
}
