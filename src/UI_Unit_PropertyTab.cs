/*
 * Fills a unit's property tab from one card's data: the tribe icon and name, six stat counters,
 * the level and exp bar, the skill icons, the battle-cry and ability panels, and an item-use
 * button. InitObject has to run once before any update, because it creates the skill icon cells,
 * the texture wrappers, the button helper and one TweenCount per stat label. SetPropertyTab stores
 * the card data and redraws through UpdatePropertyTab, which runs SetBaseInfo, SetLevelInfo and
 * SetSkillInfo in turn, then the button and the card preview. Every step reads _cardDataRef, so it
 * must be set before any redraw.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Unit_PropertyTab : CachingMonoBehaviour	
{
	[SerializeField] private SRCardObjectCreator		_uiCard;
	[SerializeField] private FlexibleList2D				_uiSkillList;
	[SerializeField] private UI_Unit_SkillTooltip		_uiSkillTooltip;
	/// <summary>
	/// The constructor of CButton_CardItemUse looks up a UIButton and a child named "Sprite_Off" on
	/// this transform, so both must exist.
	/// </summary>
	[SerializeField] private Transform					_trButtonItemUse;

	private bool	_isInitObject = false;

	//---------------------------------------------------------------------------------//
	// base info
	[SerializeField] private UILabel				Label_Level;
	[SerializeField] private UILabel				Label_Exp;
	[SerializeField] private UIProgressBar			Bar_Exp;

	[SerializeField] private UITexture				Tex_Tribe;
	[SerializeField] private UILabel				Label_Tribe;

	/// <summary>
	/// The order must follow ESTAT_LABEL_TYPE (health, attack, defense, battle power, magic attack,
	/// magic defense). SetBaseInfo indexes the tween list by that enum, so fewer than six labels
	/// throws an out-of-range error.
	/// </summary>
	[SerializeField] private List<UILabel>			lstStatLabel = new List<UILabel>();
	/// <summary>
	/// InitObject fills this with one TweenCount per stat label, in the same order. Each tween's
	/// "to" value keeps the last target shown.
	/// </summary>
	private List<TweenCount>		lstStatLabelTweenCount = new List<TweenCount>();
	//---------------------------------------------------------------------------------//
	// skill info
	private List<UI_Unit_SkillIcon>	lstSkillIcon = new List<UI_Unit_SkillIcon>();
	
	[SerializeField] private UIWidget				BattleCryAlphaCtrl;
	[SerializeField] private GameObject			 	BattleCryTitle;
	[SerializeField] private UILabel				Label_Battle_Description;
	[SerializeField] private UITexture				texBattleCry;
	/// <summary>
	/// Wraps texBattleCry. Tex_Ability wraps texAbility. Both are created in InitObject and
	/// released in OnDestroy.
	/// </summary>
	private UITextureColorScaled Tex_BattleCry;

	[SerializeField] private UIWidget				AbilityAlphaCtrl;
	[SerializeField] private GameObject			 	AbilityTitle;
	[SerializeField] private UILabel				Label_Ability_Description;
	[SerializeField] private UITexture				texAbility;
	private UITextureColorScaled Tex_Ability;
	//---------------------------------------------------------------------------------//

	private CButton_CardItemUse						m_UseItemButton;

	/// <summary>
	/// The card being shown. SetPropertyTab compares the incoming data with this reference to
	/// decide whether the stats animate.
	/// </summary>
	private UI_Unit_CardInfoData					_cardDataRef = null;

	public bool			m_CheckInit		{ get { return _isInitObject; } }

	protected override void OnDestroy()
	{
		Util.ListDeleteAll<UILabel>(lstStatLabel);
		Util.ListDeleteAll<TweenCount>(lstStatLabelTweenCount);

		Label_Level								= null;
		Label_Exp								= null;
		Bar_Exp									= null;

		Tex_Tribe								= null;
		Label_Tribe								= null;

		Util.ListDeleteAll<UI_Unit_SkillIcon>(lstSkillIcon);

		BattleCryAlphaCtrl						= null;
		BattleCryTitle							= null;
		UITextureColorScaled.CleanUp(ref Tex_BattleCry);
		Label_Battle_Description				= null;
		
		AbilityAlphaCtrl						= null;
		AbilityTitle							= null;
		UITextureColorScaled.CleanUp(ref Tex_Ability);
		Label_Ability_Description				= null;

		m_UseItemButton.Dispose();
		m_UseItemButton							= null;

		_cardDataRef							= null;

		_uiCard									= null;
		_uiSkillList							= null;
		_uiSkillTooltip							= null;
		_trButtonItemUse						= null;

		base.OnDestroy();
	}

	/// <summary>
	/// Closes any open tooltip whenever the component is disabled, for example when its object is
	/// deactivated.
	/// </summary>
	private void OnDisable()
	{
		if(_uiSkillTooltip != null)
		{
			_uiSkillTooltip.CloseTooltip();
		}	
	}	

	/// <summary>
	/// The guard makes repeat calls do nothing. Without it, each call would add another TweenCount
	/// to every label and add the labels to the list again, shifting the enum indexes.
	/// </summary>
	public void InitObject()
	{
		if(_isInitObject)
			return;

		_isInitObject = true;

		if(_uiSkillList != null)
		{
			_uiSkillList.Create(OnCreateSkillIcon);
		}

		if(_uiSkillTooltip != null)
		{
			_uiSkillTooltip.Init();
		}

		Tex_BattleCry = new UITextureColorScaled(texBattleCry);
		Tex_Ability = new UITextureColorScaled(texAbility);
		m_UseItemButton							= new CButton_CardItemUse(_trButtonItemUse);

		foreach(UILabel _labelStat in lstStatLabel)
		{
			TweenCount tc = _labelStat.cachedGameObject.AddComponent<TweenCount>();
			tc.uiText = _labelStat;
			tc.bDotValue = true;
			lstStatLabelTweenCount.Add(tc);
		}
	}

	private void OnCreateSkillIcon(int idxSlot, GameObject goCell)
	{
		UI_Unit_SkillIcon component = goCell.GetComponent<UI_Unit_SkillIcon>();
		component.InitObject(idxSlot);
		lstSkillIcon.Add(component);
	}

	#region private void SetBaseInfo()
	/// <summary>
	/// Draws the tribe and the six stat counters. The animation flag is passed through to every
	/// counter.
	/// </summary>
	private void SetBaseInfo(bool bPlayAniStatCount)
	{
		SetRaceAndClass();

		setStatLabel(lstStatLabelTweenCount[(int)ESTAT_LABEL_TYPE.HEALTH], Info_Stat.ECHAR_STAT_TYPE.HP, bPlayAniStatCount);
		setStatLabel(lstStatLabelTweenCount[(int)ESTAT_LABEL_TYPE.ATK], Info_Stat.ECHAR_STAT_TYPE.ATK, bPlayAniStatCount);
		setStatLabel(lstStatLabelTweenCount[(int)ESTAT_LABEL_TYPE.DEF], Info_Stat.ECHAR_STAT_TYPE.DEF, bPlayAniStatCount);
		// Battle power is computed from the character info rather than read from the stat table,
		// so it goes straight to the int overload.
		setStatLabel(lstStatLabelTweenCount[(int)ESTAT_LABEL_TYPE.BATTLE], _cardDataRef.myCharInfo.Calc_BattlePower_Card(), bPlayAniStatCount);
		setStatLabel(lstStatLabelTweenCount[(int)ESTAT_LABEL_TYPE.MATK], Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK, bPlayAniStatCount);
		setStatLabel(lstStatLabelTweenCount[(int)ESTAT_LABEL_TYPE.MDEF], Info_Stat.ECHAR_STAT_TYPE.MAGIC_DEF, bPlayAniStatCount);
	}

	private void setStatLabel(TweenCount tc, Info_Stat.ECHAR_STAT_TYPE type, bool bPlayAniStatCount)
	{
		// Reads the stat by type from the card's stat table and converts it to int with
		// System.Convert before setting the counter.
		setStatLabel(tc, System.Convert.ToInt32(_cardDataRef.myCharStat[type]), bPlayAniStatCount);
	}

	/// <summary>
	/// When animated, the count runs from the previous target to the new one. For example, with
	/// "to" at 120 and a new value of 150, the label counts from 120 to 150. Otherwise "from" and
	/// "to" are both the new value, so PlayForward just shows it.
	/// </summary>
	private void setStatLabel(TweenCount tc, int toVal, bool bPlayAniStatCount)
	{
		if(bPlayAniStatCount == true)
		{
			tc.from = tc.to;
			tc.to = toVal;
			tc.ResetToBeginning();
		}
		else
		{
			tc.from = toVal;
			tc.to = toVal;
		}

		tc.PlayForward();
	}

	private void SetRaceAndClass()
	{
		IconUtil.SetCharTribeIcon(Tex_Tribe, _cardDataRef.masterCharInfo.CardType.TribeType);
		Label_Tribe.text							= MonoSingleton<Info_Manager>.instance.String.GetTribeString(_cardDataRef.masterCharInfo.CardType.TribeType);
	}
	#endregion		// private void SetBaseInfo()

	#region private void SetLevelInfo()
	private void SetLevelInfo()
	{
		Info_Manager info_mgr						= MonoSingleton<Info_Manager>.instance;
		// Level data is looked up only for an owned card. An unowned card, or an exp value with no
		// level entry, hides the level label, the exp label and the bar.
		LevelData data								= _cardDataRef.bHaveCard == false ? null : info_mgr.Card.TryGetLevelDataByExp(_cardDataRef.myCharInfo.iExp);

		if(data != null)
		{
			Label_Level.enabled								= true;
			Label_Exp.enabled								= true;
			Bar_Exp.SetActive(true);

			int level									= data.Level;
			Label_Level.text							= Info_String.FormatLevelString(level);

			// Once exp reaches the user's max character exp, the label shows the max string and
			// the bar is full, instead of a ratio within the level.
			if(_cardDataRef.myCharInfo.iExp < info_mgr.User.GetMaxCharExp())
			{
				Label_Exp.text								= data.FormatExpString(_cardDataRef.myCharInfo.iExp);
				Bar_Exp.value								= data.GetExpRatio(_cardDataRef.myCharInfo.iExp);
			}
			else
			{
				Label_Exp.text								= Info_String.FormatExpMaxString();
				Bar_Exp.value								= 1.0f;
			}
		}
		else
		{
			Label_Level.enabled								= false;
			Label_Exp.enabled								= false;
			Bar_Exp.SetActive(false);
		}
	}
	#endregion		// private void SetLevelInfo()

	#region private void SetSkillInfo()
	private void SetSkillInfo()
	{
		Info_Skill skill_info						= MonoSingleton<Info_Manager>.instance.Skill;
		bool bShowSkillLevel						= _cardDataRef.bHaveCard;

		/* UI */
		int skillIconAmount							= lstSkillIcon.Count;
		// Fills only as many slots as there are both icons and skills. For example, with 4 icons
		// and 3 skills, slots 0 to 2 get skills and slot 3 is cleared by the second loop.
		int skillCount								= Mathf.Min(skillIconAmount, _cardDataRef.iSkillCount);

		for(int i=0; i<skillCount; ++i)
		{
			UI_Unit_CardInfoData.SkillData skillData	= _cardDataRef[i];
			int needEnhance								= Info_Skill.GetNeedEnhance(i);
			int iSkillLevel								= bShowSkillLevel ? skillData.iSkillLevel : 0;
			// A slot counts as usable only on an owned card whose enhance level has reached the
			// slot's requirement from Info_Skill.GetNeedEnhance. An unowned card also shows skill
			// level 0.
			bool bUseable								= bShowSkillLevel && needEnhance <= _cardDataRef.byEnhance;

			lstSkillIcon[i].SetSkillIcon(skillData, iSkillLevel, bUseable);
		}

		for(int i=skillCount; i<skillIconAmount; ++i)
		{
			lstSkillIcon[i].SetEmpty();
		}

		// With no battle-cry skill, the section stays at alpha 0.2 and its title is hidden. The
		// same scheme is used for the ability section below.
		float fBCAlpha								= 0.2f;
		Info_Skill.Master_Skill masterBC			= _cardDataRef.masterCharInfo.masterBattleCrySkill;
		if(masterBC != null)
		{
			fBCAlpha									= 1.0f;

			Tex_BattleCry.SetSkillIcon(masterBC.strIconName);
			// The icon is drawn in color only when the card is owned.
			Tex_BattleCry.SetActiveColored(bShowSkillLevel);

			Label_Battle_Description.text				= masterBC.GetSkillDesc();	
		}
		else
		{
			Tex_BattleCry.SetTexture(null);
			Label_Battle_Description.text				= string.Empty;
		}
		BattleCryAlphaCtrl.alpha					= fBCAlpha;
		BattleCryTitle.SetActive(fBCAlpha >= 1.0f);

		float fAbilityAlpha								= 0.2f;
		Info_Skill.Master_Skill masterAbility	= _cardDataRef.masterCharInfo.masterAbilitySkill;
		
		if(masterAbility != null)
		{
			fAbilityAlpha								= 1.0f;

			Tex_Ability.SetSkillIcon(masterAbility.strIconName);
			Tex_Ability.SetActiveColored(bShowSkillLevel);

			Label_Ability_Description.text				= masterAbility.GetSkillDesc();
		}
		else
		{
			Tex_Ability.SetTexture(null);
			Label_Ability_Description.text				= string.Empty;
		}
		AbilityAlphaCtrl.alpha						= fAbilityAlpha;
		AbilityTitle.SetActive(fAbilityAlpha >= 1.0f);
	}
	#endregion		// private void SetSkillInfo()

	public void SetPropertyTab(UI_Unit_CardInfoData cardData)
	{
		// Passing the same data object again counts the stats up from their last values. New data
		// calls UpdatePropertyTab(false), so the counters jump straight to the new values. Both
		// paths store the reference and activate the tab first.
		if(_cardDataRef == cardData)
		{
			_cardDataRef							= cardData;
			SetActive(true);
			
			UpdatePropertyTab();
		}
		else
		{
			_cardDataRef							= cardData;
			SetActive(true);
			
			UpdatePropertyTab(false);
		}
	}

	public void ClosePropertyTab()
	{
		SetActive(false);
	}

	/// <summary>
	/// m_UseItemButton is created in InitObject, so this needs InitObject to have run. The card
	/// preview is updated only when _uiCard is assigned.
	/// </summary>
	public void UpdatePropertyTab(bool bPlayAniStatCount = true)
	{
		SetBaseInfo(bPlayAniStatCount);
		SetLevelInfo();
		SetSkillInfo();
		m_UseItemButton.Init(_cardDataRef.myCharInfo);

		if(_uiCard != null)
		{
			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.Char, _cardDataRef.iCardPID, _cardDataRef.iCharLevel, _cardDataRef.byEnhance, _cardDataRef.byEvolution, _cardDataRef.bHaveCard);
		}
	}

	public void OnClickSkillIcon(GameObject gIcon)
	{
		if(_uiSkillTooltip == null)
		{
			return;
		}

		// The slot index comes from the icon's GameObject name, which UI_Unit_SkillIcon.InitObject
		// sets to its index. A name that is not a number makes Convert.ToInt32 throw.
		int slot							= System.Convert.ToInt32(gIcon.name);
		UI_Unit_CardInfoData.SkillData skillData	= _cardDataRef[slot];
		// The tooltip opens only when the card has skill data for that slot.
		if(skillData != null)
		{
			_uiSkillTooltip.OpenSkillToolTip(_cardDataRef, skillData, gIcon.transform);
		}
	}

	public void OnReleaseSkillIcon()
	{
		if(_uiSkillTooltip != null)
		{
			_uiSkillTooltip.CloseTooltip();
		}		
	}

	#region private enum ESTAT_LABEL_TYPE					:	byte
	/// <summary>
	/// Gives each stat's position in lstStatLabel and lstStatLabelTweenCount. END equals the number
	/// of stat entries, six.
	/// </summary>
	private enum ESTAT_LABEL_TYPE					:	byte
	{
		HEALTH			=	0,
		ATK,
		DEF,
		BATTLE,
		MATK,
		MDEF,

		END,
	}
	#endregion		// private enum ESTAT_LABEL_TYPE					:	byte

