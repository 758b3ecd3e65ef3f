/*
 * Drives one character card's skill button: the HP and MP sliders, the icon that swaps between
 * normal and skill-able textures, the ready, active and charge effects, and the click that fires
 * the linked character's skill. SetData fills icons from the card data, then LinkToChar binds a
 * Char and picks the skill slot that the MP and skill checks read. Repeated SetMP calls step the
 * MP slider toward the character's ratio; once it settles, CheckUseSkillState decides readiness
 * and shows it through SkillReadyVisible. A click runs OnClickSkill, OnActiveSkill,
 * CheckChargeState and then Play_Skill, sharing _bSkillUsing and skillChargeState across these
 * steps.
 */
using System.Collections;
using UnityEngine;
using SrBase;
using System;

public class UI_InGameUI_CardSkill : CachingMonoBehaviour
{
	/// <summary>
	/// Indexes Tex_CharState; END sizes that array at two textures.
	/// </summary>
	public enum ECHARSTATE : byte
	{
		NORMAL = 0,
		ABLESKILL,
		END
	}

    public enum eSkillChargeState
    {
        NONE,
        CHARGE,
        SHOOT,
    }

    [System.Serializable]
	private struct SUI_Skill_Object
	{
		[SerializeField]
		private GameObject rootObj;


		// Insert objects what need immediately
		public UITexture				Tex_CharIcon;
		public UISprite					spr_Attr;
		public UIEvolutionStars			Evolution;

		public UISlider					Slider_HP;
		public UISlider					Slider_MP;

		public void Release()
		{
			this.rootObj = null;
			this.Tex_CharIcon = null;
			this.spr_Attr = null;
			this.Evolution = null;
			this.Slider_MP = null;
			this.Slider_HP = null;
		}

		public void SetActive(bool bActive)
		{
			if( null != this.rootObj )
				this.rootObj.SetActive(bActive);
		}
	}
	[SerializeField]
	private SUI_Skill_Object		_uiSkillObj;


	[SerializeField]
	private GameObject				Parent_Efx;
	[SerializeField]
	private GameObject				SkillReady_Efx;
	[SerializeField]
	private GameObject				SkillActive_Efx;
	[SerializeField]
	private GameObject				SkillCharge_Efx;

	[SerializeField]
	protected UI_InGameUI_BuffList	_uiBuffList;

	[SerializeField]
	private UI_InGameUI_Card		_uiCard;


	[SerializeField]
	protected UI_InGameUI_CardList	_uiCardList;

	private Texture2D[]				Tex_CharState = new Texture2D[(int)ECHARSTATE.END];
	private ECHARSTATE				cardState;


	protected Char					_LinkedChar = null;
	private bool _isSummonerChar = false;
	private long nUID;
	// PID가 넘어온 것은, 해당 스킬이 대문자 스펠 스킬이냐 소문자 스킬이냐에 따라 스킬테이블 찾는 곳이 달라지는데 그 분기점을 결정하기 위함.
	private int iSkillPID;
	private Skill_Base sSkillBaseData;
	/// <summary>
	/// Starts at slot 1. LinkToChar drops it to 0 when slot 1 has no data, and the value then stays
	/// for later links.
	/// </summary>
	private int iSkillSlot = 1;
	private int _iNeedMP;

	private float fCurrentHPValue;
	private float fCurrentMPValue;

	/// <summary>
	/// Set the first time the skill passes CheckUseSkillState, so the use-skill guide opens only
	/// once. SetUseSkillFlag clears it.
	/// </summary>
	private bool _bSkillBeingUsable;
	/// <summary>
	/// Set when Play_Skill succeeds. While true, OnActiveSkill and CheckUseSkillState refuse the
	/// skill until SetUseSkillFlag(false) is called.
	/// </summary>
	private bool _bSkillUsing;

	private Coroutine _coWaitReleaseCharge;
	private Coroutine _coReleaseCharging;

	public eSkillChargeState    skillChargeState;

