/*
 * Drives one card in the in-game hand. SetData binds a PlayerCharInfo, works out the total summon
 * cost and slides the card in. Every tween end lands in onTweenMovingEnd, which either shows the
 * summon-ready state or, after a flight to the summon area, tries the summon. A click or
 * AutoSummonCard sends an unsummoned card toward the summoner's empty area, and if the summon
 * fails or the game has ended, the card tweens back to the slot the card list gives it. Once
 * summoned, clicks go to the skill part and buff calls apply only to the linked character, until
 * SetDead clears everything.
 */
using UnityEngine;
using System;
using System.Collections;

public class UI_InGameUI_Card : UI_InGameUI_CardBase
{
  /// <summary>
  /// Groups the card's visual objects and effects. Because it is a struct stored in the _uiCardObj
  /// field, calls through that field change the field itself, while a copy in a local would keep
  /// its own ready flag.
  /// </summary>
  [Serializable]
  struct SUI_Card_Object {
    [SerializeField]
    GameObject		rootObj;
    [SerializeField]
    SRCardObjectCreator		uiCard;

    [SerializeField]
    GameObject		rootEfx;
    [SerializeField]
    GameObject		Efx_CardOpen;
    [SerializeField]
    GameObject		Efx_CardOpenEnd;
    [SerializeField]
    GameObject		Efx_SummonReady;

    /// <summary>
    /// Mirrors whether Efx_SummonReady is active, and ReadySummon reads it so the ready event fires
    /// only on the change from not ready to ready.
    /// </summary>
    bool	_bReadySummon;
    public bool		isReadySummon { get { return _bReadySummon; } }


    public void Release()
    {
      rootObj = null;
      uiCard = null;

      rootEfx = null;
      Efx_SummonReady = null;
      Efx_CardOpenEnd = null;
      Efx_CardOpen = null;
    }

    public void	Visible_Effect( bool bVisible )
    {
      rootEfx.SetActive(bVisible);
    }

    /// <summary>
    /// Shows the card with both open effects on and always clears the ready state, so a newly bound
    /// card starts not ready.
    /// </summary>
    public void SetData( PlayerCharInfo myCard, int iSlotCost )
    {
      uiCard.SetUnitCardData(myCard, true, iSlotCost);

      rootObj.SetActive(true);

      Efx_CardOpen.SetActive(true);
      Efx_CardOpenEnd.SetActive(true);
      SetSummonReady(false);
    }

    public void SetSummonReady( bool bReady )
    {
      _bReadySummon = bReady;
      Efx_SummonReady.SetActive(_bReadySummon);
    }

    public void SetAllEffectHide()
    {
      Efx_CardOpen.SetActive(false);
      Efx_CardOpenEnd.SetActive(false);
      Efx_SummonReady.SetActive(false);
    }

    public void SetHide()
    {
      rootObj.SetActive(false);
    }

    public void	OnSummonerDead()
    {
      uiCard.SetActiveColored(false);
    }
  }

  [SerializeField]
  SUI_Card_Object		_uiCardObj;
  [SerializeField]
  UI_InGameUI_CardSkill	_uiCardSkill;
  
  
  /// <summary>
  /// Set by LinkToChar once the character exists; the Buff_ methods compare against it by
  /// reference.
  /// </summary>
  Char                      _LinkedChar = null;
  PlayerCharInfo            _linkedCharInfoRef = null;
  Info_Skill.Master_Skill   _masterBattleCrySkillRef = null;

  /// <summary>
  /// Zero when no card info is bound, as after SetDead.
  /// </summary>
  public long nCard_UID { get { return ( _linkedCharInfoRef == null ) ? 0 : _linkedCharInfoRef.nCard_UID; } }

  /// <summary>
  /// True only while the card is flying to the summon area. It blocks further moves and tells
  /// onTweenMovingEnd to attempt the summon instead of the ready check.
  /// </summary>
  bool		_bCardMoveAndDoSummon = false;
  bool		_bUseMagigSquare = false;

