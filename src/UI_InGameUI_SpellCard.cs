/*
 * Shows one spell card in the hand and casts its spell. SetData binds a spell slot and shows the
 * card. Update then toggles the usable effect each frame from the summoner's cost, and OnClick
 * checks cost before PlaySkill, which starts the spell and ends in onUseCardDone. A null
 * _mySpellCardData marks the card as empty: onUseCardDone clears it and reports the slot index
 * back to the card list, and Update hides an empty card.
 */
using UnityEngine;
using SrBase;

public class UI_InGameUI_SpellCard : UI_InGameUI_CardBase
{
	[SerializeField]
	private SRCardObjectCreator	_uiSpellObj;


	[SerializeField]
	private GameObject			Parent_Efx;
	[SerializeField]
	private GameObject			Efx_SkillAble;

	private int					iIndex;
	private SummonInfo_Player.SpellSlotData		_mySpellCardData = null;

	public int iSkillPID {
		get {
			// An empty card reports PID 0.
			return _mySpellCardData == null ? 0 : _mySpellCardData.iSkillPID;
		}
	}

	// Call once time per lifetime under system.
	public override void Init(bool bEnableClick)
	{
		base.Init(bEnableClick);
		Efx_SkillAble.SetActive(false);
	}

	protected override void OnDestroy()
	{
		this._uiSpellObj = null;
		Parent_Efx = null;
		Efx_SkillAble = null;
		_mySpellCardData = null;
		base.OnDestroy();
	}

	public void SetData(int i, SummonInfo_Player.SpellSlotData spellCard, int posX)
	{
		SetActive(true);

		this.iIndex = i;
		_mySpellCardData = spellCard;

		_uiSpellObj.SetSpellCardData(_mySpellCardData.mySpell, true, _mySpellCardData.iSlotCost);

		AppearCard(posX);
	}

	void Update()
	{
		// An empty card switches itself off every frame until SetData binds new data.
		if(_mySpellCardData == null)
		{
			SetActive(false);
			return;
		}

		if(!MonoSingleton<StageManager>.instance.isBattlePlay)
			return;

		if(MonoSingleton<SkillManager>.instance.bBtnSkill)
		{
			Efx_SkillAble.SetActive(false);
			return;
		}

		if(isCardMoving)
		{
			Efx_SkillAble.SetActive(false);
			return;
		}

		bool active = IsAbleSkill();
		// While the card is usable, the game is not paused and no summon card is moving, the
		// navigation event is raised every frame.
		if (active && !StageManager.InGame_IsPauseState() && MonoSingleton<UI_InGameUI_Manager>.instance.IsMoveSummonCard() == false)
			MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((byte)Info_NavigationData.ECONDITION_INGAME_TYPE.ON_USE_CARD, this.gameObject);
		Efx_SkillAble.SetActive(active);
	}

	bool IsAbleSkill()
	{
		// 소환비용이 충분해야 됨.
		return MonoSingleton<CharManager>.instance.MySummoner_IsSummonerEnableUseCard(_mySpellCardData.iNeedCost);
	}

	Char ClickCheck()
	{
		Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
		if(null == summoner)
			return null;

		// 이펙트 여부로 처리.
		if(!Efx_SkillAble.activeSelf)
			return null;

	    // Cost is checked again here, besides the effect state left by the last Update.
	    if (!IsAbleSkill())
	        return null;

		return summoner;
	}

	void PlaySkill()
	{
		Char my_player = null;
		int spellPID = _mySpellCardData.iSkillPID;
		int iSpdicSpellSlotIdx = MonoSingleton<Info_Manager>.instance.InGame.GetMyDeckSpellSlotIndex( spellPID );

		// A negative deck slot index leaves my_player null, which ends in the cannot-use message.
		if( iSpdicSpellSlotIdx >= 0 )
		{
			my_player = ClickCheck();
		}

		if( my_player != null && _uiCardList.CheckSpellSummonCost(_mySpellCardData.iNeedCost) )
		{
		    Info_Skill.Master_Skill skillInfo = _mySpellCardData.mySpell.skillMasterInfo;
			//스펠 카드 마법서 출력
			MonoSingleton<BattleCryEfxMgr>.instance.ReadyMagicBook( true, skillInfo );

			// These summoner card-spawn flags are cleared by OnActiveSkill in the skill card if
			// the summoner then uses its own skill.
			my_player.Set_CardSpawnReady(true);
			
			MonoSingleton<BattleCryEfxMgr>.instance.SelectSkillTarget(-1);
			MonoSingleton<ObjectSkillManager>.instance.UseSkill_Account(true, iSpdicSpellSlotIdx, _mySpellCardData.mySpell.byEvolution, _mySpellCardData.iSlotCost, 0);

            my_player.Set_CardSpawnMotion(true);

			UI_InGameUI_Manager uiInfo = MonoSingleton<UI_InGameUI_Manager>.instance;
			uiInfo.Check_Summoner_SkillState();
			uiInfo.CheckSummonState(false);

			my_player.SetDelayCardUseTime(2.0f);
			MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ESPELL_USE, 1);
			onUseCardDone();
		}
		else
		{
			_uiCardList.DontMsg_CannotUseSpell(410f, 100f);
		}
	}

	public void Use_Card()
	{
		// Consumes the card without casting, and only when the summon cost check passes.
		if (!_uiCardList.CheckSpellSummonCost(_mySpellCardData.iNeedCost))
		{
			return;
		}

		onUseCardDone();
	}

	void onUseCardDone()
	{
		SetActive(false);
		// The position is reset for reuse, and the data is cleared before the card list is told
		// which index was used.
		cachingTR.localPosition = Vector3.zero;
		Efx_SkillAble.SetActive(false);

		// The in-game UI is hidden after a spell unless Check_ArenaMode(true) reports arena mode.
		if (false == MonoSingleton<Info_Manager>.instance.Map.Check_ArenaMode(true))
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.SetVisible(false);
		}

		_mySpellCardData = null;
		_uiCardList.OnUseSpellCardDone(this, iIndex);
	}

	void OnClick()
	{
		if( !MonoSingleton<StageManager>.instance.isBattlePlay)
			return;

		Char summoner = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
		if(null == summoner)
			return;

		// 마나 부족
		if(summoner.Get_SummonCost() < _mySpellCardData.iNeedCost)
		{
			_uiCardList.DontMsg_NotEnoughCost(410f);
			return;
		}

		PlaySkill();
	}

	public override void OnSummonerDead()
	{
	    base.OnSummonerDead();

		Visible_Effect(false);
		_uiSpellObj.SetActiveColored(false);
	}

	public void Visible_Effect(bool bVisible)
	{
		Parent_Efx.SetActive(bVisible);
	}
}
