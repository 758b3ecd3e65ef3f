/*
 * Drives the in-game summoner widget: the linked summoner character's skill button, HP, MP, buffs
 * and death state, plus the unit card list. Most event methods take a character and handle it here
 * when it is the linked summoner; otherwise they forward it, with its player info, to the card
 * list, which most of them check for null first. Init runs before SetData, which links the summon
 * info and summoner character and then fills the card list. OnGameEnd disables this component.
 */
using UnityEngine;

public class UI_InGameUI_Summoner : UI_InGameUI_CardSkill
{
	private const string c_grayShaderName = "SR/Transparent Gray";

	[SerializeField]
	private BoxCollider Box_Col;

	[SerializeField]
	private UISprite Sprite_Dead;

	private ISummonInfo_UI _mySummonInfoRef;

	public void Init()
	{
		// In modes without a summoner the whole widget is hidden, yet the card list is still
		// initialized below.
		if (MonoSingleton<Info_Manager>.instance.Map.Check_NonSummonerMode())
		{
			SetActive(false);
		}
		else
		{
			Sprite_Dead.SetActive(false);
		}
		_uiCardList.Init();
	}

	protected override void OnDestroy()
	{
		Box_Col = null;
		Sprite_Dead = null;
		_uiCardList = null;
		_mySummonInfoRef = null;
		base.OnDestroy();
	}

	public void SetData(ISummonInfo_UI summonInfo, Char charMySummoner, bool bVisibleMainUI)
	{
		_mySummonInfoRef = summonInfo;
		// Only a player summon info is linked back to this widget.
		if (_mySummonInfoRef is SummonInfo_Player)
		{
			SummonInfo_Player summonInfo_Player = (SummonInfo_Player)_mySummonInfoRef;
			summonInfo_Player.LinkToUI(this);
		}
		if (charMySummoner != null)
		{
			// In auto summon mode the collider is off, so tapping the summoner does not trigger
			// its skill.
			Box_Col.enabled = !MonoSingleton<Info_Manager>.instance.Map.Check_AutoSummonMode();
			SetData(charMySummoner.Info.playerInfo, true);
			LinkToChar(charMySummoner, true);
			SetMP();
		}
		_uiCardList.InitCards(_mySummonInfoRef, bVisibleMainUI);
	}

	public void SetSummonCost(bool bVisibleMainUI)
	{
		if (_uiCardList != null)
		{
			_uiCardList.SetSummonCost(bVisibleMainUI);
		}
	}

	public void Show_CostUseEffect(int iUseCost)
	{
		if (_uiCardList != null)
		{
			_uiCardList.Show_CostUseEffect(iUseCost);
		}
	}

	public void Clear_CostUseEffect()
	{
		if (_uiCardList != null)
		{
			_uiCardList.Clear_CostUseEffect();
		}
	}

	public void SetVisibleEffect(bool bVisible)
	{
		Visible_Effect(bVisible);
		if (_uiCardList != null)
		{
			_uiCardList.SetVisibleEffect(bVisible);
		}
	}

	public void SummonTraining_ShowGuideSummon(bool bShow)
	{
		if (_uiCardList != null)
		{
			_uiCardList.GuideOpen_SummonTrainingSummon(bShow);
		}
	}

	public bool Check_UseCard()
	{
		return !(_uiCardList == null) && _uiCardList.Check_UseCard();
	}

	public void Auto_UseCard()
	{
		if (_uiCardList != null)
		{
			_uiCardList.Auto_UseCard();
		}
	}

	public void Auto_UseSpell(int iSkillPID)
	{
		if (_uiCardList != null)
		{
			_uiCardList.Auto_UseSpell(iSkillPID);
		}
	}

	public void CheckSummonState(bool bSpwanReadyCheck = false)
	{
		if (_uiCardList != null)
		{
			_uiCardList.CheckSummonState(bSpwanReadyCheck);
		}
	}

	public void CheckCharSkillState(Char ch)
	{
		if (_LinkedChar == ch)
		{
			CheckCharSkillState();
		}
		else if (_uiCardList != null)
		{
			_uiCardList.CheckCharSkillState(ch.Info.playerInfo);
		}
	}

	public void CheckAllState()
	{
		checkCharState();
		if (_uiCardList != null)
		{
			_uiCardList.CheckUseSkillState_Char();
		}
	}

