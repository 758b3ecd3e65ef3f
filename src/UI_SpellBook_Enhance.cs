/*
 * Runs the spell enhance popup. OpenEnhance shows the current and next enhance level, the required
 * items, the success rate and the gold and diamond costs. The gold and diamond buttons check
 * limits and funds and send the enhance request, and Recv_Rpy_Spell_Enhance starts the success or
 * failure effect. The effect end handlers then close the effect and call OpenEnhance again with
 * the updated spell info, so the popup moves to the next level or closes at the maximum.
 * _enhanceInfo and _mySpellInfo hold the state shared between these steps.
 */
using UnityEngine;
using SRNet;

public class UI_SpellBook_Enhance : CachingMonoBehaviour
{
	[SerializeField] SRCardObjectCreator _uiCard = null;
	[SerializeField] UI_SpellBook_EnhanceItemList _uiNeedItemList = null;
	[SerializeField] UILabel Label_CurrEnhance = null;
	[SerializeField] UILabel Label_NextEnhance = null;
	[SerializeField] UILabel Label_SuccPercentage = null;
	[SerializeField] UILabel Label_GoldCost = null;
	[SerializeField] UILabel Label_DiaCost = null;

	[SerializeField] UI_SpellEffect _efxSpellEnhance = null;

	// Result
	[SerializeField] GameObject _rootResult = null;
	[SerializeField] GameObject enhanceFailEfxGO = null;
	[SerializeField] GameObject enhanceSuccEfxGO = null;
	[SerializeField] GameObject enhanceFailTextGO = null;
	[SerializeField] GameObject enhanceSuccTextGO = null;

	Info_Spell.Master_SpellEnhance _enhanceInfo = null;
	PlayerSpellInfo _mySpellInfo = null;

	int _iLastEnhancePID = 0;

	protected override void OnDestroy()
	{
		_uiCard = null;
		_uiNeedItemList = null;
		Label_CurrEnhance = null;
		Label_NextEnhance = null;
		Label_GoldCost = null;
		Label_DiaCost = null;
		Label_SuccPercentage = null;

		_efxSpellEnhance = null;

		_rootResult = null;
		enhanceSuccEfxGO = null;
		enhanceSuccEfxGO = null;
		enhanceFailTextGO = null;
		enhanceSuccTextGO = null;

		_enhanceInfo = null;
		_mySpellInfo = null;

		base.OnDestroy();
	}


	public void OpenEnhancePopup(PlayerSpellInfo mySpell)
	{
		SetResultEffectOff();
		OpenEnhance(mySpell);
	}

	private void openMsg_MaxEnhance()
	{
		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Spell30", 0.5f);
		SetResultEffectOff();
		// Closing is deferred 0.05 seconds through Invoke by method name, so the string must stay
		// in step with the name OnCloseEnhance.
		Invoke("OnCloseEnhance", 0.05f);
	}

	void OpenEnhance(PlayerSpellInfo mySpell)
	{
		if(Def.ValCheck.IsSpellFullEnhance(mySpell.byEnhance))
		{
			openMsg_MaxEnhance();
			return;
		}

		// Data for the next level is looked up. For example, byEnhance 3 loads level 4 data, the
		// current label uses 3 and the next label uses 4. A missing entry is handled like the
		// maximum.
		byte curEnhance = (byte)(mySpell.byEnhance + 1);
		if (!MonoSingleton<Info_Manager>.instance.Spell.TryGetMaster_SpellEnhance(curEnhance, out _enhanceInfo))
		{
			openMsg_MaxEnhance();
			return;
		}

		SetActive(true);

		_mySpellInfo = mySpell;

		// UI_Card
		if (_uiCard != null)
		{
			// The card preview is drawn with enhance 0 and the spell's evolution.
			_uiCard.SetCardData(SRCardObject.ECARD_TYPE.BASIC, _mySpellInfo.iSpell_PID, 0, 0, _mySpellInfo.byEvolution, true, 0, true);
		}

		if (Label_CurrEnhance != null)
		{
			IconUtil.SetCardName(Label_CurrEnhance, _mySpellInfo.GetSpiritNameKey(), _mySpellInfo.byEnhance);
		}

		if (Label_NextEnhance != null)
		{
			IconUtil.SetCardName(Label_NextEnhance, _mySpellInfo.GetSpiritNameKey(), curEnhance);
		}

		if (_uiNeedItemList != null)
		{
			_uiNeedItemList.SetNeedItem(_enhanceInfo.lstNeedItem);
		}

		// A probability of exactly 0 shows the 'Spell29' text instead of a number; otherwise, for
		// example, 0.25 is shown as '25%'.
		if (_enhanceInfo.fOpenProb == 0f)
		{
			Label_SuccPercentage.text = MonoSingleton<Info_Manager>.instance.String.GetString("Spell29");// 무조건 성공
		}
		else
		{
			Label_SuccPercentage.text = string.Format("{0}%", _enhanceInfo.fOpenProb * 100f);
		}

		Util.SetLabelTextAsSortOfMoney(Label_GoldCost, _enhanceInfo.iGoldCost);
		Util.SetLabelTextAsSortOfMoney(Label_DiaCost, _enhanceInfo.iDiaCost);
	}