  bool		_isAutoSummonCoroutineRunning = false;
  public bool	isAutoSummonDoing { get { return _isAutoSummonCoroutineRunning; } }

  public bool	isSummonCompleted { get; private set; }
  public bool	isSummonedNotYet { get { return ( !isAutoSummonDoing && !isSummonCompleted ); } }

    

  public override void Init( bool bEnableClick )
  {
    base.Init( bEnableClick );
    _uiCardObj.SetAllEffectHide();
  }
  protected override void OnDestroy()
  {
    _uiCardSkill = null;
    _uiCardObj.Release();

    _LinkedChar = null;
    _linkedCharInfoRef = null;
    _masterBattleCrySkillRef = null;

    base.OnDestroy();
  }


  /// <summary>
  /// Cost and battle-cry data must be set before AppearCard, because the tween end that follows
  /// reads _iNeedCost to decide readiness. For example, iCost 3 with a slot cost of 1 gives
  /// _iNeedCost 4. With no battle-cry skill, the target falls back to ONESELF for the magic-square
  /// check.
  /// </summary>
  public void	SetData(PlayerCharInfo myCard, int iAppearPosX, float fAppearDelayShowTime = 0.53f)
  {
    SetActive(true);

    _linkedCharInfoRef  = myCard;
    _masterBattleCrySkillRef = _linkedCharInfoRef.charMasterRef.masterBattleCrySkill;

    Info_Skill.eBATTLE_CRY_TARGET eBcType = _masterBattleCrySkillRef == null ? Info_Skill.eBATTLE_CRY_TARGET.ONESELF : Info_Skill.ConvSkillTargetToBattleCryTarget(_masterBattleCrySkillRef.eTagetType);
    _bUseMagigSquare = Info_Skill.Check_Use_MagicSquare(eBcType);

    _iSlotCost = Info_Manager.instance.InGame.GetMyDeckSlotCardCost(myCard.nUID);
    _iNeedCost = (int) myCard.iCost + _iSlotCost;
    isSummonCompleted = false;

    _bCardMoveAndDoSummon	= false;
    _isAutoSummonCoroutineRunning = false;

    _uiCardObj.SetData( myCard, _iSlotCost );

    _uiCardSkill.SetData(myCard, isSummonCompleted);

    AppearCard(iAppearPosX);
    // Passing true leaves the summoner's spawn state untouched, since the card is only appearing.
    PrepareSummon(true);
  }

  public void	LinkToChar(Char targetChar)
  {
    _LinkedChar = targetChar;
    SetActive(true);
    _uiCardSkill.LinkToChar( targetChar, false );
  }

  public bool	CheckLinkedCharInfo( PlayerCharInfo pci )
  {
    return ( _linkedCharInfoRef == pci );
  }

  void	MoveAnimationToCardPos()
  {
    // The card list supplies the slot X for this card's info, used after a summon flight that did
    // not summon.
    int iPosX = _uiCardList.CalcMoveCard( _linkedCharInfoRef );
    MoveAnimationToCardPos(iPosX);
  }

  public void MoveAnimationToCardPos( int posX, float speed = 0.1f )
  {
    // Ignored during a summon flight, so that flight's tween end still runs the summon.
    if (_bCardMoveAndDoSummon)
      return;

    _bCardMoveAndDoSummon = false;

    MoveAnimation(new Vector3(posX,0,0), speed);
  }