#region class CButton_CardItemUse
	/// <summary>
	/// Wraps the item-use button, whose state depends on the card's exp and on whether the user
	/// owns a matching item. Init stores the card info and recomputes the state.
	/// </summary>
	public class CButton_CardItemUse
	{
		private	UIButton _button;
		private	GameObject gOff;
		private	PlayerMyCharInfo cardInfo;
		
		public CButton_CardItemUse(Transform _trans)
		{
			_button	= _trans.GetComponent<UIButton>();
			gOff	= _trans.FindChild("Sprite_Off").gameObject;
		}
		
		public void Dispose()
		{
			_button = null;
			gOff = null;
		}
		
		public void Init(PlayerMyCharInfo _cardInfo)
		{
			cardInfo = _cardInfo;
			SetButtonState();
		}
		
		private void SetButtonState()
		{
			// The button shows only for a card with a positive UID whose exp is still below the
			// max.
			bool check = (cardInfo.nCard_UID > 0 && cardInfo.iExp < MonoSingleton<Info_Manager>.instance.User.GetMaxCharExp());
			_button.SetActive(check);
			if(check == true)
			{
				Info_Item.HaveItemInfo item = MonoSingleton<Info_Manager>.instance.Item.GetHaveItem_Terms(
					(Info_Item.HaveItemInfo _item)		=>
					{
						return _item.CheckItemType(Info_Item.EITEM_TYPE.NORMAL, 0);
					}
				);
				// With no matching item, or one whose PID is 0, the off sprite shows and the
				// button is disabled.
				bool state = (item == null || item.PID == 0);
				gOff.SetActive(state);
				_button.enabled = !state;
			}
		}
	}
#endregion
}
