/*
 * Builds and runs the battle HUD for one stage. The static OnLoadStageObject loads the HUD prefab
 * first. It loads the raid-boss and in-rush prefabs only when the map and guild journey data call
 * for them. Awake then instantiates the HUD and wires each sub-widget; the static prefab fields
 * are the state passed between those two steps, and OnDestroy clears them. Most public methods
 * forward to the summoner, raid-boss or enemy buff widget and do nothing when that widget is
 * absent, while showing and hiding the main UI fades one panel's alpha in a coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// 인게임 UI 매니져
/// </summary>
public class UI_InGameUI_Manager :  MonoSingleton<UI_InGameUI_Manager>
{
	/// <summary>
	/// Alpha change per unit of TimeUtil.deltaTime, so a full fade from 0 to 1 takes about one
	/// second as TimeUtil measures it.
	/// </summary>
	const float					c_PanelAlphaSpeed = 1.0f;
	/// <summary>
	/// One fade step: it moves alpha in place and returns false once the target is reached, which
	/// ends the loop in co_UpdateAlphaPanel.
	/// </summary>
	private delegate bool		FuncUpdatePanelAlpha(ref float alpha);

	[SerializeField] GameObject	_goInGamePanelParent;
	[SerializeField] GameObject	_goPausePanelParent;

	/// <summary>
	/// Set by OnLoadStageObject and read by Awake, which instantiates it unconditionally, so the
	/// load must run before this component awakes.
	/// </summary>
	static GameObject			s_Panel_InGameDataPrefab = null;

	/// <summary>
	/// Stays null unless the map uses raid-boss UI mode; Awake's null check on it chooses between
	/// the raid-boss layout and the normal layout.
	/// </summary>
	static GameObject			s_RaidBossPrefab = null;
	/// <summary>
	/// Loaded only inside the raid-boss branch, so the in-rush widget can exist only when the
	/// raid-boss UI is also in use.
	/// </summary>
	static GameObject			s_InRushEventPrefab = null;

	/// <summary>
	/// UIPanel on the AlphaPanel child; everything under it fades together when the main UI is
	/// shown or hidden.
	/// </summary>
	UIPanel						_uiAlphaPanel;
	UI_InGameUI_SysMenu			_uiSysMenu;
	UI_InGameUI_LimitTime		_uiLimitTime;
	UI_InGameUI_DropItemManager	_uiDropItemMgr;
	UI_InGameUI_Raid_Boss		_uiRaidBoss;
	UI_InGameUI_BuffList		_uiEnemyBuffList;
	UI_InGameUI_Summoner		_uiSummoner;
	UI_InGameUI_UseSpellCard	_uiUseSpellCard;
	UI_InGameUI_SkillTooltipMgr	_uiSkillTooltipMgr;

	public GameObject			_efxGameStartPref;

	UI_InGameUI_InRushEvent		_uiGuildDungeonInRushEvent;

	GameObject					_efxZeusEfx;

	bool						_isVisibleMainUI			= true;

	/// <summary>
	/// Kept so a new fade can stop the one still running; otherwise both would write the panel
	/// alpha every frame.
	/// </summary>
	Coroutine					_coUpdateAlphaPanel			= null;

	//----------------------------------------------------------------------------------
	// 스테이지 시작시 불러오는 오브젝트 정보 설정
	//----------------------------------------------------------------------------------
	public static void			OnLoadStageObject()
	{
		s_Panel_InGameDataPrefab = SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/Panel/Panel_InGameData", true) as GameObject;

		//레이드 보스 UI 모드
		s_RaidBossPrefab = null;
		// Both are reset on every stage load, so a stage without raid mode never reuses prefabs
		// loaded for an earlier stage.
		s_InRushEventPrefab = null;
		if(MonoSingleton<Info_Manager>.instance.Map.Check_UseRaidBossInGameUIMode())
		{
			s_RaidBossPrefab = SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/Raid_Boss", true) as GameObject;
			if(MonoSingleton<Info_Manager>.instance.GuildJourney.IsExistInRushMonster())
				s_InRushEventPrefab = SR_Global.Resource_Load_Prefab("Prefab/UI/InGame/InRushEvent", true) as GameObject;
		}

		// The sys menu and TimeUtil static loaders run here too, so one call prepares everything
		// the next Awake relies on.
		UI_InGameUI_SysMenu.OnLoadStageObject();
		TimeUtil.OnLoadInGameStageObject();
	}

	///<summary>전투UI 온오프 여부</summary>
	public bool		isVisibleMainUI		{ get{ return _isVisibleMainUI; } }
	///<summary>타임스케일이 0되거나하는 정보창의 온오프 여부</summary>
	public bool		isPausedPanelVisible{ get{ return (null == _uiSysMenu) ? false : _uiSysMenu.isPausedPanelVisible; } }

	//----------------------------------------------------------------------------------
	// 초기화
	//----------------------------------------------------------------------------------
	protected override void Awake()
	{
		base.Awake();

		// The lookups below depend on the prefab hierarchy (AlphaPanel/Top, AlphaPanel/Bottom,
		// Efx, Tips, UseSpellCard, Notice_CS); a missing path yields null, and the following
		// GetComponent or FindChild call then throws.
		GameObject oAlphaPanel		= NGUITools.AddChild(_goInGamePanelParent, s_Panel_InGameDataPrefab);
		Transform trAlphaPanel		= oAlphaPanel.transform;

		Transform trAlpha			= trAlphaPanel.  FindChild("AlphaPanel");
		GameObject goAlpha			= trAlpha.gameObject;

		Transform trTop				= trAlpha.FindChild("Top");
		Transform trBottom			= trAlpha.FindChild("Bottom");

		Transform trSysMenu			= trTop.FindChild("System_Menu");
		Transform trStageInfo		= trTop.FindChild("StageInfo");
		Transform trLimitTIme		= trTop.FindChild("LimitTime");
		Transform trEnemyBuff		= trTop.FindChild("EnemyBuffList");
		Transform trDropItem		= trTop.FindChild("DropItem");
		
		Transform trSummoner		= trBottom.FindChild("Summoner");
		Transform trCardList		= trBottom.FindChild("CardList");

		Transform trEfx				= trAlphaPanel.FindChild("Efx");

		_uiAlphaPanel			= goAlpha.GetComponent<UIPanel>();

		_uiSkillTooltipMgr		= trAlphaPanel.FindChild("Tips/SkillToolTips").GetComponent<UI_InGameUI_SkillTooltipMgr>();
		_uiSkillTooltipMgr.InitObject();

		//Sub UI Init
		Transform trNotice_CS	= trAlphaPanel.FindChild("Notice_CS");

		// Reparenting moves Notice_CS out of the instantiated HUD and out from under this object,
		// so fading or deactivating this manager does not affect it.
		trNotice_CS.parent		= cachingTR.parent;

		Info_Manager infoMgr	= MonoSingleton<Info_Manager>.instance;
		bool isMatchMode		= infoMgr.Map.Check_MatchMode();

		_uiSysMenu				= trSysMenu.GetComponent<UI_InGameUI_SysMenu>();
		_uiSysMenu.Init(_goPausePanelParent);

		_uiLimitTime			= trLimitTIme.GetComponent<UI_InGameUI_LimitTime>();
		// In the raid layout the boss widget is added under AlphaPanel so it fades with the HUD
		// and takes over the limit-time label. The enemy buff list is hidden and nulled, so the
		// Buff_* methods send enemy buffs to the boss widget instead.
		if(s_RaidBossPrefab != null)
		{
			GameObject oRaidBoss= NGUITools.AddChild(goAlpha, s_RaidBossPrefab);
			_uiRaidBoss			= oRaidBoss.GetComponent<UI_InGameUI_Raid_Boss>();
			_uiRaidBoss.Init();
			_uiLimitTime.ReplaceLimitTimeLabel(_uiRaidBoss.GetLimitTimeLabel());

			trEnemyBuff.gameObject.SetActive(false);
			_uiEnemyBuffList	= null;
		}
		else
		{
			_uiLimitTime.InitPos(isMatchMode);
			_uiEnemyBuffList	= trEnemyBuff.GetComponent<UI_InGameUI_BuffList>();
			_uiEnemyBuffList.Init();
		}
		
		// Runs after the label replacement, so in raid mode StageManager drives the boss widget's
		// time label.
		MonoSingleton<StageManager>.instance.LimitTime_Init(_uiLimitTime);

		UICommon.SetInGameStageNameLabel(trStageInfo);

		_uiDropItemMgr			= trDropItem.GetComponent<UI_InGameUI_DropItemManager>();
		_uiDropItemMgr.Init();

		_uiSummoner				= trSummoner.GetComponent<UI_InGameUI_Summoner>();
		_uiSummoner.Init();

		_uiUseSpellCard			= trAlphaPanel.FindChild("UseSpellCard").GetComponent<UI_InGameUI_UseSpellCard>();
		_uiUseSpellCard.InitObject();

		_efxGameStartPref		= trEfx.FindChild("efxUI_gamestart_rush").gameObject;
		_efxGameStartPref.SetActive(false);

		// 인 러쉬
		if(s_InRushEventPrefab != null)
		{
			// The in-rush widget is a child of this manager rather than AlphaPanel, so the panel
			// alpha does not fade it; SetVisible toggles its effects directly instead.
			GameObject oInRushEvent		= NGUITools.AddChild(cachingGO, s_InRushEventPrefab);
			_uiGuildDungeonInRushEvent	= oInRushEvent.GetComponent<UI_InGameUI_InRushEvent>();
			_uiGuildDungeonInRushEvent.InitObject();
		}
		_efxZeusEfx				= trEfx.FindChild("ZeusEfx/efx_ui_comb_123Zeus").gameObject;

		//Stage Ret
		GameObject	goStageInfo	= trStageInfo.gameObject;
		// A tutorial hides the stage info, timer and drop items. Match mode or raid mode hides
		// only the stage info, and _uiRaidBoss is non-null here exactly when the raid prefab was
		// loaded.
		if(Info_NavigationData.IsTutorialStage)
		{
			goStageInfo.SetActive(false);
			_uiLimitTime.SetActive(false);
			_uiDropItemMgr.SetActive(false);
		}
		else if(isMatchMode || _uiRaidBoss != null)
		{
			goStageInfo.SetActive(false);
		}

		_isVisibleMainUI		= true;

		MonoSingleton<BattleCryEfxMgr>.instance.SetPlayBattleCry(false);

		HudMgr.Preload(	cachingGO, 
						5, 
						1, 
						2, 
						1
		);

	}

	//----------------------------------------------------------------------------------
	// 파괴
	//----------------------------------------------------------------------------------
	protected override void OnDestroy()
	{
		// These are cleared on destroy, so OnLoadStageObject must run again before the next
		// manager awakes.
		s_Panel_InGameDataPrefab	= null;
		s_RaidBossPrefab			= null;
		s_InRushEventPrefab			= null;

		_uiAlphaPanel				= null;
		_uiSysMenu					= null;
		_uiLimitTime				= null;
		_uiDropItemMgr				= null;
		_uiRaidBoss					= null;
		_uiSummoner					= null;
		_uiUseSpellCard				= null;
		_uiSkillTooltipMgr			= null;

		_efxGameStartPref			= null;
		_uiGuildDungeonInRushEvent	= null;

		_efxZeusEfx					= null;

		base.OnDestroy();
	}

	public void SummonTraining_ShowGuideSummon(bool bShow)
	{
		if(_uiSummoner != null)
			_uiSummoner.SummonTraining_ShowGuideSummon(bShow);

	}

	/// <summary>
	/// Summoner calls that take _isVisibleMainUI let new or refreshed cards match the current
	/// visibility of the main UI.
	/// </summary>
	public void Add_ResetCardDeck(long uid)
	{
		if(_uiSummoner != null)
			_uiSummoner.Add_ResetCardDeck(uid, _isVisibleMainUI);
	}
		
	public void OnSummonCardDone()
	{
		if(_uiSummoner != null)
			_uiSummoner.OnSummonCardDone();
	}

	public void SetSummonCost()
	{
		if(_uiSummoner != null)
			_uiSummoner.SetSummonCost(_isVisibleMainUI);
	}

	//----------------------------------------------------------------------------------
	// UI On/Off
	//----------------------------------------------------------------------------------
	public  void				SetVisible(bool bVisible)
	{
		// After the game ends, requests to show the UI are ignored, but hiding still goes through.
		if(	MonoSingleton<StageManager>.instance.isGameEnd
		&&	bVisible	)
			return;

		// A repeat request for the current state returns early, so a fade already in progress is
		// not restarted.
		if(_isVisibleMainUI == bVisible)
			return;

		_isVisibleMainUI		= bVisible;
		
		if(_uiSysMenu != null && !bVisible)
		{
			_uiSysMenu.HideGuildBuffTooltip();
		}

		if(_uiSummoner != null)
			_uiSummoner.SetVisibleEffect(bVisible);

		if(_uiGuildDungeonInRushEvent != null)
			_uiGuildDungeonInRushEvent.SetVisibleEffect(bVisible);

		if(!_uiAlphaPanel.cachedGameObject.activeSelf)
			_uiAlphaPanel.SetActive(true);

		// Coroutines run only on an active object, so when the manager is inactive the alpha jumps
		// straight to 0 or 1.
		if(activeInHierarchy)
		{
			if(_coUpdateAlphaPanel != null)
				StopCoroutine(_coUpdateAlphaPanel);
			_coUpdateAlphaPanel = StartCoroutine(co_UpdateAlphaPanel());
		}
		else
			adjustPanelAlpha();
	}

	void						adjustPanelAlpha()
	{
		if(_uiAlphaPanel != null)
			_uiAlphaPanel.alpha = ((_isVisibleMainUI) ? 1.0f : 0.0f);
	}

	bool						updateFadeIn(ref float alpha)
	{
		bool bResult = true;
		// Example: alpha 0.98 with deltaTime 0.05 gives 1.03, which is clamped to 1.0, and the
		// method returns false to stop the fade.
		alpha							+= c_PanelAlphaSpeed * TimeUtil.deltaTime;

		if(alpha >= 1.0f)
		{
			alpha						= 1.0f;
			bResult						= false;
		}

		return bResult;
	}

	bool						updateFadeOut(ref float alpha)
	{
		bool bResult = true;
		// Mirror of updateFadeIn: at 60 frames per second, about 1/60 is removed each frame, so a
		// hide from alpha 1 takes about 60 frames.
		alpha							-= c_PanelAlphaSpeed * TimeUtil.deltaTime;

		if(alpha <= 0.0f)
		{
			alpha						= 0.0f;
			bResult						= false;
		}

		return bResult;
	}

	/// <summary>
	/// The fade direction is fixed from _isVisibleMainUI when the coroutine starts, and the fade
	/// begins at the panel's current alpha. So a hide stopped at 0.4 and followed by a show fades
	/// from 0.4 up to 1 in about 0.6 seconds.
	/// </summary>
	IEnumerator					co_UpdateAlphaPanel()
	{
		FuncUpdatePanelAlpha func = null;
		if(_isVisibleMainUI)
			func = updateFadeIn;
		else
			func = updateFadeOut;

		float alpha = _uiAlphaPanel.alpha;
		bool bLoop = true;
		while(bLoop)
		{
			// The yield comes before each step, so the first alpha change appears on the next
			// frame.
			yield return null;
			bLoop = func(ref alpha);
			_uiAlphaPanel.alpha		= alpha;
		}

		// Once a fade finishes after the game has ended, the manager deactivates itself through
		// its own SetActive(false).
		if(MonoSingleton<StageManager>.instance.isGameEnd)
		{
			SetActive(false);
		}
	}

	public bool					IsMoveSummonCard()
	{
		return (_uiSummoner == null) ? false : _uiSummoner.IsMoveSummonCard();
	}

	/// <summary>
	/// On give-up, every coroutine on this component stops at once, including fades and the start
	/// and Zeus effect waits, and the panel is deactivated. On a normal end the UI fades out
	/// through SetVisible(false).
	/// </summary>
	public void					OnGameEnd(bool bGiveUp)
	{
		if(_uiSysMenu != null)
			_uiSysMenu.OnGameEnd();

		if(_uiSummoner != null)
			_uiSummoner.OnGameEnd();

		_efxZeusEfx.SetActive(false);

		Hide_CardSpellUI();

		CloseSkillTooltips();

		if(bGiveUp)
		{
			//알파 페이드 정지, UI 전부 숨김
			StopAllCoroutines();
			if(_efxGameStartPref != null)
				_efxGameStartPref.SetActive(false);
			if(_uiGuildDungeonInRushEvent != null)
				_uiGuildDungeonInRushEvent.SetActive(false);
			if(_uiAlphaPanel != null)
				_uiAlphaPanel.SetActive(false);
		}
		else
			SetVisible(false);
	}

	public void					SaveInGamePlayOption()
	{
		if(_uiSysMenu != null)
			_uiSysMenu.SaveInGamePlayOption();
	}

	/// <summary>
	/// One-line forwarders to the summoner widget; each does nothing when that widget is absent.
	/// </summary>
	public void					CheckSummonState(bool bSpwanReadyCheck = false) { if(_uiSummoner != null) _uiSummoner.CheckSummonState(bSpwanReadyCheck); }
	public void					CheckCharSkillState(Char ch) { if(_uiSummoner != null) _uiSummoner.CheckCharSkillState(ch); }
	public void					RefreshHPBar(Char ch, float ratioHP) { if(_uiSummoner != null) _uiSummoner.RefreshHPBar(ch, ratioHP); }
	public void					CheckAllState() { if(_uiSummoner != null) _uiSummoner.CheckAllState(); }
	public void					CheckCharState(Char ch, Char charAttackInfo) { if(_uiSummoner != null) _uiSummoner.CheckCharState(ch, charAttackInfo); }
	public void					CheckCharState(Char ch) { if(_uiSummoner != null) _uiSummoner.CheckCharState(ch); }
	public void					DoSkillPauseAnimation(Char charPause) { if(_uiSummoner != null) _uiSummoner.DoSkillPauseAnimation(charPause); }
	public void					OnSkillComplete() { if(_uiSummoner != null) _uiSummoner.OnSkillComplete(); }
	public void					Check_Summoner_SkillState() { if(_uiSummoner != null) _uiSummoner.CheckUseSkillState_Char(); }

	/// <summary>
	/// Player-tagged characters go to the summoner widget. Other characters go to the raid-boss
	/// widget if it exists, otherwise to the enemy buff list, which Awake nulls in raid mode.
	/// Buff_StartBlink and Buff_Del use the same routing.
	/// </summary>
	public void					Buff_Add(bool bBuff, Char ch, Info_Skill.Master_Skill skillData)
	{
		if(ch.IsPlayerTag())
		{
			if(_uiSummoner != null)
				_uiSummoner.Buff_Add(bBuff, ch, skillData); //myteam
		}
		else 
		{
			if(_uiRaidBoss != null)
				_uiRaidBoss.AddBuff(bBuff, skillData);
			else if(_uiEnemyBuffList != null)
				_uiEnemyBuffList.AddBuff(bBuff, skillData);
		}
	}

	public void					Buff_StartBlink(bool bBuff, Char ch, int iSkillPID)
	{
		if(ch.IsPlayerTag())
		{
			if(_uiSummoner != null)
				_uiSummoner.Buff_StartBlink(bBuff, ch, iSkillPID); //myteam
		}
		else 
		{
			if(_uiRaidBoss != null)
				_uiRaidBoss.StartBlink(bBuff, iSkillPID);
			else if(_uiEnemyBuffList != null)
				_uiEnemyBuffList.StartBlink(bBuff, iSkillPID);
		}
	}
	
	public void					Buff_Del(bool bBuff, Char ch, int iSkillPID)
	{
		if(ch.IsPlayerTag())
		{
			if(_uiSummoner != null) 
				_uiSummoner.Buff_Del(bBuff, ch, iSkillPID); //myteam
		}
		else
		{
			if(_uiRaidBoss != null)
				_uiRaidBoss.DelBuff(bBuff, iSkillPID);
			else if(_uiEnemyBuffList != null)
				_uiEnemyBuffList.DelBuff(bBuff, iSkillPID);
		}
	}

	/// <summary>
	/// The battle cry is readied directly through CharManager before the summoner widget shows the
	/// cost being spent.
	/// </summary>
	public void					ReadyBattleCry(PlayerCharInfo pci, Info_Skill.Master_Skill masterBattleCrySkill, int iNeedCost)
	{
		MonoSingleton<CharManager>.instance.MySummoner_ReadyBattleCry(pci, masterBattleCrySkill); //우선 여기서 바로 참조함.
		if(_uiSummoner != null)
			_uiSummoner.Show_CostUseEffect(iNeedCost);
	}

	public void					OnStageStart(ISummonInfo_UI summonInfo, Char charMySummoner)
	{
		if(_uiSummoner != null)
			_uiSummoner.SetData(summonInfo, charMySummoner, _isVisibleMainUI);

		if(_uiRaidBoss != null)
			_uiRaidBoss.SetBossInfo();
	}

	/// <summary>
	/// Callers get null instead of a coroutine handle when there is no start effect object.
	/// </summary>
	public Coroutine				PlayGameStartEffect()
	{
		Coroutine coroutine = null;
		if(_efxGameStartPref != null)
			coroutine = StartCoroutine(co_GameStartEfx());

		return coroutine;
	}

	IEnumerator					co_GameStartEfx()
	{
		const float DELAY_EFFECT_PLAY = 1.0f;
		const float DURE_EFFECT_PLAY = 1.4f+0.5f;
		// The effect waits 1 second, then waits while the in-game state system is paused, then
		// shows for 1.9 seconds (1.4 + 0.5) before it hides.
		yield return new WaitForSeconds(DELAY_EFFECT_PLAY);
		
		while(MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
			yield return null;

		_efxGameStartPref.SetActive(true);
		yield return new WaitForSeconds(DURE_EFFECT_PLAY);
		_efxGameStartPref.SetActive(false);
	}

	public void					PlayGuildDungeonInRushEffect(Info_GuildJourney.GuildDungeon_Stage stageInfo)
	{
		//전용 UI 없이 구동될 수 있음 (소환사의 밤 필드 기믹 등)
		if(_uiGuildDungeonInRushEvent != null)
			_uiGuildDungeonInRushEvent.PlayStart(stageInfo);
		else
			MonoSingleton<CharManager>.instance.SummonGuildDungeonInRushMonster(stageInfo);
	}
	
	public void					Show_Zeus_CombineCard_Effect()
	{
		StartCoroutine(co_Check_Zeus_CombineCard_Black());
	}

	IEnumerator					co_Check_Zeus_CombineCard_Black()
	{
		// That is 2.5 seconds before the Zeus effect appears; EffectAnimWatcher then calls
		// End_Zeus_CombineCard_Effect when the animation finishes.
		const float WAIT_TIME = 3.5f - 1.0f; //그라데이션 있었을 당시 시간에서 -1.0f 계산

		yield return new WaitForSeconds(WAIT_TIME);
	
		_efxZeusEfx.SetActive(true);
		var animWatcher = EffectAnimWatcher.Create(_efxZeusEfx);
		animWatcher.CheckStart(End_Zeus_CombineCard_Effect);
	}

	/// <summary>
	/// Both parameters are ignored, so the effect is hidden whether the animation finished normally
	/// or was cancelled by a disable.
	/// </summary>
	void						End_Zeus_CombineCard_Effect(EffectAnimWatcher playDoneWatcher, bool bPlayCanceledByDisable)
	{
		_efxZeusEfx.SetActive(false);
	}

	public void					ShowSpellCardSkillCutEffect(bool bMyTeam, Info_Spell.Master_Spell spellInfo, byte byEvolution, int iSlotCost)
	{
		_uiUseSpellCard.ShowUseSpellCard(bMyTeam, spellInfo, byEvolution, iSlotCost);
	}

	public void					Hide_CardSpellUI()
	{
		_uiUseSpellCard.SetActive(false);
	}

	/// <summary>
	/// BattleCryEfxMgr is told about every death, but the summoner widget checks death state only
	/// when bOrgPlayer is true.
	/// </summary>
	public void					OnCharDeadAndCheckCharDeadState(Char charDead, long nUID, bool bOrgPlayer)
	{
		MonoSingleton<BattleCryEfxMgr>.instance.OnCharDead(charDead);

		if(bOrgPlayer && _uiSummoner != null)
			_uiSummoner.CheckCharDeadState(charDead);
	}

	public void					OnReleaseSkillPauseAnimation(long nCard_UID, int layer)
	{
		// This runs only during a battle-cry animation. A positive card UID also releases the
		// summoner's battle cry, shows the main UI again and clears the cost effect. The summon
		// state is rechecked in every case.
		if(MonoSingleton<StageManager>.instance.IsBattleCryAnimationing)
		{
			MonoSingleton<BattleCryEfxMgr>.instance.OnReleaseSkillPauseAnimation(layer);
			if(nCard_UID > 0)
			{
				MonoSingleton<CharManager>.instance.MySummoner_ReleaseBattleCry(nCard_UID);

				SetVisible(true);

				if(_uiSummoner != null)
					_uiSummoner.Clear_CostUseEffect();
			}
		}

		CheckSummonState(); //false
	}

	public void					AddGold(int gold)
	{
		_uiDropItemMgr.AddGold(gold);
	}

	public void					RaidBoss_RecvDamage(int addDmg)
	{
		if(_uiRaidBoss != null)
			_uiRaidBoss.AddDamage(addDmg);
	}

	public void					RaidBoss_SetHP(float hp)
	{
		if(_uiRaidBoss != null)
			_uiRaidBoss.SetHP(hp);
	}

	public void					RaidBoss_SetAttribute(Def.E_ATTRIBUTE attr)
	{
		if(_uiRaidBoss != null)
			_uiRaidBoss.SetAttribute(attr);
	}

	/// <summary>
	/// On pause, the in-game time scale is paused. On resume, time resumes when there is no pause
	/// panel, when the in-game state system is paused, or when the game has ended; otherwise the
	/// sys menu's Esc handling runs and time is not resumed here.
	/// </summary>
	void OnApplicationPause(bool bPause)
	{
		if(bPause)
		{
			TimeUtil.InGamePlayTimeScale_Pause();
		}
		else
		{
			//리저트 버튼은 팝업창 닫기, pause중이거나 end 일 때는 resume
			if(	(_uiSysMenu == null || !_uiSysMenu.IsExistPausePanel()) 
			 || MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause
			 || MonoSingleton<StageManager>.instance.isGameEnd
			)
				TimeUtil.InGamePlayTimeScale_Resume();
			else
				_uiSysMenu.EscCloseEvent();
		}
	}
	
	/// <summary>
	/// Esc is ignored while the in-game state system is paused. After the game ends, Esc goes to
	/// ResultManager; otherwise it goes to the sys menu.
	/// </summary>
	public void					EscCloseEvent()
	{
		if(MonoSingleton<EventSysManager>.instance.mInGameStateSystem.bPause)
			return;

		if(MonoSingleton<StageManager>.instance.isGameEnd)
		{
			MonoSingleton<ResultManager>.instance.EscCloseEvent();
		}
		else if(_uiSysMenu != null)
		{
			_uiSysMenu.EscCloseEvent();
		}
	}

	public void					ShowBattleCryTooltip(ICharObj charObj, Info_Skill.Master_Skill infoSkill)
	{
		_uiSkillTooltipMgr.ShowBattleCryTooltip(charObj, infoSkill);

		//길드 Buff 툴팁이 떠 있을수도 있다.
		if(_uiSysMenu != null)
		{
			_uiSysMenu.HideGuildBuffTooltip();
		}
	}

	public void					CloseSkillTooltips()
	{
		_uiSkillTooltipMgr.CloseSkillTooltips();
	}
}