	bool isCardMoving {	get { return _uiCard == null ? false : _uiCard.isCardMoving; } }


	protected override void OnDestroy()
	{
		this._uiSkillObj.Release();

		Parent_Efx = null;
		SkillReady_Efx = null;
		SkillActive_Efx = null;
		SkillCharge_Efx = null;

		_uiBuffList = null;

		_uiCard = null;

		_uiCardList = null;

		Tex_CharState = null;
		_LinkedChar = null;
		sSkillBaseData = null;
		base.OnDestroy();
	}

	public void SetData(PlayerCharInfo myCard, bool bSummoner)
	{
		// The link is cleared so nothing reads the previous character until LinkToChar runs again.
		_LinkedChar = null;
		this.nUID = myCard.nCard_UID;
		this.iSkillPID = myCard.SkillSlot[0].iSkillPID;
		_bSkillBeingUsable = false;
		_bSkillUsing = false;

		IconUtil.FillInGameCharIcons(Tex_CharState, myCard.charMasterRef, bSummoner);

		if (bSummoner)
		{
			// With _LinkedChar null, the MP guard in SetCharState is skipped, so the normal
			// texture is always applied here.
			SetCharState(ECHARSTATE.NORMAL);
			IconUtil.SetAttrIcon(this._uiSkillObj.spr_Attr, myCard.charMasterRef.CardType.AttrType);
		}
        else
        {
			IconUtil.SetCharIconAndAttr(this._uiSkillObj.Tex_CharIcon, myCard.charMasterRef, this._uiSkillObj.spr_Attr);
			if( null != this._uiSkillObj.Evolution )
			{
				this._uiSkillObj.Evolution.SetEvolution( myCard.byEvolution );
			}
		}

		// Only the summoner card shows its skill object now; other cards show it later through
		// OnSummon_CardPlayer.
		this._uiSkillObj.SetActive(bSummoner);
		SkillReadyVisible(false);
	}

	public void LinkToChar(Char targetChar, bool bSummoner)
	{
		_LinkedChar = targetChar;
		_isSummonerChar = bSummoner;

		sSkillBaseData = _LinkedChar.GetSkillBaseData(iSkillSlot);

		// sSkillBaseData is read right after this fallback, so slot 1 or slot 0 must hold skill
		// data.
		if (null == sSkillBaseData)
		{
			iSkillSlot = 0;
			sSkillBaseData = _LinkedChar.GetSkillBaseData(iSkillSlot);
		}

		_iNeedMP = sSkillBaseData.Base_Info.iSkillNeedUseGauge;
		_LinkedChar.GetHP_Energy_RatioForCardUI(out fCurrentHPValue, out fCurrentMPValue);
		this._uiSkillObj.Slider_HP.value = fCurrentHPValue;
		this._uiSkillObj.Slider_MP.value = fCurrentMPValue;

		SkillReadyVisible(false);
		SkillActive_Efx.SetActive(false);
		SkillCharge_Efx.SetActive(false);
	}


	public void OnSummon_CardPlayer()
	{
		this._uiSkillObj.SetActive(true);
	}

	public void SkillReadyVisible(bool bVisible)
	{
		SkillReady_Efx.SetActive(bVisible);
		SetCharState(bVisible ? ECHARSTATE.ABLESKILL : ECHARSTATE.NORMAL);
	}

	public void Visible_Effect(bool bVisible)
	{
		if( null != Parent_Efx )
			Parent_Efx.SetActive(bVisible);

		if(bVisible)
			SkillActive_Efx.SetActive(false);
	}