  Vector3	_vecCardMoveTargetPos = new Vector3();
  void	MoveAnimationToSummonPos()
  {
    if ( _bCardMoveAndDoSummon )
      return;

    UI_InGameUI_Manager.instance.CloseSkillTooltips();

    // Raised here and lowered in onTweenMovingEnd; while any card is in flight, the card list's
    // IsMoveSummonCard makes OnClick ignore clicks.
    _uiCardList.IncMoveSummonCardCount();
    // The summoner's empty area is shifted by the map's start X and fixed offsets. An area at x
    // 1000 with the map starting at 200 gives 1000 - 200 - 640 = 160, and y 0 becomes 260. The
    // stored value is also where the fade-out shows after a summon.
    _vecCardMoveTargetPos = CharManager.instance.Check_Summoner_EmptyArea(true);
    _vecCardMoveTargetPos.x -= StageManager.instance.Get_CurrMapStartPosX();
    _vecCardMoveTargetPos.x -= 640;
    _vecCardMoveTargetPos.y += 260;

    // Set only after the target is ready, so this tween's end is treated as a summon.
    _bCardMoveAndDoSummon = true;

    MoveAnimation(_vecCardMoveTargetPos, MOVESPEED);
  }

  void	MoveAnimation( Vector3 targetPos, float speed )
  {
    GuideClose();
    TweenMoveStart( targetPos, speed );
  }

  /// <summary>
  /// Runs when the position tween finishes; the base call clears bCardMove before the ready check
  /// below reads it.
  /// </summary>
  protected override void	onTweenMovingEnd()
  {
    base.onTweenMovingEnd();

    bool bGameEnd = StageManager.instance.isGameEnd;

    // The flag and counter are cleared before summoning. doSummonCardToChar returns true when no
    // summon happened, and the card then returns to its slot, as it also does once the game has
    // ended.
    if ( _bCardMoveAndDoSummon )
    {
      _bCardMoveAndDoSummon = false;
      _uiCardList.DecMoveSummonCardCount();

      bool bCardMoveToCard = bGameEnd || doSummonCardToChar();
      if ( bCardMoveToCard )
        MoveAnimationToCardPos();
    }
    else
    {
      // After a plain move, a card still in hand re-checks cost and movement to switch between
      // ready and not ready.
      if ( ( isSummonCompleted || bGameEnd ) == false )
      {
        if ( IsMySummonerEnableSummonThisCard() )
          ReadySummon();
        else
          PrepareSummon();
      }
    }
  }

  /// <summary>
  /// Turns the ready effect off. Unless the card is appearing or still tweening, it also resets the
  /// summoner's spawn-ready state and spawn motion.
  /// </summary>
  public void PrepareSummon( bool bAppearCard = false )
  {
    Set_SummonReady_Effect(false);

    if ( bAppearCard == false && bCardMove == false )
    {
      Char		ch = CharManager.instance.Get_Summoner_Char();
      if ( ch != null )
        ch.Set_CardSpawnReady( false, false );

      if (ch != null)
        ch.Set_CardSpawnMotion(false);
    }
  }

  /// <summary>
  /// Returns true only on the change to ready, raising SUMMON_SELECTION with the card's GameObject;
  /// a card already ready or summoned gets false.
  /// </summary>
  public bool		ReadySummon()
  {
    if ( isSummonCompleted )
      return false;

    if ( _uiCardObj.isReadySummon == false )
    {
      Set_SummonReady_Effect(true);
      EventSysManager.instance.inGameEvent.OnEvent(EvInGame.SUMMON_SELECTION, cachingGO);
      return true;
    }
    return false;
  }

  public void		AutoSummonCard()
  {
    if (isSummonCompleted || _isAutoSummonCoroutineRunning)
      return;

    if( IsMySummonerEnableSummonThisCard() )
      StartCoroutine(co_AutoSummon());
  }

  /// <summary>
  /// The flag covers the whole coroutine, so isSummonedNotYet is false and a second AutoSummonCard
  /// call returns early. After readying the battle cry it waits MOVESPEED seconds. Arena mode then
  /// summons at once with no flight; otherwise the card flies and summons at the tween end.
  /// </summary>
  IEnumerator	co_AutoSummon()
  {
    _isAutoSummonCoroutineRunning = true;

    UI_InGameUI_Manager.instance.ReadyBattleCry( _linkedCharInfoRef, _masterBattleCrySkillRef, _iNeedCost );

    yield return new WaitForSeconds(MOVESPEED);

    bool bArenaMode = Info_Manager.instance.Map.Check_ArenaMode(true);
    if ( bArenaMode )
    {
      if ( Summon_CardPlayer(true) )  {}
    }
    else
      MoveAnimationToSummonPos();

    _isAutoSummonCoroutineRunning = false;
  }