	private void checkCharState()
	{
		// The summon state check here passes true to include the spawn-ready check.
		CheckUseSkillState_Char();
		CheckSummonState(true);
	}

	public void CheckCharState(Char charDef, Char charAttack)
	{
		CheckCharState(charDef);
		// The attacker may be null; then only the defender is checked.
		if (charAttack != null)
		{
			CheckCharState(charAttack);
		}
	}

	public void CheckCharState(Char ch)
	{
		if (_LinkedChar == ch)
		{
			checkCharState();
		}
		else if (_uiCardList != null)
		{
			_uiCardList.CheckUseSkillState_Char(ch.Info.playerInfo);
		}
	}

	public void CheckCharDeadState(Char charDead)
	{
		if (_LinkedChar == charDead)
		{
			// The summoner's death turns this widget into a disabled, grayed state, while other
			// deaths only update the matching unit card.
			Box_Col.enabled = false;
			Sprite_Dead.SetActive(true);
			Shader shader = Shader.Find(c_grayShaderName);
			OnCharDead(true, shader);
			if (_uiCardList != null)
			{
				_uiCardList.OnSummonerDead();
			}
		}
		else if (_uiCardList != null)
		{
			_uiCardList.OnUnitCardDead(charDead.Info.playerInfo);
		}
	}

	public bool IsMoveSummonCard()
	{
		return !(_uiCardList == null) && _uiCardList.IsMoveSummonCard();
	}

	public void RefreshHPBar(Char ch, float ratioHP)
	{
		if (_LinkedChar == ch)
		{
			SetHPBar(ratioHP);
		}
		else if (_uiCardList != null)
		{
			_uiCardList.RefreshHPBar(ch.Info.playerInfo, ratioHP);
		}
	}

	public void DoSkillPauseAnimation(Char charPause)
	{
		DoSkillPauseAnimationIfTargetChar(charPause);
		if (_uiCardList != null)
		{
			_uiCardList.DoSkillPauseAnimation(charPause);
		}
	}

	public void OnSummonCardDone()
	{
		if (_uiCardList != null)
		{
			_uiCardList.OnSummonCardDone();
		}
	}

	public void OnSkillComplete()
	{
		SetUseSkillFlag(false);
		if (_uiCardList != null)
		{
			_uiCardList.OnSkillComplete();
		}
	}

	public void Add_ResetCardDeck(long uid, bool bVisibleMainUI)
	{
		Debug.Log("Add_ResetCardDeck");
		// The summon info records the reset first, then the card list drops a card.
		_mySummonInfoRef.Add_ResetCardDeck(uid);
		if (_uiCardList != null)
		{
			_uiCardList.DropUnitCard(bVisibleMainUI, false);
		}
	}

	public void Buff_Add(bool bBuff, Char ch, Info_Skill.Master_Skill skillData)
	{
		if (_LinkedChar == ch)
		{
			// A summoner buff goes to this widget's buff list, and is skipped when there is none;
			// other characters' buffs go to the card list.
			if (_uiBuffList != null)
			{
				_uiBuffList.AddBuff(bBuff, skillData);
			}
		}
		else if (_uiCardList != null)
		{
			_uiCardList.Buff_Add(bBuff, ch, skillData);
		}
	}

	public void Buff_StartBlink(bool bBuff, Char ch, int iSkillPID)
	{
		if (_LinkedChar == ch)
		{
			if (_uiBuffList != null)
			{
				_uiBuffList.StartBlink(bBuff, iSkillPID);
			}
		}
		else if (_uiCardList != null)
		{
			_uiCardList.Buff_StartBlink(bBuff, ch, iSkillPID);
		}
	}

	public void Buff_Del(bool bBuff, Char ch, int iSkillPID)
	{
		if (_LinkedChar == ch)
		{
			if (_uiBuffList != null)
			{
				_uiBuffList.DelBuff(bBuff, iSkillPID);
			}
		}
		else if (_uiCardList != null)
		{
			_uiCardList.Buff_Del(bBuff, ch, iSkillPID);
		}
	}

	private void OnClick()
	{
		// Using the skill requires battle play and no summon card being moved at the moment.
		if (MonoSingleton<StageManager>.instance.isBattlePlay && !_uiCardList.IsMoveSummonCard())
		{
			OnClickSkill();
		}
	}

	public void OnGameEnd()
	{
		base.enabled = false;
		if (_uiCardList != null)
		{
			_uiCardList.OnGameEnd();
		}
	}
}
