/*
 * Runs the spell book's main screen: a summoner list, a spell card list, and one
 * UI_SpellBook_SummonerData object that fills both. UI_SpellBook_Manager calls InitObject once,
 * then InitData before each OpenSpellBookPanel, so the lists are always drawn from freshly built
 * data. Picking a summoner comes back through OnSummonerChanged, which updates the shared data and
 * redraws the spell list. Server replies arrive through the Recv methods, which update the data
 * object and pass the results on to the spell list.
 */
using UnityEngine;
using System.Collections.Generic;
using Protocol;
using SRDebugUtil;
using static Def;

public class UI_SpellBook_Main : CachingMonoBehaviour 
{
	[SerializeField]
	private UI_SpellBook_List _spellList;
	[SerializeField]
	private UI_SpellBook_SummonerList _summonerList;
	// "아레스"를 언어에 따라 처리할 필요없음.
	public string summonerClassName { get { return _dataSummoner.summonerClassName; } }

	private UI_SpellBook_Manager _uiSpellBookMgr;
	private UI_SpellBook_SummonerData _dataSummoner = new UI_SpellBook_SummonerData();

	/// <summary>
	/// The current summoner's card PID, read from the shared data on every access, so it always
	/// matches what SetCurrSummoner last stored.
	/// </summary>
	int iCurrSummonerPID { get { return _dataSummoner.iCurrSummonerCardPID; } }

	#region Initialize
	protected override void OnDestroy()
	{
		_spellList = null;
		_summonerList = null;
		UI_SpellBook_SummonerData.Destroy(ref _dataSummoner);
		base.OnDestroy();
	}
	public void InitObject(UI_SpellBook_Manager uiSpellBookMgr)
	{
		_uiSpellBookMgr = uiSpellBookMgr;
		// The summoner list is bound to this object, while the spell list is bound to the manager.
		if (_summonerList != null)
			_summonerList.InitObject(this);

		if (_spellList != null)
			_spellList.InitObject(uiSpellBookMgr);
	}
	#endregion Initialize

	#region Open/Close UI
	public void InitData()
	{
		_dataSummoner.InitSummonerList();
	}
	public void OpenSpellBookPanel()
	{
		SetActive(true);
		if (_summonerList != null)
			_summonerList.SetSummonerList(_dataSummoner.lstSummonerSpell, iCurrSummonerPID);

		// The spell list must be filled before the seal lookup below, because FindSpellIndex
		// searches the list that was just set.
		SetSpellCardList();

		Info_Spell miSpell = MonoSingleton<Info_Manager>.instance.Spell;
		int iSealEnablePID = miSpell.FindSpellBookSealEnablePID(iCurrSummonerPID);
		// A result of -1 means no spell of this summoner can be sealed now. Otherwise the
		// navigation hint is raised at that spell's row, but only if the row exists and
		// SPELL_ENGRAVE_ABLE is not already set.
		if (iSealEnablePID != -1)
		{
			int idx = _spellList.FindSpellIndex(iSealEnablePID);
			if (idx != -1 && !LobbyNaviSystem.current.CheckCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.SPELL_ENGRAVE_ABLE))
				LobbyNaviSystem.current.OnCondition(Info_NavigationData.ECONDITION_LOBBY_TYPE.SPELL_ENGRAVE_ABLE, idx, true);
		}
	}

	public void CloseSpellBookPanel()
	{
		if (_summonerList != null)
			_summonerList.OnCloseList();
		if (_spellList != null)
			_spellList.OnCloseList();

		SetActive(false);
	}
	public void OnCloseSpellBookMgr()
	{
		// After this clear, the next open depends on InitData to rebuild the summoner data.
		_dataSummoner.Clear();
		CloseSpellBookPanel();
	}

	public void SetSpellCardList()
	{
		if (null != _spellList)
		{
			_spellList.SetSpellCardList(_dataSummoner.GetSpellList());
		}
	}

	public void OnSummonerChanged(int iNewSummonerPID)
	{
		// Selecting the summoner that is already current does nothing, which avoids rebuilding the
		// list for no reason.
		if (iCurrSummonerPID != iNewSummonerPID)
		{
			_dataSummoner.SetCurrSummoner(iNewSummonerPID);
			SetSpellCardList();
		}
	}

	public void OnClickSummonerTraining()
	{
		// A PID of 0 or less means no summoner is selected. When there is no next open spell, a
		// message popup is shown instead of the training screen.
		if (0 < iCurrSummonerPID && _uiSpellBookMgr != null)
		{
			if (_dataSummoner.infoNextOpenSpell != null)
			{
				_uiSpellBookMgr.OpenSummonerTraining(_dataSummoner);
			}
			else
			{
				MonoSingleton<UI_PopupManager>.instance.OpenSimpleBoxMsg("Popup84", null);
			}
		}
	}
	#endregion Open/Close UI

	#region Recv Message
	public bool Recv_Rpy_Spell_Train(int iTrain_Exp)
	{
		// The manager uses true to refresh the training panel and false to fall back to the main
		// list.
		return _dataSummoner.Recv_Rpy_Spell_Train(iTrain_Exp);
	}
	public void Recv_Rpy_Spell_Inprint(int iSpell_PID)
	{
		if (_spellList != null)
		{
			// The data object returns the re-sorted spell list after the seal; a null result skips
			// the list update.
			List<Info_Spell.Master_Spell> sortedList = _dataSummoner.Recv_Rpy_Spell_Inprint();
			if (sortedList != null)
			{
				_spellList.Recv_Rpy_Spell_Inprint(sortedList, iSpell_PID);
			}
		}

	}
	public void Recv_Rpy_Spell_Enhance(int iSpell_PID)
	{
		if (_spellList != null)
		{
			_spellList.Recv_Rpy_Spell_Enhance(iSpell_PID);
		}
	}
	public void Recv_Rpy_Spell_Evolution(int iSpell_PID)
	{
		if (_spellList != null)
		{
			_spellList.Recv_Rpy_Spell_Evolution(iSpell_PID);
		}
	}
	#endregion Recv Message
}