	void SetCharState(ECHARSTATE estate)
	{
		switch(estate)
		{
		case ECHARSTATE.NORMAL:
				// 이미 스킬 사용 가능상태라면 마나자원이 없어졌다고 해서 상태를 바꾸지 않는다(일반으로 돌아가는 코드를 실행하지 않아야)
				if(null != _LinkedChar && cardState == ECHARSTATE.ABLESKILL && _LinkedChar.GetMP() >= this._iNeedMP)
					return;

				this._uiSkillObj.Tex_CharIcon.mainTexture = Tex_CharState[(int)ECHARSTATE.NORMAL];
				this.cardState = ECHARSTATE.NORMAL;
			break;
		case ECHARSTATE.ABLESKILL:
				this._uiSkillObj.Tex_CharIcon.mainTexture = Tex_CharState[(int)ECHARSTATE.ABLESKILL];
				this.cardState = ECHARSTATE.ABLESKILL;

				Info_NavigationData.ECONDITION_INGAME_TYPE eType;
				if( _isSummonerChar )
					eType = Info_NavigationData.ECONDITION_INGAME_TYPE.ON_SUMMONER_SKILL;
				else
					eType = Info_NavigationData.ECONDITION_INGAME_TYPE.ON_CHAR_SKILL;
				// Each switch to ABLESKILL raises the in-game navigation event, choosing the
				// summoner or character variant by _isSummonerChar.
				MonoSingleton<EventSysManager>.instance.inGameEvent.OnEvent((byte)eType, cachingGO);
			break;
		}
	}

	public void SetHPBar(float ratioHP)
	{
		if( null != this._uiSkillObj.Slider_HP )
		{
			this._uiSkillObj.Slider_HP.value = ratioHP;
		}
	}

	public void SetMP()
	{
		// MP slider's valuedoes not change while this card not in 'sharing activeFocus coroutine'.
		// so avoid 'ChangeMP' run while deactived.
		if(false == activeSelf)
			return;

		ChangeMP();
	}

	void ChangeMP()
	{
		if (null == _LinkedChar || _LinkedChar.IsDead())
		{
			this._uiSkillObj.Slider_MP.value = 0.0f;
			return;
		}

		float fMPRatio = _LinkedChar.GetMPRatioForCardUI();
		// The target is rounded to two decimals so it compares cleanly with the slider, which is
		// rounded the same way at the end.
		fMPRatio = Mathf.Round(fMPRatio * 100) / 100;

		// The slider moves 0.02 per call. When rising, it stops once within 0.03 of the target:
		// going from 0.40 toward 0.50 it reaches 0.42, 0.44, 0.46 and 0.48, and then the 0.02 gap
		// sends the call to CheckUseSkillState instead. At or above the target it steps down.
		// Readiness is checked only in the settled third branch.
		if (this._uiSkillObj.Slider_MP.value >= fMPRatio)
		{
			this._uiSkillObj.Slider_MP.value -= 0.02f;
		}
		else if (0.03f < Math.Abs(fMPRatio - fCurrentMPValue))
		{
			this._uiSkillObj.Slider_MP.value += 0.02f;
		}
		else
		{
			CheckUseSkillState();
		}
		this._uiSkillObj.Slider_MP.value = Mathf.Round(this._uiSkillObj.Slider_MP.value * 100) / 100;

		// For the summoner, every step that changes the slider re-runs CheckSummonState(true).
		if (_LinkedChar.IsCharObjTypeSummoner() && fCurrentMPValue != this._uiSkillObj.Slider_MP.value)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonState(true);
		}

