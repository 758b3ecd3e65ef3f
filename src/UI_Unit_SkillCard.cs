/*
 * Shows one skill as a row in a scrolling skill-upgrade list, and requests a level-up from the
 * server. SetSkillCard fills the row from the card and skill data, stores the tooltip references
 * used by the click handlers, marks the gold cost red when the user cannot pay it, and switches
 * between locked and unlocked roots by enhance level. OnClickSkillUp checks gold, then skill
 * points, then max level, and stops at the first failing check with a popup or toast before any
 * effect plays or request is sent.
 */
using UnityEngine;
using System;

public class UI_Unit_SkillCard : UIScrollCell
{
	[SerializeField] private GameObject				_rootUnLockedObj;							//! 잠금 해제 루트 오브젝트
	[SerializeField] private GameObject				_rootLockedObj;								//! 잠금 루트 오브젝트
	[SerializeField] private Transform				_skillTooltipPos;							//! [강화] 스킬 툴팁 스크린 포지션
	[SerializeField] private Transform				_skillTypeBalloonTipPos;					//! [강화] 스킬 돌파 풍선도움말 스크린포지션

	[SerializeField] private UITexture				Tex_Skill;
	[SerializeField] private UISprite				Tex_Frame;
	[SerializeField] private UILabel				Label_PID;
	[SerializeField] private UILabel				Label_Name;
	[SerializeField] private UILabel				Label_Level;
	[SerializeField] private UILabel				Label_Maxlevel;

	[SerializeField] private UILabel				Label_Gold;

	[SerializeField] private UILabel				Label_Lock;
	
	[SerializeField] private NcEffectEventCatcher	_efx_SkillIcon;								//! 스킬 아이콘의 이펙트
	[SerializeField] private NcEffectEventCatcher	_efx_SkillUpButton;							//! 스킬 레벨업 버튼의 이펙트

	/// <summary>
	/// The label's inspector color, saved in Awake so it can be restored after a row was shown in
	/// red.
	/// </summary>
	private Color _defGoldColor;		

	private UI_Unit_CardInfoData					_cardData = null;							//! 현재 스킬 정보 D.P
	private UI_Unit_CardInfoData.SkillData			_skillData = null;							//! 현재 스킬 정보 D.P
	private UI_Unit_SkillTooltipSimple				_uiSkillTooltip = null;						//! 툴팁 D.P
	private UI_Unit_SkillTypeBalloonTip				_uiSkillTypeBalloonTip = null;				//! 스킬 타입 툴팁 D.P

	/// <summary>
	/// Starts true and is recomputed on every SetSkillCard, so a row that was never filled sends
	/// the user to the buy-gold popup.
	/// </summary>
	private bool									_isNotEnoughGold = true;					// 골드 부족 여부

	private void Awake()
	{
		_defGoldColor = Label_Gold.color;
		Label_PID.cachedGameObject.SetActive(false);
	}

	protected override void OnDestroy()
	{
		_rootUnLockedObj					= null;
		_rootLockedObj						= null;
		_skillTooltipPos					= null;
		_skillTypeBalloonTipPos				= null;

		Tex_Skill							= null;
		Tex_Frame							= null;
		Label_PID							= null;
		Label_Name							= null;
		Label_Level							= null;
		Label_Maxlevel						= null;
		Label_Gold							= null;
		Label_Lock							= null;

		_efx_SkillIcon						= null;
		_efx_SkillUpButton					= null;

		_cardData							= null;
		_skillData							= null;
		_uiSkillTooltip						= null;
		_uiSkillTypeBalloonTip				= null;

		base.OnDestroy();
	}