  /// <summary>
  /// Returns true when the card must go back to hand: already summoned, skill button mode on, or
  /// the summon failed. Each of these also hides the magic square and the battle-cry self effects.
  /// On success the card list fades out at the flight target and false is returned.
  /// </summary>
  bool		doSummonCardToChar()
  {
    bool		bNeedUpdateRestSummonCardStars = false;
    if (isSummonCompleted)
      bNeedUpdateRestSummonCardStars = true;
    else if (SkillManager.instance.bBtnSkill)
      bNeedUpdateRestSummonCardStars = true;
    else if (Summon_CardPlayer(false))
      _uiCardList.Show_CardFadeOutEffect(ref _vecCardMoveTargetPos);
    else
    {
      bNeedUpdateRestSummonCardStars = true;
    }

    if ( bNeedUpdateRestSummonCardStars )
    {
      BattleCryEfxMgr.instance.Hide_MagicSquare();
      BattleCryEfxMgr.instance.SetActiveEfxSelf( false );
      HudMgr.SetActiveBattleCryOneselfState( false );
    }

    return bNeedUpdateRestSummonCardStars;
  }

  /// <summary>
  /// The card list's cost step must pass before CharManager summons, and arena mode passes no
  /// battle-cry skill. Only when both succeed is the card marked summoned and hidden while its
  /// skill part takes over.
  /// </summary>
  bool		Summon_CardPlayer( bool bArenaMode )
  {
    if ( _uiCardList.Summon_CardPlayer( _linkedCharInfoRef, _iNeedCost ) == false )
    {
      return false;
    }
  
    if (CharManager.instance.Summon_CardPlayer(this, _linkedCharInfoRef, bArenaMode ? null : _masterBattleCrySkillRef) == null)
      return false;

    isSummonCompleted = true;
    _uiCardObj.SetHide();

    _uiCardSkill.OnSummon_CardPlayer();
    BattleCryEfxMgr.instance.OnCompleteBattleCryEfx( this );

    return true;
  }

  /// <summary>
  /// In arena mode the moving flag is cleared first, so a tweening card can still summon there.
  /// Otherwise it needs a stopped card and a summoner that can pay _iNeedCost.
  /// </summary>
  public bool		IsMySummonerEnableSummonThisCard()
  {
    bool bArenaMode = Info_Manager.instance.Map.Check_ArenaMode(true);
    if (bArenaMode)
    {
      bCardMove = false;
    }

    bool bEnoughSummonCost = CharManager.instance.MySummoner_IsSummonerEnableSummon(_iNeedCost);

    return ( bCardMove == false && bEnoughSummonCost );
  }

  public void CheckUseSkillState_Char()
  {
    if(_uiCardSkill != null)
      _uiCardSkill.CheckUseSkillState_Char();
  }

  public void CheckCharSkillState()
  {
    if( _uiCardSkill != null )
      _uiCardSkill.CheckCharSkillState();
  }

  public void	SetHPBar(float ratioHP)
  {
    if( _uiCardSkill != null )
      _uiCardSkill.SetHPBar(ratioHP);
  }

  public void	Visible_Effect( bool bVisible )
  {
    _uiCardObj.Visible_Effect(bVisible);

    if( _uiCardSkill != null )
      _uiCardSkill.Visible_Effect(bVisible);
  }

  /// <summary>
  /// The summon guide opens only when turning ready on; turning it off leaves the guide to
  /// GuideClose.
  /// </summary>
  void		Set_SummonReady_Effect( bool bActive )
  {
    _uiCardObj.SetSummonReady(bActive);

    if( bActive )
    {
      GuideOpen_Summon();
    }
  }