	void OpenEnhanceEffect(int iSpellPID, ESPELL_RESULT result)
	{
		// Kept for EndEnhanceSuccEfx, which plays the enhance effect for this spell.
		_iLastEnhancePID = iSpellPID;

		_rootResult.SetActive(true);
		// Results other than success or enhance failure show only the result root.
		if (result == ESPELL_RESULT.ESPELL_SUCCESS)
		{
			enhanceSuccEfxGO.SetActive(true);
		}
		else if (result == ESPELL_RESULT.ESPELL_ENHANCE_FAILED)
		{
			enhanceFailEfxGO.SetActive(true);
		}

		// base.Invoke에 의존하지 않음 : 진화 버튼 누른 후 연출이 끝나고 다른 팝업 진입시 문제 방지
	}

	void SetResultEffectOff()
	{
		_rootResult.SetActive(false);
		enhanceFailEfxGO.SetActive(false);
		enhanceSuccEfxGO.SetActive(false);
	}

	void EndEnhanceFailEfx()
	{
		// Waits 1.5 seconds before CloseFailEfx, which is also called through Invoke by name.
		base.Invoke("CloseFailEfx", 1.5f);
	}

	void CloseFailEfx()
	{
		_rootResult.SetActive(false);
		enhanceFailEfxGO.SetActive(false);
		enhanceFailTextGO.SetActive(false);

		if (_mySpellInfo != null)
		{
			// Reopens with the spell info from the reply, so the popup shows current values.
			OpenEnhance(_mySpellInfo);
		}
	}

	void EndEnhanceSuccEfx()
	{
		if (_efxSpellEnhance != null)
		{
			_efxSpellEnhance.Play(_iLastEnhancePID, OnCloseEvolveEffect, null, true);
		}
		else
		{
			OnCloseEvolveEffect();
		}
	}

	void OnCloseEvolveEffect()
	{
		_rootResult.SetActive(false);
		enhanceSuccEfxGO.SetActive(false);
		enhanceSuccTextGO.SetActive(false);

		// 성공팝업
		MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenSpellBookEnhancePopup(_mySpellInfo);
		// This may close the popup instead if the new level is the maximum or has no next-level
		// data.
		OpenEnhance(_mySpellInfo);
		MonoSingleton<PanelManager>.instance.SpellBook.RefreshSpellInfo();
	}


	// Gold, Dia Enhance
	public void OnGoldEnhance()
	{
		// With no enhance data the item check passes; otherwise IsItemOn decides, and a false
		// result shows 'Toast55'.
		bool enableEnhanceByItem = _enhanceInfo == null ? true : _enhanceInfo.IsItemOn();

		if(!enableEnhanceByItem)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast55", 0.5f);
			return;
		}

		if (MonoSingleton<Info_Manager>.instance.Spell.GetMaxSpellEnhance() <= _mySpellInfo.byEnhance)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48", 0.5f);
			return;
		}
		// Too little gold opens the gold purchase popup instead of sending. The second request
		// argument is 0 on this gold path and 1 on the diamond path.
		if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < _enhanceInfo.iGoldCost)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(null);
		}
		else
		{
			NetManager_GS.instance.Send_Req_Spell_Enhance(_mySpellInfo.lSpell_UID, 0);
		}
	}

	public void OnDiaEnhance()
	{
		// The diamond path skips the item check and asks the player to confirm the diamond cost
		// before sending.
		if (MonoSingleton<Info_Manager>.instance.Spell.GetMaxSpellEnhance() <= _mySpellInfo.byEnhance)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48", 0.5f);
			return;
		}
		if (MonoSingleton<Info_Manager>.instance.User.sUser.Dia < _enhanceInfo.iDiaCost)
		{
			MonoSingleton<UI_PopupManager>.instance.OpenBuyDia(null);
		}
		else
		{
			MonoSingleton<UI_PopupManager>.instance.OpenQuestMsgBoxUseDiaContents(_enhanceInfo.iDiaCost, delegate ()
			{
				NetManager_GS.instance.Send_Req_Spell_Enhance(_mySpellInfo.lSpell_UID, 1);
			});
		}
	}


	// OnClick
	public void OnCloseEnhance()
	{
		SetActive(false);
	}


	public void Recv_Rpy_Spell_Enhance(Rpy_Spell_Enhance rpy, PlayerSpellInfo mySpell)
	{
		// Stored first, so the effect end handlers reopen the popup with the updated level.
		_mySpellInfo = mySpell;

		OpenEnhanceEffect(mySpell.iSpell_PID, (ESPELL_RESULT)rpy.byRet);
	}
}