	public void SetSkillCard(UI_Unit_CardInfoData cardData, UI_Unit_CardInfoData.SkillData skillData, UI_Unit_SkillTooltipSimple uiSkillTooltip, UI_Unit_SkillTypeBalloonTip uiSkillTypeTip)
	{
		_cardData			= cardData;
		_skillData			= skillData;
		_uiSkillTooltip		= uiSkillTooltip;
		_uiSkillTypeBalloonTip	= uiSkillTypeTip;

		IconUtil.SetSkillIcon(_skillData.masterSkillInfo, Tex_Skill, Tex_Frame);
		Label_Name.text							= _skillData.strSkillName;
		Label_Level.text						= _skillData.iSkillLevel.ToString();
		Label_Maxlevel.text						= string.Format("/ {0}", _skillData.iSkillMaxLevel);
		
		Util.SetLabelTextAsSortOfMoney(Label_Gold, _skillData.iNeedGold);

		// Sets the flag and the color in one step. For example, a cost of 500 with 300 gold gives
		// true and red. A cost equal to the user's gold counts as enough.
		if( (_isNotEnoughGold = _skillData.iNeedGold > MonoSingleton<Info_Manager>.instance.User.sUser.Gold) == true ) Label_Gold.color = Color.red;
		else Label_Gold.color = _defGoldColor;

		// Must run after the fields are stored. The lock state depends only on the enhance levels,
		// not on gold.
		CheckLock(_skillData.byNeedEnhance, cardData.byEnhance);
	}

	private void CheckLock(int byNeedEnhance, byte byNowEnhnace)
	{
		// For example, a skill that needs enhance 3 on a card at enhance 2 shows the locked root,
		// with the lock text formatted with 3. At enhance 3 or more the row unlocks.
		if(byNeedEnhance > byNowEnhnace)
		{
			_rootLockedObj.SetActive(true);
			_rootUnLockedObj.SetActive(false);

			Label_Lock	.text	= string.Format(MonoSingleton<Info_Manager>.instance.String.GetString("Unit27"), byNeedEnhance);
			Label_Name	.color	= new Color32(0xBE, 0x42, 0x17, 0xFF);
			Label_Name	.effectStyle	= UILabel.Effect.None;
		}
		else
		{
			_rootLockedObj.SetActive(false);
			_rootUnLockedObj.SetActive(true);

			Label_Name	.color	= new Color32(0xFF, 0xD3, 0x4B, 0xFF);
			Label_Name	.effectStyle	= UILabel.Effect.Shadow;
		}
	}

	public void OnClickSkillUp()
	{	
		if(_isNotEnoughGold)
		{
			// After gold is bought, the skill tab's RefreshSkillTab is passed as the callback, so
			// the rows are redrawn with the new gold total.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold( UI_Unit_CardInfo.GetUnitScript().m_SkillTab.RefreshSkillTab );
			return;
		}

		if(MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint <= 0)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast10", 1.0f, null);
			return;
		}

		// Stops when the current level has reached or passed the skill's max level.
		if(_skillData.iSkillMaxLevel <= _skillData.iSkillLevel)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast11", 1.0f, null);
			return;
		}

        // 스킬 레벨업 이펙트 재생
		if(_efx_SkillIcon != null)
		{
			_efx_SkillIcon.PlayEffect();
		}

		if(_efx_SkillUpButton != null)
		{
			_efx_SkillUpButton.PlayEffect();
		}

		// The effects have already played before this request, and the request also carries the
		// user's current skill point count and the gold cost.
		Singleton<SRNet.NetManager_GS>.instance.Send_Req_Char_SkillUp(_cardData.lCardUID, _cardData.iCardPID,  (byte)_skillData.iSlotIndex, _skillData.iSkillPID,
																	  MonoSingleton<Info_Manager>.instance.User.sUser.SkillPoint, _skillData.iNeedGold);
	}

	public void OnPressSkillBar()
	{
	}

	/// <summary>
	/// The tooltip opens only when SetSkillCard was given one, and it is placed at
	/// _skillTooltipPos.
	/// </summary>
	public void OnClickSkillBar()
	{
		if(_uiSkillTooltip != null)
		{
			_uiSkillTooltip.OpenSkillToolTip(_cardData, _skillData, _skillTooltipPos);
		}
	}

	public void OnClickSkillFrameTypeIcon()
	{
		if(_uiSkillTypeBalloonTip != null)
		{
			_uiSkillTypeBalloonTip.OpenSkillTypeTip(_skillData, _skillTypeBalloonTipPos);
		}	
	}
}