  /// <summary>
  /// Clicks are ignored outside battle play and while any card is flying to summon. An unsummoned
  /// card flies if it can summon; otherwise it shows a cost message when _iNeedCost exceeds the
  /// summoner's current cost, and a general refusal if not. A summoned card forwards the click to
  /// its skill.
  /// </summary>
  void		OnClick()
  {
    if ( StageManager.instance.isBattlePlay == false )
      return;

    if (_uiCardList.IsMoveSummonCard())
      return;

    if ( isSummonCompleted == false)
    {
      if (SkillManager.instance.bBtnSkill)
      {
        return;
      }

      if ( IsMySummonerEnableSummonThisCard() )
      {
        MoveAnimationToSummonPos();
      }
      else {
        if ((int) _iNeedCost > CharManager.instance.MySummoner_Get_SummonCost())
          _uiCardList.DontMsg_NotEnoughCost(cachingTR.localPosition.x);
        else
          _uiCardList.DontMsg_CannotSummon(cachingTR.localPosition.x);
      }
    }
    else
    {
      _uiCardSkill.OnClickSkill();
    }
  }
  
  public bool	Check_Use_MagicSquare()
  {
    return _bUseMagigSquare;
  }

  public void	DoSkillPauseAnimation( Char charPause )
  {
    if( _uiCardSkill != null )
      _uiCardSkill.DoSkillPauseAnimationIfTargetChar( charPause );
  }

  public void OnSkillComplete()
  {
    if ( _uiCardSkill != null )
      _uiCardSkill.SetUseSkillFlag(false);
  }

  /// <summary>
  /// Each Buff_ call returns false and changes nothing unless ch is this card's linked character.
  /// </summary>
  public bool	Buff_Add( bool bBuff, Char ch, Info_Skill.Master_Skill skillData )
  {
    if( _LinkedChar != ch )
      return false;

    if( _uiCardSkill != null )
      _uiCardSkill.Buff_Add( bBuff, skillData );

    return true;
  }

  public bool	Buff_StartBlink( bool bBuff, Char ch, int iSkillPID )
  {
    if ( _LinkedChar != ch )
      return false;

    if ( _uiCardSkill != null )
      _uiCardSkill.Buff_StartBlink( bBuff, iSkillPID );

    return true;
  }

  public bool	Buff_Del( bool bBuff, Char ch, int iSkillPID )
  {
    if( _LinkedChar != ch )
      return false;

    if( _uiCardSkill != null )
      _uiCardSkill.Buff_Del( bBuff, iSkillPID );

    return true;
  }

  /// <summary>
  /// The skill part hears of the death before the links are cleared. All summon state then resets
  /// and the card is deactivated, so SetData must run before reuse.
  /// </summary>
  public void	SetDead(bool bSummoner)
  {
    Set_SummonReady_Effect( false );

    _uiCardSkill.OnCharDead( bSummoner, null );

    _LinkedChar = null;
    _linkedCharInfoRef = null;
    _masterBattleCrySkillRef = null;
    bCardMove = false;
    _bCardMoveAndDoSummon = false;

    isSummonCompleted = false;

    SetActive(false);
  }

  /// <summary>
  /// The base disables clicks; a card still in hand also loses its effects and its colored state.
  /// </summary>
  public override void	OnSummonerDead()
  {
    base.OnSummonerDead();

    if ( isSummonCompleted )
      return;

    _uiCardObj.SetAllEffectHide();
    _uiCardObj.OnSummonerDead();
  }

  void	GuideOpen_Summon()
  {
    if ( bCardMove == false )
      _uiCardList.GuideOpen_Summon(cachingTR);
  }

  public void		GuideClose()
  {
    _uiCardList.GuideClose(cachingTR);
  }

  /// <summary>
  /// Disabling both components stops their Unity update callbacks.
  /// </summary>
  public void OnGameEnd()
  {
    enabled = false;

    if(_uiCardSkill != null )
      _uiCardSkill.enabled = false;
  }
}
