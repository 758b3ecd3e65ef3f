/*
 * Coordinates the spell book's five panels: the main list, summoner training, the seal popup, the
 * spell info view and the enhance popup. Awake binds the main panel to this manager and hides the
 * other four. Each Open method shows one panel and closes the ones that would overlap it. ESC
 * closes the innermost open panel before it closes the manager. Server replies are received here
 * and passed first to the main panel, then to the matching sub-panel.
 */
using UnityEngine;
using Protocol;

public class UI_SpellBook_Manager : PanelBase
{
	[SerializeField]
	private UI_SpellBook_Main _uiSpellMain;
	[SerializeField]
	private UI_SpellBook_Training _uiSpellTraining;
	[SerializeField]
	private UI_SpellBook_SpellSeal _uiSpellSeal;
	[SerializeField]
	private UI_SpellBook_SpellInfo _uiSpellInfo;
	[SerializeField]
	private UI_SpellBook_Enhance _uiSpellEnhance;

	#region Initialize
	protected override void Awake()
	{
		base.Awake();

		_uiSpellMain.InitObject(this);

		_uiSpellTraining.SetActive(false);
		_uiSpellSeal.SetActive(false);
		_uiSpellInfo.SetActive(false);
		_uiSpellEnhance.SetActive(false);
	}
	protected override void OnDestroy()
	{
		_uiSpellMain = null;
		_uiSpellSeal = null;
		_uiSpellInfo = null;
		_uiSpellTraining = null;
		_uiSpellEnhance = null;
		base.OnDestroy();
	}
	#endregion Initialize

	#region Open/Close UI
	public override void OpenPanel(bool _bOnRetrun = false)
	{
		base.OpenPanel(_bOnRetrun);

		// InitData must run before OpenMainList so the summoner and spell lists are built from
		// fresh data.
		_uiSpellMain.InitData();
		OpenMainList();
	}
	public void OpenMainList()
	{
		_uiSpellMain.OpenSpellBookPanel();
		_uiSpellSeal.OnCloseSeal();
		_uiSpellInfo.CloseSpellInfo();
		_uiSpellTraining.CloseUpgradePanel();
	}
	/// <summary>
	/// The same data object is handed to the training panel, so both screens work on one summoner
	/// state.
	/// </summary>
	public void OpenSummonerTraining(UI_SpellBook_SummonerData data)
	{
		_uiSpellTraining.OpenUpgradeInfo(data);
		_uiSpellMain.CloseSpellBookPanel();
		_uiSpellSeal.OnCloseSeal();
		_uiSpellInfo.CloseSpellInfo();
	}
	public void OpenSpellSealPop(Info_Spell.Master_Spell spellInfo)
	{
		_uiSpellSeal.OpenSealPopup(spellInfo);
	}
	public void OpenSpellInfoPop(Info_Spell.Master_Spell spellInfo)
	{
		_uiSpellSeal.OnCloseSeal();
		// The enhance popup is handed to the info view so that its enhance button can open it
		// later.
		_uiSpellInfo.OpenSpellInfo(spellInfo, _uiSpellEnhance);
		_uiSpellTraining.CloseUpgradePanel();
	}
	protected override void CloseEvent()
	{
		_uiSpellMain.OnCloseSpellBookMgr();
	}
	public override void ESCCloseEvent()
	{
		// ESC is ignored while Util.GetCameraTouchState returns false.
		if (!Util.GetCameraTouchState()) return;

		// Panels are checked from the innermost outward (seal, enhance, info, training), and only
		// one is closed per press.
		if (_uiSpellSeal.activeSelf)
		{
			_uiSpellSeal.OnCloseSeal();
		}
		else if (_uiSpellEnhance.activeSelf)
		{
			_uiSpellEnhance.OnCloseEnhance();
		}
		else if (_uiSpellInfo.activeSelf)
		{
			_uiSpellInfo.CloseSpellInfo();
		}
		else if (_uiSpellTraining.activeSelf)
		{
			_uiSpellTraining.CloseUpgradePanel();
			// Leaving training returns to the main list instead of closing the whole manager.
			SetActive(true);
			_uiSpellMain.OpenSpellBookPanel();
		}
		else
		{
			base.ESCCloseEvent();
		}
	}

	public bool IsOnSpellMain()
	{
		return _uiSpellMain.activeSelf;
	}

	public void RefreshSpellInfo()
	{
		_uiSpellInfo.RefreshSpellInfo();
	}
	#endregion Open/Close UI

	#region Recv Message
	public void Recv_Rpy_Spell_Train(int iTrain_Exp)
	{
		// If the data update returns false, the user goes back to the main list instead of seeing
		// training refreshed.
		if (_uiSpellMain.Recv_Rpy_Spell_Train(iTrain_Exp))
			_uiSpellTraining.Recv_Rpy_Spell_Train();
		else
			OpenMainList();
	}
	public void Recv_Rpy_Spell_Inprint(int iSpell_PID)
	{
		_uiSpellMain.Recv_Rpy_Spell_Inprint(iSpell_PID);
		// The seal popup closes only after the seal reply has been applied to the main panel.
		_uiSpellSeal.OnCloseSeal();
	}
	public void Recv_Rpy_Spell_Enhance(SRNet.Rpy_Spell_Enhance rpy, PlayerSpellInfo mySpell)
	{
		_uiSpellMain.Recv_Rpy_Spell_Enhance(mySpell.iSpell_PID);
		_uiSpellEnhance.Recv_Rpy_Spell_Enhance(rpy, mySpell);
	}
	public void Recv_Rpy_Spell_Evolution(int iSpell_PID)
	{
		_uiSpellMain.Recv_Rpy_Spell_Evolution(iSpell_PID);
		_uiSpellInfo.Recv_Rpy_Spell_Evolution(iSpell_PID);
	}
	#endregion Recv Message
}