		fCurrentMPValue = this._uiSkillObj.Slider_MP.value;
	}

	bool CheckChargeState()
	{
		// Returns true to let the skill proceed. A charge skill in NONE starts charging; any other
		// case outside CHARGE changes nothing. In CHARGE, the press releases the charge: the
		// countdown and effect timer stop, the charged skill is processed, the charge animation
		// ends, and false tells the caller not to fire the skill again.
		if (this.sSkillBaseData.Base_Info.bStraightSkillChargeApply && skillChargeState == eSkillChargeState.NONE)
		{
			skillChargeState = eSkillChargeState.CHARGE;
			_coWaitReleaseCharge = StartCoroutine(co_WaitReleaseCharge());
			SkillCharge_Efx.SetActive(true);

			_coReleaseCharging = StartCoroutine(co_ReleaseCharging());
			
			Debug.Log("Skill Charge Start OK");
		}
		else if (skillChargeState == eSkillChargeState.CHARGE)
		{
			if (null != _coWaitReleaseCharge)
				StopCoroutine(_coWaitReleaseCharge);
			skillChargeState = eSkillChargeState.NONE;
			_LinkedChar.UseChargeSkill_Processing();

			SkillCharge_Efx.SetActive(false);
			if (null != _coReleaseCharging)
				StopCoroutine(_coReleaseCharging);
			_LinkedChar.Skill_ChargeEndAnimation();

			Debug.Log("Skill Charge Cancel OK");
            return false;
        }
        return true;
	}

	IEnumerator co_WaitReleaseCharge()
	{
		// Counts down the linked character's current clip length, pausing while SkillManager
		// reports skill pause time. It then marks the charge full by returning to NONE; the charge
		// effect stays for co_ReleaseCharging to hide.
		float fSkillChargeReleaseTime = _LinkedChar.Ani_GetClipTotalTimeSecond();
		while (fSkillChargeReleaseTime > 0.0f)
		{
			if (MonoSingleton<SkillManager>.instance.IsNeedSkillPauseTime(_LinkedChar) == false)
				fSkillChargeReleaseTime -= Time.deltaTime;
			yield return null;
		}
		skillChargeState = eSkillChargeState.NONE;
		Debug.Log("Skill Charge Full OK");
	}

	IEnumerator co_ReleaseCharging()
	{
		float delaytime = this.sSkillBaseData.Base_Info.fStraightSkillCharge_MaxTimeSecond;
		// Hides the charge effect after the skill's maximum charge time plus 0.7 seconds (2.0
		// becomes 2.7), measured in scaled time.
		float time = delaytime + 0.7f;
		yield return new WaitForSeconds(time);
		SkillCharge_Efx.SetActive(false);
	}


	/// <summary>
	/// Order matters: whether to pay is decided before CheckChargeState so a release press (state
	/// CHARGE) does not pay twice, and MP is spent only after the target checks pass.
	/// </summary>
	void OnActiveSkill()
	{
		// A missing link, or a character already running an active skill, ignores the press.
		if (null == _LinkedChar || _LinkedChar.Find_UseActiveSkill() )
			return;

		if( _bSkillUsing )
			return;

		Char checkChar = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
		if (this._LinkedChar == checkChar
			&& checkChar.Check_CardSpawnMotion())					// cancel equip spawn motion
		{
			checkChar.Set_CardSpawnReady(false);
			checkChar.Set_CardSpawnMotion(false);
		}

		if (_LinkedChar.isSheepState == true)
			return;

        int useEnergy = this.sSkillBaseData.Base_Info.iSkillNeedUseGauge;
        // Energy is spent only in the GAME scene.
        bool bSpendEnergy = SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME) && skillChargeState == eSkillChargeState.NONE;

        if (CheckChargeState() == false)
			return;

        // iSelectSkill 1 takes a selected target. Resurrection needs a character in the player's
        // grave; other such skills need a selected ally or enemy, and they refuse when
        // bAddCharSelectSkill is set. Otherwise an enemy must be found near the character.
        if (this.sSkillBaseData.Base_Info.iSelectSkill == 1)
		{
            if (this.sSkillBaseData.Base_Info.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RESURRECTION)
            {
                //플레이어 공동묘지에 캐릭이 없으면 사용할 수 없음
                if (MonoSingleton<CharManager>.instance.IsNotExistSelectedPlayerGraveChar())
                    return;
            }
            else
            {
                if (this.sSkillBaseData.Base_Info.bAddCharSelectSkill)
                    return;

				if(null == MonoSingleton<CharManager>.instance.SelectCharacter && null == MonoSingleton<CharManager>.instance.SelectCharacter_Enemy )
					return;
            }
		}
		else
		{
			// 주변에 적이 없는데 마나소모해서는 안되므로..
			bool bFind = this.sSkillBaseData.Find_EnemyTarget(true, false);
			if( false == bFind )
			{
				return;
			}
		}


        if (bSpendEnergy)
        {
            _LinkedChar.Energy_Decrease(useEnergy);
        }

		// Non-charge skills mark the character busy for its current clip length; charge skills are
		// released through CheckChargeState instead.
		if( !this.sSkillBaseData.Base_Info.bStraightSkillChargeApply )
			_LinkedChar.Set_UseActiveSkill(_LinkedChar.Ani_GetClipTotalTimeSecond() );

		Play_Skill();

		// 캐릭 소환 가능 여부 갱신

		MonoSingleton<UI_InGameUI_Manager>.instance.CheckSummonState(false);

	}


	public bool DoSkillPauseAnimationIfTargetChar(Char checkChar)
	{
		// Runs CheckChargeState, with its side effects, for the linked character. In CHARGE it
		// releases the charge and skips the pause; a charge skill in NONE starts charging and then
		// pauses. Returns whether the character matched, whatever the charge outcome.
		bool bTargetChar = _LinkedChar == checkChar;
		if (bTargetChar && CheckChargeState() )
		{
			_LinkedChar.Skill_PauseAnimation();
		}

		return bTargetChar;
	}

	void Play_Skill()
	{
		if(_LinkedChar.PlayCardSkill(this.iSkillSlot, this.iSkillPID, ref this.sSkillBaseData, true))
		{
			// The active effect is switched off and then on so it restarts even while still
			// showing.
			SetUseSkillFlag(true);
			SkillActive_Efx.SetActive(false);
			SkillActive_Efx.SetActive(true);
			SkillReadyVisible(false);
			_uiCardList.GuideClose(cachingTR);

			// 한번 스킬을 사용하면 모든 스킬이 다 멈추는 버그 수정
			// (마나가 한가득이라는 조건을 만족하지 않아서 못 돌아간 코루틴을 다시 돌게하는 함수를 호출함)
			CheckUseSkillState_Char();
			MonoSingleton<Info_Manager>.instance.Statistics.AddCounting(Info_Statistics.EINGAME_STATISTICS_TYPE.ECARD_USE_SKILL, 1);
		}
	}

	private bool CheckUseSkillState()
	{
		// Gates, in order: battle play, a summoned card, a live linked character, not already
		// using or charging, no battle cry, no summoner spawn motion, the skill present in
		// SkillManager, and enough MP by Check_EnableUseSkill.
		if( !MonoSingleton<StageManager>.instance.isBattlePlay)
			return false;

		if (null != _uiCard && !_uiCard.isSummonCompleted)
			return false;

		if (null == _LinkedChar)
			return false;

		// 죽었을 때도(마나가 0 이상일 수도 있으니..)
		if (_LinkedChar.IsDead())
			return false;

		if (_bSkillUsing)
			return false;

        //SR : 차징중엔 사용불가
        if (SkillCharge_Efx.activeSelf)
            return false;

        //캐릭이 소환중일 때, 소환숨겨두기를 했을 때, 원정보스전 끝났을 때 스킬 사용 불가
        if (MonoSingleton<BattleCryEfxMgr>.instance.IsPlayBattleCry())
        {
            return false;
        }

		Char checkChar = MonoSingleton<CharManager>.instance.Get_Summoner_Char();
		if (_LinkedChar == checkChar
			&& checkChar.Check_CardSpawnMotion())
		{
			return false;
		}

		bool bExistSkillData = MonoSingleton<SkillManager>.instance.Check_ActiveSkill(_LinkedChar, iSkillSlot, iSkillPID);
		if (false == bExistSkillData)
			return false;

		// 캐릭이 죽을 때 마나를 다 없애므로 마나가 있다고 스킬을 사용하면 안된다.
		bool bEnable = this._LinkedChar.Check_EnableUseSkill(this.sSkillBaseData.Base_Info.iSkillNeedUseGauge);
		if(!bEnable)
			return false;

		//스킬라이팅용
		if(!_bSkillBeingUsable)
		{
			_bSkillBeingUsable = true;
			GuideOpen_UseSkill();
		}

		return true;
	}

	public void CheckUseSkillState_Char()
	{
		bool bSkillAble = CheckUseSkillState();
		// Even when the gates fail, SkillReadyVisible(false) can keep the skill-able icon through
		// SetCharState's MP guard.
		SkillReadyVisible(bSkillAble);
	}

	public void CheckCharSkillState()
	{
		// 스킬가능여부는 마나량으로 판정
		CheckUseSkillState_Char();
		SetMP();
	}

	public void SetUseSkillFlag(bool bUse)
	{
		this._bSkillUsing = bUse;

		_bSkillBeingUsable = false;
	}

	bool Get_SkillReady()
	{
		// CHARGE counts as ready so the second press reaches OnActiveSkill and releases the
		// charge.
		return SkillReady_Efx.activeSelf || skillChargeState == eSkillChargeState.CHARGE;
	}

	public void OnClickSkill()
	{
		if (null == _LinkedChar)
			return;

		if (!Get_SkillReady())
		{
			//통합 [안내 문구 관련 요구사항] 
			//스킬 사용 시도 시 마나 부족으로 사용 불가한 경우와
			//기타 원인으로 해당 스킬 사용 불가한 경우 
			//서로 메시지를 구분해 줍니다.
			if (_LinkedChar.GetMP() < this.sSkillBaseData.Base_Info.iSkillNeedUseGauge)
				DontMsg_NotEnoughMana();
			else
				DontMsg_CannotUseSkill();
			return;
		}

		OnActiveSkill();
	}

	public void GuideOpen_UseSkill()
	{
		// Guides and refusal messages are skipped while the card is moving; with no _uiCard, the
		// card counts as not moving.
		if (isCardMoving == false)
			_uiCardList.GuideOpen_UseSkill(_isSummonerChar, cachingTR);
	}

	public void DontMsg_CannotUseSkill()
	{
		if (isCardMoving == false)
			_uiCardList.DontMsg_CannotUseSkill(_isSummonerChar, cachingTR);
	}

	public void DontMsg_NotEnoughMana()
	{
		if (isCardMoving == false)
			_uiCardList.DontMsg_NotEnoughMana(_isSummonerChar, cachingTR);
	}

	public void Buff_Add(bool bBuff, Info_Skill.Master_Skill skillData)
	{
		if( null != _uiBuffList )
			_uiBuffList.AddBuff(bBuff, skillData);
	}


    public void Buff_StartBlink(bool bBuff, int iSkillPID)
    {
        if (null != _uiBuffList)
            _uiBuffList.StartBlink(bBuff, iSkillPID);
    }

	public void Buff_Del( bool bBuff, int iSkillPID )
	{
		if( null != _uiBuffList )
			_uiBuffList.DelBuff(bBuff, iSkillPID );
	}


	public void OnCharDead(bool bSummoner, Shader grayShader = null)
	{
		if( bSummoner )
		{
			cardState = ECHARSTATE.NORMAL;
			// The normal texture is set directly, bypassing SetCharState's MP guard and its event.
			this._uiSkillObj.Tex_CharIcon.mainTexture = Tex_CharState[(byte)cardState];

			if( grayShader != null )			// only summoner in card system. card to spells
				this._uiSkillObj.Tex_CharIcon.shader = grayShader;

			this._uiSkillObj.Slider_HP.value = 0.0f;
			this._uiSkillObj.Slider_MP.value = 0.0f;
			Visible_Effect(false);
		}
		else
		{
			// A non-summoner only drops its link. After that, ChangeMP sets the slider to 0 and
			// CheckUseSkillState returns false.
			_LinkedChar = null;
		}

		if (null != _uiBuffList)
		{
			_uiBuffList.OnCharDead();
		}
	}
}
