/*
 * Shows the seal popup for one spell: its card, names, skill description, and the gold and diamond
 * prices. UpDateSealPopup draws everything and caches whether each price is affordable. The two
 * seal buttons read those cached flags instead of checking the balance again. The normal seal,
 * gated on gold, sends request mode 0; the premium seal, gated on diamonds, sends mode 1 after a
 * confirm box.
 */
using UnityEngine;

public class UI_SpellBook_SpellSeal : CachingMonoBehaviour
{
	[SerializeField]
	private SRCardObjectCreator _uiCard;
	[SerializeField]
	private UILabel Label_SpellName;
	[SerializeField]
	private UILabel Label_SkillName;
	[SerializeField]
	private UITexture Tex_Skill;
	[SerializeField]
	private UILabel Label_SkillDesc;
	[SerializeField]
	private UILabel Label_CostGold;
	[SerializeField]
	private UILabel Label_CostDia;

	private Info_Spell.Master_Spell _spellInfo;

	private bool _bHaveGold = false;
	private bool _bHaveDia = false;

	#region Init
	protected override void OnDestroy()
	{
		_uiCard = null;
		Label_SpellName = null;
		Label_SkillName = null;
		Tex_Skill = null;
		Label_SkillDesc = null;
		Label_CostGold = null;
		Label_CostDia = null;
		_spellInfo = null;
		base.OnDestroy();
	}
	#endregion Init

	#region Open & Close
	public void OpenSealPopup(Info_Spell.Master_Spell spellInfo)
	{
		_spellInfo = spellInfo;
		// The popup is filled with data before it is shown.
		UpDateSealPopup();
		SetActive(true);
	}

	public void UpDateSealPopup()
	{
		_uiCard.SetCardData(SRCardObject.ECARD_TYPE.SPELL, _spellInfo.iPID, 0, 0, 1, true);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_SpellName, _spellInfo.strSpiritName);
		MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_SkillName, _spellInfo.strSpellName);
		IconUtil.SetSpellIcon(_spellInfo, Tex_Skill);
		UI_SpellBook_Tooltip.SetSpellDesc(Label_SkillDesc, _spellInfo, 1);

		Info_User infoUser = MonoSingleton<Info_Manager>.instance.User;
		_bHaveGold = CheckCost(Label_CostGold, infoUser.sUser.Gold, _spellInfo.iInprintCost_Gold);
		_bHaveDia = CheckCost(Label_CostDia, infoUser.sUser.Dia, _spellInfo.iInprintCost_Dia);
	}

	// return bHaveCoin
	private bool CheckCost(UILabel Label_Cost, int haveCoin, int needCoin)
	{
		bool iReturn = false;
		// A price counts as affordable when haveCoin >= needCoin. For example, 500 owned against
		// 500 needed gives true and a white label, while 499 gives false and a red label. In both
		// cases the label shows the needed amount.
		if(haveCoin < needCoin)
		{
			iReturn = false;
			Label_Cost.color = Color.red;
		}
		else
		{
			iReturn = true;
			Label_Cost.color = Color.white;
		}

		Util.SetLabelTextAsSortOfMoney(Label_Cost, needCoin);
		return iReturn;
	}
	#endregion Open & Close

	#region Event Seal
	public void OnNormalSeal()
	{
		if(_bHaveGold)
		{
			Singleton<SRNet.NetManager_GS>.instance.Send_Req_Spell_Inprint(_spellInfo.iPID, 0);
		}
		else
		{
			// UpDateSealPopup is passed as the callback so the cached flags and label colours can
			// be recomputed.
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UpDateSealPopup);
        }
	}

	public void OnPremiumSeal()
	{
		if(_bHaveDia)
		{
			// Spending diamonds goes through a confirm box, and the request is sent only from its
			// accept callback.
			MonoSingleton<UI_PopupManager>.instance.OpenQuestMsgBoxUseDiaContents(_spellInfo.iInprintCost_Dia,
			delegate
			{
				Singleton<SRNet.NetManager_GS>.instance.Send_Req_Spell_Inprint(_spellInfo.iPID, 1); 
			});
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
        }
	}

	public void OnCloseSeal()
	{
		SetActive(false);
	}
	#endregion Event Seal
}
