/*
 * Backs the spell book's scroll list. It holds the current spell list, and the scroll panel calls
 * SetCellData through IScrollCellDataLinker to fill each visible UI_SpellBook_Card. Server replies
 * either replace the list and reset the panel (imprint) or refresh only the cell for one spell
 * (enhance, evolution). After an imprint, the spell's PID is kept until its cell is next filled,
 * so the imprint effect plays once on that card.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpellBook_List : CachingMonoBehaviour, IScrollCellDataLinker
{
	// Scroll List
	[SerializeField] UIScrollPanel _scrollPanel = null;
	[SerializeField] UI_SpellBook_Tooltip _uiTooltip = null;
	[SerializeField] UI_SpellEffect _uiSpellImprintEfx = null;

	// Variables
	UI_SpellBook_Manager _uiSpellBookMgr = null;
	List<Info_Spell.Master_Spell> _lstSpellCardRef = null;
	/// <summary>
	/// PID of the spell just imprinted; 0 means no effect is pending.
	/// </summary>
	int _iJustNowSealedSpellPID;


	protected override void OnDestroy()
	{
		_scrollPanel = null;
		_uiTooltip = null;
		_uiSpellImprintEfx = null;

		_uiSpellBookMgr = null;
		_lstSpellCardRef = null;
		
		base.OnDestroy();
	}

	public void InitObject(UI_SpellBook_Manager uiSpellBookMgr)
	{
		_uiSpellBookMgr = uiSpellBookMgr;

		if(_scrollPanel != null)
		{
			_scrollPanel.InitScrollPanel(this);
		}

		if (_uiTooltip != null)
		{
			_uiTooltip.SetActive(false);
		}
	}

	public void OnCloseList()
	{
		if (_uiSpellImprintEfx != null)
		{
			_uiSpellImprintEfx.ClearAll();
		}

		if (_scrollPanel != null)
		{
			_scrollPanel.OnClosePanel();
		}

		if(_uiTooltip != null)
		{
			_uiTooltip.SetActive(false);
		}
	}

	public void SetSpellCardList(List<Info_Spell.Master_Spell> lstSpell)
	{
		if (_scrollPanel != null)
		{
			_lstSpellCardRef = lstSpell;
			// A null list is shown as zero cells, and the list is only stored when a scroll panel
			// exists.
			_scrollPanel.SetData(_lstSpellCardRef == null ? 0 : _lstSpellCardRef.Count, -1, false);
		}
	}

	public int FindSpellIndex(int iSpell_PID)
	{
		// Returns -1 when no spell has that PID, per List.FindIndex.
		return _lstSpellCardRef.FindIndex(item => item.iPID == iSpell_PID);
	}

	void RefreshSlot(int iSpell_PID)
	{
		if (_scrollPanel != null)
		{
			int iEnhanceSpellIndex = FindSpellIndex(iSpell_PID);
			// The cast gives null when the index has no card cell, and then nothing is refreshed.
			UI_SpellBook_Card spellCard = _scrollPanel.GetScrollCell(iEnhanceSpellIndex) as UI_SpellBook_Card;
			if (spellCard != null)
			{
				spellCard.RefreshData(true);
			}
		}

		if(_uiTooltip != null)
		{
			_uiTooltip.SetActive(false);
		}
	}

	public void OpenSpellTooltip(Transform trPos, Info_Spell.Master_Spell spell)
	{
		_uiTooltip.cachingTR.position = trPos.position;
		_uiTooltip.OpenTooltip(spell);
	}

	// Recv
	public void Recv_Rpy_Spell_Inprint(List<Info_Spell.Master_Spell> lstSpellSorted, int iSpell_PID)
	{
		if (_scrollPanel != null)
		{
			_lstSpellCardRef = lstSpellSorted;
			// An empty list clears the pending PID, so no effect waits for a cell that cannot
			// appear.
			_iJustNowSealedSpellPID = _lstSpellCardRef.Count > 0 ? iSpell_PID : 0;
			_scrollPanel.SetData(_lstSpellCardRef.Count, -1, false);
		}
	}

	public void Recv_Rpy_Spell_Enhance(int iSpell_PID)
	{
		RefreshSlot(iSpell_PID);
	}

	public void Recv_Rpy_Spell_Evolution(int iSpell_PID)
	{
		RefreshSlot(iSpell_PID);
	}

	public void SetCellData(UIScrollCell uiCell, int idxItem)
	{
		UI_SpellBook_Card spellCard = uiCell as UI_SpellBook_Card;
		if (spellCard == null)
		{
			return;
		}

		// Out-of-range indexes leave the cell untouched.
		if (idxItem >= 0 && idxItem < _lstSpellCardRef.Count)
		{
			Info_Spell.Master_Spell spellInfo = _lstSpellCardRef[idxItem];
			
			if (_iJustNowSealedSpellPID > 0 && _iJustNowSealedSpellPID == spellInfo.iPID)
			{
				if (_uiSpellImprintEfx != null)
				{
					_uiSpellImprintEfx.Play(_iJustNowSealedSpellPID, null, spellCard.cachingTR, false);
				}
				// Cleared after one play, so later refills of the same cell do not repeat the
				// effect.
				_iJustNowSealedSpellPID = 0;
			}

			spellCard.SetCardInfo(spellInfo, _uiSpellBookMgr, this);
		}
	}
}
